/*
 * Holds a serializable snapshot of the browser's settings, mostly as strings, together with the
 * site list and browsing history. applySettings fills the snapshot from the live state in
 * Settings1.Default and the static Utils lists. retrieveSettings does the reverse once the fields
 * are set: it writes each field back to Settings1.Default, substituting a fixed default wherever a
 * field is null, and rebuilds the Utils lists. On a new day it also resets the daily time counter
 * and drops history entries older than 30 days.
 */
using System;

namespace Web_Browser
{
    /// <summary>
    /// Marks the class as serializable so its public fields, including the arrays, can be saved and
    /// restored as one object.
    /// </summary>
    [Serializable()]
    public class Settings
    {
        public string version;
        public string registration;
        public string allowSearch;
        public string levelFreedom;
        public string HELP_topic;
        public string timeLimitEnabled;
        public string timeLimit;
        public string timeSoFar;
        public string dateUsedLast;
        public string timeUserBegan;
        public string parentPass;
        public string homePage;
        public string canPrint;
        public string disableBrowsers;
        public string checkIfDefault;
        public string disablePopups;
        public string dontShowFlashWin;
        public string hasRegistered;
        public string openInFullScreen;

        /// <summary>
        /// Copied to and from Utils.webSites.
        /// </summary>
        public string[] parentChosenWebsites;
        /// <summary>
        /// history and histAccessDate are parallel arrays: the date at index i belongs to the
        /// history entry at index i.
        /// </summary>
        public string[] history;

        public DateTime[] histAccessDate;
        public string daysToKeepHistory;

        /// <summary>
        /// Leaves every field null, so a fresh instance passed to retrieveSettings writes all
        /// defaults and a rebuilt home page.
        /// </summary>
        public Settings()
        {
        }

        public void applySettings()
        {
            // The version is always taken from the running assembly rather than from Settings1.
            version = Utils.AssemblyVersion;
            registration = Settings1.Default.registration; 
            allowSearch = Settings1.Default.allowSearch;
            levelFreedom = Settings1.Default.levelFreedom;
            HELP_topic = Settings1.Default.HELP_topic;
            timeLimitEnabled = Settings1.Default.timeLimitEnabled;
            timeLimit = Settings1.Default.timeLimit;
            timeSoFar = Settings1.Default.timeSoFar;
            dateUsedLast = Settings1.Default.dateUsedLast;
            parentPass = Settings1.Default.parentPass;
            homePage = Settings1.Default.homePage;
            canPrint = Settings1.Default.canPrint;
            disableBrowsers = Settings1.Default.disableBrowsers;
            checkIfDefault = Settings1.Default.checkIfDefault;
            disablePopups = Settings1.Default.disablePopups;
            dontShowFlashWin = Settings1.Default.dontShowFlashWin;
            hasRegistered = Settings1.Default.hasRegistered;
            openInFullScreen = Settings1.Default.openInFullScreen;
            // This is the only field given a fallback here, so a snapshot never holds a null
            // full-screen flag even if Settings1 has none.
            if (openInFullScreen == null)
                openInFullScreen = "false";

            // Typed copies of the Utils ArrayLists, so the arrays can be stored with the other
            // fields.
            parentChosenWebsites = (string[])Utils.webSites.ToArray(typeof(string));
            history = (string[])Utils.history.ToArray(typeof(string));
            histAccessDate = (DateTime[])Utils.histAccessDate.ToArray(typeof(DateTime));

            daysToKeepHistory = Settings1.Default.daysToKeepHistory;
        }

        public void retrieveSettings()
        {
            // As in applySettings, the stored version field is ignored and the current assembly
            // version is written.
            Settings1.Default.version = Utils.AssemblyVersion;

            // The same pattern repeats for each field below: a null field means no value was
            // stored, so a fixed fallback string is written instead.
            if (registration != null)
                Settings1.Default.registration = registration;
            else
                Settings1.Default.registration = "AJA";

            if (allowSearch != null)
                Settings1.Default.allowSearch = allowSearch;
            else
                Settings1.Default.allowSearch = "false";

            if (levelFreedom != null)
                Settings1.Default.levelFreedom = levelFreedom;
            else
                Settings1.Default.levelFreedom = "0";

            if (HELP_topic != null)
                Settings1.Default.HELP_topic = HELP_topic;
            else
                Settings1.Default.HELP_topic = "Registration";

            if (timeLimitEnabled != null)
                Settings1.Default.timeLimitEnabled = timeLimitEnabled;
            else
                Settings1.Default.timeLimitEnabled = "false";

            if (timeLimit != null)
                Settings1.Default.timeLimit = timeLimit;
            else
                Settings1.Default.timeLimit = "60";

            if (timeSoFar != null)
                Settings1.Default.timeSoFar = timeSoFar;
            else
                Settings1.Default.timeSoFar = "0";

            if (dateUsedLast != null)
                Settings1.Default.dateUsedLast = dateUsedLast;
            else
                Settings1.Default.dateUsedLast = "20061121";

            if (parentPass != null)
                Settings1.Default.parentPass = parentPass;
            else
                Settings1.Default.parentPass = "ERROR";

            if (homePage != null)
            {
                // A home page shorter than two characters, such as "" or "x", counts as unset and
                // is replaced by the same page used when it is null.
                if (homePage.Length < 2)
                    Settings1.Default.homePage = Utils.get_flash_page();
                else
                    Settings1.Default.homePage = homePage;
            }
            else
                Settings1.Default.homePage = Utils.get_flash_page();

            if (canPrint != null)
                Settings1.Default.canPrint = canPrint;
            else
                Settings1.Default.canPrint = "false";

            if (disableBrowsers != null)
                Settings1.Default.disableBrowsers = disableBrowsers;
            else
                Settings1.Default.disableBrowsers = "0";

            if (checkIfDefault != null)
                Settings1.Default.checkIfDefault = checkIfDefault;
            else
                Settings1.Default.checkIfDefault = "true";

            if (disablePopups != null)
                Settings1.Default.disablePopups = disablePopups;
            else
                Settings1.Default.disablePopups = "false";

            if (dontShowFlashWin != null)
                Settings1.Default.dontShowFlashWin = dontShowFlashWin;
            else
                Settings1.Default.dontShowFlashWin = "false";
            if (hasRegistered != null)
                Settings1.Default.hasRegistered = hasRegistered;
            else
                Settings1.Default.hasRegistered = "false";
            if (openInFullScreen != null)
                Settings1.Default.openInFullScreen = openInFullScreen;
            else
                Settings1.Default.openInFullScreen = "false";

            // The test is reversed here, but the effect matches the other fields: null gives "1",
            // otherwise the stored value.
            if (daysToKeepHistory == null)
                Settings1.Default.daysToKeepHistory = "1";
            else
                Settings1.Default.daysToKeepHistory = daysToKeepHistory;

            //websites
            Utils.webSites.Clear();
            // webSites is cleared just above, so afterwards it holds exactly parentChosenWebsites,
            // or nothing if the array is null.
            if (parentChosenWebsites != null)
            {
                foreach (string ws in parentChosenWebsites)
                    Utils.webSites.Add(ws);
            }
            if (history != null)
            {
                // The check uses the dateUsedLast field from this snapshot. On a new day it
                // overrides the timeSoFar written above with "0" and prunes old history.
                if (Utils.isNewDay(dateUsedLast))
                {
                    Settings1.Default.timeSoFar = "0";

                    DateTime today = DateTime.Today;
                    for (int i = 0; i < history.Length; i++)
                    {
                        TimeSpan ts;
                        int difference = 0;
                        // difference starts at 0, so an entry with no matching date (a null array
                        // or a shorter one) is never pruned.
                        if (histAccessDate != null)
                        {
                            if (histAccessDate.Length > i)
                            {
                                ts = today - histAccessDate[i];
                                difference = ts.Days;
                            }
                            else
                                difference = 0;
                        }
                        // Example: an entry last opened 31 days before today gives ts.Days = 31
                        // and is dropped, while one opened 30 days before is kept.
                        if (difference <= 30)
                        {
                            Utils.history.Add(history[i]);
                            // Missing dates are filled with DateTime.Now so that
                            // Utils.histAccessDate stays index-aligned with Utils.history.
                            if (histAccessDate != null)
                            {
                                if (histAccessDate.Length > i)
                                    Utils.histAccessDate.Add(histAccessDate[i]);
                                else
                                    Utils.histAccessDate.Add(DateTime.Now);
                            }
                            else
                                Utils.histAccessDate.Add(DateTime.Now);

                        }
                    }
                }
                else
                {
                    // On the same day, every history entry is kept without an age check, with
                    // missing dates filled the same way.
                    for (int i = 0; i < history.Length; i++)
                    {
                        Utils.history.Add(history[i]);
                        if (histAccessDate != null)
                        {
                            if (histAccessDate.Length > i)
                                Utils.histAccessDate.Add(histAccessDate[i]);
                            else
                                Utils.histAccessDate.Add(DateTime.Now);
                        }
                        else
                            Utils.histAccessDate.Add(DateTime.Now);
                    }
                }
            }
        }
    }
}
