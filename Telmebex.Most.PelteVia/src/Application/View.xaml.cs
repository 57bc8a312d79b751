/*
 * Passes state changes of the Status model on as this view's StateChanged, and reads and writes
 * that model's State.
 */
using System;
using States = Telmebex.Most.Background.Application.Model.States;

namespace Telmebex.Most.PelteVia.Application
{
    /// <summary>
    /// The program's own update: its state and download progress (Status).
    /// </summary>
    public partial class View
    {
        public View()
        {
            InitializeComponent();
            // Handlers of StateChanged, such as the StateProcessor, get this view as the sender,
            // not the status model.
            Status.Model.StateChanged += (sender, state) => StateChanged?.Invoke(this, state);
        }

        public event EventHandler<States> StateChanged;

        public States State
        {
            get => Status.Model.State;
            set => Status.Model.State = value;
        }

        public Handler.StateProcessor Handler { get; set; }
    }
}
