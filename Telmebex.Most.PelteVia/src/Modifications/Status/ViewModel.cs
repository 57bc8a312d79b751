using System.ComponentModel;
using _Install_States = Telmebex.Most.Modification.Install.Model.States;
using States = Telmebex.Most.Background.Modifications.Model.States;

namespace Telmebex.Most.PelteVia.Modifications.Status
{
    /// <summary>
    /// What the status panel shows: the state in words, the download progress, and which of its
    /// buttons apply. Every change of the state or the metrics refreshes all of it.
    /// </summary>
    public class ViewModel : INotifyPropertyChanged
    {
        private Modification.Install.Model metrics;

        public ViewModel(Model model, Background.Model downloadProgress)
        {
            Model = model;
            DownloadProgress = downloadProgress;
            model.StateChanged += (sender, state) => Notify();
        }

        public Model Model { get; }

        public Background.Model DownloadProgress { get; }

        public string CorruptedModification => Model.CorruptedModification;

        public Modification.Install.Model Metrics
        {
            get { return metrics; }
            set
            {
                metrics = value;
                Notify();
            }
        }

        public bool IsFailed => Model.State is States.Interrupted or States.FileAccessError or States.Damaged;

        public bool IsIdle => !IsFailed && Model.State is not (States.Installing or States.Downloading);

        public bool IsAccessDenied => Model.State == States.FileAccessError;

        /// <summary>
        /// Any state other than an install or its failures is told by the metrics.
        /// </summary>
        public string Text => Model.State switch
        {
            States.Installing or States.Downloading => "Установка модификаций…",
            States.Interrupted => "Установка прервана",
            States.FileAccessError => "Нет доступа к файлу модификации",
            States.Damaged => "Повреждена модификация " + CorruptedModification,
            _ => Metrics?.State switch
            {
                _Install_States.Installed => "Выбранные модификации установлены",
                _Install_States.Modified => "Файлы модификаций изменены",
                _ => "Выбранные модификации не установлены"
            }
        };

        public event PropertyChangedEventHandler PropertyChanged;

        private void Notify()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
