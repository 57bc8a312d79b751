using States = Telmebex.Most.Background.Configurations.Model.States;

namespace Telmebex.Most.PelteVia.Configurations
{
    /// <summary>
    /// Loads the local configurations when given the view, then brings the cache up to the content
    /// server, loads it again and has the application repair its clients and check for its own
    /// update. An update that marks them configUpdated brings the cache up too, and the state then
    /// becomes done; the warning that the application's check ends with reloads them.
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
                    Load(States.LoadingConfigurationsSuccessfully, () => Update(States.LoadingConfigurationsSuccessfully, Repair));
                }
            }
        }

        private void OnStateChanged(object sender, States state)
        {
            if (state == States.configUpdated)
            {
                Update(States.done, Reload);
            }
            else if (state == States.Предупреждение)
            {
                Load(States.LoadingConfigurationsSuccessfully);
            }
        }

        /// <summary>
        /// The clients take the updated configurations; an update of the core waits for that.
        /// </summary>
        private static void Reload()
        {
            foreach (var client in Context.View.Clients.Model)
            {
                Background.Application.Storage.Reload(client, Configuration.Factory.Configuration.Generate(client.Version));
            }
            if (Context.View.Application.State == Background.Application.Model.States.appStartDone)
            {
                Context.View.Application.State = Background.Application.Model.States.coreUpdated;
            }
        }

        private static void Repair() =>
            Context.View.Application.State = Background.Application.Model.States.Чтение_конфигурации;

        /// <summary>
        /// Fetches what the server has and the cache lacks; the cache is loaded again either way.
        /// </summary>
        private void Update(States loaded, System.Action next = null)
        {
            var updater = new Background.Configurations.ObservableUpdater();
            updater.Completed += (sender, e) => Load(loaded, next);
            updater.Run(view.Model, new Background.Configurations.Model(), new Background.Model());
        }

        /// <summary>
        /// The loader sets LoadingConfigurationsSuccessfully on success; then the state becomes
        /// the given one.
        /// </summary>
        private void Load(States loaded, System.Action next = null)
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
                next?.Invoke();
            };
            loader.Run(target);
        }
    }
}
