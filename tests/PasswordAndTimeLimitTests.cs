/*
 * Drives the parent-password dialog and the daily time limit through real forms and the shared
 * Settings1.Default, which is why most tests begin with TestHelpers.Start. A wrong password is
 * expected to leave FormNeedPassword open with its box cleared. The right one sets the token's
 * passGood and disposes the form. The time tests set timeLimit, timeSoFar and timeUserBegan and
 * check how the program judges and resets the day's use. The registry test and the session-save
 * test check that a stored password and the counted minutes come back unchanged.
 */
using System;
using System.Windows.Forms;
using Web_Browser;
using Xunit;

namespace KidSafeBrowser.Tests
{
    public class PasswordAndTimeLimitTests
    {
        [Fact]
        public void OnlyTheParentPasswordPasses()
        {
            TestHelpers.Start();
            Settings1.Default.parentPass = "secret";
            Token token = new Token();
            FormNeedPassword pass = new FormNeedPassword(token);
            pass.Show();
            TextBox box = TestHelpers.Field<TextBox>(pass, "textBoxPassword");

            box.Text = "guess";
            TestHelpers.Click(pass, "buttonOK");
            Assert.False(token.passGood);
            Assert.False(pass.IsDisposed);
            Assert.Equal("", box.Text);

            box.Text = "secret";
            TestHelpers.Click(pass, "buttonOK");
            Assert.True(token.passGood);
            Assert.True(pass.IsDisposed);
        }

        [Fact]
        public void AtTheTimeLimitOnlyThePasswordClosesTheDialog()
        {
            TestHelpers.Start();
            Settings1.Default.parentPass = "secret";
            Token token = new Token();
            token.timeAlert = true;
            FormNeedPassword pass = new FormNeedPassword(token);
            pass.disableCloseButton();
            pass.Show();
            // With timeAlert set and the close button disabled, Close is expected to be refused,
            // so the form stays undisposed, Cancel is hidden, and only the password ends it.
            pass.Close();
            Assert.False(pass.IsDisposed);
            Assert.False(TestHelpers.Field<Button>(pass, "buttonCancel").Visible);
            TestHelpers.Field<TextBox>(pass, "textBoxPassword").Text = "secret";
            TestHelpers.Click(pass, "buttonOK");
            Assert.True(pass.IsDisposed);
        }

        [Fact]
        public void TheRegistryCopyComesBackAsItWasSet()
        {
            Utils.setPassReg("Pa55 word!");
            Assert.Equal("Pa55 word!", Utils.getPassReg());
        }

        [Fact]
        public void AtTheLimitOnlyTheParentPasswordStartsTheDayOver()
        {
            TestHelpers.Start();
            Settings1.Default.timeLimit = "60";
            Settings1.Default.timeSoFar = "50";
            Settings1.Default.timeUserBegan = DateTime.Now.AddMinutes(-5);
            // The test expects used minutes to be timeSoFar plus minutes since timeUserBegan: 50 +
            // 5 = 55 stays under the limit of 60, while 50 + 11 = 61 passes it.
            Assert.False(Utils.amIOverTimeForDay());
            Settings1.Default.timeUserBegan = DateTime.Now.AddMinutes(-11);
            Assert.True(Utils.amIOverTimeForDay());

            Settings1.Default.timeLimitEnabled = "true";
            Settings1.Default.parentPass = "secret";
            Utils.mainProgram = new FormMainProgram(Settings1.Default.homePage);
            // The check blocks inside a modal dialog, so the answer runs from the timer in
            // TestHelpers.Dialogs and types the parent password into that dialog.
            var shown = TestHelpers.Dialogs(Utils.check_if_i_am_over_time_limit, f =>
            {
                TestHelpers.Field<TextBox>(f, "textBoxPassword").Text = "secret";
                TestHelpers.Click(f, "buttonOK");
            });
            Assert.Equal(new[] { "FormNeedPassword" }, shown);
            // Entering the password is expected to zero the day's count, so the same session is no
            // longer over the limit.
            Assert.Equal("0", Settings1.Default.timeSoFar);
            Assert.False(Utils.amIOverTimeForDay());
            Utils.mainProgram.Dispose();
        }

        [Fact]
        public void TwoSavesInOneSessionCountItsMinutesOnce()
        {
            TestHelpers.Start();
            Settings1.Default.timeSoFar = "0";
            Settings1.Default.timeUserBegan = DateTime.Now.AddMinutes(-10);
            // Both the snapshot and the end save run, yet the count is expected to grow by the 10
            // minutes only once, with half a minute of slack for the test's own run time, rather
            // than by 20.
            Utils.snapshot_all_settings();
            Utils.endOfProgramSave(false);
            double minutes = double.Parse(Settings1.Default.timeSoFar);
            Assert.InRange(minutes, 10, 10.5);
        }
    }
}
