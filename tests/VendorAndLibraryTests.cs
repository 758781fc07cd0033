/*
 * Checks the program's contacts with the outside: the error report posted to the vendor server,
 * the fallback to another browser, the website list file, the reachability check and the file
 * checksum. The network tests use TestHelpers.Serve, a local HTTP listener, so no request leaves
 * the machine. MASTER_URL and the registry trial count are swapped for the report and restored in
 * finally.
 */
using System;
using System.Collections;
using System.IO;
using System.Web;
using Web_Browser;
using Xunit;

namespace KidSafeBrowser.Tests
{
    public class VendorAndLibraryTests
    {
        [Fact]
        public void AnErrorReportReachesTheVendorServer()
        {
            TestHelpers.Start();
            Func<string> body;
            string server = TestHelpers.Serve("ok", out body);
            string master = Constants.MASTER_URL;
            Constants.MASTER_URL = server.TrimEnd('/');
            // A registered copy counts no trial starts, so it has no count in the registry.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\KidSafeBrowser");
            object runs = key.GetValue("rval");
            key.DeleteValue("rval", false);
            try
            {
                // The message holds &, ? and #, which would split or cut a form body, so the
                // report is expected to carry them as the letter runs asserted below.
                try { throw new InvalidOperationException("a&b?c#d"); }
                catch (Exception e) { Utils.reportException(e, "test area"); }
            }
            finally
            {
                Constants.MASTER_URL = master;
                key.SetValue("rval", runs);
            }
            // The body function waits for the posted form: r carries the registration, and e
            // carries the message, the area and the TRIAL_RUNS count.
            var form = HttpUtility.ParseQueryString(body());
            Assert.Equal(Settings1.Default.registration, form["r"]);
            Assert.Contains("aAAAbQQQcPPPd", form["e"]);
            Assert.Contains("test area", form["e"]);
            Assert.Contains("(num : " + Utils.TRIAL_RUNS + ")", form["e"]);
        }

        [Fact]
        public void APageOutsideTheBrowserFallsBackToInternetExplorer()
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            // Console output is captured and restored in finally, so the fallback is seen through
            // the URL it writes there.
            Console.SetOut(output);
            try { Utils.openBrowser("http://www.lego.com/"); }
            finally { Console.SetOut(console); }
            Assert.Contains("http://www.lego.com/", output.ToString());
        }

        [Fact]
        public void WritingWebsitesKeepsTheBarLinesAndReplacesTheSites()
        {
            TestHelpers.Start();
            string file = Utils.USER_DIR + "sites.txt";
            // Lines that hold a bar stay in place, and the other lines form the site list; writing
            // replaces only the sites and returns 1.
            File.WriteAllLines(file, new[] { "kids|games", "http://old.example" });
            Assert.Equal(1, Utils.writeWebSitesToFile(file, new ArrayList { "http://new.example" }));
            Assert.Equal(new[] { "kids|games", "http://new.example" }, File.ReadAllLines(file));
            // The flag picks which kind of line is read: true gives the sites, false gives the bar
            // lines.
            Assert.Equal(new object[] { "http://new.example" }, Utils.readWebSitesFromFile(file, true).ToArray());
            Assert.Equal(new object[] { "kids|games" }, Utils.readWebSitesFromFile(file, false).ToArray());
        }

        [Fact]
        public void PingAnswersOnlyForAServerThatAnswers()
        {
            Func<string> body;
            Assert.True(Utils.canIPingAddress(TestHelpers.Serve("ok", out body)));
            // A freshly chosen free port has nothing listening on it, so the check must fail.
            Assert.False(Utils.canIPingAddress("http://127.0.0.1:" + TestHelpers.FreePort() + "/"));
        }

        [Fact]
        public void ChecksumOfAFile()
        {
            TestHelpers.Start();
            string file = Utils.USER_DIR + "abc.txt";
            File.WriteAllText(file, "abc");
            // The expected value is the MD5 digest of the bytes abc, written in lowercase hex.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Utils.getMDSUM(file));
        }
    }
}
