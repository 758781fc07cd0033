/*
 * Hosts the embedded browser and keeps one toolbar button for each entry in Utils.webSites. The
 * Parents menu items are routed to Utils or to the site manager. Every load made by the program
 * goes through goToPage, which normalizes the address and checks it with Utils.isSiteAllowed. The
 * Navigating handler checks again for links followed inside pages. A one-minute timer calls the
 * time-limit check, and closing saves state unless leaving full screen is refused.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Web_Browser
{
    /// <summary>
    /// The browser window: a button for each approved site, the parents' menu and the time-limit
    /// timer.
    /// </summary>
    public partial class FormMainProgram : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem parentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manageWebsitesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fullScreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toddlerModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disableBrowsersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton homeButton;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.Timer timerTimeLimit;
        /// <summary>
        /// Shown behind the browser while it is full screen.
        /// </summary>
        public Form kioskForm;
        /// <summary>
        /// Opened in the Load handler rather than in the constructor, so the first navigation
        /// happens once the window exists.
        /// </summary>
        private string startURL;

        public FormMainProgram(string sentURL)
        {
            this.InitializeComponent();
            this.Text = Utils.COBRAND_TITLE;
            this.homeButton.Image = Constants.LOCAL_HOME_ICON;
            startURL = sentURL;
            refreshAllBrowsers(REFRESH_TYPE.WEBSITES);
        }

        /// <summary>
        /// Opens the page when it is allowed and records it in the history; says so when it is not.
        /// </summary>
        public bool goToPage(string sentURL)
        {
            // Both the allow check and the history use the normalized address, not the one passed
            // in.
            string the_url = Utils.makeBetterURL(sentURL);
            if (!Utils.isSiteAllowed(the_url))
            {
                statusLabel.Text = the_url + " is not on the approved list of websites.";
                return false;
            }
            // The history list and histAccessDate are appended together, once for each allowed
            // page.
            Utils.navHistory.Add(the_url);
            Utils.history.Add(the_url);
            Utils.histAccessDate.Add(DateTime.Now);
            statusLabel.Text = the_url;
            // Navigate also raises Navigating, where the address is checked a second time.
            webBrowser1.Navigate(the_url);
            return true;
        }

        public void refreshAllBrowsers(int refreshType)
        {
            if (refreshType == REFRESH_TYPE.WEBSITES)
            {
                // Index 0 is the designer's Home button, so removal stops when one item is left.
                // For example, three sites give four items after the rebuild.
                while (toolStrip1.Items.Count > 1)
                    toolStrip1.Items.RemoveAt(1);
                foreach (string url in Utils.webSites)
                {
                    // The button shows the domain as its text. The image may be null when no icon
                    // could be read. The full address is kept in Tag for siteButton_Click.
                    ToolStripButton siteButton = new ToolStripButton(Utils.gotDomainOnly(url), getSiteImage(url), siteButton_Click);
                    siteButton.Tag = url;
                    toolStrip1.Items.Add(siteButton);
                }
            }
            else if (refreshType == REFRESH_TYPE.FULLSCREEN)
            {
                // When Utils.isSafe is true the window becomes borderless, maximized and topmost;
                // when it is false the window is sizable and normal again. Any other refreshType
                // value does nothing.
                FormBorderStyle = Utils.isSafe ? FormBorderStyle.None : FormBorderStyle.Sizable;
                WindowState = Utils.isSafe ? FormWindowState.Maximized : FormWindowState.Normal;
                TopMost = Utils.isSafe;
            }
        }

        /// <summary>
        /// The picture chosen for the site, else its favicon, fetched and kept in the same file.
        /// </summary>
        private Image getSiteImage(string url)
        {
            string iconFile = Utils.USER_DIR + Utils.gotDomainOnly(url) + ".ico";
            try
            {
                // The file is fetched only when it is missing, so a picture chosen in
                // FormChoosePicture, or a favicon fetched earlier, is never downloaded over.
                if (!File.Exists(iconFile))
                    File.WriteAllBytes(iconFile, new WebClient().DownloadData(Utils.getFavIconPath(url)));
                using (Icon icon = new Icon(iconFile))
                    return icon.ToBitmap();
            }
            catch
            {
                // Any failure, such as no network or a file that is not a valid icon, gives no
                // image, and the button then shows its text only.
                return null;
            }
        }

        public void disableToddlerMenuItem(bool enable)
        {
            // The item is enabled when the argument is true and disabled when it is false.
            toddlerModeToolStripMenuItem.Enabled = enable;
        }

        public void hideButtonsForToddlers(bool hide)
        {
            // Only the Home button is hidden; the site buttons stay.
            homeButton.Visible = !hide;
        }

        public void exit()
        {
            Close();
        }

        private void siteButton_Click(object sender, EventArgs e)
        {
            goToPage((string)((ToolStripItem)sender).Tag);
        }

        private void homeButton_Click(object sender, EventArgs e)
        {
            goToPage(Settings1.Default.homePage);
        }

        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Runs for every load, including links followed inside a page and goToPage's own
            // calls. A blocked address is cancelled before it starts.
            if (!Utils.isSiteAllowed(e.Url.ToString()))
            {
                e.Cancel = true;
                statusLabel.Text = e.Url + " is not on the approved list of websites.";
            }
        }

        private void manageWebsitesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Token t2 = new Token();
            // Outside parental mode, FormNeedPassword decides whether passGood on the shared Token
            // is set. In parental mode the prompt is skipped.
            if (Utils.PARENTAL_MODE == false)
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
                addCustomWebSite manage = new addCustomWebSite();
                manage.ShowDialog();
                // Rebuilt after the manager closes, so added or removed sites appear as buttons.
                refreshAllBrowsers(REFRESH_TYPE.WEBSITES);
            }
        }

        private void fullScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.fullscreenModeToggle();
        }

        private void toddlerModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.toddlerModeToggle();
        }

        private void disableBrowsersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Utils.disable_enable_browsers();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            exit();
        }

        private void timerTimeLimit_Tick(object sender, EventArgs e)
        {
            // The timer's interval is 60000 ms, so this runs once a minute for as long as the
            // window lives.
            Utils.check_if_i_am_over_time_limit();
        }

        private void FormMainProgram_Load(object sender, EventArgs e)
        {
            goToPage(startURL);
        }

        private void FormMainProgram_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While Utils.isSafe is true, closing first calls Utils.fullscreenModeToggle, and a
            // false return cancels the close. Full screen must therefore be left before the
            // program can exit.
            if (Utils.isSafe && !Utils.fullscreenModeToggle())
            {
                e.Cancel = true;
                return;
            }
            // Saving and the closing message run only for a close that goes ahead.
            Utils.endOfProgramSave(true);
            Utils.showThankYouNowClosing();
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.parentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageWebsitesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toddlerModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disableBrowsersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.homeButton = new System.Windows.Forms.ToolStripButton();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.timerTimeLimit = new System.Windows.Forms.Timer(this.components);
            this.kioskForm = new System.Windows.Forms.Form();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.parentsToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // parentsToolStripMenuItem
            // 
            this.parentsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.manageWebsitesToolStripMenuItem,
            this.fullScreenToolStripMenuItem,
            this.toddlerModeToolStripMenuItem,
            this.disableBrowsersToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.parentsToolStripMenuItem.Name = "parentsToolStripMenuItem";
            this.parentsToolStripMenuItem.Text = "Parents";
            // 
            // manageWebsitesToolStripMenuItem
            // 
            this.manageWebsitesToolStripMenuItem.Name = "manageWebsitesToolStripMenuItem";
            this.manageWebsitesToolStripMenuItem.Text = "Manage Websites...";
            this.manageWebsitesToolStripMenuItem.Click += new System.EventHandler(this.manageWebsitesToolStripMenuItem_Click);
            // 
            // fullScreenToolStripMenuItem
            // 
            this.fullScreenToolStripMenuItem.Name = "fullScreenToolStripMenuItem";
            this.fullScreenToolStripMenuItem.Text = "Full Screen";
            this.fullScreenToolStripMenuItem.Click += new System.EventHandler(this.fullScreenToolStripMenuItem_Click);
            // 
            // toddlerModeToolStripMenuItem
            // 
            this.toddlerModeToolStripMenuItem.Name = "toddlerModeToolStripMenuItem";
            this.toddlerModeToolStripMenuItem.Text = "Toddler Mode";
            this.toddlerModeToolStripMenuItem.Click += new System.EventHandler(this.toddlerModeToolStripMenuItem_Click);
            // 
            // disableBrowsersToolStripMenuItem
            // 
            this.disableBrowsersToolStripMenuItem.Name = "disableBrowsersToolStripMenuItem";
            this.disableBrowsersToolStripMenuItem.Text = "Disable Other Browsers...";
            this.disableBrowsersToolStripMenuItem.Click += new System.EventHandler(this.disableBrowsersToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.homeButton});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // homeButton
            // 
            this.homeButton.Name = "homeButton";
            this.homeButton.Text = "Home";
            this.homeButton.Click += new System.EventHandler(this.homeButton_Click);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser1_Navigating);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            // 
            // timerTimeLimit
            // 
            this.timerTimeLimit.Enabled = true;
            this.timerTimeLimit.Interval = 60000;
            this.timerTimeLimit.Tick += new System.EventHandler(this.timerTimeLimit_Tick);
            // 
            // kioskForm
            // 
            this.kioskForm.BackColor = System.Drawing.Color.Black;
            this.kioskForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.kioskForm.ShowInTaskbar = false;
            this.kioskForm.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            // 
            // FormMainProgram
            // 
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormMainProgram";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMainProgram_FormClosing);
            this.Load += new System.EventHandler(this.FormMainProgram_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
