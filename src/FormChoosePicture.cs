/*
 * Builds one 56-pixel button for each .ico file in the images folder under Utils.FILES_DIR. Each
 * button is tagged with its file's path and shows the icon as a bitmap. Clicking a button copies
 * that file to the site's icon file in Utils.USER_DIR, named after the domain, and closes the
 * window.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Web_Browser
{
    /// <summary>
    /// Shows the pictures in the program's images folder; the one picked becomes the site's
    /// button picture.
    /// </summary>
    public partial class FormChoosePicture : Form
    {
        private string url;
        private System.Windows.Forms.Label labelChoose;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelPictures;

        public FormChoosePicture(string sentURL)
        {
            this.InitializeComponent();
            url = sentURL;
            labelChoose.Text = "Click the picture for the " + Utils.gotDomainOnly(url) + " button.";
            foreach (string picture in Directory.GetFiles(Utils.FILES_DIR + "images", "*.ico"))
            {
                Button pictureButton = new Button();
                pictureButton.Size = new Size(56, 56);
                pictureButton.Tag = picture;
                // The Icon is disposed right after the conversion; the button keeps only the
                // bitmap that ToBitmap returns.
                using (Icon icon = new Icon(picture))
                    pictureButton.Image = icon.ToBitmap();
                pictureButton.Click += new EventHandler(pictureButton_Click);
                flowLayoutPanelPictures.Controls.Add(pictureButton);
            }
        }

        private void pictureButton_Click(object sender, EventArgs e)
        {
            // Overwrite is true, so an earlier choice or a fetched favicon is replaced.
            // FormMainProgram.getSiteImage reads this same file name and fetches only when the
            // file is missing, so the picture chosen here wins.
            File.Copy((string)((Button)sender).Tag, Utils.USER_DIR + Utils.gotDomainOnly(url) + ".ico", true);
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelChoose = new System.Windows.Forms.Label();
            this.flowLayoutPanelPictures = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // labelChoose
            // 
            this.labelChoose.Location = new System.Drawing.Point(12, 9);
            this.labelChoose.Name = "labelChoose";
            this.labelChoose.Size = new System.Drawing.Size(360, 20);
            // 
            // flowLayoutPanelPictures
            // 
            this.flowLayoutPanelPictures.AutoScroll = true;
            this.flowLayoutPanelPictures.Location = new System.Drawing.Point(12, 32);
            this.flowLayoutPanelPictures.Name = "flowLayoutPanelPictures";
            this.flowLayoutPanelPictures.Size = new System.Drawing.Size(360, 200);
            // 
            // FormChoosePicture
            // 
            this.ClientSize = new System.Drawing.Size(384, 244);
            this.Controls.Add(this.labelChoose);
            this.Controls.Add(this.flowLayoutPanelPictures);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormChoosePicture";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Choose a Picture";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
