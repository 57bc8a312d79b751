using System;
using System.Text;

namespace Telmebex.Most.PelteVia.Helpers;

/// <summary>
/// The report of a client's installed modifications, the same text the clipboard copy gives.
/// </summary>
public static class ModificationsReportHelper
{
    public static StringBuilder GetModificationsInfo(string title, string platform, string path, DateTime timestamp, Modifications.Installed.ViewModel viewModel)
    {
        return Modifications.Installed.Factory.Clipboard.Generate(title, platform, path, timestamp, viewModel);
    }
}
