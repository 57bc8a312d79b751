/*
 * Builds the modifications view with its group and status parts and assembles a handler set bound
 * to the current context view. It also decides whether the selected modifications count as
 * installed. That check compares selected against actual content with a cache check first. When
 * the client has transactions, it may fill in the expected mod-folder files from enabled packages
 * and then recheck without the cache. A non-uninstalled result from the second pass can replace an
 * uninstalled first result. The detailed metrics go out through a parameter, and the caller gets
 * only Installed or Uninstalled.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Telmebex.Most.Background.Modifications.Model;
using Telmebex.Most.PelteVia.Groups;
using Telmebex.Most.PelteVia.Modifications.Status;
using Telmebex.Model;
using Telmebex.Most.Modification.Install;
using Telmebex.Most.Common.Extensions;
using _Configuration_Storage = Telmebex.Most.Configuration.Storage.Raw.Storage;
using _Factory_Install = Telmebex.Most.Modification.Install.Factory;
using _Install_Model = Telmebex.Most.Modification.Install.Model;
using _Modification_Model = Telmebex.Most.Modification.Model;
using _Modification_Model_Modification = Telmebex.Most.Modification.Model.Modification;
using _Modifications_Handler = Telmebex.Most.PelteVia.Modifications.Handler;
using _Model_Raw = Telmebex.Model.Raw;

namespace Telmebex.Most.PelteVia.Modifications
{
    public static class Factory
    {
        /// <summary>
        /// Shared metrics returned for read-only or missing models, so no install-state calculation
        /// runs for them.
        /// </summary>
        static readonly _Install_Model Default = new();
        
        public static View View(_Model_Raw.MediaPlayer model)
        {
            var view = new View(model);
            Groups.Factory.Build(view.Groups);
            Status.Factory.Build(view.Status);
            return view;
        }

        /// <summary>
        /// Each call creates new handlers. The state processor, installer and state maker share the
        /// modifications view taken from the context at call time.
        /// </summary>
        public static Handlers Handler()
        {
            var view = Context.View.Modifications;
            return new()
            {
                Selector = new _Modifications_Handler.Selector(),
                StateProcessor = new _Modifications_Handler.StateProcessor {View = view, Configurations = Context.View.Configurations},
                Install = new _Modifications_Handler.Install {View = view},
                StateMaker = new _Modifications_Handler.StateMaker {View = view}
            };
        }

        public static Background.Modifications.Model.States State(Engine.Model.Modifications model, HashSet<string> names, HashCodeRules hashCodeRules, out _Install_Model metrics)
        {
            // The cache path is the storage cache folder combined with the client version, and a
            // null model passes a null version.
            return CheckMetrics(model, names, _Configuration_Storage.Cache.Combine(model?.Client.Version), hashCodeRules, out metrics);
        }
        
        private static Background.Modifications.Model.States CheckMetrics(Engine.Model.Modifications model, HashSet<string> names, string cachePath, HashCodeRules hashCodeRules, out _Install_Model metrics)
        {
            // A null model counts as read-only.
            var isReadOnly = model?.IsReadOnly ?? true;
            var metricsWithCacheCheck = isReadOnly ? Default : _Factory_Install.State(model?.Selected, model?.Actual, hashCodeRules, names, cachePath, true);
            metrics = metricsWithCacheCheck;

            // Without transactions, the first result stands and the expected-files step and second
            // pass are skipped.
            if (model?.Client?.Transactions is null)
                return GetStatesFromMetrics(metricsWithCacheCheck);

            // Expected mod files are derived only when none are recorded, so existing entries are
            // not overwritten.
            if (model.Actual.Files.ModsExpected is null || model.Actual.Files.ModsExpected.IsEmpty)
            {
                var possiblePackages = GetPossiblePackagesInModsFolder(model);
                model.Actual.Files.ModsExpected = GetExpectedFilesFromModFolder(model.Actual?.Files?.ModsActual, possiblePackages);
            }

            var metricsWithoutCacheCheck = isReadOnly ? Default : _Factory_Install.State(model?.Selected, model?.Actual, hashCodeRules, names, cachePath, false);

            // The second pass can only replace an Uninstalled first result. For example, first
            // Uninstalled and second Installed gives Installed, while a first result other than
            // Uninstalled is kept regardless of the second.
            if (metricsWithCacheCheck.State == _Install_Model.States.Uninstalled && metricsWithoutCacheCheck.State != _Install_Model.States.Uninstalled)
                metricsWithCacheCheck.State = metricsWithoutCacheCheck.State;

            metrics = metricsWithCacheCheck;
            return GetStatesFromMetrics(metricsWithCacheCheck);
        }

        /// <summary>
        /// Every install state other than Uninstalled maps to Installed.
        /// </summary>
        private static Background.Modifications.Model.States GetStatesFromMetrics(_Install_Model metrics)
        {
            if (metrics.State == _Install_Model.States.Uninstalled)
                return Background.Modifications.Model.States.Uninstalled;

            return Background.Modifications.Model.States.Installed;
        }

        /// <summary>
        /// Follows enabled actual entries to their packages' transactions and keeps paths whose
        /// destination is Mods. It returns each file name without extension once.
        /// </summary>
        public static IEnumerable<string> GetPossiblePackagesInModsFolder(Engine.Model.Modifications model)
        {
            return model.Actual
                .Where(x => x.Enabled)
                .SelectMany(x => x.Package)
                .Select(package => package.Transaction)
                .Select(transaction => model.Client?.Transactions?.PathFromIndex(transaction))
                .Where(path => model.Client.Transactions.DestinationOf(path) == _Modification_Model.TransactionDestination.Mods)
                .Select(path => Path.GetFileNameWithoutExtension(path))
                .Distinct();
        }

        /// <summary>
        /// Null or empty input yields an empty set. A name without an extension is treated as a
        /// folder and pulls in every actual entry whose key starts with it and whose first '/'
        /// comes right after it. For example, "abc" matches "abc/x.dds" but not "abcd/x.dds".
        /// </summary>
        private static Files GetExpectedFilesFromModFolder(Files actualFiles, IEnumerable<string> possibleFileNamesInModsFolder)
        {
            Files result = new();

            if (possibleFileNamesInModsFolder is null || !possibleFileNamesInModsFolder.Any())
            {
                return result;
            }

            foreach (var possibleFileName in possibleFileNamesInModsFolder)
            {
                if (!Path.HasExtension(possibleFileName))
                {
                    actualFiles
                        .Where(actualFile => actualFile.Key.StartsWith(possibleFileName) &&
                            actualFile.Key.IndexOf(Path.AltDirectorySeparatorChar) == possibleFileName.Length)
                        .ForEach((pair) => result.Add(pair.Key, pair.Value));
                    continue;
                }

                // A name with an extension takes its hash from the actual files, or hash 0 when it
                // is absent.
                if (actualFiles.TryGetValue(possibleFileName, out var hash))
                {
                    result.Add(possibleFileName, hash);
                }
                else
                {
                    result.Add(possibleFileName, 0);
                }
            }

            return result;
        }
    }
}
