/*
 * Routes a window's modification commands. Install goes through KillClient with DoInstall as its
 * callback, and DoInstall only sets View.State to Installing. Continue takes the next state and
 * its metrics from Factory.State. Select and Deselect change item statuses unless the view is
 * read-only, while uninstall and clipboard copy go to the Uninstall handler and
 * Installed.Factory.Clipboard. The model, names and rules are all read through View.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

using Telmebex.Most.PelteVia.Modifications.Installed;


namespace Telmebex.Most.PelteVia.Modifications.Handler
{
    public class Install : Talritra.Application.Handler.WindowHandler
    {
        /// <summary>
        /// The two helper handlers are created once and reused by every command.
        /// </summary>
        public Install()
        {
            KillClient = new Clients.Handler.KillClient();
            Uninstall = new Handler.Uninstall();
            Bindings = new List<CommandBinding>()
            {
                new CommandBinding(Commands.InstallModifications, OnInstall),
                new CommandBinding(Commands.UninstallModifications, OnUninstall),
                new CommandBinding(Commands.SelectModifications, OnSelect),
                new CommandBinding(Commands.DeselectModifications, OnDeselect),
                new CommandBinding(Commands.CopyModificationsToClipboard, OnCopyModificationsToClipboard),
                new CommandBinding(Commands.ContinueModifications, OnContinue),
            };
        }

        public View View { get; set; }

        /// <summary>
        /// Model, Names and HashCodeRules are null whenever View or any object on the path to them
        /// is null.
        /// </summary>
        public Engine.Model.Modifications Model => View?.Model;

        public HashSet<string> Names => View?.Client?.Configuration?.Names;

        public Telmebex.Model.HashCodeRules HashCodeRules => View?.Client?.Configuration?.HashCodeRules;

        private void OnInstall(object sender, ExecutedRoutedEventArgs e)
        {

			if (View != null)
			{
                KillClient.Show(View.Client, DoInstall);
            }
        }

        private void OnUninstall(object sender, ExecutedRoutedEventArgs e)
		{
			// Only a Client.ViewModel parameter that has a model opens the uninstall prompt; any
			// other parameter is ignored.
			Engine.Model.Client client = (e.Parameter as Telmebex.Most.PelteVia.Client.ViewModel)?.Model;
            if (client != null)
			{
				Uninstall.Show(client);
			}
		}

		private void OnSelect(object sender, ExecutedRoutedEventArgs e)
        {
            if (!View.IsReadOnly)
            {
                var viewModel = e.Parameter as Telmebex.Most.PelteVia.Modifications.Item.ViewModel;
                if (viewModel != null)
                {
                    viewModel.SetStatus();
                }
            }
        }

        private void OnDeselect(object sender, ExecutedRoutedEventArgs e)
        {
            if (!View.IsReadOnly)
			{
				Engine.Model.Client client = View.Client;
				Engine.Model.Modifications model = View.Model;
				if (client != null && model != null)
				{
					var viewModel = e.Parameter as Item.ViewModel;
					if (viewModel != null)
					{
						// Every checked leaf under the item is reset inside one
						// ContainerChangedLocker on model.Selected. One NotifyContainerChanged is
						// sent before the locker is disposed, and the client is notified after it.
						using (new Talritra.Application.ContainerChangedLocker(model.Selected))
						{
							Deselect(viewModel);
							model.Selected.NotifyContainerChanged();
						}
						client.NotifyModificationsUpdated();
					}
					else
					{
						// Without an item parameter the whole selection is rebuilt: from Actual
						// unless its IsEmpty is true, otherwise from Expected.
						Modification.Model.Modifications modifications = (model.Actual.IsEmpty == true) ? model.Expected : model.Actual;
						Engine.Factory.Model.Modifications.Build(client, modifications, model.Selected);
					}
				}
			}
        }

        private void OnCopyModificationsToClipboard(object sender, ExecutedRoutedEventArgs e)
        {
            Installed.Factory.Clipboard.Copy(View.Client.Title, View.Client.Platform, View.Client.Path, View.Client.Modifications.Actual.Timestamp, e.Parameter as Installed.ViewModel);
        }

        /// <summary>
        /// Walks the item tree depth first. Only checked leaf items that carry a Modification are
        /// reset, and a null item ends that branch.
        /// </summary>
        private static void Deselect(Item.ViewModel viewModel)
        {
            if (viewModel != null)
            {
                if (viewModel.IsLeaf && viewModel.Modification != null && viewModel.IsChecked)
                {
                    viewModel.ResetStatus();
                }
                foreach (var child in viewModel)
                {
                    Deselect(child);
                }
            }
        }

        public Clients.Handler.KillClient KillClient;

        private void DoInstall(object sender, EventArgs e)
        {
            try
            {
                View.State = Background.Modifications.Model.States.Installing;
            }
            catch(Exception) { }
        }
        private void OnContinue(object sender, ExecutedRoutedEventArgs e)
        {
            if(View!=null) {
                // Metrics are set before State, so anything that reacts to the state change
                // already sees the metrics from the same Factory.State call.
                Background.Modifications.Model.States state = Factory.State(Model, Names, HashCodeRules, out Modification.Install.Model modificationsInstall);
                View.Metrics = modificationsInstall;
                View.State = state;
            }
                
        }


        public Uninstall Uninstall;
    }
}
