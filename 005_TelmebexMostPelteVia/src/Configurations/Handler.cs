using States = Telmebex.Most.Background.Configurations.Model.States;

namespace Telmebex.Most.PelteVia.Configurations
{
    /// <summary>
    /// Loads the local configurations when given the view, and again when an update marks them
    /// configUpdated; after that reload the state becomes done.
    /// </summary>
    public class Handler
    {
        private View view;

        public View View
        {
            get => view;
            set
            {
                if (view != null) view.StateChanged -= OnStateChanged;
                view = value;
                if (view != null)
                {
                    view.StateChanged += OnStateChanged;
                    Load(States.LoadingConfigurationsSuccessfully);
                }
            }
        }

        private void OnStateChanged(object sender, States state)
        {
            if (state == States.configUpdated)
            {
                Load(States.done);
            }
        }

        /// <summary>
        /// The loader sets LoadingConfigurationsSuccessfully on success; then the state becomes
        /// the given one.
        /// </summary>
        private void Load(States loaded)
        {
            var target = view;
            var loader = new Background.Configurations.ObservableLoader();
            loader.Completed += (sender, e) =>
            {
                Talritra.Logger.Log($"[Configurations][Load]{target.State} {e.Error?.Message}");
                if (e.Error == null && !e.Cancelled)
                {
                    target.Model = loader.Data;
                    if (target.State == States.LoadingConfigurationsSuccessfully)
                    {
                        target.State = loaded;
                    }
                }
            };
            loader.Run(target);
        }
    }
}
