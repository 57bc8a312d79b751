/*
 * Code-behind that gives this view a bindable Command dependency property.
 */
using System.Windows;
using System.Windows.Input;

namespace Telmebex.Most.PelteVia.Connection.Failed;

public partial class View
{
    public const ICommand DefaultCommand = null;

    /// <summary>
    /// Registered on View with DefaultCommand as the metadata default, so Command reads null until
    /// a binding or setter supplies a value.
    /// </summary>
    public static readonly DependencyProperty CommandProperty =
        DependencyProperty.Register(
            nameof(Command),
            typeof(ICommand),
            typeof(View),
            new FrameworkPropertyMetadata(DefaultCommand)
        );

    public View() {
        InitializeComponent();
    }

    public ICommand Command {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }
}
