/*
 * Provides the installed-modifications report text and the client path by walking from a
 * modifications view to its client. The view given to the constructor is stored but not marked as
 * initialized, so the first lookup replaces it with the view from AppContext.GetView(). That view
 * is then reused until ResetCache clears it. Public methods never throw: failures, including
 * cancellation, are logged and turned into an empty string.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Telmebex.Most.Common.Services.ReportServices;
using Telmebex.Most.PelteVia.Modifications;
using ModificationsView = Telmebex.Most.PelteVia.Modifications.View;

namespace Telmebex.Most.PelteVia.MainWindow.Services.Report;

public class ModificationsDataProvider : IModificationsDataProvider
{
    /// <summary>
    /// Holds the view used to reach the client. It is replaced on the first lookup even when the
    /// constructor supplied one.
    /// </summary>
    private ModificationsView _cachedModificationsView;
    /// <summary>
    /// Becomes true after the first AppContext lookup, but a cached null still forces a new lookup
    /// on the next call.
    /// </summary>
    private bool _isViewInitialized = false;

    public ModificationsDataProvider(ModificationsView modificationsView)
    {
        _cachedModificationsView = modificationsView;
        Talritra.Logger.Log($"ModificationsDataProvider создан. Modifications.View: {modificationsView != null}");
    }

    public async Task<string> GenerateInstalledModsLogAsync(CancellationToken cancellationToken)
    {
        try
        {
            // GetClientAsync returns null on cancellation or error instead of throwing, so both
            // cases end in the empty result below.
            var client = await GetClientAsync(cancellationToken);

            if (client == null)
            {
                Talritra.Logger.Log("Не удалось получить клиент для генерации лога модов");
                return string.Empty;
            }

            // A new view model is built on every call from the client's configuration and its
            // current modification set, so the report reflects the state at call time.
            var installedModsViewModel = new Modifications.Installed.ViewModel();
            Modifications.Installed.Factory.Build(
                installedModsViewModel,
                client.Configuration,
                client.Modifications.Actual);

            if (installedModsViewModel != null)
            {
                // The report combines the client's title, platform, path and modification
                // timestamp with the built list.
                var content = Helpers.ModificationsReportHelper.GetModificationsInfo(
                    client.Title,
                    client.Platform,
                    client.Path,
                    client.Modifications.Actual.Timestamp,
                    installedModsViewModel).ToString();

                Talritra.Logger.Log($"Содержимое installedMods.txt сгенерировано в памяти: {Common.Utilites.FileSizeFormatter.FormatBytesRussian(content.Length)}");
                return content;
            }
            else
            {
                Talritra.Logger.Log("Не удалось получить данные об установленных модах");
                return string.Empty;
            }
        }
        catch (Exception ex)
        {
            Talritra.Logger.Log($"Ошибка генерации installedMods.txt: {ex.Message}");
            return string.Empty;
        }
    }

    public async Task<string> GetPathToClientAsync(CancellationToken cancellationToken)
    {
        try
        {
            cancellationToken.ThrowIfCancellationRequested();

            var client = await GetClientAsync(cancellationToken);
            return client?.Path ?? string.Empty;
        }
        catch (Exception ex)
        {
            Talritra.Logger.Log($"Ошибка получения пути к клиенту: {ex.Message}");
            return string.Empty;
        }
    }

    private async Task<Engine.Model.Client> GetClientAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            cancellationToken.ThrowIfCancellationRequested();

            var modificationsView = await GetModificationsViewAsync(cancellationToken);
            // If any link in the chain is null, the result is null rather than an exception.
            return modificationsView?.Handler?.Install?.View?.Client;
        }
        catch (Exception ex)
        {
            Talritra.Logger.Log($"Ошибка получения клиента: {ex.Message}");
            return null;
        }
    }

    private async Task<ModificationsView> GetModificationsViewAsync(CancellationToken cancellationToken = default)
    {
        cancellationToken.ThrowIfCancellationRequested();

        // Используем кэшированное значение
        if (_isViewInitialized && _cachedModificationsView != null)
        {
            return await Task.FromResult(_cachedModificationsView);
        }

        try
        {
            cancellationToken.ThrowIfCancellationRequested();

            var mainView = AppContext.GetView();
            _cachedModificationsView = mainView?.Modifications;
            // The flag is set even if no view was found, and the check above still makes the next
            // call retry.
            _isViewInitialized = true;

            return await Task.FromResult(_cachedModificationsView);
        }
        catch (Exception ex)
        {
            Talritra.Logger.Log($"Ошибка получения Modifications.View: {ex.Message}");
            return null;
        }
    }

    /// <summary>
    /// After this, the next lookup goes through AppContext.GetView() again and ignores the view
    /// passed to the constructor.
    /// </summary>
    public void ResetCache()
    {
        _cachedModificationsView = null;
        _isViewInitialized = false;
    }
}
