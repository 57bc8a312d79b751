/*
 * Root view model for installed modifications. It owns a change handler wired back to itself, so
 * assigning that handler's Model fills this tree.
 */
namespace Telmebex.Most.PelteVia.Modifications.Installed
{
    /// <summary>
    /// (2023/09/08) Model for the logic of the view.xaml
    /// </summary>
    public class ViewModel : Groups.ViewModel
    {
        public ViewModel()
        {
            ActualModificationsChanged = new Handler.ActualModificationsChanged { ViewModel = this };
        }

        public Handler.ActualModificationsChanged ActualModificationsChanged { get; protected set; }

        protected string total;
        public string Total
        {
            get { return total; }
            set
            {
                if (total != value)
                {
                    total = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Total"));
                    // Factory.Build sets Total after TotalCount, so raising IsExpandable here
                    // reports the final count.
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("IsExpandable"));
                }
            }
        }
    }
}
