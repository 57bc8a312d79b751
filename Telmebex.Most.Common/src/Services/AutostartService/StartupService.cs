/*
 * Turns sign-in autostart on or off by writing or deleting the program's value under the current
 * user's Run key. Reading only checks that the value exists, whatever path it holds.
 */
using System;
using Microsoft.Win32;

namespace Telmebex.Most.Common.Services.AutostartService;

public class StartupService : IStartupService
{
    private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
    private const string ValueName = "Most";

    public bool IsEnabled
    {
        get
        {
            using var key = Registry.CurrentUser.OpenSubKey(RunKey);
            return key?.GetValue(ValueName) != null;
        }
        set
        {
            using var key = Registry.CurrentUser.CreateSubKey(RunKey);
            if (value)
            {
                // The path is quoted so that a path with spaces still runs as one command.
                key.SetValue(ValueName, $"\"{Environment.ProcessPath}\"");
            }
            else
            {
                key.DeleteValue(ValueName, false);
            }

            Talritra.Logger.Log($"[Startup][Set]{value}");
        }
    }
}
