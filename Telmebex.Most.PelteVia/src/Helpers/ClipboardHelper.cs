/*
 * Builds a modifications report from the title, platform, path, timestamp and view model, puts its
 * text on the system clipboard, and also writes the same text to the console.
 */
using System;
using System.Windows;
using Telmebex.Most.PelteVia.Modifications.Installed;

namespace Telmebex.Most.PelteVia.Helpers;

/// <summary>
/// Формирует строку для копирования выбранных модификаций в буфер обмена.
/// </summary>
public static class ClipboardHelper
{
    public static void Copy(string title, string platform, string path, DateTime timestamp, ViewModel viewModel) 
    {
        var reportString = ModificationsReportHelper.GetModificationsInfo(title, platform, path, timestamp, viewModel).ToString();
        Clipboard.SetText(reportString);

        Console.WriteLine(reportString);
    }
}
