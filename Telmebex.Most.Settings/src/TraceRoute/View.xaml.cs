using System.Windows.Controls;

namespace Telmebex.Most.Settings.TraceRoute
{
    public static class Context
    {
        public static View View
        {
            get;
            set;
        }
    }

    public static class Factory
    {
        public static View View()
        {
            return new View
            {
                ViewModel = new ViewModel()
            };
        }

        /// <summary>
        /// Traces for the view in the context, which must be built first.
        /// </summary>
        public static Handler Handler()
        {
            return new Handler
            {
                View = Context.View
            };
        }
    }

    public partial class View : UserControl
    {
        private ViewModel viewModel;

        public View()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting this also sets DataContext.
        /// </summary>
        public ViewModel ViewModel
        {
            get => viewModel;
            set => DataContext = viewModel = value;
        }

        /// <summary>
        /// Scan starts a trace; the handler moves it to Process and then to Done.
        /// </summary>
        public Background.TraceRoute.Model Model { get; } = new();

        public Handler Handler { get; set; }
    }
}
