/*
 * Root collection of groups, with the totals and the unidentified and modified file lists built
 * alongside them.
 */
using System.Collections.ObjectModel;


namespace Telmebex.Most.PelteVia.Modifications.Installed.Groups
{
    public class ViewModel : ObservableCollection<Installed.Group.ViewModel>
    {
        public long TotalCount { get; set; }
        public long TotalSize { get; set; }

        /// <summary>
        /// TotalCount has no change notification; the derived view model raises IsExpandable when
        /// Total is set.
        /// </summary>
        public bool IsExpandable => TotalCount > 0;

        private bool isExpanded;
        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                if (isExpanded != value)
                {
                    isExpanded = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("IsExpanded"));
                }
            }
        }

        /// <summary>
        /// Zeroes both totals and clears the groups and both file lists; IsExpanded is kept.
        /// </summary>
        public void Reset()
        {
            TotalCount = TotalSize = 0;
            Clear();
            UnidentifiedFiles.Clear();
            ModifiedFiles.Clear();
        }

        public Files.ViewModel UnidentifiedFiles { get; protected set; } = new Files.ViewModel();
        public Files.ViewModel ModifiedFiles { get; protected set; } = new Files.ViewModel();
    }
}
