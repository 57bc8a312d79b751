using States = Telmebex.Most.Background.Modifications.Model.States;

namespace Telmebex.Most.PelteVia.Modifications.Handler
{
    /// <summary>
    /// Computes Metrics, then State, from the model, as Install.OnContinue does: for a newly set
    /// view and whenever the selection changed (Selecting). After an update (clean) it first shows
    /// the active client anew and gives done; after an install (Normalized) it gives changed.
    /// </summary>
    public class StateMaker
    {
        private View view;

        public View View
        {
            get { return view; }
            set
            {
                if (view != null)
                {
                    view.StateChanged -= OnStateChanged;
                }
                view = value;
                if (view != null)
                {
                    view.StateChanged += OnStateChanged;
                    OnStateChanged(view, view.State);
                }
            }
        }

        private void OnStateChanged(object sender, States state)
        {
            if (state is States.Normal or States.Selecting or States.clean or States.Normalized)
            {
                if (state == States.clean)
                {
                    View.Refresh();
                }
                var configuration = View.Client?.Configuration;
                var computed = Factory.State(View.Model, configuration?.Names, configuration?.HashCodeRules, out var metrics);
                View.Metrics = metrics;
                View.State = state switch
                {
                    States.clean => States.done,
                    States.Normalized => States.changed,
                    _ => computed
                };
                Talritra.Logger.Log($"[Modifications][State]{state} {View.State}");
            }
        }
    }
}
