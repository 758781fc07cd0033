/*
 * Drives the addCustomWebSite dialog by setting its controls and clicking its buttons through
 * TestHelpers. It checks that the list box and Utils.webSites always hold the same items in the
 * same order. Other tests cover the refusal of search engines and the word analysis in
 * FormCheckOutURL, using pages served locally by TestHelpers.Serve. They also cover the offer, on
 * closing, to analyse a typed site that was never added, and picture icons saved as files under
 * Utils.USER_DIR.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Web_Browser;
using Xunit;

namespace KidSafeBrowser.Tests
{
    public class ManageWebsitesTests
    {
        /// <summary>
        /// Checks both collections so that a change updating only the visible list, or only
        /// webSites, fails.
        /// </summary>
        static void AssertSameOrder(ListBox list, params string[] expected)
        {
            Assert.Equal(expected, list.Items.Cast<string>());
            Assert.Equal(expected, Utils.webSites.Cast<string>());
        }

        [Fact]
        public void AddRemoveAndMoveKeepTheListAndTheApprovedSitesInOrder()
        {
            TestHelpers.Start();
            Utils.webSites.AddRange(new[] { "http://a.example", "http://b.example", "http://c.example" });
            addCustomWebSite manage = new addCustomWebSite();
            manage.Show();
            ListBox list = TestHelpers.Field<ListBox>(manage, "customWebSitesListBox");

            TestHelpers.Field<TextBox>(manage, "newWebSiteTextBox").Text = "d.example";
            TestHelpers.Click(manage, "addURL");
            AssertSameOrder(list, "http://d.example", "http://a.example", "http://b.example", "http://c.example");

            // Index 2 holds b; Move Up swaps it with a and moves the selection to 1, so Move Down
            // then acts on the same item and restores the order with the selection at 2.
            list.SelectedIndex = 2;
            TestHelpers.Click(manage, "buttonMoveUp");
            AssertSameOrder(list, "http://d.example", "http://b.example", "http://a.example", "http://c.example");
            Assert.Equal(1, list.SelectedIndex);

            TestHelpers.Click(manage, "buttonMoveDown");
            AssertSameOrder(list, "http://d.example", "http://a.example", "http://b.example", "http://c.example");
            Assert.Equal(2, list.SelectedIndex);

            list.SelectedIndex = 0;
            // Removing index 0 drops d from both the list box and webSites.
            TestHelpers.Click(manage, "removeURL");
            AssertSameOrder(list, "http://a.example", "http://b.example", "http://c.example");
            manage.Close();
        }

        [Fact]
        public void ASearchEngineIsNotAdded()
        {
            TestHelpers.Start();
            addCustomWebSite manage = new addCustomWebSite();
            manage.Show();
            TestHelpers.Field<TextBox>(manage, "newWebSiteTextBox").Text = "www.google.com";
            // A search-engine address only opens the warning; nothing is added to either
            // collection.
            Assert.Equal(new[] { "FormWarning" }, TestHelpers.Dialogs(() => TestHelpers.Click(manage, "addURL")));
            Assert.Empty(Utils.webSites);
            Assert.Empty(TestHelpers.Field<ListBox>(manage, "customWebSitesListBox").Items);
            manage.Close();
        }

        [Fact]
        public void TheAnalyzeButtonFindsNoWordsOnACleanSite()
        {
            TestHelpers.Start();
            System.Func<string> body;
            // Serve returns the URL of a local page with the given HTML; the body delegate it
            // hands back is not read here.
            string clean = TestHelpers.Serve("<html><body>Build a castle with bricks</body></html>", out body);
            addCustomWebSite manage = new addCustomWebSite();
            manage.Show();
            TestHelpers.Field<TextBox>(manage, "newWebSiteTextBox").Text = clean;
            TestHelpers.Click(manage, "testWebSiteButton");
            // The click does not return the analysis window, so it is found among the open forms,
            // and Last picks the newest.
            FormCheckOutURL check = Application.OpenForms.OfType<FormCheckOutURL>().Last();
            Assert.Contains("No inappropriate words", TestHelpers.Field<Label>(check, "labelResult").Text);
            Assert.Empty(TestHelpers.Field<ListBox>(check, "listBoxWords").Items);
            check.Close();
            manage.Close();
        }

        [Fact]
        public void ClosingWithATypedSiteOffersToAnalyzeItAndAddIt()
        {
            TestHelpers.Start();
            System.Func<string> body;
            string bad = TestHelpers.Serve("<html><body>see the nude beach</body></html>", out body);
            addCustomWebSite manage = new addCustomWebSite();
            manage.Show();
            TestHelpers.Field<TextBox>(manage, "newWebSiteTextBox").Text = bad;
            string[] words = null;
            // Closing opens two dialogs in turn: first the offer, answered Yes, then the analysis,
            // whose word list is captured before Add Website is pressed.
            var shown = TestHelpers.Dialogs(() => manage.Close(), f =>
            {
                if (f is DialogWantToAddWebsite)
                    TestHelpers.Click(f, "buttonYes");
                else
                {
                    words = TestHelpers.Field<ListBox>(f, "listBoxWords").Items.Cast<string>().ToArray();
                    TestHelpers.Click(f, "buttonAddWebsite");
                }
            });
            Assert.Equal(new[] { "DialogWantToAddWebsite", "FormCheckOutURL" }, shown);
            // Words are reported in upper case, so "nude" in the page becomes "NUDE".
            Assert.Equal(new[] { "NUDE" }, words);
            // The site is still added when Add Website is pressed even though a word was flagged,
            // stored exactly as the served URL.
            Assert.Equal(new object[] { bad }, Utils.webSites.ToArray());
        }

        [Fact]
        public void ASiteThatDoesNotAnswerClosesTheAnalysis()
        {
            TestHelpers.Start();
            // FreePort gives a port with nothing listening, so the request fails; analyze then
            // disposes its own window, and any message it shows is taken by Dialogs.
            FormCheckOutURL check = new FormCheckOutURL("http://127.0.0.1:" + TestHelpers.FreePort() + "/");
            check.Show();
            TestHelpers.Dialogs(() => check.analyze());
            Assert.True(check.IsDisposed);
        }

        [Fact]
        public void AChosenPictureIsTheSiteButtonsUntilIconsAreReset()
        {
            TestHelpers.Start();
            // The icon file is named after the site's label plus .ico; deleting it first means its
            // existence afterwards proves that choosing a picture wrote it.
            string iconFile = Utils.USER_DIR + "lego.ico";
            File.Delete(iconFile);
            Utils.webSites.Add("http://www.lego.com");
            addCustomWebSite manage = new addCustomWebSite();
            manage.Show();
            // Change Icon acts on the selection in the second tab's list, so both are set before
            // the click.
            TestHelpers.Field<TabControl>(manage, "tabControlManageList").SelectedIndex = 1;
            TestHelpers.Field<ListBox>(manage, "listBoxCustomWebsitesList2").SelectedIndex = 0;
            var shown = TestHelpers.Dialogs(() => TestHelpers.Click(manage, "buttonChangeIcon"),
                f => TestHelpers.Field<FlowLayoutPanel>(f, "flowLayoutPanelPictures").Controls.OfType<Button>().First().PerformClick());
            Assert.Equal(new[] { "FormChoosePicture" }, shown);
            Assert.True(File.Exists(iconFile));
            FormMainProgram main = new FormMainProgram(Settings1.Default.homePage);
            // Items[1] is the first site button after Home, which now carries the saved picture.
            Assert.NotNull(TestHelpers.Field<ToolStrip>(main, "toolStrip1").Items[1].Image);
            main.Dispose();

            TestHelpers.Dialogs(() => TestHelpers.Click(manage, "buttonResetIcons"));
            // Reset Icons deletes the icon file from disk.
            Assert.False(File.Exists(iconFile));
            manage.Close();
        }
    }
}
