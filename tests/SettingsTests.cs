/*
 * Checks the settings-file round trip and the defaults that a missing file gives. Values are
 * written with Utils.serializeSettings and read back with Utils.getSettingsFromFile after
 * TestHelpers.Start has wiped the shared state, so anything that reappears came from the file. The
 * dateUsedLast set before a save decides whether the reload counts as the same day or a new one.
 */
using System;
using Web_Browser;
using Xunit;

namespace KidSafeBrowser.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SavedSettingsComeBackAndOldHistoryIsDroppedOnANewDay()
        {
            TestHelpers.Start();
            string file = Utils.USER_DIR + "test-settings.dll";
            Settings1.Default.homePage = "http://www.lego.com";
            Settings1.Default.timeSoFar = "25";
            Utils.webSites.Add("http://www.lego.com");
            Utils.history.AddRange(new[] { "http://old.example", "http://recent.example" });
            Utils.histAccessDate.AddRange(new[] { DateTime.Today.AddDays(-40), DateTime.Today.AddDays(-2) });

            // Saving with today's date makes the reload count as the same day, so all the history
            // and the 25 minutes come back unchanged.
            Settings1.Default.dateUsedLast = Utils.createMyDate();
            Utils.serializeSettings(file);
            TestHelpers.Start();
            // A return of 1 means the file was read; a missing file gives -1.
            Assert.Equal(1, Utils.getSettingsFromFile(file));
            Assert.Equal("http://www.lego.com", Settings1.Default.homePage);
            Assert.Equal(new object[] { "http://www.lego.com" }, Utils.webSites.ToArray());
            Assert.Equal(new object[] { "http://old.example", "http://recent.example" }, Utils.history.ToArray());
            Assert.Equal("25", Settings1.Default.timeSoFar);

            // An old date makes the reload count as a new day: the entry 40 days old is dropped
            // together with its access date, the one 2 days old is kept, and timeSoFar goes back
            // to 0.
            Settings1.Default.dateUsedLast = "20061121";
            Utils.serializeSettings(file);
            TestHelpers.Start();
            Utils.getSettingsFromFile(file);
            Assert.Equal(new object[] { "http://recent.example" }, Utils.history.ToArray());
            Assert.Equal(new object[] { DateTime.Today.AddDays(-2) }, Utils.histAccessDate.ToArray());
            Assert.Equal("0", Settings1.Default.timeSoFar);
        }

        [Fact]
        public void AMissingFileGivesTheDefaults()
        {
            TestHelpers.Start();
            Settings1.Default.timeLimit = "15";
            Utils.webSites.Add("http://www.lego.com");
            // The timeLimit and site set just before are expected to be overwritten, showing that
            // a failed read resets everything to defaults rather than keeping what was there.
            Assert.Equal(-1, Utils.getSettingsFromFile(Utils.USER_DIR + "missing.dll"));
            Assert.Equal("60", Settings1.Default.timeLimit);
            Assert.Equal("ERROR", Settings1.Default.parentPass);
            Assert.Equal(Utils.get_flash_page(), Settings1.Default.homePage);
            Assert.Empty(Utils.webSites);
        }

        [Fact]
        public void ANewInstallStartsTheTrialCountAtZero()
        {
            // The trial count lives under this key as rval; it is removed so the next increment
            // starts from nothing, and it is put back in finally only if there was one before.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\KidSafeBrowser");
            object saved = key.GetValue("rval");
            key.DeleteValue("rval", false);
            try
            {
                // The first increment from nothing gives 1, leaving one fewer than TOTAL_ALLOWED.
                Assert.Equal(1, Utils.trialIncrementNum());
                Assert.Equal(Utils.TOTAL_ALLOWED - 1, Utils.trialNumsLeft());
            }
            finally
            {
                if (saved != null)
                    key.SetValue("rval", saved);
            }
        }
    }
}
