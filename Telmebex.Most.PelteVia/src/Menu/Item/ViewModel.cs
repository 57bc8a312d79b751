/*
 * Holds one menu item's name, translated title and active flag, and raises change notifications so
 * the bound entry redraws on a language switch or activation.
 */
using System;
using System.ComponentModel;

namespace Telmebex.Most.PelteVia.Menu.Item
{
    /// <summary>
    /// A menu item: its name is the key of its title in Talritra's texts.
    /// </summary>
    public class ViewModel : INotifyPropertyChanged
    {
        private bool isActive;

        public ViewModel(string name)
        {
            Name = name;
            // On each language change, Title is re-announced so bindings read the text again in
            // the new language.
            Talritra.Application.Language.CurrentChanged += (sender, language) => OnPropertyChanged(nameof(Title));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised when the item becomes active.
        /// </summary>
        public event EventHandler Activated;

        public string Name { get; }

        public string Title => Talritra.Resources.Message(Name);

        public bool IsActive
        {
            get => isActive;
            set
            {
                // Setting the same value does nothing, so Activated fires only on a change from
                // false to true.
                if (isActive != value)
                {
                    isActive = value;
                    OnPropertyChanged(nameof(IsActive));
                    if (value)
                    {
                        Activated?.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }

        private void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
