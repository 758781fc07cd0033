/*
 * Shows a borderless farewell banner with the cobranded title, kept out of the taskbar. Refresh
 * pumps pending messages before painting, so the banner appears even though no message loop is
 * running for it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Web_Browser
{
    /// <summary>
    /// Shown for a moment when the browser closes.
    /// </summary>
    public partial class FormThankYouForUsing : Form
    {
        private System.Windows.Forms.Label labelThanks;

        public FormThankYouForUsing()
        {
            this.InitializeComponent();
            // Set after InitializeComponent because the label only exists from that point and the
            // title comes from Utils at run time.
            this.labelThanks.Text = "Thank you for using " + Utils.COBRAND_TITLE + "!";
        }

        /// <summary>
        /// This window is shown with no message loop running; Mono maps and paints it only while
        /// messages are handled.
        /// </summary>
        public override void Refresh()
        {
            Application.DoEvents();
            base.Refresh();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelThanks = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelThanks
            // 
            this.labelThanks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelThanks.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.labelThanks.Name = "labelThanks";
            this.labelThanks.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormThankYouForUsing
            // 
            this.BackColor = System.Drawing.Color.LightSkyBlue;
            this.ClientSize = new System.Drawing.Size(400, 120);
            this.Controls.Add(this.labelThanks);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormThankYouForUsing";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
