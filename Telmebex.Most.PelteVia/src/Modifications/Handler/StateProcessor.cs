/*
 * Drives the side effects of a modification view's state. Setting View moves the StateChanged and
 * IsProlongedChanged subscriptions to the new view and runs Process at once, so the current state
 * is acted on without waiting for a change. Process starts installation and puts the main menu
 * into its downloading or normal state. It also moves Downloaded on to Normalized and sends the
 * installed-mods metric, and sends error reports for access failures and damaged modifications.
 * Configurations must be set before an Installing state is processed, because its keys supply the
 * names passed to the installer.
 */
using System;
using System.Collections.Generic;


namespace  Telmebex.Most.PelteVia.Modifications.Handler
{
	public class StateProcessor
	{
		private View view;
		public View View
		{
			get
			{
				return view;
			}
			set
			{
				// The old view is unsubscribed before the field changes, so its events no longer
				// reach this processor.
				if (view != value)
				{
					Unsubscribe(view);
					view = value;
					Subscribe(view);
					Process();
				}
			}
		}

		private void Subscribe(View view)
		{
			if (view != null)
			{
				view.StateChanged += OnStateChanged;
				view.IsProlongedChanged += OnIsProlongedChanged;
			}
		}

		private void Unsubscribe(View view)
		{
			if (view != null)
			{
				view.IsProlongedChanged -= OnIsProlongedChanged;
				view.StateChanged -= OnStateChanged;
			}
		}


		
		public Status.Model Model => View.Status.Model;
		public Background.Model DownloadProgress => View.Status.DownloadProgress;

		public Engine.Model.Client Client => View.Model.Client;

		public Configurations.View Configurations { get; set; }
		
		public Background.Modifications.Model.States State
		{
			get
			{
				// Without a view the state reads as Normal, and writes are dropped.
				return View?.State ?? Background.Modifications.Model.States.Normal;
			}
			set
			{
				if (View != null)
				{
					View.State = value;
				}
			}
		}

		public bool IsProlonged => view?.IsProlonged ?? false;

		private void OnStateChanged(object sender, Background.Modifications.Model.States e)
		{
			Process();
		}

		/// <summary>
		/// A change of IsProlonged only re-applies the downloading menu state, and only while the
		/// state is still Downloading.
		/// </summary>
		private void OnIsProlongedChanged(object sender, bool e)
		{
			Downloading();
		}

		private void Downloading()
		{
			if (State == Background.Modifications.Model.States.Downloading)
			{
				Context.View.MainWindow.Menu.ViewModel.State = Menu.ViewModel.States.Downloading;
			}
		}

        private void Process()
		{
			switch (State)
			{
					case Background.Modifications.Model.States.Normal:
						break;
					
					case Background.Modifications.Model.States.Installing:
						var names = new HashSet<string>(Configurations?.Model?.Keys);
						Background.Modifications.Storage.Install(Client, names, Model, DownloadProgress);
						break;

					case Background.Modifications.Model.States.Downloading:
						Downloading();
						break;

					case Background.Modifications.Model.States.Downloaded:
						// This write goes through View.State, so a StateChanged handler, this
						// processor's included, can run before the names and metric below are
						// built.
						State = Background.Modifications.Model.States.Normalized;
						var installedModificationNames = Installed.Factory.Names.Generate(Client);
						var installMetric = Talritra.Hole.Factory.Action.ModsWasInstalled.Generate(Client, installedModificationNames);
						Talritra.Hole.Commands.ModsWasInstalled.Execute(installMetric);
					break;
					  
					case Background.Modifications.Model.States.Selecting:
					case Background.Modifications.Model.States.Normalized:
						Context.View.MainWindow.Menu.ViewModel.State = Menu.ViewModel.States.Normal;
					break;

					case Background.Modifications.Model.States.Interrupted:
						Context.View.MainWindow.Menu.ViewModel.State = Menu.ViewModel.States.Normal;
					break;

					case Background.Modifications.Model.States.FileAccessError:
					Context.View.MainWindow.Menu.ViewModel.State = Menu.ViewModel.States.Normal;
					var modificationAccessErrorMessage = Talritra.CAT.Factory.Error.Most.Generate("App.Access", Client);
					Talritra.CAT.Commands.SendError.Execute(modificationAccessErrorMessage);
					break;

					case Background.Modifications.Model.States.Damaged:
					Context.View.MainWindow.Menu.ViewModel.State = Menu.ViewModel.States.Normal;
					// The damaged report carries the installed names and the Model's
					// CorruptedModification alongside the client.
					var installedModificationNamesDamaged = Installed.Factory.Names.Generate(Client);
					var corruptedMod = Model.CorruptedModification;
					var modificationDamagedMessage = Talritra.CAT.Factory.Error.Most.Generate("Mods.Install", Client, installedModificationNamesDamaged, corruptedMod);
					Talritra.CAT.Commands.SendError.Execute(modificationDamagedMessage);
					break;

				default:
						break;
			}
			
		}
	}
}
