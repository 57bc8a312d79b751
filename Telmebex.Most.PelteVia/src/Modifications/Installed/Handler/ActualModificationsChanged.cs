/*
 * Keeps an installed-modifications view model in step with one client. Setting Model moves the
 * subscriptions from the old client to the new one and rebuilds at once. After that, a
 * configuration change, an actual-modifications change or a language change each rebuilds through
 * Factory.Build, using the client's configuration and actual modifications.
 */
namespace Telmebex.Most.PelteVia.Modifications.Installed.Handler
{
    /// <summary>
    /// (2023/09/08) Actual modifications changed handler
    /// </summary>
    public class ActualModificationsChanged
    {
        protected Engine.Model.Client model;
        public Engine.Model.Client Model
        {
            get
            {
                return model;
            }
            set
            {
                // ViewModel must be set before Model, because Update passes it to Factory.Build,
                // which calls Reset on it. Setting Model to null rebuilds an empty tree.
                if (model != value)
                {
                    Unsubscribe(model);
                    model = value;
                    Subscribe(model);
                    Update();
                }
            }
        }

        protected virtual void Subscribe(Engine.Model.Client model)
        {
            if (model != null)
            {
                model.ConfigurationChanged += OnConfigurationChanged;
                if (model.Modifications != null)
                {
                    // The actual-changed event is hooked only if Modifications exists when the
                    // client is assigned.
                    model.Modifications.ActualChanged += OnActualChanged;
                }
                // The static language event keeps this handler referenced until Model is changed
                // or cleared.
                Talritra.Application.Language.NameChanged += OnLanguageChanged;
            }
        }

        protected virtual void Unsubscribe(Engine.Model.Client model)
        {
            if (model != null)
            {
                if (model.Modifications != null)
                {
                    model.Modifications.ActualChanged -= OnActualChanged;
                }
                model.ConfigurationChanged -= OnConfigurationChanged;
                Talritra.Application.Language.NameChanged -= OnLanguageChanged;
            }
        }

        public ViewModel ViewModel { get; set; }

        protected Configuration.Model.Configuration Configuration
        {
            get
            {
                return Model?.Configuration;
            }
        }

        protected Modification.Model.Modifications Modifications
        {
            get
            {
                return Model?.Modifications?.Actual;
            }
        }

        private void OnLanguageChanged(object sender, string e)
        {
            Update();
        }

        private void OnConfigurationChanged(object sender, Configuration.Model.Configuration e)
        {
            Update();
        }

        private void OnActualChanged(object sender, Modification.Model.Modifications e)
        {
            Update();
        }

        protected virtual void Update()
        {
            Factory.Build(ViewModel, Configuration, Modifications);
        }
    }
}
