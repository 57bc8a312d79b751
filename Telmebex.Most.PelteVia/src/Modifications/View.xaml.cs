using System;
using States = Telmebex.Most.Background.Modifications.Model.States;

namespace Telmebex.Most.PelteVia.Modifications
{
    /// <summary>
    /// The modifications page of the active client: the check box trees of its groups, its
    /// installed list and the status panel. State mirrors Status.Model.State and IsProlonged the
    /// download progress, so the handlers follow them.
    /// </summary>
    public partial class View
    {
        private readonly Installed.ViewModel installed = new();
        private Engine.Model.Client shown;
        private Engine.Model.Modifications shownModifications;

        public View(Telmebex.Model.Raw.MediaPlayer model)
        {
            InitializeComponent();
            PlayerModel = model;
            InstalledView.DataContext = installed;
            Status.Model.StateChanged += (sender, state) =>
            {
                Selection.IsEnabled = !IsFrozen;
                StateChanged?.Invoke(this, state);
            };
            Status.DownloadProgress.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(IsProlonged))
                {
                    IsProlongedChanged?.Invoke(this, IsProlonged);
                }
            };
            IsVisibleChanged += (sender, e) => Refresh();
        }

        public Telmebex.Model.Raw.MediaPlayer PlayerModel { get; }

        public Handlers Handler { get; set; }

        /// <summary>
        /// The active client, read anew on every call, so the handlers work on it before the page
        /// is first shown.
        /// </summary>
        public Engine.Model.Client Client => Context.View?.Clients?.Active;

        public Engine.Model.Modifications Model => Client?.Modifications;

        public bool IsReadOnly => Model?.IsReadOnly ?? true;

        /// <summary>
        /// While installing, neither the selection nor the menu can change.
        /// </summary>
        public bool IsFrozen => State is States.Installing or States.Downloading;

        public States State
        {
            get { return Status.Model.State; }
            set { Status.Model.State = value; }
        }

        public event EventHandler<States> StateChanged;

        public bool IsProlonged => Status.DownloadProgress.IsProlonged;

        public event EventHandler<bool> IsProlongedChanged;

        public Modification.Install.Model Metrics
        {
            set { Status.ViewModel.Metrics = value; }
        }

        /// <summary>
        /// Shows the active client when another one, or other modifications of it (read anew from
        /// the cache), are shown: its groups, its installed list, and a state made anew. The page
        /// then follows that client's selection and installed set.
        /// </summary>
        public void Refresh()
        {
            if (shown != Client || shownModifications != Client?.Modifications)
            {
                shown?.ModificationsUpdated -= OnChanged;
                shownModifications?.ActualChanged -= OnChanged;
                shown = Client;
                shownModifications = shown?.Modifications;
                shown?.ModificationsUpdated += OnChanged;
                shownModifications?.ActualChanged += OnChanged;
                DataContext = new PelteVia.Client.ViewModel(shown);
                Installed.Factory.Build(installed, null);
                Installed.Factory.Build(installed, shown);
                Groups.Client = shown;
                OnChanged(this, null);
            }
        }

        /// <summary>
        /// A changed selection or installed set shows in the check marks and, unless the page is
        /// frozen, puts it into Selecting, which StateMaker turns into the computed state.
        /// </summary>
        private void OnChanged(object sender, object e)
        {
            Groups.Update();
            if (!IsFrozen)
            {
                State = States.Selecting;
            }
        }
    }
}
