using System;
using System.Threading;
using System.Threading.Tasks;

namespace Telmebex.Most.Common.Services.AutoupdateServise;

/// <summary>
/// Runs the provider's check on the thread pool, first one interval after the start. A check that
/// outlasts the interval delays the next one instead of overlapping it, and a failed check is
/// logged and does not stop the next.
/// </summary>
public class ModAutoUpdateService : IModAutoUpdateService
{
    private readonly IModUpdateDataProvider _modUpdateDataProvider;
    private readonly IModUpdateLogger _logger;
    private readonly int _autoUpdateInterval;
    private PeriodicTimer _timer;

    public ModAutoUpdateService(IModUpdateDataProvider modUpdateDataProvider, IModUpdateLogger logger, int autoUpdateInterval)
    {
        _modUpdateDataProvider = modUpdateDataProvider ?? throw new ArgumentNullException(nameof(modUpdateDataProvider));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _autoUpdateInterval = autoUpdateInterval;
    }

    public void StartAutoUpdates()
    {
        _timer = new PeriodicTimer(TimeSpan.FromMilliseconds(_autoUpdateInterval));
        _logger.Log($"Автообновление модификаций запущено, интервал {_autoUpdateInterval} мс");
        _ = Task.Run(RunChecksAsync);
    }

    private async Task RunChecksAsync()
    {
        while (await _timer.WaitForNextTickAsync())
        {
            try
            {
                _logger.Log("Проверка обновлений модификаций...");
                await _modUpdateDataProvider.CheckForUpdatesAsync(CancellationToken.None);
            }
            catch (Exception ex)
            {
                _logger.LogError($"Ошибка автообновления модификаций: {ex.Message}");
            }
        }
    }
}
