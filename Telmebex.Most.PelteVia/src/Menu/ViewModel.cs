/*
 * Builds the four menu items once, chooses which of them to show from State, and clears the others
 * whenever one is activated.
 */
using System;
using System.ComponentModel;

namespace Telmebex.Most.PelteVia.Menu
{
    /// <summary>
    /// The menu items: Clients, Modifications and Settings while Normal, Diagnosis while
    /// Downloading, none while Empty. At most one item is active.
    /// </summary>
    public class ViewModel : INotifyPropertyChanged
    {
        public enum States
        {
            Empty,
            Normal,
            Downloading
        }

        private States state;

        public ViewModel()
        {
            // The property initializers below have already run here, so every item exists and gets
            // the handler.
            foreach (var item in All)
            {
                item.Activated += OnActivated;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Item.ViewModel Clients { get; } = new(Normal.Clients);
        public Item.ViewModel Modifications { get; } = new(Normal.Modifications);
        public Item.ViewModel Settings { get; } = new(Normal.Settings);
        public Item.ViewModel Diagnosis { get; } = new(Downloading.Diagnosis);

        /// <summary>
        /// Builds a new array on each read and lists every item whatever the State, so deactivation
        /// also reaches hidden items.
        /// </summary>
        private Item.ViewModel[] All => [Clients, Modifications, Settings, Diagnosis];

        public Item.ViewModel[] Items => State switch
        {
            States.Normal => [Clients, Modifications, Settings],
            States.Downloading => [Diagnosis],
            _ => []
        };

        public States State
        {
            get => state;
            set
            {
                if (state != value)
                {
                    state = value;
                    Talritra.Logger.Log($"[Menu][State]{value}");
                    // Only Items is announced, since the shown list is what changes; for example,
                    // Normal to Downloading swaps three items for Diagnosis.
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Items)));
                }
            }
        }

        private void OnActivated(object sender, EventArgs e)
        {
            foreach (var item in All)
            {
                if (item != sender)
                {
                    // Activated fires only when an item turns true, so clearing the others here
                    // does not call this handler again.
                    item.IsActive = false;
                }
            }
        }
    }
}
