/*
 * Borderless splash window, centered and kept out of the taskbar, whose light blue 400x200 panel
 * fills the client area and holds a title from Utils.COBRAND_TITLE; getPanel hands that panel to
 * callers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Web_Browser
{
    /// <summary>
    /// Shown for a moment at the start, with the co-brand picture on its panel when there is one.
    /// </summary>
    public partial class splash : Form
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelTitle;

        public splash()
        {
            // The title is set only after InitializeComponent, because labelTitle is null until
            // that call creates it.
            this.InitializeComponent();
            this.labelTitle.Text = Utils.COBRAND_TITLE;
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

        public Panel getPanel()
        {
            return panel1;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightSkyBlue;
            this.panel1.Controls.Add(this.labelTitle);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(400, 200);
            this.panel1.TabIndex = 0;
            // 
            // labelTitle
            // 
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splash
            // 
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "splash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
