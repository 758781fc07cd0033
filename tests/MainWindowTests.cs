/*
 * Drives FormMainProgram and the static Utils site rules directly. The approved list, the history
 * lists and the full-screen lock all live in Utils, so each test calls TestHelpers.Start first and
 * adds its own sites. The tests fix how a typed address is normalised, which URLs isSiteAllowed
 * accepts, how toolbar site buttons follow the list order, and that leaving full screen or exiting
 * needs the parent password.
 */
using System.Linq;
using System.Windows.Forms;
using Web_Browser;
using Xunit;

namespace KidSafeBrowser.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void AnApprovedSiteIsOpenedAndRecordedAndAnotherIsRefused()
        {
            TestHelpers.Start();
            Utils.webSites.Add("http://www.lego.com");
            FormMainProgram main = new FormMainProgram(Settings1.Default.homePage);

            Assert.True(main.goToPage("www.lego.com/play"));
            Assert.Equal(new object[] { "http://www.lego.com/play" }, Utils.history.ToArray());
            Assert.Equal(new object[] { "http://www.lego.com/play" }, Utils.navHistory.ToArray());
            Assert.Single(Utils.histAccessDate);

            // A refused address returns false and records nothing, so history still holds one
            // entry.
            Assert.False(main.goToPage("www.unknown-site.example"));
            Assert.Single(Utils.history);
            main.Dispose();
        }

        [Fact]
        public void SiteRules()
        {
            TestHelpers.Start();
            Assert.True(Utils.isSiteAllowed("http://www.dictionary.com/browse/cat"));
            // Both of these pass with nothing added to webSites: a dictionary site and any file:
            // address.
            Assert.True(Utils.isSiteAllowed("file:///home/kid/page.html"));
            Assert.False(Utils.isSiteAllowed("http://www.lego.com/"));
            Utils.webSites.Add("http://www.lego.com");
            Assert.True(Utils.isSiteAllowed("http://shop.lego.com/bricks?x=1"));
            // A host that only begins with the same label but belongs to a different domain is
            // refused.
            Assert.False(Utils.isSiteAllowed("http://lego.games.example/"));
            // A query string never makes an unapproved host pass.
            Assert.False(Utils.isSiteAllowed("http://www.games.example/?from=mykidsbrowser"));

            Settings1.Default.canPrint = "false";
            // The same approved host is refused here only because canPrint is "false".
            Assert.False(Utils.isSiteAllowed("http://www.lego.com/printables/a.pdf"));
            Settings1.Default.canPrint = "true";
            Assert.True(Utils.isSiteAllowed("http://www.lego.com/printables/a.pdf"));
        }

        [Fact]
        public void SiteButtonsFollowTheApprovedList()
        {
            TestHelpers.Start();
            Utils.webSites.AddRange(new[] { "http://www.lego.com", "http://www.pbskids.org" });
            FormMainProgram main = new FormMainProgram(Settings1.Default.homePage);
            ToolStrip strip = TestHelpers.Field<ToolStrip>(main, "toolStrip1");
            Assert.Equal(new[] { "Home", "lego", "pbskids" }, strip.Items.Cast<ToolStripItem>().Select(i => i.Text));

            Utils.webSites.Reverse();
            Utils.webSites.Add("http://www.nickjr.com");
            // The buttons are rebuilt by refreshAllBrowsers with WEBSITES and follow the reversed
            // order, with the new site appended last.
            main.refreshAllBrowsers(REFRESH_TYPE.WEBSITES);
            Assert.Equal(new[] { "Home", "pbskids", "lego", "nickjr" }, strip.Items.Cast<ToolStripItem>().Select(i => i.Text));
            main.Dispose();
        }

        [Fact]
        public void FullScreenOnAndOffAndLeavingItNeedsThePassword()
        {
            TestHelpers.Start();
            Utils.mainProgram = new FormMainProgram(Settings1.Default.homePage);
            Utils.isToddlerMode = true;
            // The flag is set around the first toggle, which enters full screen without any
            // password prompt.
            Utils.startInFullScreen = true;
            Utils.fullscreenModeToggle();
            Utils.startInFullScreen = false;
            // Together these mark the locked state: isSafe, no border, TopMost, the toddler menu
            // disabled and the Home button hidden.
            Assert.True(Utils.isSafe);
            Assert.Equal(FormBorderStyle.None, Utils.mainProgram.FormBorderStyle);
            Assert.True(Utils.mainProgram.TopMost);
            Assert.False(TestHelpers.Field<ToolStripMenuItem>(Utils.mainProgram, "toddlerModeToolStripMenuItem").Enabled);
            Assert.False(TestHelpers.Field<ToolStripButton>(Utils.mainProgram, "homeButton").Available);

            // Toggling back opens the password dialog; with no button pressed, everything stays
            // locked.
            Assert.Equal(new[] { "FormNeedPassword" }, TestHelpers.Dialogs(() => Utils.fullscreenModeToggle()));
            Assert.True(Utils.isSafe);

            Settings1.Default.parentPass = "secret";
            Utils.mainProgram.Show();
            // A wrong guess leaves the same dialog open, so only one dialog is listed, and Cancel
            // then abandons the exit without disposing the window.
            Assert.Equal(new[] { "FormNeedPassword" }, TestHelpers.Dialogs(Utils.mainProgram.exit, f =>
            {
                TestHelpers.Field<TextBox>(f, "textBoxPassword").Text = "guess";
                TestHelpers.Click(f, "buttonOK");
                TestHelpers.Click(f, "buttonCancel");
            }));
            Assert.False(Utils.mainProgram.IsDisposed);
            Assert.True(Utils.isSafe);
            Assert.Equal(FormBorderStyle.None, Utils.mainProgram.FormBorderStyle);

            Assert.Equal(new[] { "FormNeedPassword" }, TestHelpers.Dialogs(Utils.mainProgram.exit, f =>
            {
                // With the right password, exit unlocks everything and then disposes the window.
                // The restored border, TopMost and menu state can still be read on the disposed
                // form.
                TestHelpers.Field<TextBox>(f, "textBoxPassword").Text = "secret";
                TestHelpers.Click(f, "buttonOK");
            }));
            Assert.True(Utils.mainProgram.IsDisposed);
            Assert.False(Utils.isSafe);
            Assert.False(Utils.isToddlerMode);
            Assert.Equal(FormBorderStyle.Sizable, Utils.mainProgram.FormBorderStyle);
            Assert.False(Utils.mainProgram.TopMost);
            Assert.True(TestHelpers.Field<ToolStripMenuItem>(Utils.mainProgram, "toddlerModeToolStripMenuItem").Enabled);
            Utils.mainProgram.Dispose();
        }
    }
}
