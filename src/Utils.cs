/*
 * Holds the browser's process-wide state in static fields, along with the helpers that read and
 * write it: file paths, OS flags, the approved-site lists, time-limit counters, and the trial,
 * registration and password values kept in the registry. setWinVer and setFilePaths fill in the
 * flags and paths that most other members read, so they have to run first, and get_flash_page also
 * depends on FLASH, which checkFlash sets. Navigation checks go through isSiteAllowed, which
 * reduces an address to its host and compares it with webSites and the built-in approved list.
 * Mode changes go through fullscreenModeToggle and set_safemode_settings, which need mainProgram
 * to be set. Most failures are either swallowed or passed to reportException, which posts a report
 * with the system details built by constructInfo.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Microsoft.Win32;
using System.Text;
using System.Net;
using System.Collections.Specialized;

using System.IO;
using System.Drawing;
using System.Windows.Forms;

using System.Reflection;
using System.Xml;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;  //used in hiding taskbar
using System.Threading;
using System.Security.Cryptography;
using System.Management;
using System.Security.Principal;
using System.Diagnostics;
using SHDocVw;

namespace Web_Browser
{
    /// <summary>
    /// Contains variables & methods global to MyKidsBrowser.
    /// </summary>
    static class Utils
    {
        /// <summary>
        /// Splash form created by doSplash. Because doSplash disposes it before returning, this
        /// field refers to a disposed form afterwards.
        /// </summary>
        public static splash sp;

        /// <summary>
        /// Co-brand switches, copied from Constants when the type is initialised. When COBRAND is
        /// true, doSplash loads COBRAND_IMAGE from FILES_DIR, and COBRAND_TITLE is used in
        /// user-facing messages and the Start menu client entry.
        /// </summary>
        public static bool COBRAND = Constants.COBRAND;
        public static string COBRAND_IMAGE = Constants.COBRAND_IMAGE;
        public static string COBRAND_TITLE = Constants.COBRAND_TITLE;

        /// <summary>
        /// Parent-approved sites, newest first because addWebsiteNow inserts at index 0.
        /// isSiteAllowed reduces each entry to its host and accepts that host or any subdomain of
        /// it.
        /// </summary>
        public static ArrayList webSites = new ArrayList();
        public static ArrayList history = new ArrayList();
        public static ArrayList histAccessDate = new ArrayList();
        /// <summary>
        /// The last entry here is what constructInfo reports as the page open when an error
        /// occurred, cut to 150 characters.
        /// </summary>
        public static ArrayList navHistory = new ArrayList();
        public static ArrayList navForwardHistory = new ArrayList();
        public static string[] defaultSites = Constants.DEFAULT_SITES;
        /// <summary>
        /// Built-in approved sites. isSiteAllowed checks them after webSites, using the same
        /// host-or-subdomain rule.
        /// </summary>
        public static string[] bramevan_approved_webSites = Constants.APPROVED_SITES;
        /// <summary>
        /// When set, per-user registry reads and writes go under Registry.Users, with this SID as
        /// the first path part, instead of Registry.CurrentUser. The values then land in that
        /// account's hive rather than in the hive of the account running the process.
        /// </summary>
        public static string SID = null;

        /// <summary>
        /// Trial run allowance. trialNumsLeft subtracts the stored run count from it, so 12
        /// recorded runs leave 18.
        /// </summary>
        public static int TOTAL_ALLOWED = 30;

        //is this trial of MyKidsBrowser;  1 = trial if true,  OR paid version if false.
        public static bool TRIAL_PERIOD = true;
        //weather or not the images directory exists.  If not, then we update from the web.
        public static bool IMAGE_DIR_EXIST = true;

        //the exe file name
        public static string EXE_NAME = "KidSafeBrowser.exe";

        //the secure mode exe file name
        public static string VISTA_SECURE_NAME = "MyKidsBrowser_SecureMode.exe";

        //how many times has this program run
        public static int TRIAL_RUNS = 0;

        //indicate if the program should end
        public static bool endNow = false;

        //disaple the trial period for this run only.  do NOT store!
        public static bool TRIAL_PERIOD_DISABLED = false;

        //clicked Backward or Forward Buttons?
        public static bool usedNavButton = false;

        //running in Kiosk Mode or not...
        public static bool isSafe = false;

        //running in Toddler Mode or not...
        public static bool isToddlerMode = false;

        //start in full screen
        public static bool startInFullScreen = false;

        //open MyKidsBrowser by IE
        public static bool OPEN_IE = false;

        //users .ini file location
        public static string INI_FILE;

        //users application data directory
        public static string USER_DIR;

        //users website data file
        public static string USER_FILE;

        //destination directory for files -- that means a directory with this program exe
        public static string FILES_DIR;

        //exe path.  includes exe name.
        public static string EXE_PATH;

        //VISTA-secure-exe path.  includes exe name.
        public static string VISTA_SECURE_EXE_PATH;

        //path to flash homepage for offline
        public static string LOCAL_FLASH_HOMEPAGE;

        //path to local imagine.swf
        public static string LOCAL_FLASH_IMAGINE;

        //Is this OS Windows NT -- meaning XP or 2000
        public static bool isNT = false;
        //Microsoft Windows XP
        public static bool isXP = false;
        //Microsoft Windows Vista
        public static bool isVista = false;

        //Microsoft Windows 2000
        public static bool is2k = false;

        //is Flash available on this system?
        public static bool FLASH = false;

        //is Shockwave available on this system?
        public static bool SHOCKWAVE = false;

        //is parent mode on or not...requires pass for and FALSE values
        public static bool PARENTAL_MODE = false;

        //Is current OS Administrator
        public static bool isAdmin = false;

        //total num of new websites approved
        public static int newWebsites = 0;

        public static int key;

        //the main program form
        public static FormMainProgram mainProgram = null;

        //if wants to disable registration form when closing MyKidsBrowser
        public static bool ifDontRegisterThenExit = false;

        //says weather or not to enable the close fullscreen menu item after time limit has elapsed
        public static bool TIME_UP_ENABLE_CLOSE_FULLSCREEN = false;

        /// <summary>
        /// Win32 ShowWindow. TaskBar calls it with the taskbar handle from FindWindow, passing 0 to
        /// hide and 5 to restore.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "ShowWindow", CharSet = CharSet.Auto)]
        public static extern int ShowWindow(IntPtr hWnd, short cmdShow);


        /// <summary>
        /// Win32 FindWindow. TaskBar uses it to look up the taskbar's top-level window by its
        /// window class name.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto)]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);


        /// <summary>
        /// Starts a hidden policy refresh: gpupdate on XP, or secedit with its refresh arguments on
        /// 2000. On any other system FileName stays empty, Process.Start throws, and the empty
        /// catch turns the call into a no-op. A failed launch on XP or 2000 is swallowed the same
        /// way, and the started process is never waited on.
        /// </summary>
        public static void refreshExplorer()
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden; 
            
            if (isXP)
            {
                p.StartInfo.FileName = "gpupdate";
            }
            else if (is2k)
            {
                p.StartInfo.FileName = "secedit.exe";
                p.StartInfo.Arguments = "/refreshpolicy machine_policy /enforce";
            }

            try
            {
                p.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Inserts at the front rather than appending, so the most recent approval comes first. It
        /// also increments newWebsites, the count of sites added during this run.
        /// </summary>
        private static void addWebsiteNow(string sentURL)
        {
            newWebsites++;
            webSites.Insert(0, sentURL);
        }

        //adds a website to website list.
        public static bool addWebsite(string sentURL)
        {
            string tmp = makeBetterURL(sentURL);
            try
            {
                addWebsiteNow(tmp);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("The URL (website) you entered is not valid: " + e.Message, "Invalid URL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        ///     Displays (true) or hides (false) the Windows Taskbar
        /// </summary>
        /// <param name="blnShow"></param>
        public static void TaskBar(bool blnShow)
        {
            // One lookup by the taskbar's window class name supplies the handle for both the hide
            // branch and the restore branch.
            IntPtr hWnd = FindWindow("Shell_TrayWnd", "");
            if (blnShow)
            {
                ShowWindow(hWnd, (short)5); // 5 restores it to original size
            }
            else
            {
                ShowWindow(hWnd, (short)0);
            }
        }

        /// <summary>
        /// Run the splash screen.
        /// </summary>
        public static void doSplash()
        {
            // A new splash form is built on every call. When a co-brand image is used, both the
            // panel and the form are resized to the image's width and height so the whole image
            // shows.
            sp = new splash();
            //check for cobrand image -- COBRAND_IMAGE full directory name of image.

            if (COBRAND)
            {
                string im = FILES_DIR + COBRAND_IMAGE;
                // If the co-brand image file is missing, the default splash look is kept instead
                // of failing.
                if (File.Exists(im))
                {
                    sp.getPanel().BackgroundImage = new Bitmap(im);
                    sp.getPanel().Size = new Size(sp.getPanel().BackgroundImage.Size.Width, sp.getPanel().BackgroundImage.Size.Height);
                    sp.Size = new Size(sp.getPanel().BackgroundImage.Size.Width, sp.getPanel().BackgroundImage.Size.Height);
                }
            }

            sp.Show();
            sp.Refresh();
            // Blocks the calling thread for 700 ms and then disposes the splash. The Refresh call
            // above paints it synchronously; without it nothing would be drawn, because no
            // messages are pumped while the thread sleeps.
            Thread.Sleep(700);
            sp.Dispose();
        }

        /// <summary>
        /// Sets file paths global vars.
        /// </summary>
        public static void setFilePaths()
        {

            try
            {
                // Creates the per-user data folder if it is absent, so that USER_FILE and the
                // per-user INI path built below point into a directory that exists.
                if (!Directory.Exists(Application.LocalUserAppDataPath))
                {
                    Directory.CreateDirectory(Application.LocalUserAppDataPath);
                }
                USER_DIR = Application.LocalUserAppDataPath + "\\";
                FILES_DIR = Application.StartupPath + "\\";
            }
            catch (Exception e)
            {
                // If the folder cannot be created or read, the error is reported and both paths
                // fall back to a fixed program folder, so user data and program files then share
                // one directory.
                reportException(e, "Catch 2341, Utils.  I should not be here...setting up path information");

                FILES_DIR = "C:\\PROGRA~1\\MyKidsBrowser\\";
                USER_DIR = FILES_DIR;

            }
            // These paths are built after the try block, so they are set on both the normal route
            // and the fallback route.
            USER_FILE = USER_DIR + Constants.USER_FILE;
            VISTA_SECURE_EXE_PATH = Application.StartupPath + "\\" + VISTA_SECURE_NAME;
            EXE_PATH = Application.ExecutablePath;

            string staticINI = FILES_DIR + Constants.INI_FILE;
            string dynamicINI = USER_DIR + Constants.INI_FILE;
            // INI_FILE prefers the per-user copy. The copy beside the executable is used only when
            // it exists and the per-user one does not. A new user with a bundled INI therefore
            // reads the bundled file, and endOfProgramSave later writes back to that same path.
            INI_FILE = dynamicINI;
            if (File.Exists(staticINI) && (!File.Exists(dynamicINI)))
            {
                INI_FILE = staticINI;
            }

            LOCAL_FLASH_HOMEPAGE = FILES_DIR + Constants.LOCAL_HOME;
            LOCAL_FLASH_IMAGINE = FILES_DIR + Constants.LOCAL_IMAGINE;

            // When the local imagine file is missing, the remote address from Constants is used
            // instead, so LOCAL_FLASH_IMAGINE may hold a URL rather than a file path.
            if (!File.Exists(LOCAL_FLASH_IMAGINE))
            {
                LOCAL_FLASH_IMAGINE = Constants.IMAGINE_URL;
            }

            return;
        }

        /// <summary>
        /// Sets the page to show user.  may be internet or local.
        /// </summary>
        /// <returns></returns>
        public static String get_flash_page()
        {
            // The local home page is chosen only when FLASH is true and the file located by
            // setFilePaths exists. Every other case returns the portal URL, so checkFlash must
            // already have run for the local page to be picked.
            if (FLASH)
            {
                if (File.Exists(LOCAL_FLASH_HOMEPAGE))
                {
                    return LOCAL_FLASH_HOMEPAGE;
                }
                else
                {
                    return Constants.PORTAL_URL;
                }
            }
            else
            {
                return Constants.PORTAL_URL;
            }
        }

        /// <summary>
        /// Indicates weather or not this version of soft is registered.
        /// </summary>
        /// <returns></returns>
        public static bool isRegistered()
        {
            try
            {
                // CreateSubKey opens the machine-wide key, or creates it if absent. Without write
                // rights under LocalMachine it throws, and the catch reports the copy as
                // unregistered. A stored value of at least four characters counts as registered
                // and is copied into Settings1.Default.registration. A missing or shorter value
                // puts the marker "AJA" there instead, which endOfProgramSave treats as
                // unregistered.
                RegistryKey thisKey = Registry.LocalMachine.CreateSubKey("Software\\KidSafeBrowser");
                if (thisKey.GetValue("isReg") == null)
                {
                    Settings1.Default.registration = "AJA";
                    return false;
                }
                else
                {
                    if (thisKey.GetValue("isReg").ToString().Length < 4)
                    {
                        Settings1.Default.registration = "AJA";
                        return false;
                    }
                    else
                    {
                        Settings1.Default.registration = thisKey.GetValue("isReg").ToString();
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                Settings1.Default.registration = "AJA";
                return false;
            }
        }

        /// <summary>
        /// Sets value to registry that indicates if version is registered version.
        /// </summary>
        /// <param name="sentIsRegistered"></param>
        public static void setAsRegistered(bool sentIsRegistered)
        {
            try
            {
                // Writes the current Settings1.Default.registration, so that setting must already
                // be filled in before calling with true. With false, DeleteValue throws when isReg
                // is absent, and the empty catch ignores it, as it ignores missing rights.
                RegistryKey thisKey = Registry.LocalMachine.CreateSubKey("Software\\KidSafeBrowser");
                if (sentIsRegistered == false)
                {
                    thisKey.DeleteValue("isReg");
                }
                else
                {
                    thisKey.SetValue("isReg", Settings1.Default.registration);
                }
            }
            catch (Exception)
            {
            }
        }

         /// <summary>
        /// Indicates weather or not this browser should open full screen mode if that global var/setting is set.
        /// </summary>
        /// <returns></returns>
        public static bool isSetToOpenFullScreen()
        {
            // Full screen is on if either scope sets it: the machine-wide flag, or the flag for
            // the current user (or for the user named by SID).
            if (isSetToOpenFullScreenAllusers() ||
            isSetToOpenFullScreenCurrentUser())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Indicates weather or not the browser is set to open full screen for all users.
        /// </summary>
        /// <returns></returns>
        public static bool isSetToOpenFullScreenAllusers()
        {
            try
            {
                // A value that is present but not an integer makes int.Parse throw, and the catch
                // turns that into false. Only the exact value 1 enables full screen; 0 or 2 give
                // false.
                RegistryKey thisKey = Registry.LocalMachine.CreateSubKey("Software\\KidSafeBrowser");
                if (thisKey.GetValue("openFullScreen") == null)
                {
                    return false;
                }

                if (int.Parse(thisKey.GetValue("openFullScreen").ToString()) == 1)
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Indicates weather or not the browser is set to open full screen for the current user.
        /// </summary>
        /// <returns></returns>
        public static bool isSetToOpenFullScreenCurrentUser()
        {
            try
            {
                RegistryKey thisKey;
                // Reads the per-user key of the process's own user, or of the account named by SID
                // when SID is set.
                if (SID == null)
                {
                    thisKey = Registry.CurrentUser.CreateSubKey("Software\\MyKidsBrowser");
                }
                else
                {
                    thisKey = Registry.Users.CreateSubKey(SID + "\\Software\\MyKidsBrowser");
                }


                // Registry value names are case-insensitive, so this lookup and the parse below
                // address the same value despite the different capitalisation.
                if (thisKey.GetValue("OpenFullScreen") == null)
                {
                    return false;
                }


                if (int.Parse(thisKey.GetValue("openFullScreen").ToString()) == 1)
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sets value to registry that indicates if the browser opens full screen.
        /// </summary>
        /// <param name="sentOpenFullScreen"></param>
        public static void setOpenFullscreen(bool sentOpenFullScreen)
        {
            try
            {
                // Writes only the machine-wide flag. Clearing it deletes the value, and the empty
                // catch absorbs both a missing value and a lack of rights. The per-user flag read
                // by isSetToOpenFullScreenCurrentUser is never written here.
                RegistryKey thisKey = Registry.LocalMachine.CreateSubKey("Software\\KidSafeBrowser");
                if (sentOpenFullScreen == false)
                {
                    thisKey.DeleteValue("openFullScreen");
                }
                else
                {
                    thisKey.SetValue("openFullScreen", 1);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Indicates weather or not the Windows Key is disabled for the current user.
        /// </summary>
        /// <returns></returns>
        public static bool isWinKeyDisabled()
        {
            //http://www.microsoft.com/whdc/archive/scancode.mspx

            try
            {
                // Reads the system-wide keyboard scancode map. When no map is present nothing is
                // remapped, so the answer is false.
                RegistryKey thisKey = Registry.LocalMachine.CreateSubKey("System\\CurrentControlSet\\Control\\Keyboard Layout");
                if (thisKey.GetValue("Scancode Map") == null)
                {
                    return false;
                }



                // Starting from a leading "0", each byte is appended as uppercase hex with no
                // padding, except that a zero byte becomes "00". The result must equal the fixed
                // string below exactly. Any other map gives false, including one that also remaps
                // further keys, and so does a value that is not binary, because the cast then
                // throws into the catch.
                System.Byte[] abc = (System.Byte[])thisKey.GetValue("Scancode Map");
                string a = "0";
                foreach (System.Byte b in abc)
                {
                    string hex = b.ToString("X");

                    if (hex == "" || hex == "0")
                    {
                        hex = "00";
                    }

                    a += hex;
                }

                string good = "00000000000000000300000000005BE000005CE000000000";
                if (a == good)
                {
                    return true;
                }


                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// encrypt, decrypt string.
        /// </summary>
        /// <param name="sentString"></param>
        /// <param name="enc"></param>
        /// <returns></returns>
        public static string crypt(string sentString, bool enc)
        {
            // Shifts every character code by 3, up when enc is true and down when it is false, so
            // crypt(crypt(s, true), false) gives back s. For example, "abc" becomes "def". A code
            // that lands in the surrogate range makes ConvertFromUtf32 throw, and a null string
            // throws at the Length check.
            string temp = "";

            string source = sentString;
            for (int i = 0; i < source.Length; i++)
            {
                char ch = source[i];
                if (enc)
                {

                    temp = temp + Char.ConvertFromUtf32(ch + 3);
                }
                else
                {
                    temp = temp + Char.ConvertFromUtf32(ch - 3);
                }
            }


            return temp;
        }

        public static string getPassReg()
        {
            try
            {
                // Opens the machine-wide key read-only. If the key itself is missing, OpenSubKey
                // returns null and the GetValue call throws; the catch then returns null, the same
                // result as for a missing value. A stored value is shifted back with crypt before
                // being returned.
                RegistryKey thisKey = Registry.LocalMachine.OpenSubKey("Software\\KidSafeBrowser");

                if (thisKey.GetValue("nark332") == null)
                {
                    return null;
                }
                else
                {
                    return crypt(thisKey.GetValue("nark332").ToString(),false);
                }
            }
            catch
            {
                return null;
            }
        }

        public static void setPassReg(string sentPass)
        {
            try
            {
                // The password is stored shifted by crypt so that getPassReg can reverse it.
                // Failures, such as no write access under LocalMachine or a null password, are
                // dropped without a message.
                RegistryKey thisKey = Registry.LocalMachine.CreateSubKey("Software\\KidSafeBrowser");

                string encrypt = crypt(sentPass, true);

                thisKey.SetValue("nark332", encrypt);
                thisKey.Flush();
                thisKey.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Indicates if there is any internet connection.
        /// </summary>
        /// <returns></returns>
        public static bool isThereInternetConnection()
        {
            // Reachability here means that htmlPing received a response body within its timeout.
            return canIPingAddress("http://www.google.com");
        }

        /// <summary>
        /// Indicates weather or not MyKidsBrowser servers are up.
        /// </summary>
        /// <returns></returns>
        public static bool isMyKidsBrowserUp()
        {
            // Both the vendor host and MASTER_URL must answer. Because of the && operator, the
            // second host is not tried when the first one fails.
            return canIPingAddress("http://mysql.vendor.example") && canIPingAddress(Constants.MASTER_URL);
        }

        /// <summary>
        /// Indicates weather or not this machine can ping a give address.
        /// </summary>
        /// <param name="sendURL"></param>
        /// <returns></returns>
        public static bool canIPingAddress(string sendURL)
        {
            // Any non-null result counts as reachable, even an empty body. htmlPing returns null
            // on a timeout, a network or HTTP error, or a malformed address.
            if (htmlPing(sendURL) == null)
            {
                return false;
            }
            return true;
        }

        //returns how many tiral runs are left from file.
        //called in constructInfo() method.
        public static int trialNumsLeft()
        {
            // Reads the run count without a default, so a missing rval value makes ToString throw.
            // constructInfo calls this method inside an empty catch. TRIAL_RUNS is refreshed as a
            // side effect.
            TRIAL_RUNS = Convert.ToInt32(Registry.LocalMachine.CreateSubKey("Software\\KidSafeBrowser").GetValue("rval").ToString());
            return (TOTAL_ALLOWED - TRIAL_RUNS);
        }

        //reads trial info file & increments how many times program has ran.
        public static int trialIncrementNum()
        {
            RegistryKey thisKey = Registry.LocalMachine.CreateSubKey("Software\\KidSafeBrowser");
            // A missing value reads as 0, so the first run stores 1. The new count is written back
            // before returning, which means every call counts as one more run.
            TRIAL_RUNS = Convert.ToInt32(thisKey.GetValue("rval", 0).ToString());
            TRIAL_RUNS++;
            thisKey.SetValue("rval", TRIAL_RUNS);
            return TRIAL_RUNS;
        }

        //indicates if the url is a search engine, and warns the user if so.
        public static bool isSearchEngine(string sentURL)
        {
            // Matching is done on the raw sentURL, while the normalised form is only passed to the
            // warning dialog. The dialog is modal, so the call blocks until it closes and then
            // returns true.
            string theURL = makeBetterURL(sentURL);

            //first figure out if the URL they are using is a search engine like google.com or yahoo
            if (sentURL.Contains("google.com") || sentURL.Contains("yahoo.com") ||
               sentURL.Contains("msn.com") || sentURL.Contains("lycos.com") ||
               sentURL.Contains("myspace.com") || sentURL.Contains("altavista.com"))
            {
                FormWarning f = new FormWarning(theURL);
                f.ShowDialog();
                return true;
            }
            return false;
        }

        public static string makeBetterURL(string value)
        {
            if (value.StartsWith("file:///"))
            {
                return value;
            }
            if (value.StartsWith("C:\\"))
            {
                return value;
            }

            if (!value.StartsWith("http"))
            {
                value = "http://" + value;
            }
            return value;
        }

        public static void toddlerModeToggle()
        {
            // The toddler flag flips before the full-screen toggle runs, and the toggle's result
            // is not checked here. When the toggle leaves safe mode, set_safemode_settings clears
            // the flag again.
            isToddlerMode = !isToddlerMode;
            fullscreenModeToggle();
        }

        public static bool fullscreenModeToggle()
        {
            //check password b4 dealing -- only if tmp var is not set.
            if (startInFullScreen == false)
            {
                Token t2 = new Token();
                FormNeedPassword pass = new FormNeedPassword(t2);
                pass.ShowDialog();
                if (t2.passGood == true)
                {
                    set_safemode_settings(!isSafe);
                    mainProgram.refreshAllBrowsers(REFRESH_TYPE.FULLSCREEN);
                    return true;
                }
            }
            else
            {
                set_safemode_settings(!isSafe);
                mainProgram.refreshAllBrowsers(REFRESH_TYPE.FULLSCREEN);
                return true;
            }
            return false;
        }

        public static void set_safemode_settings(bool makeSafe)
        {
            //isSafe property indicates weather or not computer should go back to orig settings

            if (makeSafe)
            {
                // Entering safe mode hides the taskbar and, on NT systems other than 2000, shows
                // the kiosk form held by mainProgram. mainProgram must therefore be set before any
                // mode change.
                TaskBar(false);

                if (isNT)
                {
                    if (is2k == false)
                    {
                        mainProgram.kioskForm.Show();
                    }
                }
                isSafe = true;

            }
            else
            {
                // Leaving safe mode clears isSafe first. On the same systems it then hides the
                // kiosk form, restores the taskbar, and always turns toddler mode off.
                isSafe = false;
                if (isNT)
                {
                    if (is2k == false)
                    {
                        mainProgram.kioskForm.BringToFront();
                        mainProgram.kioskForm.Refresh();
                        mainProgram.kioskForm.Hide();
                        mainProgram.kioskForm.Refresh();
                    }
                }

                TaskBar(true);
                isToddlerMode = false;
            }

            // These run in both directions. The toddler menu item is enabled only outside safe
            // mode, and the toddler buttons follow isToddlerMode, which is already false when
            // leaving safe mode.
            mainProgram.disableToddlerMenuItem(!makeSafe);
            mainProgram.hideButtonsForToddlers(isToddlerMode);

        }

        public static string constructInfo()
        {

            // Records the running assembly version in settings before the report below reads it.
            Settings1.Default.version = AssemblyVersion;


            //included as part of error reporting
            string webSite_when_exception = null;

            try
            {
                // Called only to refresh TRIAL_RUNS for the num field. Its exceptions, such as a
                // missing run count, are ignored so that the report still gets built.
                trialNumsLeft();
            }
            catch
            {
            }

            // Reports the last navigated URL, cut to its first 150 characters. With no navigation
            // yet, a fixed note is used instead.
            if (navHistory.Count < 1)
            {
                webSite_when_exception = "No website was visited";
            }
            else
            {
                webSite_when_exception = navHistory[navHistory.Count - 1].ToString();
                if (webSite_when_exception.Length > 150)
                {
                    webSite_when_exception = webSite_when_exception.Substring(0, 150);
                }
            }

            // Only the first matching OS flag is reported, checked in the order Vista, XP, 2000,
            // non-NT. An NT system with none of the three flags set is reported as unknown.
            string isOS = "";
            if(isVista)
                isOS = ")<BR>-- (isVista : " + Utils.isVista.ToString();
            else if(isXP)
                isOS = ")<BR>-- (isXP : " + Utils.isXP.ToString();
            else if (is2k)
                isOS = ")<BR>-- (is2k : " + Utils.is2k.ToString();
            else if(!isNT)
                isOS = ")<BR>-- (is98 : " + (Utils.isNT == false).ToString();
            else
                isOS = ")<BR>-- (OS : Unknown";

            string havFlash = "";
            // The flash field appears only when FLASH is false, so its absence from a report means
            // the plug-in was found.
            if (FLASH == false)
            {
                havFlash = ")<BR>-- (flash : " + Utils.FLASH.ToString();
            }

            // Each field is a "<BR>-- (name: value" fragment whose closing parenthesis comes at
            // the start of the next piece. That is why the OS and flash fragments must begin with
            // ")" to keep the pairs balanced. In the finished string, "&" and "?" are replaced
            // with "AAA" and "QQQ".
            return ("<BR>-- (reg: " + Settings1.Default.registration + ")<BR>-- (version: " + Settings1.Default.version +
               ")<BR>-- (hostname: " + Dns.GetHostName() +
              isOS + ")<BR>-- (isAdmin : "
               + isAdmin.ToString() + havFlash + ")<BR>-- (.NET Version : " + Environment.Version.ToString() + ")<BR>-- (shockwave : " + SHOCKWAVE.ToString()
               + ")<BR>-- (isSafe : " + Utils.isSafe.ToString() + ")<BR>-- (parentalMode : " +
               PARENTAL_MODE.ToString() +
               ")<BR>-- (webSite_when_exception : " + webSite_when_exception + ")<BR>-- (trialPeriod : " +
               TRIAL_PERIOD.ToString() + ")<BR>-- (FILES_DIR : " + FILES_DIR + ")<BR>-- (EXE_PATH : " +
               EXE_PATH + ")<BR>-- (EXE_NAME : " + EXE_NAME + ")<BR>-- (VISTA_SECURE_EXE_PATH : " + VISTA_SECURE_EXE_PATH + ")<BR>-- (num : " + TRIAL_RUNS + ")<BR>-- (imageDirExist : " +
               IMAGE_DIR_EXIST.ToString() + " )").Replace("&", "AAA").Replace("?", "QQQ");
        }


        /// <summary>
        /// Builds the full error text and posts it to the error server, without ever telling the
        /// user whether the post succeeded.
        /// </summary>
        public static void sendError(string sentError)
        {
            // The diagnostic block from constructInfo is appended first. Then "&", "?" and "#" are
            // replaced with fixed letter triples across the whole message, so the caller's own
            // text is altered as well.
            sentError += constructInfo();

            sentError = sentError.Replace("&", "AAA");
            sentError = sentError.Replace("?", "QQQ");
            sentError = sentError.Replace("#", "PPP");

            base64Encode(sentError);
            string url = Constants.MASTER_URL + "/er.php";

            try
            {

                // Posts the registration value as field "r" and the message as field "e" to er.php
                // under MASTER_URL. Any network error is dropped silently.
                WebClient webClient = new WebClient();
                NameValueCollection formData = new NameValueCollection();
                formData["r"] = Settings1.Default.registration;
                formData["e"] = sentError;
                webClient.UploadValues(url, "POST", formData);
            }
            catch
            {
            }
        }


        public static string base64Encode(string data)
        {
            try
            {
                // Encodes the string's UTF-8 bytes as base64. A failure, such as a null argument,
                // is rethrown as a plain Exception whose text includes the original message.
                return Convert.ToBase64String(UTF8Encoding.UTF8.GetBytes(data));
            }
            catch (Exception e)
            {
                throw new Exception("Error in base64Encode" + e.Message);
            }
        }

        public static bool hasMacromedia()
        {
            // Both checks run first to refresh FLASH and SHOCKWAVE. The result is true only when
            // both plug-ins were detected.
            checkFlash();
            hasShockwave();

            if (SHOCKWAVE && FLASH)
            {
                return true;
            }
            return false;
        }

        public static void checkFlash()
        {
            // Either the per-user player key or the machine-wide ActiveX compatibility entry named
            // in the path is enough to set FLASH. No version or file check is made, and opening a
            // key read-only creates nothing.
            RegistryKey mainRegKey = Registry.CurrentUser.OpenSubKey("Software\\Macromedia\\FlashPlayer");
            RegistryKey otherMainRegKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Internet Explorer\\ActiveX Compatibility\\{D27CDB6E-AE6D-11CF-96B8-444553540000}");

            if (mainRegKey != null || otherMainRegKey != null)
            {
                FLASH = true;
            }
            else
            {
                FLASH = false;
            }
        }

        public static bool hasShockwave()
        {
            try
            {
                // Looks only under the current user, for versions 8 through 14, and any one key
                // present sets SHOCKWAVE. If the lookup throws, the error is reported and shown,
                // and SHOCKWAVE keeps its previous value. The return value also needs FLASH as it
                // stands now, so it reflects the last checkFlash call.
                RegistryKey shock8 = Registry.CurrentUser.OpenSubKey("Software\\Macromedia\\Shockwave 8");
                RegistryKey shock9 = Registry.CurrentUser.OpenSubKey("Software\\Macromedia\\Shockwave 9");
                RegistryKey shock10 = Registry.CurrentUser.OpenSubKey("Software\\Macromedia\\Shockwave 10");
                RegistryKey shock11 = Registry.CurrentUser.OpenSubKey("Software\\Macromedia\\Shockwave 11");
                RegistryKey shock12 = Registry.CurrentUser.OpenSubKey("Software\\Macromedia\\Shockwave 12");
                RegistryKey shock13 = Registry.CurrentUser.OpenSubKey("Software\\Macromedia\\Shockwave 13");
                RegistryKey shock14 = Registry.CurrentUser.OpenSubKey("Software\\Macromedia\\Shockwave 14");
                if (shock8 != null || shock9 != null || shock10 != null || shock11 != null || shock12 != null || shock13 != null || shock14 != null)
                {
                    SHOCKWAVE = true;
                }
                else
                {
                    SHOCKWAVE = false;
                }

            }
            catch (Exception e)
            {
                reportException(e, "Utils.cs, hasShockwave, Catch 842");
                MessageBox.Show("Error in querying for Flash and Shockwave: " + e, "Error Getting Settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            if (SHOCKWAVE && FLASH)
            {
                return true;
            }
            return false;
        }

        public static string getCurrUserSID()
        {
            string username = WindowsIdentity.GetCurrent().Name.ToString();
            string domain = username.Split('\\').GetValue(0).ToString();
            username = username.Split('\\').GetValue(1).ToString();

            ConnectionOptions connectionOptions = new ConnectionOptions();
            connectionOptions.Username = username;


            ManagementScope oManagementScope = new ManagementScope(@"\root\cimv2"); //WMI path

            // Backslashes and single quotes in the account name, and single quotes in the domain,
            // are escaped before the values are placed inside quoted WQL string literals.
            string escapedName = connectionOptions.Username.Replace("\\", "\\\\").Replace("'", "\\'");
            SelectQuery oSelectQuery = new SelectQuery(
               "SELECT * FROM Win32_UserAccount where name='" + escapedName + "' and domain='" + domain.Replace("'", "\\'") + "'");

            ManagementObjectSearcher oObjectSearcher = new ManagementObjectSearcher(oManagementScope, oSelectQuery);
            ManagementObjectCollection oObjectCollection = oObjectSearcher.Get();
            String userPrincipal = string.Empty;
            // The SIDs of all matching accounts are concatenated. Usually exactly one account
            // matches, and no match gives an empty string.
            foreach (ManagementObject oItem in oObjectCollection)
            {
                userPrincipal += oItem["SID"].ToString();
            }

            return userPrincipal;
        }

        /// <summary>
        /// Indicates if current logged in account has administrator rights.
        /// </summary>
        /// <returns></returns>
        public static bool doIHaveRights()
        {
            //confirm rights by checking for the Permission level
                    //doing a test -- testing for administrator privlegge.

            RegistryKey testIt = null;
            try
            {
                // Writes a test DWORD under the per-user Explorer policies key. A
                // SecurityException is read as missing administrator rights and shown to the user;
                // any other failure returns false without a message. The test value stays in the
                // registry, and the key is closed on every path.
                testIt = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Policies\\Explorer");
                testIt.SetValue("rightsTest", "1", RegistryValueKind.DWord);
                Registry.CurrentUser.Flush();
                
            }
            catch (System.Security.SecurityException)
            {
                if (testIt != null)
                {
                    testIt.Close();
                }
                MessageBox.Show("ERROR:  The user you selected was not an Administrator.  Please select a user with Administrator rights.",
                   "Insufficient Rights",MessageBoxButtons.OK,MessageBoxIcon.Error);

                return false;
            }
            catch (Exception)
            {
                if (testIt != null)
                {
                    testIt.Close();
                }
                return false;
            }

            if (testIt != null)
            {
                testIt.Close();
            }
            return true;
        }



        /// <summary>
        /// Modifies the users settings on Windows XP to grant them restricted abilities in
        /// the MyKidsBrowser.
        /// </summary>
        public static void disable_enable_browsers()
        {
            //User here can be administrator or a kids account (more limited)
            if (isAdmin)
            {
                //show form, cmdConstrain_Click
                Token t2 = new Token();

                // Administrators must pass the password dialog unless PARENTAL_MODE is already on,
                // in which case the token is marked good directly. Only a good token leads to the
                // browser restriction form.
                FormDisableBrowsers disBro = new FormDisableBrowsers();
                //need a new token
                if (PARENTAL_MODE == false)
                {
                    FormNeedPassword pass = new FormNeedPassword(t2);
                    pass.ShowDialog();
                }
                else
                {
                    t2.passGood = true;
                }

                if (t2.passGood == true)
                {
                    disBro.ShowDialog();
                }
            }
            else //logged in as a kid
            {
                // For a limited account the SID is looked up first. If the lookup fails, the error
                // is reported and shown, and userSID stays null but is still passed on below.
                string userSID = null;

                try
                {
                    userSID = getCurrUserSID();
                }
                catch (Exception e)
                {
                    reportException(e, "Utils, diableEnableBrowsers Catch 411");
                    MessageBox.Show("Unable to get the Current User's ID: " + e.Message + "\n" + e.StackTrace, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                if (isVista)
                {
                    if (File.Exists(VISTA_SECURE_EXE_PATH))
                    {
                        try
                        {
                            // On Vista the separate secure-mode executable receives the lockdown
                            // switch and the SID on its command line. A launch whose error message
                            // says it was canceled by the user is not reported; other failures are
                            // reported, and the user sees nothing either way.
                            Process.Start(VISTA_SECURE_EXE_PATH, "-lockdowN -SID=" + userSID);
                        }
                        catch (Exception e)
                        {
                            if (e.Message.Contains("canceled by the user") == false)
                                reportException(e, "Utils, diableEnableBrowsers Catch 233");

                        }
                    }
                    else
                    {
                        // If the secure-mode executable is not beside the program, the user is
                        // told to upgrade, the download page opens, and no restriction is applied.
                        MessageBox.Show("You are running an older version of " + COBRAND_TITLE + " on a Windows Vista machine.  Please download and install the latest version of " + COBRAND_TITLE + ".", "This Version Does Not Support Vista", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        openBrowser(Constants.MASTER_URL+"/trialDownload/downloadIt.php");
                        return;
                    }
                }
                else
                {

                    try
                    {
                        // Other systems use the runas form, which is given the SID before it is
                        // shown modally.
                        FormRunas ru = new FormRunas();
                        ru.setSID(userSID);
                        ru.ShowDialog();
                    }
                    catch (Exception e)
                    {
                        reportException(e, "Utils, diableEnableBrowsers Catch 977");

                        MessageBox.Show("Unable to do runas: " + e.Message + "\n" + e.StackTrace, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

        }


        /// <summary>
        /// Forms a date in the form of YearMonthDay
        /// </summary>
        /// <returns></returns>
        public static string createMyDate()
        {

            // A four-digit year followed by a zero-padded month and day, all in local time, so two
            // stamps compare correctly as eight-character strings.
            DateTime d2 = DateTime.Now;
            string year = d2.Year.ToString();
            string month = d2.Month.ToString("00");
            string day = d2.Day.ToString("00");

            return year + month + day;
        }

        /// <summary>
        /// Indicates weaher or not it is a new day.
        /// </summary>
        /// <param name="sentDate"></param>
        /// <returns></returns>
        public static bool isNewDay(string sentDate)
        {
            // Any string other than today's stamp counts as a new day, whether it is earlier or
            // later. Null also counts, because String.CompareTo(null) is positive.
            if (createMyDate().CompareTo(sentDate) == 0)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// How long user has had application running for current session.
        /// </summary>
        /// <returns></returns>
        public static string getTimeOfSession()
        {

            // Minutes, with fractions, elapsed since Settings1.Default.timeUserBegan, returned as
            // text. endOfProgramSave and a correct time-limit password both reset that start time,
            // so the value covers only the time since the last save or reset.
            DateTime d2 = DateTime.Now;
            DateTime d1 = Settings1.Default.timeUserBegan;

            return d2.Subtract(d1).TotalMinutes.ToString();
        }

        public static double getRunningTimeForDay()
        {
            // Today's total is this session's minutes plus the minutes stored in timeSoFar. For
            // example, 12.5 since the last save plus a stored "30" gives 42.5. Both parts go
            // through text and double.Parse, so a non-numeric timeSoFar throws to the caller.
            return (double.Parse(getTimeOfSession()) + double.Parse(Settings1.Default.timeSoFar));
        }

        public static bool amIOverTimeForDay()
        {

            try
            {
                // The limit counts as reached when the total minutes are at or above timeLimit.
                // With a limit of "45", the 42.5-minute total above is still allowed, and 45.0 is
                // not. Parse failures are reported and treated as not over the limit.
                double rTimeForSess = getRunningTimeForDay();
                double limitTime = double.Parse(Settings1.Default.timeLimit);


                if (rTimeForSess >= limitTime)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                reportException(e, "Utils.amIOverTimeForDay()");
                return false;
            }
        }

        public static void check_if_i_am_over_time_limit()
        {


            //check for time limit here - time quad
            //if current time > set, then force user to send pass or Quit
            if (Settings1.Default.timeLimitEnabled == "true")
            {
                // Acts only when timeLimitEnabled is exactly the text "true" and parental mode is
                // off, so a parent session never gets the prompt.
                if (amIOverTimeForDay())
                {
                    if (PARENTAL_MODE == false)
                    {

                        Token t2 = new Token();
                        // The token is marked as a time alert before the dialog is built, so the
                        // shared password form knows it was opened by the time limit.
                        t2.timeAlert = true;

                        FormNeedPassword pass = new FormNeedPassword(t2);

                        // In safe mode the dialog's close button is disabled before the dialog is
                        // shown.
                        if (isSafe)
                        {
                            pass.disableCloseButton();
                        }


                        pass.ShowDialog();
                        // A wrong or missing password closes the program only outside safe mode,
                        // setting TIME_UP_ENABLE_CLOSE_FULLSCREEN first for the exit path. In safe
                        // mode nothing further happens in this call.
                        if (t2.passGood == false)
                        {
                            if (isSafe == false)
                            {
                                TIME_UP_ENABLE_CLOSE_FULLSCREEN = true;
                                mainProgram.exit();
                            }
                        }
                        else
                        {
                            // A correct password starts a fresh allowance: the stored minutes drop
                            // to zero and the session clock restarts now.
                            Settings1.Default.timeSoFar = "0";
                            Settings1.Default.timeUserBegan = DateTime.Now;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Indicates weather or not the passed url is allowed.
        /// </summary>
        /// <param name="sentURLLarger"></param>
        /// <returns></returns>
        public static bool isSiteAllowed(string sentURLLarger)
        {

            //strip off everything except for the host value.

            if (sentURLLarger == null)
            {
                // Null is refused. Local file addresses and C: paths are always allowed, before
                // any list is consulted.
                return false;
            }

            if (sentURLLarger.StartsWith("file:///"))
            {
                return true;
            }

            if (sentURLLarger.StartsWith("C:\\"))
            {
                return true;
            }



            //////////////
            //PURPOSE -- will clip off the .htm? variables because they are SUSPECT!
            string sentURL;
            // host comes from the full URL through Uri. sentURL below is a separate, string-split
            // form used by the fragment checks, while the list checks at the end use host.
            string host = ExtractDomainNameFromURL(sentURLLarger);
            if (host.Contains("mykidsbrowser"))
            {
                // Addresses on the application's own host keep their query string. For all other
                // addresses the query string is cut off.
                sentURL = sentURLLarger;
            }
            else
            {
                // Any page whose address contains "printables" is refused unless printing is
                // enabled in settings.
                if (Settings1.Default.canPrint != "true" &&
                   sentURLLarger.Contains("printables"))
                {
                    return false;
                }

                string[] strArr = sentURLLarger.Split('?');

                try
                {
                    if (strArr[0] != null)
                    {
                        sentURL = strArr[0];
                        strArr = sentURL.Split('/');
                        if (strArr[2] != null)
                        {
                            sentURL = strArr[2];
                        }
                        else
                        {
                            sentURL = sentURLLarger;
                        }
                    }
                    else
                    {
                        sentURL = sentURLLarger;
                    }
                }
                catch
                {
                    sentURL = sentURLLarger;
                }
            }

            // These fixed fragments are matched with Contains against sentURL, which for most
            // addresses is just the host part.
            if (sentURL.Contains("orisinal"))
            {
                return true;
            }

            if (sentURL.Contains("transfer.go"))
            {
                return true;
            }

            if (sentURL.Contains("mykidsbrowser"))
            {
                return true;
            }

            if (sentURL.Contains("brainbashers"))
            {
                return true;
            }

            if (sentURL.Contains("teagames"))
            {
                return true;
            }

            if (sentURL.Contains("sesameworkshop.org"))
            {
                return true;
            }
            
            if (sentURL.Contains("eduplace.com"))
            {
                return true;
            }

            if (sentURL.Contains("brainpop.com"))
            {
                return true;
            }
            
            if (sentURL.Equals("about:blank"))
            {
                return true;
            }

            // Also allows the local home page, whose path setFilePaths sets.
            if (sentURL.Contains(LOCAL_FLASH_HOMEPAGE))
            {
                return true;
            }

            // javascript: addresses are allowed only when they contain neither "http" nor "www".
            if (sentURLLarger.StartsWith("javascript") && (!sentURLLarger.Contains("http")) && (!sentURLLarger.Contains("www")))
            {
                return true;
            }

            foreach (Object o in webSites)
            {
                string s = ExtractDomainNameFromURL((string)o).Replace("www.", "");
                if (host == s || host.EndsWith("." + s))
                {
                    return true;
                }
            }

            // The built-in list uses the same rule. If nothing has matched by this point, the site
            // is refused.
            foreach (string o in bramevan_approved_webSites)
            {
                string s = ExtractDomainNameFromURL(o).Replace("www.", "");
                if (host == s || host.EndsWith("." + s))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Changes a full URL into just the domain name.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string gotDomainOnly(string value)
        {

            int index = 0;

            value = ExtractDomainNameFromURL(value);

            if (value.Contains("www."))
            {
                index = value.IndexOf(".") + 1;
            }

            int lastIndex = value.LastIndexOf(".");
            string answer;
            if ((lastIndex - index) >= 0)
            {
                answer = value.Substring(index, lastIndex - index);
            }
            else
            {
                answer = value;
            }
            return answer;
        }

        /// <summary>
        /// Strips out http:// www  everything but domain host.
        /// </summary>
        /// <param name="Url"></param>
        /// <returns></returns>
        public static string ExtractDomainNameFromURL(string Url)
        {
            if (Url.Contains("://") == false)
            {
                Url = "http://" + Url;
            }

            try
            {
                Uri url = new Uri(Url);
                return url.Host;
            }
            catch (Exception)
            {
                return Constants.MASTER_URL_HOST;
            }
        }

        /// <summary>
        /// Accepts full webpage.  Returns full URL of fav icon if available on that page.
        /// </summary>
        /// <param name="fullURL"></param>
        /// <returns></returns>
        public static string getFavIconPath(string fullURL)
        {
            // Always points at favicon.ico at the root of the host over http. The page itself is
            // not read, so whether the icon exists is left to the caller.
            fullURL = ExtractDomainNameFromURL(fullURL);
            return "http://" + fullURL + "/favicon.ico";
        }


        //go thru url.  check to see if it has any bad keywords.
        //return this list.  a null list means unable to connect.
        //an empty list means good.
        /// <summary>
        /// Go thru url.  check to see if it has any bad keywords.  return this list.
        /// a null list means unable to connect.  an empty list means good.
        /// </summary>
        /// <param name="theURL"></param>
        /// <returns></returns>
        public static ArrayList analyzeURL(string theURL, ProgressBar sentProgBar, Form sentForm)
        {
            string[] keywords = { "blowjob", "hard core", "vagina", "hardcore", 
                                  "xxx", "sex", "nude", "orgasm", "swinger", 
                                  "online dating", "lingerie", "escort", "center-fold", 
                                  "center fold", "naked", "lolita", "breast", 
                                  "tits", "boob", "erotic", "top-less", "topless", 
                                  "nipple", "playboy", "penthouse", "pamela", "swimsuit", 
                                  "bikini", "fuck", "dick", "bitch", "pussy", 
                                  "cunt", "erection", "blow job", "horny", "horney", 
                                  "gang bangs", "pornography", "porn ", "adult access", "adult content", 
                                  "over 18", "adults only", "adult area", "booty", "bootey",
                                  "shit", "gay"};

            ArrayList hits = new ArrayList();

            try
            {

                // "BAD_INPUT" marks an address that getHTMLContents could not even request, and it
                // ends the analysis at once. null marks a network or HTTP failure, which gets one
                // retry before the user is told and null is returned.
                string wholeHTML = getHTMLContents(theURL, sentProgBar, true, sentForm);

                if (wholeHTML == "BAD_INPUT")
                {
                    return null;
                }

                if (wholeHTML == null)
                {
                    wholeHTML = getHTMLContents(theURL, sentProgBar, true, sentForm); //try again
                    if (wholeHTML == null)
                    {
                        MessageBox.Show("There was a problem with the website URL you entered.  Please enter a different website", "Invalid URL");
                        return null;
                    }
                }

                // Matching is done on lowercase text, so the case used in the page does not
                // matter. The keywords themselves are all lowercase.
                wholeHTML = wholeHTML.ToLower();

                int startInc = 25;
                foreach (string elem in keywords)
                {

                    // Progress advances once per keyword, and the form is invalidated so that it
                    // repaints during a long scan.
                    sentProgBar.Increment(startInc);
                    sentForm.Invalidate();
                    if (wholeHTML.Contains(elem))
                    {
                       
                            try
                            {
                                // Only the first occurrence of each keyword is recorded. The scan
                                // widens from it to the surrounding run of letters a–z and
                                // uppercases the keyword within that run, so "xxx" inside "
                                // abxxxcd " is recorded as "abXXXcd". If the scan runs off either
                                // end of the page, the index error is caught and the bare keyword
                                // is recorded instead.
                                int index = wholeHTML.IndexOf(elem);

                                int start = index;

                                for (; wholeHTML[start] >= 'a' && wholeHTML[start] <= 'z'; start--);

                                
                                int end = index + elem.Length;
                                for (; wholeHTML[end] >= 'a' && wholeHTML[end] <= 'z'; end++);
                              
                                
                                string result = wholeHTML.Substring(start + 1, end - start - 1);
                                result = result.Replace(elem, elem.ToUpper());

                                hits.Add(result);
                            }
                            catch (Exception)
                            {
                                hits.Add(elem);
                            }

                    }
                    sentProgBar.Value = sentProgBar.Maximum;

                }
                // Pages on the application's own host never return hits, whatever they contain.
                if (theURL.Contains(Constants.MASTER_URL_HOST))
                {
                    hits.Clear();
                }


                return hits;
            }
            catch (Exception e)
            {
                // Any other failure is reported and returned as null, which callers treat the same
                // as a failed connection.
                reportException(e, "Utils, analyzeURL Catch 347");

                return null;
            }
        }

        /// <summary>
        /// Sends an exception report to the error server.
        /// </summary>
        /// <param name="sentException"></param>
        /// <param name="sentString"></param>
        public static void reportException(Exception sentException, string sentString)
        {
            // Builds an HTML-formatted report containing the message, stack trace, inner
            // exception, base exception, target method and the caller's location note. It then
            // passes the report to sendError, which appends the system details and posts it.
            string message = "";
            string innerMessage = "";
            string innerST = "";
            string ST2 = "";

            if (sentException != null)
            {
                message = sentException.Message.ToString();
                ST2 = sentException.StackTrace.ToString();

                if (sentException.InnerException != null)
                {
                    innerMessage = "<BR><b>INNER-EXCEPTION: " + sentException.InnerException.Message + "<BR>";
                    innerST = "<BR>Inner StackTrace: " + sentException.InnerException.StackTrace + "<BR><BR>";
                }
            }
            sendError("MESSAGE: <b>" + message + "</b><BR><BR>" + innerMessage +
               "BaseException: " + sentException.GetBaseException() + "<BR>Area Of Concern: <b>" +
               sentString + "</b><BR>Target Area: <b>" + sentException.TargetSite +
               "</b><BR><BR> StackTrace: " + ST2 + "<BR><BR>" + innerST);
        }

        public static void showThankYouNowClosing()
        {
            // Shows the closing form, forces a paint, then blocks the calling thread for 3.5
            // seconds before closing the form.
            FormThankYouForUsing f = new FormThankYouForUsing();
            f.Show();
            f.Invalidate();
            f.Refresh();
            Thread.Sleep(3500);
            f.Close();
        }

        /// <summary>
        /// Sets several global vars about the current OS.
        /// </summary>
        public static void setWinVer()
        {

            //sets if the user is running Mac, Linux or MS-Win.
            //non-dependent
            PlatformID pid = Environment.OSVersion.Platform; //Unix -- Linux   Win32NT --Windows NT    //
            // Win32Windows clears isNT and sets nothing else. For NT, major version 6 sets
            // isVista; any other major version with a minor above 0 sets isXP, and one with minor
            // 0 sets is2k. Platforms other than these two leave every flag false.
            switch (pid)
            {
                case PlatformID.Win32Windows:
                    isNT = false;
                    break;
                case PlatformID.Win32NT:
                    Version versPix = System.Environment.OSVersion.Version;
                    int major = versPix.Major;
                    int minor = versPix.Minor;
                    //major=5 minor=1
                    //major=5 minor=0
                    //major=6 minor=0 -- vista
                    //http://msdn2.microsoft.com/en-us/library/system.environment.osversion(VS.80).aspx
                    if (major == 6) //MS-VISTA  see url above
                    {
                        isVista = true;
                    }
                    else if (minor > 0) //use XP style
                    {
                        isXP = true;
                    }
                    else //use win2k style
                    {
                        is2k = true;
                    }

                    isNT = true;
                    break;
            }
           
        }

        /// <summary>
        /// At end of program.  Save registration, set time limit, then save users settings.
        /// </summary>
        public static void endOfProgramSave(bool throwErrors)
        {
            // Registration is written to the registry only when it is longer than four characters
            // and is not the unregistered marker.
            try
            {
                //save regsitration stuff.

                if (Settings1.Default.registration != "AJA" && Settings1.Default.registration.Length > 4)
                {
                    setAsRegistered(true);
                }

                // The parent password is written back on every save, shifted by crypt.
                setPassReg(Settings1.Default.parentPass);

                //save time limit
                double sessionTime = getRunningTimeForDay();
                // The running total becomes the stored total and the session clock restarts now,
                // so a later getRunningTimeForDay counts only new minutes. For example, 42.5 is
                // stored and the next count starts again from zero. Without the restart, each
                // snapshot_all_settings call would add the same minutes again.
                Settings1.Default.timeSoFar = sessionTime.ToString();
                Settings1.Default.timeUserBegan = DateTime.Now;

                // Settings are written to whichever INI_FILE setFilePaths chose, which may be the
                // copy beside the executable.
                serializeSettings(INI_FILE);
            }
            catch (Exception f)
            {
                // Errors are always reported. The user sees them only when throwErrors is true,
                // and the report records whether the user saw them.
                string communication = "USER DID NOT SEE ERROR.";
                if (throwErrors)
                {
                    MessageBox.Show("There was an error in saving your " + Utils.COBRAND_TITLE + " settings.\n" +
                    f.Message, "Error saving user settings", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    communication = "USER SAW THE ERROR.";
                }
                Utils.reportException(f, "Utils, endOfProgramSave " +
                   "--Error saving user settings. Catch 110" + communication);
            }

        }

        //proxy
        public static void snapshot_all_settings()
        {
            // Used for mid-run saves, so errors are reported but never shown to the user.
            endOfProgramSave(false);
        }

        /// <summary>
        /// Saves users settings to disk.
        /// </summary>
        /// <param name="sentFile"></param>
        /// <returns></returns>
        public static int serializeSettings(string sentFile)
        {
            Settings s = new Settings();
            // applySettings is called on a fresh Settings object before it is written.
            // FileMode.Create replaces any existing file, so a serialization error can leave the
            // file empty or partly written. The method returns 1 even after an error has been
            // reported.
            s.applySettings();


            try
            {

                FileStream fs = new FileStream(sentFile,
                   FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                try
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(fs, s);
                    fs.Close();
                }
                catch (Exception e3)
                {
                    fs.Close();
                    Utils.reportException(e3, "serializeSettings, Utils catch1");
                }
            }
            catch (Exception e2)
            {
                Utils.reportException(e2, "serializeSettings, Utils catch2");
            }

            return 1;
        }
        //if older version serialized object doesn't work.... catch error here.
        /// <summary>
        /// gets users settings from serialized file.  accepts full directory path of
        /// serialized file.
        /// </summary>
        /// <returns></returns>
        public static int getSettingsFromFile(string sentFile)
        {
            // Returns 1 only when the file opens and deserializes. Otherwise retrieveSettings runs
            // on a fresh Settings object and -1 is returned without any report, so callers must
            // check the result to learn that the file was unreadable.
            Settings s = new Settings();

            FileStream fs = null;


            try
            {
                fs = new FileStream(sentFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                try
                {


                    BinaryFormatter bf = new BinaryFormatter();
                    s = (Settings)bf.Deserialize(fs);
                    s.retrieveSettings();
                    fs.Close();
                }
                catch
                {
                    s.retrieveSettings(); //put defaults in place.
                    fs.Close();
                    return -1;
                }
            }
            catch (Exception)
            {
                s.retrieveSettings();
                if (fs != null)
                {
                    fs.Close();
                }
                return -1;
            }



            return 1;
        }


        public static void save_user_settings()
        {
            // Writes a FriendsList element, with one Friend child holding constant Name and Age
            // values, to user_settings.xml under the per-version application data path. Any
            // earlier file is replaced, and no setting values are written.
            XmlTextWriter XmlWt = new XmlTextWriter(Path.Combine(Application.UserAppDataPath.ToString(), "user_settings.xml"), null);
            XmlWt.Formatting = Formatting.Indented;
            XmlWt.WriteStartElement("FriendsList");
            XmlWt.WriteStartElement("Friend");
            XmlWt.WriteElementString("Name", "Sam");
            XmlWt.WriteElementString("Age", "39");
            XmlWt.WriteEndElement();
            XmlWt.Close();
        }

        public static void get_user_settings()
        {
        }

        /// <summary>
        /// retrieve the HTML contents of a URL 
        /// </summary>
        /// <param name="sentURL"></param>
        /// <returns></returns>
        public static string getHTMLContents(string sentURL)
        {
            // A throwaway progress bar gives the reading loop something to advance. With no form
            // passed, repaints are skipped.
            ProgressBar tmpBar = new ProgressBar();
            return getHTMLContents(sentURL, tmpBar, null);
        }

        public static string getHTMLContents(string sentURL, ProgressBar sentProgressBar, Form sentForm)
        {


            // This overload adds no per-chunk delay.
            return getHTMLContents(sentURL, sentProgressBar, false, sentForm);


        }

        /// <summary>
        /// Retrieves the HTML contents of a URL while advancing the given progress bar.
        /// </summary>
        /// <param name="sentURL"></param>
        /// <returns></returns>
        public static string getHTMLContents(string sentURL, ProgressBar sentProgressBar, bool delay, Form sentForm)
        {

            string strResult = "";
            try
            {
                // Redirects are not followed, and the request gives up after 9.5 seconds.
                HttpWebRequest objRequest = (HttpWebRequest)WebRequest.Create(sentURL);
                objRequest.AllowAutoRedirect = false;
                objRequest.Timeout = 9500;


                WebResponse objResponse = objRequest.GetResponse();
                Stream stream = objResponse.GetResponseStream();
                Encoding objEncode = Encoding.GetEncoding("utf-8");
                StreamReader sr = new StreamReader(stream, objEncode);


                // The body is read in chunks of up to 90 characters, decoded as UTF-8 whatever the
                // response declares. Each chunk advances the bar by 3, and when delay is set the
                // thread also pauses 10 ms per chunk.
                char[] read = new Char[90];
                int count = sr.Read(read, 0, 90);

                while (count > 0)
                {
                    String str = new String(read, 0, count);
                    strResult += str;
                    read = new Char[90];
                    count = sr.Read(read, 0, 90);

                    if (delay)
                    {
                        Thread.Sleep(10);
                    }


                    sentProgressBar.Increment(3);
                    if (sentForm != null)
                    {
                        // Repaints happen only when the value lands on a multiple of 180. The bar
                        // wraps to 0 at Maximum, so long pages cycle it rather than leaving it
                        // full.
                        if ((sentProgressBar.Value % 180) == 0)
                        {
                            sentProgressBar.Invalidate();
                            sentProgressBar.Refresh();
                            sentForm.Invalidate();
                            sentForm.Refresh();
                        }
                    }


                    if (sentProgressBar.Value >= sentProgressBar.Maximum)
                    {
                        sentProgressBar.Value = 0;
                    }
                }
                objResponse.Close();
            }
            catch (System.Net.WebException e)
            {
                // Web errors, including HTTP error statuses, close any error response and return
                // null. Other failures, such as a malformed address, are shown to the user and
                // return "BAD_INPUT", so analyzeURL can tell the two cases apart.
                HttpWebResponse fromServer = (HttpWebResponse)e.Response;
                if (fromServer != null)
                {
                    fromServer.Close();
                }
                return null;
            }
            catch (Exception e)
            {
                MessageBox.Show("There is a problem with the URL (website) you entered: " + e.Message, "Invalid URL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "BAD_INPUT";
            }

            return strResult;
        }


        //like getHTMLContents only has a low timeout.
        public static string htmlPing(string sentURL)
        {
            string strResult = "";
            try
            {
                // Uses the same request and read loop as getHTMLContents, but with a 4.5-second
                // timeout and no progress reporting. Every failure returns null without a message.
                HttpWebRequest objRequest = (HttpWebRequest)WebRequest.Create(sentURL);
                objRequest.AllowAutoRedirect = false;
                objRequest.Timeout = 4500; //very low number to start with

                WebResponse objResponse = objRequest.GetResponse();
                Stream stream = objResponse.GetResponseStream();


                Encoding objEncode = Encoding.GetEncoding("utf-8");

                StreamReader sr = new StreamReader(stream, objEncode);
                char[] read = new Char[90];
                int count = sr.Read(read, 0, 90);
                while (count > 0)
                {
                    String str = new String(read, 0, count);
                    strResult += str;
                    read = new Char[90];
                    count = sr.Read(read, 0, 90);
                }
                objResponse.Close();
            }
            catch (System.Net.WebException e)
            {
                HttpWebResponse fromServer = (HttpWebResponse)e.Response;
                if (fromServer != null)
                {
                    fromServer.Close();
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }

            return strResult;
        }

        //http://support.microsoft.com/default.aspx?scid=kb;en-us;224816
        public static void openDefaultBrowser(string target)
        {
            try
            {
                // Process.Start passes the target to the shell, which opens it with the registered
                // handler. If that fails with the specific error code below, or with any exception
                // that is not a Win32Exception, the page opens in the built-in basicBrowserForm
                // instead. Other Win32 error codes are ignored.
                Process.Start(target);
            }
            catch (Win32Exception e)
            {
                if (e.ErrorCode == -2147467259)
                {
                    basicBrowserForm f = new basicBrowserForm("Get a registration code here: " + target, target);
                    f.setWebPage(target);
                    f.Show();
                }
            }
            catch (Exception)
            {
                basicBrowserForm f = new basicBrowserForm("Get a registration code here: " + target, target);
                f.setWebPage(target);
                f.Show();
            }
        }

        public static void openBrowser(string url)
        {
            try
            {
                // Tries IExplore.exe first, then the Internet Explorer COM object from SHDocVw. If
                // both fail, the error is reported and the URL is shown so the user can open it by
                // hand.
                Process.Start("IExplore.exe", url);
            }
            catch (Exception)
            {
                try
                {
                    object o = null;
                    InternetExplorerClass ie = new InternetExplorerClass();
                    ie.Visible = true;
                    ie.Navigate(url, ref o, ref o, ref o, ref o);
                }
                catch (Exception e)
                {
                    reportException(e, "openBrowser catch 2390");
                    MessageBox.Show("Open your Internet Explorer and visit the following URL:\n" + url);
                }
            }
        }

        public static void openBrowser2(string url)
        {
            // Launches the same way with no fallback, so any failure reaches the caller.
            Process.Start("IExplore.exe", url);
        }


        /// <summary>
        /// Returns the list of approved web sites not already in this application.
        /// </summary>
        /// <param name="sentFile"></param>
        /// <returns></returns>
        public static ArrayList readWebSitesFromFile(string sentFile, bool wantWebSites)
        {
            // Lines without "|" are site entries and are collected when wantWebSites is true;
            // lines with "|" are collected when it is false, so one file holds both kinds. A
            // missing file gives an empty list. For an empty file the first ReadLine returns null,
            // and the catch closes the reader so the empty list is returned.
            ArrayList webSiteArrayList = new ArrayList();
            string lineOfText = "";
            try
            {
                StreamReader f = new StreamReader(sentFile);
                try
                {
                    do
                    {
                        string tmpholder = f.ReadLine();
                        if (!tmpholder.Contains("|"))
                        {
                            if (wantWebSites)
                            {
                                lineOfText = tmpholder;
                                webSiteArrayList.Add(lineOfText);
                            }
                        }
                        else
                        {
                            if (wantWebSites == false && tmpholder.Contains("|"))
                            {
                                lineOfText = tmpholder;
                                webSiteArrayList.Add(lineOfText);
                            }
                        }
                    } while (f.Peek() != -1);
                }
                catch
                {
                    f.Close();
                }
                f.Close();
            }
            catch
            {
            }
            return webSiteArrayList;
        }

        /// <summary>
        /// Writes file of approved web sites.
        /// </summary>
        /// <param name="sentFile"></param>
        /// <param name="webSiteArrayList"></param>
        /// <returns></returns>
        public static int writeWebSitesToFile(string sentFile, ArrayList webSiteArrayList)
        {
            int returnVal = 0;
            // The "|" lines are read before the StreamWriter opens, because opening it truncates
            // the file. They are written back first, followed by the given sites, so the file's
            // existing site lines are replaced by webSiteArrayList. Returns 1 if any line was
            // written, 0 if none, -2 if writing failed part-way, and -3 if the file could not be
            // opened.
            ArrayList tmpAr = readWebSitesFromFile(sentFile, false);
            try
            {
                StreamWriter f = new StreamWriter(sentFile);
                try
                {
                    foreach (string elem in tmpAr)
                    {
                        returnVal = 1;
                        f.WriteLine(elem);
                    }
                    foreach (string elem in webSiteArrayList)
                    {
                        returnVal = 1;
                        f.WriteLine(elem);
                    }
                }
                catch
                {
                    f.Close();
                    returnVal = -2;
                }
                f.Close();
            }
            catch
            {
                returnVal = -3;
            }
            return returnVal;
        }

       
        /// <summary>
        /// Does simple check to see if user is default browser.
        /// </summary>
        /// <returns>    true if browser, false otherwise        </returns>
        public static bool simpleDefaultBrowserCheck()
        {
            try
            {
                // On Vista, the http UserChoice Progid of the current user, or of SID's user, must
                // contain the application's name. A missing key or value falls through to false.
                if (isVista)
                {

                    string keyPath;
                    RegistryKey key;

                    if (SID != null)
                    {
                        keyPath = SID + "\\Software\\Microsoft\\Windows\\Shell\\Associations\\UrlAssociations\\http\\UserChoice";
                        //runs if they are logged in as a parent, administrator for MyKidsBrowser
                        key = Registry.Users.OpenSubKey(keyPath);
                    }
                    else
                    {
                        keyPath = "Software\\Microsoft\\Windows\\Shell\\Associations\\UrlAssociations\\http\\UserChoice";
                        //runs if they are logged in as a kid, limited user for MyKidsBrowser
                        key = Registry.CurrentUser.OpenSubKey(keyPath);
                    }
                    if (key != null)
                    {
                        if (key.GetValue("Progid") != null)
                        {
                            if (key.GetValue("Progid").ToString().Contains("MyKidsBrowser"))
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    //WinXP here
                    RegistryKey fileType_http = Registry.ClassesRoot.OpenSubKey("http\\shell\\open\\command");

                    // On other systems, the shared http open command must contain EXE_NAME, and it
                    // is checked only when http\DefaultIcon exists. Any missing key or value gives
                    // false.
                    if (Registry.ClassesRoot.OpenSubKey("http\\DefaultIcon") != null)
                    {
                        if (fileType_http != null)
                        {
                            if (fileType_http.GetValue("") != null)
                            {
                                if (fileType_http.GetValue("").ToString().Contains(EXE_NAME))
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are reported and shown, then the browser is treated as not being the
                // default.
                reportException(e, "Utils: simpleDefaultBrowserCheckn Catch 899");
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// Ensures that this application is the default browser for this PC.
        /// </summary>
        /// <returns></returns>
        public static void checkIfDefaultBrowser()
        {
            if (simpleDefaultBrowserCheck() == false)
            {
                // The prompt is offered only to administrators or on Vista, and only when this
                // browser is not already the default.
                if (isAdmin || isVista)
                {
                    FormMakeDefaultBrowser f = new FormMakeDefaultBrowser();
                    f.ShowDialog();
                }

            }
        }

        /// <summary>
        /// Makes this browser the default browser on this system if possible.
        /// </summary>
        /// <returns></returns>
        public static bool makeDefaultBrowser_RegKeyChanges()
        {
            string app, icon;
            // Handlers launch the running executable with the address quoted as "%1", and the
            // icons point at kid-webpage.ico in FILES_DIR with index 0.
            app = Utils.EXE_PATH.ToString();
            icon = Utils.FILES_DIR.ToString() + "kid-webpage.ico";

            try
            {
                // Each class key is created both under LocalMachine\SOFTWARE\Classes and through
                // ClassesRoot, and CreateSubKey simply opens keys that already exist. Any failure
                // is reported and shown, and false is returned, possibly after some values have
                // already been written.
                RegistryKey withoutUserNote_1 = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Classes\\htmlfile\\shell\\open\\command");
                RegistryKey withoutUserNote_2 = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Classes\\htmlfile\\DefaultIcon");

                Registry.ClassesRoot.CreateSubKey("htmlfile\\shell\\open\\command");
                RegistryKey withoutUserNote_2_CLASSES_ROOT = Registry.ClassesRoot.CreateSubKey("htmlfile\\DefaultIcon");

                //for this, see http://support.microsoft.com/kb/276228
                RegistryKey http_both_1_CLASSES_ROOT = Registry.ClassesRoot.CreateSubKey("http\\shell\\open\\command");
                RegistryKey http_both_2_CLASSES_ROOT = Registry.ClassesRoot.CreateSubKey("http\\DefaultIcon");

                RegistryKey http_both_1 = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Classes\\HTTP\\shell\\open\\command");
                RegistryKey http_both_2 = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Classes\\HTTP\\DefaultIcon");

                //for this, see http://support.microsoft.com/kb/276228
                RegistryKey https_both_1_CLASSES_ROOT = Registry.ClassesRoot.CreateSubKey("https\\shell\\open\\command");
                RegistryKey https_both_2_CLASSES_ROOT = Registry.ClassesRoot.CreateSubKey("https\\DefaultIcon");

                RegistryKey https_both_1 = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Classes\\HTTPS\\shell\\open\\command");
                RegistryKey https_both_2 = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Classes\\HTTPS\\DefaultIcon");

                //http://msdn.microsoft.com/en-us/library/aa767914(VS.85).aspx
                RegistryKey fiveOfSeven_1 = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Clients\\StartmenuInternet");
                // These keys register a Start menu internet client entry whose open command runs
                // the executable.
                RegistryKey fiveOfSeven_2 = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Clients\\StartMenuInternet\\KidSafeBrowser.exe");
                RegistryKey fiveOfSeven_3 = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Clients\\StartMenuInternet\\KidSafeBrowser.exe\\shell");
                RegistryKey fiveOfSeven_4 = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Clients\\StartMenuInternet\\KidSafeBrowser.exe\\shell\\open");
                RegistryKey fiveOfSeven_5 = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Clients\\StartMenuInternet\\KidSafeBrowser.exe\\shell\\open\\command");

                RegistryKey sixOfSeven;

                // On Vista, .htm and .html map to the application's HTML ProgID, and the http and
                // https UserChoice Progid is set for the current user or for SID's user.
                if (isVista)
                {
                    //need this key, and a user chosen key.
                    RegistryKey keyHtm_CLASSES_ROOT = Registry.ClassesRoot.CreateSubKey(".htm");
                    RegistryKey keyHtml_CLASSES_ROOT = Registry.ClassesRoot.CreateSubKey(".html");

                    RegistryKey keyHtm = Registry.LocalMachine.CreateSubKey("Software\\Classes\\.htm");
                    RegistryKey keyHtm2 = Registry.LocalMachine.CreateSubKey("Software\\Classes\\.html");
                    RegistryKey http, https;

                    if (SID == null)
                    {
                        http = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\Shell\\Associations\\UrlAssociations\\http\\UserChoice");
                        https = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\Shell\\Associations\\UrlAssociations\\https\\UserChoice");

                    }
                    else
                    {
                        http = Registry.Users.CreateSubKey(SID + "\\Software\\Microsoft\\Windows\\Shell\\Associations\\UrlAssociations\\http\\UserChoice");
                        https = Registry.Users.CreateSubKey(SID + "\\Software\\Microsoft\\Windows\\Shell\\Associations\\UrlAssociations\\https\\UserChoice");


                    }
                    //for vista 
                    keyHtm.SetValue("", "MyKidsBrowserHTML");
                    keyHtm2.SetValue("", "MyKidsBrowserHTML");
                    keyHtm_CLASSES_ROOT.SetValue("", "MyKidsBrowserHTML");
                    keyHtml_CLASSES_ROOT.SetValue("", "MyKidsBrowserHTML");

                    http.SetValue("Progid", "MyKidsBrowser.Url");
                    https.SetValue("Progid", "MyKidsBrowser.Url");

                    http.Close();
                    https.Close();
                }
                else
                {

                    // On other systems, the per-user Explorer file-extension entries for .htm and
                    // .html name the executable as their Application.
                    RegistryKey htm, html;
                    //for xp
                    if (SID != null)
                    {
                        htm = Registry.Users.CreateSubKey(SID + "\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\FileExts\\.htm");
                        html = Registry.Users.CreateSubKey(SID + "\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\FileExts\\.html");
                    }
                    else
                    {
                        htm = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\FileExts\\.htm");
                        html = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\FileExts\\.html");
                    }

                    htm.SetValue("Application", "KidSafeBrowser.exe");
                    html.SetValue("Application", "KidSafeBrowser.exe");

                    htm.Close();
                    html.Close();
                }

                //6 of 7
                //KidSafeBrowser.exe  not KidSafeBrowser.exe\shell\open\command
                if (SID != null)
                {
                    sixOfSeven = Registry.Users.CreateSubKey(SID + "\\SOFTWARE\\\\Clients\\\\StartmenuInternet");
                }
                else
                {
                    sixOfSeven = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Clients\\StartmenuInternet");
                }

                try
                {
                    // Any DDE execute subkey for http is deleted when present. A failure there is
                    // ignored so that the remaining values are still written.
                    if (Registry.ClassesRoot.OpenSubKey("http\\shell\\open\\ddeexec") != null)
                    {
                        Registry.ClassesRoot.DeleteSubKeyTree("http\\shell\\open\\ddeexec");
                    }
                }
                catch
                {
                }

                sixOfSeven.SetValue("", "KidSafeBrowser.exe");
                fiveOfSeven_1.SetValue("", "KidSafeBrowser.exe");
                fiveOfSeven_2.SetValue("LocalizedString", COBRAND_TITLE);
                fiveOfSeven_2.SetValue("", "KidSafeBrowser.exe");
                fiveOfSeven_5.SetValue("", app);

                // The http, https and htmlfile open commands all receive the same quoted command
                // line.
                http_both_1.SetValue("", app + " \"%1\"");
                https_both_1.SetValue("", app + " \"%1\"");
                http_both_1_CLASSES_ROOT.SetValue("", app + " \"%1\"");
                https_both_1_CLASSES_ROOT.SetValue("", app + " \"%1\"");

                withoutUserNote_1.SetValue("", app + " \"%1\"");

                http_both_2.SetValue("", icon + ",0");
                https_both_2.SetValue("", icon + ",0");
                http_both_2_CLASSES_ROOT.SetValue("", icon + ",0");
                https_both_2_CLASSES_ROOT.SetValue("", icon + ",0");
                withoutUserNote_2_CLASSES_ROOT.SetValue("", icon + ",0");
                withoutUserNote_2.SetValue("", icon + ",0");

                withoutUserNote_1.Close();

                http_both_1.Close();
                http_both_2.Close();
                http_both_1_CLASSES_ROOT.Close();
                http_both_2_CLASSES_ROOT.Close();
                https_both_1.Close();
                https_both_2.Close();
                https_both_1_CLASSES_ROOT.Close();
                https_both_2_CLASSES_ROOT.Close();
                sixOfSeven.Close();
                fiveOfSeven_5.Close();
                fiveOfSeven_4.Close();
                fiveOfSeven_3.Close();
                fiveOfSeven_2.Close();

            }
            catch (Exception e)
            {
                reportException(e, "Utils, makeDefaultBrowser_RegKeyChanges, Catch 446");
                MessageBox.Show("Unable to set MyKidsBrowser as your default browser: " + e.Message.ToString(), "Error Setting Default Browser", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }


        public static string AssemblyVersion
        {
            get
            {
                // Version of the executing assembly in major.minor.build.revision form.
                // constructInfo stores it in settings and reports it.
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public static string getMDSUM(string sentFile)
        {

            //http://support.microsoft.com/default.aspx?scid=kb;en-us;891957&sd=rss&spid=2396
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            // Hashes the whole file with MD5 and renders the 16 bytes as 32 lowercase hex digits.
            // On error the failure is reported and shown, and whatever was built so far is
            // returned.
            StringBuilder sBuilder = new StringBuilder();

            // Compute the hash of the file.
            try
            {
                using (FileStream fs = File.Open(sentFile, FileMode.Open))
                {
                    byte[] data = md5.ComputeHash(fs);

                    // Loop through each byte of the hashed data 
                    // and format each one as a hexadecimal string.
                    for (int i = 0; i < data.Length; i++)
                    {
                        sBuilder.Append(data[i].ToString("x2").ToLower());

                    }

                }


            }
            catch (Exception e)
            {
                reportException(e, "Utils: getMDSUM, Catch 295");
                MessageBox.Show("Error generating checksum: " + e.Message, "Error Verifying Downloads", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }

        public static void setSomeDefaults()
        {
            // A null home page, or one shorter than two characters, is replaced with
            // get_flash_page(). FLASH and the local paths must therefore already be set.
            if (Settings1.Default.homePage != null)
            {
                if (Settings1.Default.homePage.Length < 2)
                {
                    Settings1.Default.homePage = get_flash_page();
                }
            }
            else
            {
                Settings1.Default.homePage = get_flash_page();
            }

            // Null settings receive text defaults: full screen off, and one day of history kept.
            if (Settings1.Default.openInFullScreen == null)
            {
                Settings1.Default.openInFullScreen = "false";
            }

            if (Settings1.Default.daysToKeepHistory == null)
            {
                Settings1.Default.daysToKeepHistory = "1";
            }
        }
    }
}
