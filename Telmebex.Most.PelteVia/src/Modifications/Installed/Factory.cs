/*
 * Builds and reports the installed-modifications tree. Build with a client hands it to the view
 * model's change handler, which calls the three-argument Build on every relevant change. That
 * Build resets the view model, keeps only groups that contain an installed leaf, lists files whose
 * size differs or that are not expected, and sets the totals. Clipboard turns the view model into
 * a plain-text report, and Names lists installed names that are not group names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace Telmebex.Most.PelteVia.Modifications.Installed
{
    public static class Factory
    {
        /// <summary>
        /// Indent step added for each nesting level below a group's direct items.
        /// </summary>
        public const long Indent = 50;
        public static void Build(ViewModel viewModel, Engine.Model.Client model)
        {
            if (viewModel != null)
            {
                viewModel.ActualModificationsChanged.Model = model;
            }
        }

        public static void Build(ViewModel viewModel, Configuration.Model.Configuration configuration, Modification.Model.Modifications modifications)
        {
            // The view model is cleared even when configuration or modifications is null, so a
            // missing input leaves an empty tree and zero totals.
            viewModel.Reset();
            if (configuration != null && modifications != null)
            {
                var names = new HashSet<string>(modifications.Select(modification => modification.Name));
                foreach (Configuration.Model.Item item in configuration.Items)
                {
                    var groupViewModel = new Group.ViewModel(item);
                    groupViewModel.TotalCount = Build(groupViewModel, 0, item.Items, names);
                    // A group without any installed leaf is left out, and only groups that are
                    // added count toward the overall total.
                    if (groupViewModel.TotalCount > 0)
                    {
                        viewModel.Add(groupViewModel);
                        viewModel.TotalCount += groupViewModel.TotalCount;
                    }
                }
                Files.Build(viewModel, modifications, configuration.HashCodeRules);
                // TotalSize comes from Files.Actual.Size, or 0 when either is missing.
                viewModel.TotalSize = modifications.Files?.Actual?.Size ?? 0;
                viewModel.Total = Total.Generate(viewModel.TotalCount, viewModel.TotalSize);
            }
        }
        /// <summary>
        /// Returns the number of installed leaves under items and adds the matching nodes to
        /// viewModel. Leaves keep the given indent, children of a non-leaf get indent plus Indent,
        /// and a non-leaf is kept only if it received children. Example: group G holds subgroup A
        /// with leaves x and y, and {x} is installed. A gets indent 0 and x indent 50, y is
        /// dropped, A is added to G, and the result is 1.
        /// </summary>
        private static long Build(Item.ViewModel viewModel, long indent, Configuration.Model.Items items, HashSet<string> names)
        {
            long totalCount = 0;
            foreach (Configuration.Model.Item item in items)
            {
                var itemViewModel = new Item.ViewModel(item, indent);
                if (item.IsLeaf)
                {
                    if (names.Contains(item.Name))
                    {
                        viewModel.Add(itemViewModel);
                        ++totalCount;
                    }
                }
                else
                {
                    totalCount += Build(itemViewModel, indent + Indent, item.Items, names);
                    if (itemViewModel.Count > 0)
                    {
                        viewModel.Add(itemViewModel);
                    }
                }
            }
            return totalCount;
        }

        public static class Total
        {
            public static string Generate(long totalCount, long totalSize)
            {
                // Example: a count of 3 gives "3 (s)", where s is the size from
                // VolumeConverter.FromBytes with no decimals. A count of 0 gives "0" whatever the
                // size.
                string megaBytes = Talritra.Application.VolumeConverter.FromBytes(totalSize).ToString("0");
                return
                    totalCount > 0 ? $"{totalCount} ({megaBytes})" : "0";
            }
        }

        public static class Files { 

            public static void Build(ViewModel viewModel, Modification.Model.Modifications modifications, Telmebex.Model.HashCodeRules hashCodeRules)
			{
				// Nothing is listed unless the view model, the actual file map and the hash rules
				// are all present.
				if (viewModel != null && modifications?.Files?.Actual != null && hashCodeRules != null)
				{
                    foreach (var item in modifications.Files.Actual) {
                        string fileName = item.Key;
                        long actualSize = item.Value;
                        // A file in both maps is listed as modified only when the sizes differ,
                        // such as expected 100 and actual 120. A file missing from the expected
                        // map is listed as unidentified unless its hash rule is Ignore.
                        if (modifications.Files.Expected.TryGetValue(fileName, out long expectedSize)){
                            if(actualSize != expectedSize) {
                                viewModel.ModifiedFiles.Add(fileName, expectedSize, actualSize);
                            }
                        } else if (hashCodeRules[fileName] != Telmebex.Model.HashCodeRules.Action.Ignore) {
                                viewModel.UnidentifiedFiles.Add(fileName, actualSize);
						}
					}
				}
			}
		}


        public static class Clipboard
        {
            private const string TimestampFormat = "[{0} {1}]";

            public const string Indent = "  ";

            public static void Copy(string title, string platform, string path, DateTime timestamp, ViewModel viewModel)
            {
                if (viewModel != null)
                {
                    // The report is both placed on the clipboard as text and written to the
                    // console.
                    var text = Generate(title, platform, path, timestamp, viewModel).ToString();
                    System.Windows.Clipboard.SetText(text);
                    Console.WriteLine(text);
                }
            }

            /// <summary>
            /// The report that Copy puts on the clipboard; empty for a null view model.
            /// </summary>
            public static StringBuilder Generate(string title, string platform, string path, DateTime timestamp, ViewModel viewModel)
            {
                var report = new StringBuilder();
                if (viewModel != null)
                {

                    string ram = Talritra.Application.VolumeConverter.FromKiloBytes(Talritra.Computer.Memory.Total).ToString("0");
                    
                    // The header gives the system title, platform name and converted memory total,
                    // then the client title with its platform, the path, an optional timestamp and
                    // a blank line.
                    report.AppendLine(Talritra.OperatingSystem.Title + " " + Talritra.Platform.Name + " [" + ram + "]");
                    report.AppendLine(title + " (" + platform + ")");
                    report.AppendLine(path);
                    Append(report, timestamp);
                    report.AppendLine();
                    foreach (Group.ViewModel model in viewModel)
                    {
                        Append(model, string.Empty, report);
                    }
                    Files.Append(viewModel.UnidentifiedFiles, Files.UnidentifiedFilesMessage, report);
                    Files.Append(viewModel.ModifiedFiles, Files.ModifiedFilesMessage, report);
                }
                return report;
            }

            private static void Append(StringBuilder report, DateTime timestamp)
            {
                // DateTime.MinValue means there is no timestamp, and the line is skipped.
                // Otherwise it reads as [short date long time] in the current culture.
                if (timestamp != DateTime.MinValue)
                {
                    report.AppendFormat(TimestampFormat, timestamp.ToShortDateString(), timestamp.ToLongTimeString());
                    report.AppendLine();
                }
            }

            /// <summary>
            /// Writes the node, then its children one Clipboard.Indent deeper, so each level adds
            /// two spaces.
            /// </summary>
            private static void Append(Item.ViewModel viewModel, string indent, StringBuilder report)
            {
                Factory.Clipboard.Modification.Append(viewModel, indent, report);
                indent += Factory.Clipboard.Indent;
                foreach(Item.ViewModel model in viewModel)
                {
                    Append(model, indent, report);
                }
            }

            protected static class Modification
            {
                public const string EnabledPrefix = "+ ";
                public const string DisabledPrefix = "- ";

                public static void Append(Item.ViewModel viewModel, string indent, StringBuilder report)
                {
                    report.Append(indent);
                    // Only leaves get a "+ " or "- " prefix, chosen by Enabled. Other nodes print
                    // just their title, which ends in a colon.
                    if (viewModel.IsModification)
                    {
                        report.Append(viewModel.Enabled ? EnabledPrefix : DisabledPrefix);
                    }
                    report.AppendLine(viewModel.Title);
                }
            }

            protected static class Files
            {
                public const string UnidentifiedFilesMessage = "Most.Modifications.Files.Unidentified.Message";
                public const string ModifiedFilesMessage = "Most.Modifications.Files.Modified.Message";
                public static void Append(Installed.Files.ViewModel viewModel, string messageName, StringBuilder report)
                {
                    // An empty list writes nothing, not even its heading. Otherwise it writes a
                    // blank line, the localized heading with a colon, and one indented line per
                    // file.
                    if (viewModel.Count > 0)
                    {
                        report.AppendLine();
                        report.AppendLine(Talritra.Resources.Message(messageName) + ":");
                        foreach(Installed.File.ViewModel model in viewModel)
                        {
                            Installed.Factory.Clipboard.File.Append(model, report);
                        }
                    }
                }
            }

            protected static class File
            {

                public static void Append(Installed.File.ViewModel viewModel, StringBuilder report)
                {
                    report.Append(Installed.Factory.Clipboard.Indent);
                    report.AppendLine(viewModel.Title);
                }
            }
        }


        public static class Names
        {
            /// <summary>
            /// Installed names with every configuration group name removed. Except also drops
            /// duplicates and runs lazily when enumerated.
            /// </summary>
            public static IEnumerable<string> Generate(Engine.Model.Client client)
            {
                var groupNames = Configuration.Factory.Groups.Names.Generate(client.Configuration);
                return
                    client.Modifications.Actual.Names
                        .Except(groupNames);
            }
        }
    }
}
