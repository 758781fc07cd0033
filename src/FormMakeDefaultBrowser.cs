/*
 * Asks whether to make the program the default browser. Yes calls
 * Utils.makeDefaultBrowser_RegKeyChanges, and No just closes the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Web_Browser
{
    /// <summary>
    /// Asks whether to make this the default browser.
    /// </summary>
    public partial class FormMakeDefaultBrowser : Form
    {
        private System.Windows.Forms.Label labelQuestion;
        private System.Windows.Forms.CheckBox checkBoxDontAsk;
        private System.Windows.Forms.Button buttonYes;
        private System.Windows.Forms.Button buttonNo;

        public FormMakeDefaultBrowser()
        {
            this.InitializeComponent();
            labelQuestion.Text = "Do you want to make " + Utils.COBRAND_TITLE + " your default web browser?";
        }

        private void buttonYes_Click(object sender, EventArgs e)
        {
            Utils.makeDefaultBrowser_RegKeyChanges();
            Close();
        }

        private void buttonNo_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormMakeDefaultBrowser_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This runs on every close, whether by Yes, No or the title bar, so the checkbox
            // counts whatever the answer. The stored value is the string "false", and nothing here
            // sets it back.
            if (checkBoxDontAsk.Checked)
                Settings1.Default.checkIfDefault = "false";
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelQuestion = new System.Windows.Forms.Label();
            this.checkBoxDontAsk = new System.Windows.Forms.CheckBox();
            this.buttonYes = new System.Windows.Forms.Button();
            this.buttonNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelQuestion
            // 
            this.labelQuestion.Location = new System.Drawing.Point(12, 9);
            this.labelQuestion.Name = "labelQuestion";
            this.labelQuestion.Size = new System.Drawing.Size(330, 40);
            // 
            // checkBoxDontAsk
            // 
            this.checkBoxDontAsk.Location = new System.Drawing.Point(15, 52);
            this.checkBoxDontAsk.Name = "checkBoxDontAsk";
            this.checkBoxDontAsk.Size = new System.Drawing.Size(200, 20);
            this.checkBoxDontAsk.Text = "Don't ask me again";
            // 
            // buttonYes
            // 
            this.buttonYes.Location = new System.Drawing.Point(186, 80);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new System.Drawing.Size(75, 23);
            this.buttonYes.Text = "Yes";
            this.buttonYes.Click += new System.EventHandler(this.buttonYes_Click);
            // 
            // buttonNo
            // 
            this.buttonNo.Location = new System.Drawing.Point(267, 80);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new System.Drawing.Size(75, 23);
            this.buttonNo.Text = "No";
            this.buttonNo.Click += new System.EventHandler(this.buttonNo_Click);
            // 
            // FormMakeDefaultBrowser
            // 
            this.ClientSize = new System.Drawing.Size(354, 115);
            this.Controls.Add(this.labelQuestion);
            this.Controls.Add(this.checkBoxDontAsk);
            this.Controls.Add(this.buttonYes);
            this.Controls.Add(this.buttonNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormMakeDefaultBrowser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Default Browser";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMakeDefaultBrowser_FormClosing);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
