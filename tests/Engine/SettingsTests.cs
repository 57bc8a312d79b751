/*
 * Checks a settings round trip through SettingsService. A fresh data folder gives the defaults,
 * and a new service reads back saved values. A settings file that cannot be parsed gives the
 * defaults again. TempCache puts the settings file in a temporary folder.
 */
using System.IO;
using Telmebex.Most.Engine.Services;
using Tests.Configuration;
using Xunit;

namespace Tests.Engine
{
    [Collection(CdnCollection.Name)]
    public class SettingsTests
    {
        [Fact]
        public void SavedSettingsAreReadBackAndABrokenFileGivesTheDefaults()
        {
            using var cache = new TempCache();
            var service = new SettingsService();
            // This is the default interval before anything has been saved.
            Assert.Equal(1800000, service.CurrentSettings.AutoUpdateInterval);
            service.CurrentSettings.AutoUpdateMods = true;
            service.CurrentSettings.AutoUpdateInterval = 60000;
            service.Save();

            var read = new SettingsService().CurrentSettings;
            Assert.True(read.AutoUpdateMods);
            Assert.Equal(60000, read.AutoUpdateInterval);

            // The settings file sits directly in the data folder under SettingsService.FileName;
            // truncated XML there yields default settings rather than an exception.
            File.WriteAllText(Path.Combine(cache.Path, SettingsService.FileName), "<AppSettings");
            Assert.False(new SettingsService().CurrentSettings.AutoUpdateMods);
        }
    }
}
