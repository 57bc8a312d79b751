using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using _Modification_Model = Telmebex.Most.Modification.Model;
using FormKind = Telmebex.Most.Configuration.Model.Raw.Item.FormKind;

namespace Telmebex.Most.PelteVia.Modifications.Item
{
    /// <summary>
    /// Check box tree node for one configured item of a client. A leaf stands for its modification,
    /// which the client's selection holds while the leaf is checked; a folder is checked when every
    /// item below is, and partially when some are.
    /// </summary>
    public class ViewModel : ObservableCollection<ViewModel>
    {
        public enum ItemStatus
        {
            Unchecked,
            Checked,
            PartiallyChecked
        }

        private readonly ViewModel parent;
        private readonly Engine.Model.Client client;
        private ItemStatus status;

        public ViewModel(Configuration.Model.Item model, ViewModel parent, Engine.Model.Client client, _Modification_Model.Modification modification)
        {
            Model = model;
            this.parent = parent;
            this.client = client;
            Modification = modification;
        }

        public Configuration.Model.Item Model { get; }

        /// <summary>
        /// Null for a folder.
        /// </summary>
        public _Modification_Model.Modification Modification { get; }

        public string Name => Model.Name;

        public string Title => Model.LocalizedName;

        public FormKind Form => Model.Raw.Form;

        public bool IsLeaf => Model.IsLeaf;

        public bool IsEnabled => Model.Enabled;

        public bool IsChecked => Status == ItemStatus.Checked;

        public ItemStatus Status
        {
            get { return status; }
            set
            {
                status = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Status)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsChecked)));
            }
        }

        private _Modification_Model.Modifications Selected => client.Modifications.Selected;

        /// <summary>
        /// A leaf in the selection, or a folder with a selected item below.
        /// </summary>
        private bool IsSelected => IsLeaf ? Selected.Any(modification => modification.Name == Name) : this.Any(child => child.IsSelected);

        /// <summary>
        /// Checks the item, then tells the selection's listeners.
        /// </summary>
        public void SetStatus()
        {
            Select();
            Notify();
        }

        /// <summary>
        /// Takes a leaf out of the selection. The caller tells the listeners, once for a whole branch
        /// (Install.OnDeselect).
        /// </summary>
        public void ResetStatus()
        {
            Selected.RemoveAll(modification => modification.Name == Name);
            foreach (var child in this)
            {
                child.ResetStatus();
            }
        }

        /// <summary>
        /// Reads the check marks from the selection anew, children first, and the title in the
        /// current language.
        /// </summary>
        public void Update()
        {
            foreach (var child in this)
            {
                child.Update();
            }
            Status = IsLeaf ? (IsSelected ? ItemStatus.Checked : ItemStatus.Unchecked)
                : this.All(child => child.IsChecked || !child.IsEnabled || (child.Form == FormKind.Radio && this.Any(sibling => sibling.Form == FormKind.Radio && sibling.IsChecked))) ? ItemStatus.Checked
                : this.Any(child => child.Status != ItemStatus.Unchecked) ? ItemStatus.PartiallyChecked
                : ItemStatus.Unchecked;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Title)));
        }

        /// <summary>
        /// An enabled leaf joins the selection, a radio leaf in place of its radio siblings. A folder
        /// checks every item below; of its radio items only the first, unless one is checked already.
        /// </summary>
        private void Select()
        {
            if (!IsLeaf)
            {
                if (Form == FormKind.Radio && parent != null)
                {
                    foreach (var sibling in parent.Where(item => item.Form == FormKind.Radio && item != this))
                    {
                        sibling.ResetStatus();
                    }
                }
                foreach (var child in this)
                {
                    if (child.Form != FormKind.Radio || !this.Any(sibling => sibling.Form == FormKind.Radio && sibling.IsSelected))
                    {
                        child.Select();
                    }
                }
            }
            else if (IsEnabled && !IsSelected)
            {
                if (Form == FormKind.Radio && parent != null)
                {
                    foreach (var sibling in parent.Where(item => item.Form == FormKind.Radio))
                    {
                        sibling.ResetStatus();
                    }
                }
                Selected.Add(Modification);
            }
        }

        /// <summary>
        /// One container-changed notice, then one client update, as Install.OnDeselect gives them.
        /// </summary>
        private void Notify()
        {
            Selected.NotifyContainerChanged();
            client.NotifyModificationsUpdated();
        }
    }
}
