/*
 * Collects an administrator's user name and password and starts the program's own executable under
 * that account. It passes the -lockdowN and -SID= arguments, which Program.Main reads to run only
 * the browser-stopping step for that SID. setSID must be called before OK is pressed, because the
 * SID is joined into the arguments only at click time; a null sid gives an empty -SID= value. A
 * failure to start the process is shown and reported, and the window stays open for another try.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Security;
using System.Windows.Forms;

namespace Web_Browser
{
    /// <summary>
    /// On a child's account, starts the program as an administrator to stop that account's other
    /// browsers.
    /// </summary>
    public partial class FormRunas : Form
    {
        private string sid;
        private System.Windows.Forms.Label labelExplain;
        private System.Windows.Forms.Label labelUser;
        private System.Windows.Forms.TextBox textBoxUser;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        public FormRunas()
        {
            this.InitializeComponent();
        }

        public void setSID(string sentSID)
        {
            sid = sentSID;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(Utils.EXE_PATH, "-lockdowN -SID=" + sid);
                // .NET honours UserName and Password only when UseShellExecute is off; with it on,
                // Process.Start throws instead.
                info.UseShellExecute = false;
                info.UserName = textBoxUser.Text;
                info.Password = new SecureString();
                // SecureString cannot be built from a string, so the text is appended one
                // character at a time; an empty box gives an empty password.
                foreach (char c in textBoxPassword.Text)
                    info.Password.AppendChar(c);
                Process.Start(info);
                // Reached only if Process.Start did not throw, so a failed start leaves the typed
                // credentials in place.
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to start " + Utils.COBRAND_TITLE + " as that user: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Utils.reportException(ex, "FormRunas, buttonOK_Click");
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelExplain = new System.Windows.Forms.Label();
            this.labelUser = new System.Windows.Forms.Label();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelExplain
            // 
            this.labelExplain.Location = new System.Drawing.Point(12, 9);
            this.labelExplain.Name = "labelExplain";
            this.labelExplain.Size = new System.Drawing.Size(330, 30);
            this.labelExplain.Text = "This account is not an administrator. Enter an administrator's user name and password.";
            // 
            // labelUser
            // 
            this.labelUser.Location = new System.Drawing.Point(12, 48);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(80, 20);
            this.labelUser.Text = "User name:";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new System.Drawing.Point(98, 45);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(244, 20);
            // 
            // labelPassword
            // 
            this.labelPassword.Location = new System.Drawing.Point(12, 76);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(80, 20);
            this.labelPassword.Text = "Password:";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(98, 73);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(244, 20);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(186, 105);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(267, 105);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormRunas
            // 
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(354, 140);
            this.Controls.Add(this.labelExplain);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.textBoxUser);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormRunas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Run as Administrator";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
