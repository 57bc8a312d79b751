/*
 * Checks configurations read from the cache that TempCache copies in. For one version it checks
 * the groups, names, hash rules, transactions and culture-dependent names. It checks that a
 * malformed or absent configuration yields null and drops out of the full set. It also checks that
 * the video cache is measured and purged. Each test builds its own TempCache, which repoints the
 * static Storage.Path.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using Telmebex.Model;
using Telmebex.Most.Configuration.Storage.Raw;
using Xunit;
using Factory = Telmebex.Most.Configuration.Factory;

namespace Tests.Configuration
{
    /// <summary>
    /// Joining the cdn collection brings in the shared server fixture and keeps these tests from
    /// running in parallel with other classes that repoint Storage.Path.
    /// </summary>
    [Collection(CdnCollection.Name)]
    public class ConfigurationTests
    {
        [Fact]
        public void ConfigurationIsReadFromTheCache()
        {
            using var cache = new TempCache("1.29.1.0");

            var configuration = Factory.Configurations.Generate()["1.29.1.0"];

            Assert.Equal(new[] { "Crosshairs", "Audio" }, Factory.Groups.Names.Generate(configuration));
            // Names are sorted before comparing, so the assertion does not depend on the order the
            // configuration keeps them in.
            Assert.Equal(new[] { "crosshair.green", "sounds.voice" }, configuration.Names.OrderBy(name => name));
            Assert.True(configuration.Items[0].Items[0].IsLeaf);
            // The rules map a path relative to the game to an action: here one path is ignored and
            // another checked.
            Assert.Equal(HashCodeRules.Action.Ignore, configuration.HashCodeRules["logs/game.log"]);
            Assert.Equal(HashCodeRules.Action.Check, configuration.HashCodeRules["gui/crosshair.txt"]);
            Assert.Equal(new[] { 1, 2 }, configuration.Transactions.Items.Select(transaction => transaction.Index));
            // The UI culture is saved and restored in finally, so a failing assertion cannot leave
            // be-BY or de-DE set for later tests on this thread.
            CultureInfo culture = CultureInfo.CurrentUICulture;
            try
            {
                CultureInfo.CurrentUICulture = new CultureInfo("be-BY");
                Assert.Equal("Прыцэлы", configuration.Items[0].LocalizedName);
                // de-DE yields a different text than be-BY, so the localized name follows the
                // current UI culture.
                CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
                Assert.Equal("Прицелы", configuration.Items[0].LocalizedName);
            }
            finally
            {
                CultureInfo.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void MissingOrMalformedConfigurationIsLeftOut()
        {
            using var cache = new TempCache("1.29.1.0");
            File.WriteAllText(cache.Combine("1.29.1.0", "configuration.xml"), "<Configuration Version=");

            Assert.Null(Factory.Configuration.Generate("1.29.1.0"));
            Assert.Null(Factory.Configuration.Generate("1.30.0.0"));
            // With its only version malformed, the full set has nothing left.
            Assert.Empty(Factory.Configurations.Generate());
        }

        [Fact]
        public void VideoCacheIsMeasuredAndPurged()
        {
            using var cache = new TempCache();
            Directory.CreateDirectory(Storage.Cache.Videos.Path);
            // 1536 + 512 = 2048 bytes in all, which the chosen unit, named КБ, expresses as 2.
            File.WriteAllBytes(Path.Combine(Storage.Cache.Videos.Path, "a.mp4"), new byte[1536]);
            File.WriteAllBytes(Path.Combine(Storage.Cache.Videos.Path, "b.mp4"), new byte[512]);

            long size = Storage.Cache.Videos.Size;
            SizeUnit unit = SizeUnit.GetBestSizeUnit(size);
            Assert.Equal("КБ", unit.Name);
            Assert.Equal(2, SizeUnit.Convert(size, SizeUnit.B, unit));
            // A size of zero picks the byte unit rather than failing.
            Assert.Same(SizeUnit.B, SizeUnit.GetBestSizeUnit(0));

            // After Purge the measured size is 0.
            Storage.Cache.Videos.Purge();
            Assert.Equal(0, Storage.Cache.Videos.Size);
        }
    }
}
