/*
 * Shows one WebBrowser filling a window titled by the caller. A page loads only when setWebPage
 * passes an address to Navigate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Web_Browser
{
    /// <summary>
    /// A plain browser window for a page that no outside browser can open.
    /// </summary>
    public partial class basicBrowserForm : Form
    {
        private System.Windows.Forms.WebBrowser webBrowser1;

        public basicBrowserForm(string sentTitle, string sentURL)
        {
            this.InitializeComponent();
            this.Text = sentTitle;
        }

        public void setWebPage(string sentURL)
        {
            // Navigate starts loading asynchronously and returns at once; the page appears once
            // the window's messages are processed.
            webBrowser1.Navigate(sentURL);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Name = "webBrowser1";
            // 
            // basicBrowserForm
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.webBrowser1);
            this.Name = "basicBrowserForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
