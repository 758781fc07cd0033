/*
 * Shows the result of a word scan of one address and lets the parent add that address. The
 * constructor only stores the address and sets the label. analyze must then be called to run
 * Utils.analyzeURL, which receives the progress bar and this form. A null result disposes the
 * form, an empty list reports that nothing was found, and any hits are listed. Add Website passes
 * the address to Utils.addWebsite unless Utils.isSearchEngine matches it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Web_Browser
{
    /// <summary>
    /// Looks through a site for inappropriate words before the parent adds it.
    /// </summary>
    public partial class FormCheckOutURL : Form
    {
        private string url;
        private System.Windows.Forms.Label labelURL;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label labelResult;
        private System.Windows.Forms.ListBox listBoxWords;
        private System.Windows.Forms.Button buttonAddWebsite;
        private System.Windows.Forms.Button buttonClose;

        public FormCheckOutURL(string sentURL)
        {
            this.InitializeComponent();
            url = sentURL;
            labelURL.Text = "Analyzing " + url;
        }

        /// <summary>
        /// Disposes this window when the site does not answer.
        /// </summary>
        public void analyze()
        {
            // The progress bar's Maximum is set to 1000 in the designer, so the scan reports its
            // progress on that scale.
            ArrayList hits = Utils.analyzeURL(url, progressBar1, this);
            if (hits == null)
            {
                // Nothing after this line may touch the form's controls, so the method returns at
                // once.
                Dispose();
                return;
            }
            if (hits.Count == 0)
            {
                labelResult.Text = "No inappropriate words were found on " + url + ".";
            }
            else
            {
                // The foreach casts each element to string, so every element of the returned list
                // must be a string.
                foreach (string word in hits)
                    listBoxWords.Items.Add(word);
                labelResult.Text = "Warning: these inappropriate words were found. This website may not be safe for children.";
            }
        }

        /// <summary>
        /// Mono leaves a window disabled when, shown and hidden before, it is shown again as a
        /// dialog (the closing prompt of Manage Websites does so).
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // Only a modal showing forces the form back on. A modeless Show keeps whatever Enabled
            // state the form already has.
            if (Visible && Modal)
                Enabled = true;
            base.OnVisibleChanged(e);
        }

        private void buttonAddWebsite_Click(object sender, EventArgs e)
        {
            // A search-engine address closes the window without being added.
            if (!Utils.isSearchEngine(url))
            {
                Utils.addWebsite(url);
            }
            Close();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelURL = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelResult = new System.Windows.Forms.Label();
            this.listBoxWords = new System.Windows.Forms.ListBox();
            this.buttonAddWebsite = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelURL
            // 
            this.labelURL.Location = new System.Drawing.Point(12, 9);
            this.labelURL.Name = "labelURL";
            this.labelURL.Size = new System.Drawing.Size(360, 20);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(15, 32);
            this.progressBar1.Maximum = 1000;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(357, 20);
            // 
            // labelResult
            // 
            this.labelResult.Location = new System.Drawing.Point(12, 60);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(360, 32);
            // 
            // listBoxWords
            // 
            this.listBoxWords.Location = new System.Drawing.Point(15, 95);
            this.listBoxWords.Name = "listBoxWords";
            this.listBoxWords.Size = new System.Drawing.Size(357, 95);
            // 
            // buttonAddWebsite
            // 
            this.buttonAddWebsite.Location = new System.Drawing.Point(176, 200);
            this.buttonAddWebsite.Name = "buttonAddWebsite";
            this.buttonAddWebsite.Size = new System.Drawing.Size(110, 23);
            this.buttonAddWebsite.Text = "Add Website";
            this.buttonAddWebsite.Click += new System.EventHandler(this.buttonAddWebsite_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(297, 200);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // FormCheckOutURL
            // 
            this.ClientSize = new System.Drawing.Size(384, 235);
            this.Controls.Add(this.labelURL);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.listBoxWords);
            this.Controls.Add(this.buttonAddWebsite);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormCheckOutURL";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Analyze Website";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
