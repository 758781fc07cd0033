/*
 * Asks whether a typed address that is not on the list should be analyzed and added. Yes sets
 * trueFalse on the Token passed to the constructor, and No leaves it alone, so the caller that
 * holds that Token reads the answer from it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Web_Browser
{
    /// <summary>
    /// Offers a typed site that was not added; Yes sets the Token.
    /// </summary>
    public partial class DialogWantToAddWebsite : Form
    {
        private Token token;
        private System.Windows.Forms.Label labelQuestion;
        private System.Windows.Forms.Button buttonYes;
        private System.Windows.Forms.Button buttonNo;

        public DialogWantToAddWebsite(string sentURL, Token sentToken)
        {
            this.InitializeComponent();
            token = sentToken;
            labelQuestion.Text = "You typed " + sentURL + " but did not add it. Do you want to analyze it and add it to the approved list?";
        }

        private void buttonYes_Click(object sender, EventArgs e)
        {
            // Only Yes writes the field. No and the title-bar close leave it at whatever value the
            // caller gave it.
            token.trueFalse = true;
            Close();
        }

        private void buttonNo_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelQuestion = new System.Windows.Forms.Label();
            this.buttonYes = new System.Windows.Forms.Button();
            this.buttonNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelQuestion
            // 
            this.labelQuestion.Location = new System.Drawing.Point(12, 9);
            this.labelQuestion.Name = "labelQuestion";
            this.labelQuestion.Size = new System.Drawing.Size(330, 50);
            // 
            // buttonYes
            // 
            this.buttonYes.Location = new System.Drawing.Point(186, 68);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new System.Drawing.Size(75, 23);
            this.buttonYes.Text = "Yes";
            this.buttonYes.Click += new System.EventHandler(this.buttonYes_Click);
            // 
            // buttonNo
            // 
            this.buttonNo.Location = new System.Drawing.Point(267, 68);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new System.Drawing.Size(75, 23);
            this.buttonNo.Text = "No";
            this.buttonNo.Click += new System.EventHandler(this.buttonNo_Click);
            // 
            // DialogWantToAddWebsite
            // 
            this.ClientSize = new System.Drawing.Size(354, 103);
            this.Controls.Add(this.labelQuestion);
            this.Controls.Add(this.buttonYes);
            this.Controls.Add(this.buttonNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DialogWantToAddWebsite";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add This Website?";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
