/*
 * Shows a modal password prompt whose result is written into the shared Token rather than returned
 * as a DialogResult. The constructor picks the message from token.timeAlert. OK compares the typed
 * text with Settings1.Default.parentPass and sets token.passGood before closing, while a wrong
 * entry clears the box for another try. After disableCloseButton hides Cancel and the control box,
 * FormClosing refuses every close until passGood is true, so the caller reads the token once the
 * dialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Web_Browser
{
    /// <summary>
    /// Asks for the parent password; the answer goes back through the Token.
    /// </summary>
    public partial class FormNeedPassword : Form
    {
        /// <summary>
        /// Shared with the caller, which reads passGood after the window closes; this form only
        /// ever sets it to true.
        /// </summary>
        private Token token;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        public FormNeedPassword(Token sentToken)
        {
            this.InitializeComponent();
            token = sentToken;
            if (token.timeAlert)
            {
                labelMessage.Text = "The time allowed for today is up. A parent's password lets you go on.";
            }
        }

        /// <summary>
        /// Only the right password closes the window.
        /// </summary>
        public void disableCloseButton()
        {
            buttonCancel.Visible = false;
            ControlBox = false;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Plain string equality, so the match is case-sensitive and an empty box matches only
            // an empty stored password.
            if (textBoxPassword.Text == Settings1.Default.parentPass)
            {
                token.passGood = true;
                Close();
            }
            else
            {
                labelMessage.Text = "Wrong password. Please try again.";
                textBoxPassword.Clear();
                textBoxPassword.Focus();
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormNeedPassword_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A false ControlBox is the marker left by disableCloseButton; while it holds, every
            // close request is cancelled, including a call to Close, until the password has
            // matched.
            if (!ControlBox && !token.passGood)
                e.Cancel = true;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(12, 9);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(300, 40);
            this.labelMessage.Text = "Please enter the parent password.";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(15, 55);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(294, 20);
            this.textBoxPassword.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(153, 88);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(234, 88);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormNeedPassword
            // 
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(324, 123);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNeedPassword";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Parent Password";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormNeedPassword_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
