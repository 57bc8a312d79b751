using System.ComponentModel;
using Talritra;

namespace Telmebex.Most.PelteVia.Application.Status
{
    /// <summary>
    /// The update's state, bindable. The installer that Download leaves is handed to the
    /// CurrentApplication before the StateProcessor runs it on Обновление.
    /// </summary>
    public class Model : Background.Application.Model, INotifyPropertyChanged
    {
        public Model() =>
            StateChanged += (sender, state) =>
            {
                if (state == States.Обновление)
                {
                    ServiceLocator.GetService<Talritra.Application.CurrentApplication>().Upgrade.Path = Path;
                }
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(State)));
            };

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
