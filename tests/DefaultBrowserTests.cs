/*
 * Tests the default-browser prompt and the browser-stopping policy against the real registry, so
 * each test calls TestHelpers.Start and forces Utils.isAdmin on. TestHelpers.Dialogs runs an
 * action, hands each dialog it opens to the callback, and returns the dialogs' type names, which
 * the tests compare. The second test resets PARENTAL_MODE in a finally block because Utils is
 * static and shared by every later test.
 */
using Microsoft.Win32;
using System.Windows.Forms;
using Web_Browser;
using Xunit;

namespace KidSafeBrowser.Tests
{
    public class DefaultBrowserTests
    {
        [Fact]
        public void YesMakesThisTheDefaultBrowserAndItIsNotAskedAgain()
        {
            TestHelpers.Start();
            Utils.isAdmin = true;
            Utils.EXE_PATH = Utils.FILES_DIR + Utils.EXE_NAME;
            // The false argument stops it throwing when the key is absent; removing the key makes
            // the first check fail, so the prompt must appear.
            Registry.ClassesRoot.DeleteSubKeyTree("http", false);
            Assert.False(Utils.simpleDefaultBrowserCheck());

            var shown = TestHelpers.Dialogs(Utils.checkIfDefaultBrowser, f => TestHelpers.Click(f, "buttonYes"));
            Assert.Equal(new[] { "FormMakeDefaultBrowser" }, shown);
            // The open command is the executable path followed by a quoted %1, where Windows puts
            // the URL being opened.
            Assert.Equal(Utils.EXE_PATH + " \"%1\"", Registry.ClassesRoot.OpenSubKey("http\\shell\\open\\command").GetValue(""));
            Assert.True(Utils.simpleDefaultBrowserCheck());
            // Once the check passes, a second call opens no dialog at all.
            Assert.Empty(TestHelpers.Dialogs(Utils.checkIfDefaultBrowser));
        }

        [Fact]
        public void StoppingOtherBrowsersWritesAndRemovesThePolicy()
        {
            TestHelpers.Start();
            Utils.isAdmin = true;
            Utils.PARENTAL_MODE = true;
            // Cleared so no SID left by an earlier test is used; the asserts below then read the
            // current user's policy key.
            Utils.SID = null;
            string policyPath = "Software\\Microsoft\\Windows\\CurrentVersion\\Policies\\Explorer";
            try
            {
                TestHelpers.Dialogs(Utils.disable_enable_browsers, f =>
                {
                    TestHelpers.Field<CheckBox>(f, "checkBoxDisable").Checked = true;
                    TestHelpers.Click(f, "buttonSave");
                });
                RegistryKey policy = Registry.CurrentUser.OpenSubKey(policyPath);
                // DisallowRun set to 1 turns the list on, and its subkey holds numbered entries;
                // entry "1" must name iexplore.exe.
                Assert.Equal(1, policy.GetValue("DisallowRun"));
                Assert.Contains("iexplore.exe", policy.OpenSubKey("DisallowRun").GetValue("1").ToString());
                Assert.Equal("1", Settings1.Default.disableBrowsers);

                bool wasChecked = false;
                // The second run records the box's state on opening, which proves the dialog
                // reflects the saved setting before it is unticked.
                TestHelpers.Dialogs(Utils.disable_enable_browsers, f =>
                {
                    CheckBox box = TestHelpers.Field<CheckBox>(f, "checkBoxDisable");
                    wasChecked = box.Checked;
                    box.Checked = false;
                    TestHelpers.Click(f, "buttonSave");
                });
                Assert.True(wasChecked);
                policy = Registry.CurrentUser.OpenSubKey(policyPath);
                // Unticking deletes both the value and the subkey rather than setting the value to
                // 0.
                Assert.Null(policy.GetValue("DisallowRun"));
                Assert.Null(policy.OpenSubKey("DisallowRun"));
                Assert.Equal("0", Settings1.Default.disableBrowsers);
            }
            finally
            {
                Utils.PARENTAL_MODE = false;
            }
        }
    }
}
