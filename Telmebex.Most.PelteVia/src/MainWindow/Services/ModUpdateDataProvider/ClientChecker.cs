using System.Threading;
using System.Threading.Tasks;

namespace Telmebex.Most.PelteVia.MainWindow.Services.ModUpdateDataProvider;

/// <summary>
/// Whether the game of the active client runs; no active client counts as not running.
/// </summary>
public class ClientChecker : IClientChecker
{
    public async Task<bool> IsClientRunningAsync(CancellationToken cancellationToken)
    {
        var client = await System.Windows.Application.Current.Dispatcher.InvokeAsync(() => AppContext.GetView()?.Clients?.Active);
        return Talritra.Process.IsRunning(client?.Executables, out _);
    }
}
