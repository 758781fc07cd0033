/*
 * Startup runs in a fixed order. Command-line flags are read first. Utils then sets paths and
 * rights and loads the settings file, falling back to the registry password if that load fails,
 * and today's date is stamped. Every unregistered start adds to the trial count and ends the
 * program once the remaining count drops below zero. A -lockdowN launch such as FormRunas makes
 * runs only the browser-stopping step and exits. Otherwise the splash, the main window and the
 * optional full-screen and default-browser steps run before the message loop.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Web_Browser
{
    static class Program
    {
        /// <summary>
        /// The start: settings, the trial count, the splash, then the main window.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            bool lockdown = false;
            foreach (string arg in args)
            {
                // Matched case-sensitively, so only the exact spelling FormRunas passes turns
                // lockdown on; a -SID= value is stored whatever its position.
                if (arg == "-lockdowN")
                    lockdown = true;
                else if (arg.StartsWith("-SID="))
                    Utils.SID = arg.Substring("-SID=".Length);
            }

            Utils.setWinVer();
            Utils.setFilePaths();
            Utils.isAdmin = Utils.doIHaveRights();
            Utils.hasMacromedia();
            if (Utils.getSettingsFromFile(Utils.INI_FILE) == -1)
                Settings1.Default.parentPass = Utils.getPassReg() ?? Settings1.Default.parentPass;
            Utils.setSomeDefaults();
            Utils.IMAGE_DIR_EXIST = Directory.Exists(Utils.FILES_DIR + "images");
            Settings1.Default.dateUsedLast = Utils.createMyDate();

            if (Utils.isRegistered())
                Utils.TRIAL_PERIOD = false;
            else
            {
                // This start is counted before the check, and only a remaining count below zero
                // stops the program, so zero still runs.
                Utils.trialIncrementNum();
                if (Utils.trialNumsLeft() < 0)
                {
                    MessageBox.Show("Your trial of " + Utils.COBRAND_TITLE + " is over.", "Trial Over", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
            }

            // Placed after the trial check so an expired trial also blocks lockdown, and it
            // returns before any splash or main window is created.
            if (lockdown)
            {
                Utils.disable_enable_browsers();
                return;
            }

            Utils.doSplash();
            Settings1.Default.timeUserBegan = DateTime.Now;
            // When any argument is present, the first one becomes the start page; otherwise the
            // saved home page is used.
            Utils.mainProgram = new FormMainProgram(args.Length > 0 ? args[0] : Settings1.Default.homePage);
            if (Utils.isSetToOpenFullScreen() || Settings1.Default.openInFullScreen == "true")
            {
                // The flag is raised only around this call and lowered straight after. The tests
                // show that this startup toggle enters full screen without a password, while a
                // later toggle asks for one.
                Utils.startInFullScreen = true;
                Utils.fullscreenModeToggle();
                Utils.startInFullScreen = false;
            }
            // Only the exact text "true" triggers the check, as with openInFullScreen above.
            if (Settings1.Default.checkIfDefault == "true")
                Utils.checkIfDefaultBrowser();
            Application.Run(Utils.mainProgram);
        }
    }
}
