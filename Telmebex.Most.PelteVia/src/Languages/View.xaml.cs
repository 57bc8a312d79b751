/*
 * Code-behind for a language picker that shows its list in a popup. Setting Model generates a view
 * model, and setting the view model rebuilds the DataContext. While loaded, the control listens
 * for display-name changes, and on each one it closes the popup and rebuilds the DataContext. The
 * view model's IsExpanded flag is kept in step with the popup's open state.
 */
using System;
using System.Collections.Generic;
using Talritra.Application.Model;
using Talritra.Application.ViewModel;
using System.Windows;

namespace Telmebex.Most.PelteVia.Languages
{
    public partial class View
    {
        IEnumerable<Language> model;
        Talritra.Application.ViewModel.Languages viewModel;

        public View()
        {
            InitializeComponent();
        }

        public IEnumerable<Language> Model
        {
            get => model;
            set
            {
                // Assigning the same list again is ignored, so the view model and DataContext are
                // not regenerated.
                if (model != value)
                {
                    model = value;
                    ViewModel = Talritra.Application.Factory.ViewModel.Languages.Generate(value);
                }
            }
        }

        public Talritra.Application.ViewModel.Languages ViewModel
        {
            get => viewModel;
            protected set
            {
                viewModel = value;
                DataContext = Talritra.Application.Factory.ViewModel.Languages.Build(value);
            }
        }

        /// <summary>
        /// Subscribing on Loaded and unsubscribing on Unloaded keeps the application-wide event
        /// from referencing this control while it is out of the tree.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Talritra.Application.Language.DisplayNameChanged += OnLanguageDisplayNameChanged;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            Talritra.Application.Language.DisplayNameChanged -= OnLanguageDisplayNameChanged;
        }

        private void OnLanguageDisplayNameChanged(object sender, string e)
        {
            ItemsPopup.IsOpen = false;
            ViewModel?.OnSelectedChanged();
            // Rebuilds the DataContext from the current view model so it reflects the changed
            // names.
            DataContext = Talritra.Application.Factory.ViewModel.Languages.Build(viewModel);
        }

        /// <summary>
        /// The popup is toggled only when the flag and the popup agree, and the popup state is then
        /// copied back to the flag. For example, a false flag with a closed popup opens it and sets
        /// the flag true. A true flag with a closed popup leaves the popup closed and sets the flag
        /// false.
        /// </summary>
        void CheckExpanded()
        {
            if (ViewModel.IsExpanded == ItemsPopup.IsOpen)
            {
                ItemsPopup.IsOpen = !ItemsPopup.IsOpen;
            }
            ViewModel.IsExpanded = ItemsPopup.IsOpen;
        }

        void Button_Click(object sender, RoutedEventArgs e)
        {
            CheckExpanded();
        }

        /// <summary>
        /// Clearing the flag whenever the popup closes lets the next click reopen it.
        /// </summary>
        void ItemsPopup_Closed(object sender, EventArgs e)
        {
            ViewModel.IsExpanded = false;
        }
    }
}
