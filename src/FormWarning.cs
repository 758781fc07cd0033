/*
 * Tells the user that the address they entered is a search engine and was left off the approved
 * list. The caller makes that decision and only passes the URL in; OK simply closes the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Web_Browser
{
    /// <summary>
    /// Says that a search engine is not added to the approved list.
    /// </summary>
    public partial class FormWarning : Form
    {
        private System.Windows.Forms.Label labelWarning;
        private System.Windows.Forms.Button buttonOK;

        public FormWarning(string sentURL)
        {
            this.InitializeComponent();
            // The URL is inserted exactly as the caller passed it, with or without a scheme.
            labelWarning.Text = sentURL + " is a search engine. Search engines lead children to any website, so it is not added to the approved list.";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelWarning = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelWarning
            // 
            this.labelWarning.Location = new System.Drawing.Point(12, 9);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(330, 50);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(267, 68);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // FormWarning
            // 
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(354, 103);
            this.Controls.Add(this.labelWarning);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormWarning";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Search Engine Not Added";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
