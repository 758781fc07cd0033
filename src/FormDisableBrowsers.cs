/*
 * Turns the Explorer DisallowRun policy for an account on or off and mirrors the choice in
 * Settings1.Default.disableBrowsers as "1" or "0". The checkbox starts from that setting. Save
 * writes the policy to the registry, then calls Utils.refreshExplorer and closes the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Web_Browser
{
    /// <summary>
    /// Stops or allows the other web browsers on an account through the Explorer policy.
    /// </summary>
    public partial class FormDisableBrowsers : Form
    {
        /// <summary>
        /// Written in this order as values named "1" to "6" under the DisallowRun subkey.
        /// </summary>
        private static string[] otherBrowsers = { "iexplore.exe", "firefox.exe", "chrome.exe", "opera.exe", "safari.exe", "netscape.exe" };
        private System.Windows.Forms.CheckBox checkBoxDisable;
        private System.Windows.Forms.Button buttonSave;

        public FormDisableBrowsers()
        {
            this.InitializeComponent();
            checkBoxDisable.Checked = Settings1.Default.disableBrowsers == "1";
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            string policyPath = "Software\\Microsoft\\Windows\\CurrentVersion\\Policies\\Explorer";
            RegistryKey policy;
            // With no Utils.SID the current user's hive is used. Otherwise the policy key is
            // opened under that SID in HKEY_USERS. In both cases CreateSubKey makes the path if it
            // is missing.
            if (Utils.SID == null)
                policy = Registry.CurrentUser.CreateSubKey(policyPath);
            else
                policy = Registry.Users.CreateSubKey(Utils.SID + "\\" + policyPath);

            if (checkBoxDisable.Checked)
            {
                // The DWORD value of 1 switches the list on, and the subkey holds the executable
                // names that are blocked.
                policy.SetValue("DisallowRun", 1, RegistryValueKind.DWord);
                RegistryKey disallowed = policy.CreateSubKey("DisallowRun");
                for (int i = 0; i < otherBrowsers.Length; i++)
                    disallowed.SetValue((i + 1).ToString(), otherBrowsers[i]);
                disallowed.Close();
                Settings1.Default.disableBrowsers = "1";
            }
            else
            {
                // Passing false keeps both deletions quiet when the value or subkey is already
                // gone, so saving with the box clear also works on an account that was never
                // disabled.
                policy.DeleteValue("DisallowRun", false);
                policy.DeleteSubKeyTree("DisallowRun", false);
                Settings1.Default.disableBrowsers = "0";
            }
            policy.Close();
            Utils.refreshExplorer();
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.checkBoxDisable = new System.Windows.Forms.CheckBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBoxDisable
            // 
            this.checkBoxDisable.Location = new System.Drawing.Point(15, 15);
            this.checkBoxDisable.Name = "checkBoxDisable";
            this.checkBoxDisable.Size = new System.Drawing.Size(320, 20);
            this.checkBoxDisable.Text = "Stop other web browsers on this account";
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(260, 50);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // FormDisableBrowsers
            // 
            this.ClientSize = new System.Drawing.Size(350, 85);
            this.Controls.Add(this.checkBoxDisable);
            this.Controls.Add(this.buttonSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormDisableBrowsers";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Disable Other Browsers";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
