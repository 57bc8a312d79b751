using System.Collections.Generic;
using System.ComponentModel;

namespace Talritra.Application.ViewModel {
    /// <summary>
    /// The language selector: the languages, the selected one (the program's language) and whether
    /// the list is open.
    /// </summary>
    public class Languages : INotifyPropertyChanged {
        private bool isExpanded;

        public IEnumerable<Model.Language> Model { get; set; }

        public Model.Language Selected {
            get => Language.Current;
            set => Language.Current = value;
        }

        public bool IsExpanded {
            get => isExpanded;
            set {
                isExpanded = value;
                OnPropertyChanged(nameof(IsExpanded));
            }
        }

        /// <summary>
        /// Tells the bindings that the program's language has changed.
        /// </summary>
        public void OnSelectedChanged() {
            OnPropertyChanged(nameof(Selected));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
