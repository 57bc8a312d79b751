/*
 * Builds sorted version lists from two sources, the cache folder on disk and the configurations
 * loaded from the web, and derives single values from them, such as the highest real version and
 * the installed client's version. A name counts as a real version when it contains a dot and is
 * not Shared; other non-empty names are kept as special keys. Both list builders put Shared first
 * and order the rest with Version.Compare. Both also turn any failure into an empty list after
 * logging it, so an empty result does not distinguish "nothing found" from "error".
 */
using Talritra.Factory;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telmebex.Most.Common.Services.AutoupdateServise;
using Telmebex.Most.Configuration.Model;
using Telmebex.Most.Configuration.Storage.Raw;
using Version = Talritra.Version;

namespace Telmebex.Most.PelteVia.MainWindow.Services.ModUpdateDataProvider
{
    public class VersionChecker : IVersionChecker
    {
        private readonly IModUpdateDataProviderLogger _logger;

        public VersionChecker(IModUpdateDataProviderLogger logger)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Находит все локальные версии, включая специальные каталоги.
        /// </summary>
        /// <returns>Список найденных локальных версий или ключей.</returns>
        public List<string> FindAllLocalVersions()
        {
            // The whole scan sits inside one catch, so an I/O failure while listing directories
            // also yields an empty list.
            try
            {
                // The cache root is Storage.Path plus the cache folder name, and each direct
                // subfolder of it is one candidate version or key.
                string cachePath = Talritra.Factory.Path.Combine(Storage.Path, Storage.Cache.FolderName);
                if (string.IsNullOrEmpty(cachePath) || !Directory.Exists(cachePath))
                {
                    _logger.LogError($"Путь к кэшу '{cachePath}' не найден.");
                    return new List<string>();
                }

                var allLocalVersions = new List<string>();
                string[] directories = Directory.GetDirectories(cachePath);

                foreach (string dir in directories)
                {
                    // Only the last path segment is used; for example, a subfolder named 1.2
                    // yields the candidate 1.2.
                    string dirName = System.IO.Path.GetFileName(dir);
                    // Names with a dot, other than Shared, go through Version.Normalize. Any other
                    // non-empty name, including Shared and the videos folder, is kept as is and
                    // sorted or dropped below.
                    if (IsValidVersion(dirName))
                    {
                        try
                        {
                            // A normalization exception skips only this folder and the scan goes
                            // on; an empty normalized result falls back to the raw folder name.
                            // Duplicates after normalization are kept.
                            string normalized = Version.Normalize(dirName);
                            if (!string.IsNullOrEmpty(normalized))
                            {
                                allLocalVersions.Add(normalized);
                            }
                            else
                            {
                                // Если нормализация вернула null/empty, используем оригинал
                                allLocalVersions.Add(dirName);
                            }
                        }
                        catch (Exception ex)
                        {
                            _logger.LogError($"Ошибка нормализации версии '{dirName}': {ex.Message}");
                        }
                    }
                    else if (!string.IsNullOrEmpty(dirName))
                    {
                        // Добавляем специальные каталоги, такие как "Shared", если они есть
                        allLocalVersions.Add(dirName);
                    }
                }

                // Сортируем версии: сначала "Shared", потом остальные (кроме "Videos") по возрастающей
                var sortedLocalVersions = allLocalVersions
                    .Where(v => string.Equals(v, "Shared", StringComparison.OrdinalIgnoreCase))
                    .ToList();

                // Shared entries come first in the order found. The videos folder name is then
                // dropped, and everything else, dotless special names included, is ordered by
                // Version.Compare. For example, folders shared, Temp and the videos folder give
                // [shared, Temp].
                var normalVersions = allLocalVersions
                    .Where(v => !string.Equals(v, "Shared", StringComparison.OrdinalIgnoreCase) &&
                               !string.Equals(v, Storage.Cache.Videos.FolderName, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(v => v, Comparer<string>.Create((v1, v2) => Version.Compare(v1, v2)))
                    .ToList();

                sortedLocalVersions.AddRange(normalVersions);

                return sortedLocalVersions;
            }
            catch (Exception ex)
            {
                // Logs the full exception text including the stack trace, whereas the remote
                // search logs only the message.
                _logger.LogError($"Ошибка при поиске локальных версий: {ex}");
                return new List<string>();
            }
        }

        /// <summary>
        /// Находит все удалённые версии, включая специальные, полученные с сервера.
        /// </summary>
        /// <param name="cancellationToken">Токен отмены операции.</param>
        /// <returns>Список найденных удаленных версий или ключей.</returns>
        public async Task<List<string>> FindAllRemoteVersionsAsync(System.Threading.CancellationToken cancellationToken)
        {
            try
            {
                _logger.Log("Поиск всех удаленных версий.");
                // Load runs on a thread pool thread so the blocking WebClient download does not
                // hold the caller. The token is checked only before the download starts, not
                // during it.
                var remoteConfigurations = await Task.Run(() =>
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    // The WebClient is disposed as soon as Load returns or throws.
                    using (var webClient = new System.Net.WebClient())
                    {
                        return Telmebex.Most.Web.Configurations.Load(webClient);
                    }
                }, cancellationToken).ConfigureAwait(false);

                // A null or empty result is treated as a normal outcome and logged as information,
                // not as an error.
                if (remoteConfigurations == null || remoteConfigurations.Count == 0)
                {
                    _logger.Log("Remote конфигурации не найдены или пусты.");
                    return new List<string>();
                }

                var allRemoteVersions = new List<string>();

                // Unlike the local scan, Normalize is not guarded per item and an empty normalized
                // value is not replaced by the raw name, so one throwing entry makes the whole
                // method return an empty list.
                foreach (var config in remoteConfigurations)
                {
                    if (IsValidVersion(config.Version))
                    {
                        allRemoteVersions.Add(Version.Normalize(config.Version));
                    }
                    else if (!string.IsNullOrEmpty(config.Version))
                    {
                        allRemoteVersions.Add(config.Version);
                        _logger.Log($"Добавлена удаленная специальная версия/ключ: '{config.Version}'");
                    }
                }

                // Сортируем версии: сначала "Shared", потом остальные по возрастающей
                var sharedVersions = allRemoteVersions.Where(v => string.Equals(v, "Shared", StringComparison.OrdinalIgnoreCase)).ToList();
                // Every non-Shared name is kept and ordered by Version.Compare; the videos folder
                // name is not excluded here as it is in the local scan.
                var normalVersions = allRemoteVersions.Where(v => !string.Equals(v, "Shared", StringComparison.OrdinalIgnoreCase))
                                                     .OrderBy(v => v, Comparer<string>.Create((v1, v2) => Version.Compare(v1, v2))).ToList();
                sharedVersions.AddRange(normalVersions);

                return sharedVersions;
            }
            catch (Exception ex)
            {
                // A cancellation is also caught here and becomes an empty list rather than an
                // OperationCanceledException reaching the caller.
                _logger.LogError($"Ошибка при поиске remote версий: {ex.Message}");
                return new List<string>();
            }
        }

        /// <summary>
        /// Возвращает максимальную валидную версию из списка.
        /// </summary>
        /// <param name="versions">Список версий для поиска.</param>
        /// <returns>Максимальная версия или null, если список пуст или содержит только специальные версии.</returns>
        public string GetMaxValidVersion(List<string> versions)
        {
            // Null input returns null. Otherwise only names with a dot survive the filter, so a
            // list such as [Shared, Temp] also returns null.
            if (versions == null)
                return null;

            // Исключаем "Shared", если он есть
            var validVersions = versions.Where(v => !string.Equals(v, "Shared", StringComparison.OrdinalIgnoreCase) && IsValidVersion(v)).ToList();

            if (validVersions.Count == 0)
                return null;

            // Sorting ascending and taking the last item gives the maximum. OrderBy is stable, so
            // among versions that compare equal the one appearing last in the input is returned.
            return validVersions.OrderBy(v => v, Comparer<string>.Create((v1, v2) => Version.Compare(v1, v2))).LastOrDefault();
        }

        /// <summary>
        /// Сравнивает две версии.
        /// </summary>
        /// <param name="version1">Первая версия.</param>
        /// <param name="version2">Вторая версия.</param>
        /// <returns>0 - версии равны, 1 - version1 > version2, -1 - version1 < version2.</returns>
        public int CompareVersions(string version1, string version2)
        {
            // Passes straight through to Version.Compare, the same comparer used for all the
            // sorting in this class.
            return Version.Compare(version1, version2);
        }

        /// <summary>
        /// Возвращает версию установленного клиента игры.
        /// </summary>
        /// <returns>Версия установленного клиента или null, если не найдено.</returns>
        public async Task<string> GetInstalledClientVersionAsync()
        {
            try
            {
                // The read runs on a thread pool thread; an exception inside it surfaces at this
                // await and is caught below, which returns null.
                return await Task.Run(() =>
                {
                    // Получаем пути к установленному клиенту
                    var paths = Talritra.Storage.ProgramData.TalritraGroup.GameCenter.apps.mt.Paths;
                    // The Paths list only gates the read: when it is non-empty, the version comes
                    // from the active client in Context.View.Clients.Model, not from one of these
                    // paths.
                    if (paths != null && paths.Length > 0)
                    {
                        // Читаем версию активного клиента
                        var version = Extensions.GetInstalledVersionName(Context.View.Clients.Model.Active.Path);
                        if (!string.IsNullOrEmpty(version))
                        {
                            return version;
                        }
                        else
                        {
                            _logger.Log("Не удалось прочитать версию из файла version.xml.");
                        }
                    }
                    else
                    {
                        _logger.Log("Не найдены пути к установленному клиенту игры.");
                    }
                    // Null here means either no paths or an empty version string; the catch below
                    // returns null for exceptions as well.
                    return null;
                });
            }
            catch (Exception ex)
            {
                _logger.LogError($"Ошибка при получении версии клиента: {ex.Message}");
                return null;
            }
        }

        /// <summary>
        /// Проверяет, является ли строка валидной версией (например, содержит '.').
        /// </summary>
        private bool IsValidVersion(string version)
        {
            // Простая проверка: версия не пустая, не "Shared", и содержит точку
            return !string.IsNullOrEmpty(version) && !string.Equals(version, "Shared", StringComparison.OrdinalIgnoreCase) && version.Contains(".");
        }
    }
}
