using System.ComponentModel;

namespace Telmebex.Most.PelteVia.Client.Play
{
    /// <summary>
    /// Whether the game started from here still runs; the Play button is enabled only when not.
    /// </summary>
    public class ViewModel : INotifyPropertyChanged
    {
        public enum Statuses
        {
            Ready,
            Running
        }

        private Statuses status;

        public Statuses Status
        {
            get { return status; }
            set
            {
                status = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsReady)));
            }
        }

        public bool IsReady => Status == Statuses.Ready;

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
