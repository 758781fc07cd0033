/*
 * Holds the program's per-user settings in one process-wide ApplicationSettingsBase instance
 * reached through Default. Each property reads and writes the base indexer under its own name.
 * Every value except timeUserBegan is a string, so flags are stored and compared as literal text
 * such as "true", "false", "1" or "0". Because the instance is static, anything one caller or test
 * assigns is seen by every later reader in the same process.
 */
using System;
using System.Configuration;

namespace Web_Browser
{
    /// <summary>
    /// The live settings that Settings copies to and from the saved file.
    /// </summary>
    internal sealed class Settings1 : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized returns a wrapper that locks property access, so threads share this single
        /// object safely; there is no other instance.
        /// </summary>
        private static Settings1 defaultInstance = (Settings1)Synchronized(new Settings1());

        public static Settings1 Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// UserScopedSetting makes the settings provider keep the value per user; every property
        /// below follows the same pattern.
        /// </summary>
        [UserScopedSetting()]
        public string version
        {
            // The indexer returns object; a null stays null through the cast, and a stored value
            // of another type would throw InvalidCastException.
            get { return (string)this["version"]; }
            set { this["version"] = value; }
        }

        [UserScopedSetting()]
        public string registration
        {
            get { return (string)this["registration"]; }
            set { this["registration"] = value; }
        }

        [UserScopedSetting()]
        public string allowSearch
        {
            get { return (string)this["allowSearch"]; }
            set { this["allowSearch"] = value; }
        }

        [UserScopedSetting()]
        public string levelFreedom
        {
            get { return (string)this["levelFreedom"]; }
            set { this["levelFreedom"] = value; }
        }

        [UserScopedSetting()]
        public string HELP_topic
        {
            get { return (string)this["HELP_topic"]; }
            set { this["HELP_topic"] = value; }
        }

        [UserScopedSetting()]
        public string timeLimitEnabled
        {
            get { return (string)this["timeLimitEnabled"]; }
            set { this["timeLimitEnabled"] = value; }
        }

        [UserScopedSetting()]
        public string timeLimit
        {
            get { return (string)this["timeLimit"]; }
            set { this["timeLimit"] = value; }
        }

        [UserScopedSetting()]
        public string timeSoFar
        {
            get { return (string)this["timeSoFar"]; }
            set { this["timeSoFar"] = value; }
        }

        /// <summary>
        /// Program overwrites this on every start with Utils.createMyDate, after the settings file
        /// has been read.
        /// </summary>
        [UserScopedSetting()]
        public string dateUsedLast
        {
            get { return (string)this["dateUsedLast"]; }
            set { this["dateUsedLast"] = value; }
        }

        /// <summary>
        /// Compared as plain text by FormNeedPassword; Program fills it from the registry when the
        /// settings file cannot be loaded.
        /// </summary>
        [UserScopedSetting()]
        public string parentPass
        {
            get { return (string)this["parentPass"]; }
            set { this["parentPass"] = value; }
        }

        [UserScopedSetting()]
        public string homePage
        {
            get { return (string)this["homePage"]; }
            set { this["homePage"] = value; }
        }

        /// <summary>
        /// The tests show that "false" makes isSiteAllowed refuse a PDF address on an approved
        /// site, while "true" allows it.
        /// </summary>
        [UserScopedSetting()]
        public string canPrint
        {
            get { return (string)this["canPrint"]; }
            set { this["canPrint"] = value; }
        }

        /// <summary>
        /// The browser-stopping dialog sets this to "1" or "0" to match whether it wrote or removed
        /// the DisallowRun policy.
        /// </summary>
        [UserScopedSetting()]
        public string disableBrowsers
        {
            get { return (string)this["disableBrowsers"]; }
            set { this["disableBrowsers"] = value; }
        }

        /// <summary>
        /// Program asks about the default browser only when this is exactly "true".
        /// </summary>
        [UserScopedSetting()]
        public string checkIfDefault
        {
            get { return (string)this["checkIfDefault"]; }
            set { this["checkIfDefault"] = value; }
        }

        [UserScopedSetting()]
        public string disablePopups
        {
            get { return (string)this["disablePopups"]; }
            set { this["disablePopups"] = value; }
        }

        [UserScopedSetting()]
        public string dontShowFlashWin
        {
            get { return (string)this["dontShowFlashWin"]; }
            set { this["dontShowFlashWin"] = value; }
        }

        [UserScopedSetting()]
        public string hasRegistered
        {
            get { return (string)this["hasRegistered"]; }
            set { this["hasRegistered"] = value; }
        }

        /// <summary>
        /// Checked at start alongside Utils.isSetToOpenFullScreen; either one opens the window in
        /// full screen.
        /// </summary>
        [UserScopedSetting()]
        public string openInFullScreen
        {
            get { return (string)this["openInFullScreen"]; }
            set { this["openInFullScreen"] = value; }
        }

        [UserScopedSetting()]
        public string daysToKeepHistory
        {
            get { return (string)this["daysToKeepHistory"]; }
            set { this["daysToKeepHistory"] = value; }
        }

        /// <summary>
        /// The one typed value; the unboxing cast throws if the stored object is not a DateTime.
        /// Program sets it to DateTime.Now just before building the main window.
        /// </summary>
        [UserScopedSetting()]
        public DateTime timeUserBegan
        {
            get { return (DateTime)this["timeUserBegan"]; }
            set { this["timeUserBegan"] = value; }
        }
    }
}
