using System;

namespace Telmebex.Most.PelteVia.Modifications.Handler
{
    /// <summary>
    /// Keeps the page's group trees in the chosen language: a change of language reads their
    /// titles anew. The trees are the groups view that Groups.Factory.Handler gives this selector.
    /// </summary>
    public class Selector : IDisposable
    {
        public Selector()
        {
            Talritra.Application.Language.NameChanged += OnLanguageChanged;
        }

        public Groups.View View { get; set; }

        private void OnLanguageChanged(object sender, string e)
        {
            View?.Update();
        }

        public void Dispose()
        {
            Talritra.Application.Language.NameChanged -= OnLanguageChanged;
        }
    }
}
