/*
 * Lets the user edit the shared approved-website list Utils.webSites through a two-tab form: the
 * first tab adds, removes and reorders entries, and the second picks a site for an icon change or
 * resets the icons or the whole list. Removals and moves are applied to both Utils.webSites and
 * customWebSitesListBox, and the move handlers rely on the two sharing indices. refresh_list_boxes
 * rebuilds both list boxes from Utils.webSites on every Load and Activated event. New addresses
 * are normalized with Utils.makeBetterURL and can be analyzed first in a FormCheckOutURL window.
 * On closing, a typed but unsubmitted address prompts a last offer to analyze it, and the settings
 * are snapshotted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace Web_Browser
{
    public partial class addCustomWebSite : Form
    {
        /// <summary>
        /// Set once the user analyzes or adds an address; while it is false, closing with a typed
        /// address triggers the prompt in addCustomWebSite_FormClosing.
        /// </summary>
        bool hasClickedOnAnalyze;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox customWebSitesListBox;
        private System.Windows.Forms.Label currentWebSiteListLabel;
        private System.Windows.Forms.Label EnterNewWebsiteLabel;
        private System.Windows.Forms.TextBox newWebSiteTextBox;
        private System.Windows.Forms.Button testWebSiteButton;
        private System.Windows.Forms.Button removeURL;
        private System.Windows.Forms.Button addURL;
        private System.Windows.Forms.Button doneButton;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button buttonMoveUp;
        private System.Windows.Forms.Button buttonMoveDown;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TabControl tabControlManageList;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListBox listBoxCustomWebsitesList2;
        private System.Windows.Forms.Label labelExplainResetIcons;
        private System.Windows.Forms.Label labelExplain;
        private System.Windows.Forms.Button buttonResetWeblistToDefault;
        private System.Windows.Forms.Button buttonResetIcons;
        private System.Windows.Forms.Button buttonChangeIcon;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;

        public addCustomWebSite()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Removes by value, so only the first equal entry goes, and the list box has to be updated
        /// separately.
        /// </summary>
        private void removeCustSite(String sentURL)
        {
            Utils.webSites.Remove(sentURL);
        }

        /// <summary>
        /// Touches only the list box, not Utils.webSites, and shows the normalized form from
        /// Utils.makeBetterURL rather than the raw input.
        /// </summary>
        private void addCustSiteToList(String sentURL) 
        {
            String the_url = Utils.makeBetterURL(sentURL);
            this.customWebSitesListBox.Items.Insert(0, the_url);
        }

        /// <summary>
        /// Move Up needs an item above the selection and Move Down one below it: with four items,
        /// index 0 enables only Move Down and index 3 only Move Up. Remove is enabled here and
        /// switched off again in removeURL_Paint when nothing is selected; the Invalidate calls
        /// make those paints happen.
        /// </summary>
        private void customWebSitesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.removeURL.Enabled = true;
            this.removeURL.Invalidate();
            if (customWebSitesListBox.SelectedIndex > 0) // move up
            {
                buttonMoveUp.Enabled = true;
            }
            else
            {
                buttonMoveUp.Enabled = false;
            }
            buttonMoveUp.Invalidate();
            if (customWebSitesListBox.SelectedIndex < customWebSitesListBox.Items.Count - 1) //move down
            {
                buttonMoveDown.Enabled = true;
            }
            else
            {
                buttonMoveDown.Enabled = false;
            }
            buttonMoveDown.Invalidate();
            Refresh();
        }

        /// <summary>
        /// Opens the analysis window without blocking this form; Show and Refresh draw it before
        /// analyze is called.
        /// </summary>
        private void testWebSiteButton_Click(object sender, EventArgs e)
        {
            hasClickedOnAnalyze = true;
            FormCheckOutURL fCheckOut = new FormCheckOutURL(Utils.makeBetterURL(newWebSiteTextBox.Text));
            fCheckOut.Show();
            fCheckOut.Refresh();
            fCheckOut.analyze();
        }

        private void addURL_Click(object sender, EventArgs e)
        {
            // The Uri constructor is only a validity check; a UriFormatException shows its
            // message, and both the flag and the add are skipped.
            try
            {
                //try to make a Uri out of the url.  this tests to see if it is valid, if it is not, we will get an exception.
                Uri testUri = new Uri(Utils.makeBetterURL(newWebSiteTextBox.Text));
                hasClickedOnAnalyze = true;

                // Search engines are skipped with no message, but the flag is already set, so
                // closing will not prompt for this text.
                if (!Utils.isSearchEngine(newWebSiteTextBox.Text))
                {
                    //if the site wasn't added, don't add it to the list
                    if (Utils.addWebsite(newWebSiteTextBox.Text))
                    {
                        this.addCustSiteToList(newWebSiteTextBox.Text);
                    }
                }
            }
            catch (UriFormatException ue)
            {
                MessageBox.Show("There is a problem with the URL that you entered. " + ue.Message);
            }
            catch (Exception ex)
            {
                Utils.reportException(ex, "AddCustWebSites_addURL_Click catch 88.");
            }
        }

        private void removeURL_Click(object sender, EventArgs e)
        {
            try
            {
                // The item above is selected after removal. Removing the first item gives -1, so
                // SetSelected throws and the empty catch leaves nothing selected; with no
                // selection SelectedItem is null and the catch ends the handler before anything is
                // removed.
                int index = customWebSitesListBox.SelectedIndex - 1;
                String removeURL = customWebSitesListBox.SelectedItem.ToString();
                customWebSitesListBox.Items.Remove(removeURL);
                this.removeCustSite(removeURL);
                customWebSitesListBox.SetSelected(index, true);
            }
            catch { } // do nothing
        }

        private void newWebSiteTextBox_textChanged(object sender, EventArgs e)
        {
            // Empty text disables both buttons and returns, so the Add button is only enabled
            // below when there is some text.
            if (newWebSiteTextBox.Text.Length.Equals(0))
            {
                this.testWebSiteButton.Enabled = false;
                this.addURL.Enabled = false;
                return;
            }
            //a 'file://' address cannot be analyzed, so the analyze button is disabled for it
            if (newWebSiteTextBox.Text.ToLower().StartsWith("file://"))
            {
                this.testWebSiteButton.Enabled = false;
            }
            else
            {
                this.testWebSiteButton.Enabled = true;
            }

            this.addURL.Enabled = true;
        }

        private void doneButton_Click(object sender, EventArgs e)
        {
                // Close raises FormClosing, where the final prompt and the settings snapshot
                // happen.
                Close();
        }

        /// <summary>
        /// Rebuilds both list boxes from Utils.webSites in the same order, so an index in one names
        /// the same site in the other; null entries are skipped, and clearing drops any selection.
        /// </summary>
        private void refresh_list_boxes()
        {
            customWebSitesListBox.Items.Clear();
            listBoxCustomWebsitesList2.Items.Clear();

            if (Utils.webSites.Count > 0)
                foreach (String url in Utils.webSites)
                {
                    if (url != null)
                    {
                        customWebSitesListBox.Items.Add(url);
                        listBoxCustomWebsitesList2.Items.Add(url);
                    }
                }
                        customWebSitesListBox.Invalidate();
                        listBoxCustomWebsitesList2.Invalidate();
                        this.Refresh();

        }

        /// <summary>
        /// Also wired to the Activated event, so each time the form regains focus, for example
        /// after a FormCheckOutURL or FormChoosePicture window closes, both lists are rebuilt from
        /// Utils.webSites. TopMost follows Utils.isSafe.
        /// </summary>
        private void addCustomWebSite_Load(object sender, EventArgs e)
        {
            if (Utils.isSafe)
            {
                TopMost = true;
            }
            else
            {
                TopMost = false;
            }

            refresh_list_boxes();

            // Without the image directory the Change Image button is kept disabled;
            // listBoxCustomWebsitesList2_SelectedIndexChanged checks the same flag.
            if (!Utils.IMAGE_DIR_EXIST)
                buttonChangeIcon.Enabled = false;
       }

        private void removeURL_Paint(object sender, PaintEventArgs e)
        {
            // Runs on each paint of the Remove button, which the Invalidate in
            // customWebSitesListBox_SelectedIndexChanged triggers.
            if (customWebSitesListBox.SelectedItem == null)
            {
                this.removeURL.Enabled = false;
            }
        }

        private void buttonMoveUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Trace with [a, b, c, d] and c selected at 2: newNdx is 1 and oldNdx 3; inserting
                // c at 1 gives [a, c, b, c, d], pushing the original c to 3, and removing it
                // leaves [a, c, b, d] with index 1 selected. At index 0 the first insert at -1
                // throws, and the catch leaves both lists unchanged.
                int oldNdx = customWebSitesListBox.SelectedIndex + 1;
                int newNdx = customWebSitesListBox.SelectedIndex - 1;
                Utils.webSites.Insert(newNdx, customWebSitesListBox.SelectedItem);
                customWebSitesListBox.Items.Insert(newNdx, customWebSitesListBox.SelectedItem);
                customWebSitesListBox.Items.RemoveAt(oldNdx);
                Utils.webSites.RemoveAt(oldNdx);
                customWebSitesListBox.SetSelected(newNdx, true);
            }
            catch { }    //do nothing
        }

        private void buttonMoveDown_Click(object sender, EventArgs e)
        {
            try
            {
                // Trace with [a, b, c, d] and b selected at 1: inserting b at 3 gives [a, b, c, b,
                // d], removing index 1 leaves [a, c, b, d], and newNdx - 1 = 2 is the moved item.
                // On the last item newNdx exceeds the count, the first insert throws and nothing
                // changes.
                int oldNdx = customWebSitesListBox.SelectedIndex;
                int newNdx = customWebSitesListBox.SelectedIndex + 2;   // the item is inserted below its successor before the original is removed
                customWebSitesListBox.Items.Insert(newNdx, customWebSitesListBox.SelectedItem);
                Utils.webSites.Insert(newNdx, customWebSitesListBox.SelectedItem);
                customWebSitesListBox.Items.RemoveAt(oldNdx);
                Utils.webSites.RemoveAt(oldNdx);
                customWebSitesListBox.SetSelected(newNdx - 1, true);

            }
            catch { } //do nothing
        }

        /// <summary>
        /// Shared by the text box and the analyze button. Enter acts as a click on the analyze
        /// button; a backslash is reported and marked handled so it never reaches the text box.
        /// </summary>
        private void testWebSiteButton_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.testWebSiteButton.PerformClick();
            }
            else if(e.KeyChar == '\\')
            {
                MessageBox.Show(this, "The \\ key is not valid for a website.  Did you mean to use the / key?", "Invalid Website Entered", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Handled = true;
            }
        }

        private void addCustomWebSite_Shown(object sender, EventArgs e)
        {
            newWebSiteTextBox.Focus();
            newWebSiteTextBox.DeselectAll();
            if (!newWebSiteTextBox.Text.Contains("www"))
            {
                newWebSiteTextBox.AppendText("www.");
            }
        }

        private void buttonResetIcons_Click(object sender, EventArgs e)
        {
            try
            {
                // Deletes each file directly in Utils.USER_DIR whose name ends in ico,
                // case-sensitive and without subfolders. The confirmation appears only if every
                // deletion succeeds; otherwise the exception is reported and the files already
                // deleted stay deleted.
                String[] iconandmenupics = System.IO.Directory.GetFiles(Utils.USER_DIR);
                foreach (String singlepic in iconandmenupics)
                {
                    if (singlepic.EndsWith("ico"))
                    {
                        System.IO.File.Delete(singlepic);
                    }
                }
                    MessageBox.Show("Icons have been replaced to their default pictures.", "Icons Replaced", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            { 
                Utils.reportException(ex, "formAddCustWebSites:, buttonResetIcons_Click"); 
            }
        }

        private void buttonResetWeblistToDefault_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to replace your accepted website list with the original default list?", "Are You Sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // Inserting into the emptied list and then reversing leaves the defaults in
                // reverse order: defaults [x, y, z] become [z, y, x]. The lists are rebuilt from
                // Utils.webSites right after.
                Utils.webSites.Clear();
                Utils.webSites.InsertRange(0, Utils.defaultSites);
                Utils.webSites.Reverse();
                refresh_list_boxes();
                MessageBox.Show("Your allowed website list has been reset to the default values.", "Websites Reset", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        private void buttonChangeIcon_Click(object sender, EventArgs e)
        {
            // Opens the picture chooser modally with the selected site's text. With no selection
            // the button is disabled until a new selection in listBoxCustomWebsitesList2 enables
            // it again.
            if (listBoxCustomWebsitesList2.SelectedIndex != -1)
            {
                int selectedsite = listBoxCustomWebsitesList2.SelectedIndex;
                FormChoosePicture formChoosePicture = new FormChoosePicture(listBoxCustomWebsitesList2.Items[selectedsite].ToString());
                formChoosePicture.ShowDialog();
            }
            else
            {
                MessageBox.Show("To change the image of a button, you must first select a website from the list.", "No website chosen", MessageBoxButtons.OK, MessageBoxIcon.Information);
                buttonChangeIcon.Enabled = false;
            }
        }

        private void listBoxCustomWebsitesList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any selection re-enables Change Image, but only when the image directory exists.
            if (Utils.IMAGE_DIR_EXIST)
                this.buttonChangeIcon.Enabled = true;
            this.buttonChangeIcon.Invalidate();
            this.Refresh();
        }

        private void tabPage2_Enter(object sender, EventArgs e)
        {
            // Rebuilt from the first tab's list box so reorders made there show here and the
            // indices match it. Mono raises Enter again at each click inside the tab, so the
            // selection is kept.
            int selected = listBoxCustomWebsitesList2.SelectedIndex;
            listBoxCustomWebsitesList2.Items.Clear();
            foreach (String s in customWebSitesListBox.Items)
            {
                listBoxCustomWebsitesList2.Items.Add(s);
            }
            // A saved index of -1 passes this check and leaves nothing selected; an index past a
            // shorter list is dropped.
            if (selected < listBoxCustomWebsitesList2.Items.Count)
                listBoxCustomWebsitesList2.SelectedIndex = selected;
        }

        private void addCustomWebSite_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((!hasClickedOnAnalyze) && (newWebSiteTextBox.Text != "www.") && (newWebSiteTextBox.Text != ""))
            {
                String the_url = Utils.makeBetterURL(newWebSiteTextBox.Text);
                // The Token goes to the dialog, and its trueFalse field is read as the answer once
                // the dialog closes.
                Token trueFalse = new Token();
                DialogWantToAddWebsite wantToAddWebsite = new DialogWantToAddWebsite(the_url, trueFalse);
                wantToAddWebsite.ShowDialog();
                if (trueFalse.trueFalse)
                {
                    FormCheckOutURL fCheckOut = new FormCheckOutURL(the_url);
                    fCheckOut.Show();
                    fCheckOut.Refresh();
                    fCheckOut.analyze();

                    // A form that analyze has already disposed is taken as a site that did not
                    // respond. A live one is hidden first, because ShowDialog refuses a form that
                    // is already visible, and is then shown modally so the close waits for it.
                    if (!fCheckOut.IsDisposed)
                    {
                        fCheckOut.Visible = false;
                        fCheckOut.ShowDialog();
                    }
                    else
                        MessageBox.Show("The website doesn't appear to exist or is not responding. It will not be added to your list of accepted websites.", "Website Not Responding", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            // Runs on every close, whether or not the prompt appeared, so reorders, removals and
            // resets made in this form reach the snapshot here.
            Utils.snapshot_all_settings();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the base form always releases its own
            // resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(addCustomWebSite));
            this.customWebSitesListBox = new System.Windows.Forms.ListBox();
            this.currentWebSiteListLabel = new System.Windows.Forms.Label();
            this.EnterNewWebsiteLabel = new System.Windows.Forms.Label();
            this.newWebSiteTextBox = new System.Windows.Forms.TextBox();
            this.testWebSiteButton = new System.Windows.Forms.Button();
            this.removeURL = new System.Windows.Forms.Button();
            this.addURL = new System.Windows.Forms.Button();
            this.doneButton = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.buttonMoveUp = new System.Windows.Forms.Button();
            this.buttonMoveDown = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabControlManageList = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.labelExplain = new System.Windows.Forms.Label();
            this.buttonChangeIcon = new System.Windows.Forms.Button();
            this.listBoxCustomWebsitesList2 = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonResetIcons = new System.Windows.Forms.Button();
            this.labelExplainResetIcons = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonResetWeblistToDefault = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox1.SuspendLayout();
            this.tabControlManageList.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // customWebSitesListBox
            // 
            this.customWebSitesListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.customWebSitesListBox.FormattingEnabled = true;
            this.customWebSitesListBox.Location = new System.Drawing.Point(11, 82);
            this.customWebSitesListBox.Margin = new System.Windows.Forms.Padding(2);
            this.customWebSitesListBox.Name = "customWebSitesListBox";
            this.customWebSitesListBox.Size = new System.Drawing.Size(342, 134);
            this.customWebSitesListBox.TabIndex = 2;
            this.customWebSitesListBox.SelectedIndexChanged += new System.EventHandler(this.customWebSitesListBox_SelectedIndexChanged);
            // 
            // currentWebSiteListLabel
            // 
            this.currentWebSiteListLabel.Location = new System.Drawing.Point(11, 38);
            this.currentWebSiteListLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.currentWebSiteListLabel.Name = "currentWebSiteListLabel";
            this.currentWebSiteListLabel.Size = new System.Drawing.Size(411, 29);
            this.currentWebSiteListLabel.TabIndex = 2;
            this.currentWebSiteListLabel.Text = "Here are the websites that you have approved for your children. You may change the" +
    " order in which they appear or remove the website from the list.";
            // 
            // EnterNewWebsiteLabel
            // 
            this.EnterNewWebsiteLabel.AutoSize = true;
            this.EnterNewWebsiteLabel.Location = new System.Drawing.Point(18, 16);
            this.EnterNewWebsiteLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.EnterNewWebsiteLabel.Name = "EnterNewWebsiteLabel";
            this.EnterNewWebsiteLabel.Size = new System.Drawing.Size(300, 13);
            this.EnterNewWebsiteLabel.TabIndex = 3;
            this.EnterNewWebsiteLabel.Text = "Enter the website you would like to add to the \"Approved List\"";
            // 
            // newWebSiteTextBox
            // 
            this.newWebSiteTextBox.Location = new System.Drawing.Point(21, 60);
            this.newWebSiteTextBox.Margin = new System.Windows.Forms.Padding(2);
            this.newWebSiteTextBox.Name = "newWebSiteTextBox";
            this.newWebSiteTextBox.Size = new System.Drawing.Size(198, 20);
            this.newWebSiteTextBox.TabIndex = 14;
            this.newWebSiteTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testWebSiteButton_KeyPress);
            this.newWebSiteTextBox.TextChanged += new System.EventHandler(this.newWebSiteTextBox_textChanged);
            // 
            // testWebSiteButton
            // 
            this.testWebSiteButton.Location = new System.Drawing.Point(230, 44);
            this.testWebSiteButton.Margin = new System.Windows.Forms.Padding(2);
            this.testWebSiteButton.Name = "testWebSiteButton";
            this.testWebSiteButton.Size = new System.Drawing.Size(180, 22);
            this.testWebSiteButton.TabIndex = 16;
            this.testWebSiteButton.Text = "Add Website (Analyze First)";
            this.testWebSiteButton.UseVisualStyleBackColor = true;
            this.testWebSiteButton.Click += new System.EventHandler(this.testWebSiteButton_Click);
            this.testWebSiteButton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.testWebSiteButton_KeyPress);
            // 
            // removeURL
            // 
            this.removeURL.Enabled = false;
            this.removeURL.Location = new System.Drawing.Point(366, 179);
            this.removeURL.Margin = new System.Windows.Forms.Padding(2);
            this.removeURL.Name = "removeURL";
            this.removeURL.Size = new System.Drawing.Size(75, 24);
            this.removeURL.TabIndex = 10;
            this.removeURL.Text = "Remove WebSite";
            this.removeURL.UseVisualStyleBackColor = true;
            this.removeURL.Click += new System.EventHandler(this.removeURL_Click);
            this.removeURL.Paint += new System.Windows.Forms.PaintEventHandler(this.removeURL_Paint);
            // 
            // addURL
            // 
            this.addURL.Location = new System.Drawing.Point(230, 70);
            this.addURL.Margin = new System.Windows.Forms.Padding(2);
            this.addURL.Name = "addURL";
            this.addURL.Size = new System.Drawing.Size(180, 25);
            this.addURL.TabIndex = 18;
            this.addURL.Text = "Add WebSite (without Analyzing)";
            this.addURL.UseVisualStyleBackColor = true;
            this.addURL.Click += new System.EventHandler(this.addURL_Click);
            // 
            // doneButton
            // 
            this.doneButton.Location = new System.Drawing.Point(198, 456);
            this.doneButton.Margin = new System.Windows.Forms.Padding(2);
            this.doneButton.Name = "doneButton";
            this.doneButton.Size = new System.Drawing.Size(97, 24);
            this.doneButton.TabIndex = 20;
            this.doneButton.Text = "Close";
            this.doneButton.UseVisualStyleBackColor = true;
            this.doneButton.Click += new System.EventHandler(this.doneButton_Click);
            // 
            // buttonMoveUp
            // 
            this.buttonMoveUp.Enabled = false;
            this.buttonMoveUp.Location = new System.Drawing.Point(366, 82);
            this.buttonMoveUp.Name = "buttonMoveUp";
            this.buttonMoveUp.Size = new System.Drawing.Size(75, 23);
            this.buttonMoveUp.TabIndex = 7;
            this.buttonMoveUp.Text = "Move Up";
            this.buttonMoveUp.UseVisualStyleBackColor = true;
            this.buttonMoveUp.Click += new System.EventHandler(this.buttonMoveUp_Click);
            // 
            // buttonMoveDown
            // 
            this.buttonMoveDown.Enabled = false;
            this.buttonMoveDown.Location = new System.Drawing.Point(366, 111);
            this.buttonMoveDown.Name = "buttonMoveDown";
            this.buttonMoveDown.Size = new System.Drawing.Size(75, 23);
            this.buttonMoveDown.TabIndex = 8;
            this.buttonMoveDown.Text = "Move Down";
            this.buttonMoveDown.UseVisualStyleBackColor = true;
            this.buttonMoveDown.Click += new System.EventHandler(this.buttonMoveDown_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(11, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(401, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "Add, remove, or change the display order of the websites";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.newWebSiteTextBox);
            this.groupBox1.Controls.Add(this.addURL);
            this.groupBox1.Controls.Add(this.testWebSiteButton);
            this.groupBox1.Controls.Add(this.EnterNewWebsiteLabel);
            this.groupBox1.Location = new System.Drawing.Point(11, 234);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(430, 119);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            // 
            // tabControlManageList
            // 
            this.tabControlManageList.Controls.Add(this.tabPage1);
            this.tabControlManageList.Controls.Add(this.tabPage2);
            this.tabControlManageList.Location = new System.Drawing.Point(12, 54);
            this.tabControlManageList.Name = "tabControlManageList";
            this.tabControlManageList.SelectedIndex = 0;
            this.tabControlManageList.Size = new System.Drawing.Size(464, 385);
            this.tabControlManageList.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.buttonMoveDown);
            this.tabPage1.Controls.Add(this.customWebSitesListBox);
            this.tabPage1.Controls.Add(this.removeURL);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.currentWebSiteListLabel);
            this.tabPage1.Controls.Add(this.buttonMoveUp);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(456, 359);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Manage Website List";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.labelExplain);
            this.tabPage2.Controls.Add(this.buttonChangeIcon);
            this.tabPage2.Controls.Add(this.listBoxCustomWebsitesList2);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(456, 359);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Set Button Icons / Set Defaults";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.Enter += new System.EventHandler(this.tabPage2_Enter);
            // 
            // labelExplain
            // 
            this.labelExplain.Location = new System.Drawing.Point(19, 21);
            this.labelExplain.Name = "labelExplain";
            this.labelExplain.Size = new System.Drawing.Size(411, 30);
            this.labelExplain.TabIndex = 4;
            this.labelExplain.Text = "Select a website from the list and click on the \'Change Image\' button to change " +
    "the icon that appears on navigation button on the main browser.";
            // 
            // buttonChangeIcon
            // 
            this.buttonChangeIcon.Enabled = false;
            this.buttonChangeIcon.Location = new System.Drawing.Point(329, 112);
            this.buttonChangeIcon.Name = "buttonChangeIcon";
            this.buttonChangeIcon.Size = new System.Drawing.Size(101, 23);
            this.buttonChangeIcon.TabIndex = 1;
            this.buttonChangeIcon.Text = "Change Image";
            this.buttonChangeIcon.UseVisualStyleBackColor = true;
            this.buttonChangeIcon.Click += new System.EventHandler(this.buttonChangeIcon_Click);
            // 
            // listBoxCustomWebsitesList2
            // 
            this.listBoxCustomWebsitesList2.FormattingEnabled = true;
            this.listBoxCustomWebsitesList2.Location = new System.Drawing.Point(22, 59);
            this.listBoxCustomWebsitesList2.Name = "listBoxCustomWebsitesList2";
            this.listBoxCustomWebsitesList2.Size = new System.Drawing.Size(286, 134);
            this.listBoxCustomWebsitesList2.TabIndex = 0;
            this.listBoxCustomWebsitesList2.SelectedIndexChanged += new System.EventHandler(this.listBoxCustomWebsitesList2_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonResetIcons);
            this.groupBox2.Controls.Add(this.labelExplainResetIcons);
            this.groupBox2.Location = new System.Drawing.Point(22, 199);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(420, 56);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            // 
            // buttonResetIcons
            // 
            this.buttonResetIcons.Location = new System.Drawing.Point(17, 19);
            this.buttonResetIcons.Name = "buttonResetIcons";
            this.buttonResetIcons.Size = new System.Drawing.Size(165, 23);
            this.buttonResetIcons.TabIndex = 8;
            this.buttonResetIcons.Text = "Reset Icons to Default";
            this.buttonResetIcons.UseVisualStyleBackColor = true;
            this.buttonResetIcons.Click += new System.EventHandler(this.buttonResetIcons_Click);
            // 
            // labelExplainResetIcons
            // 
            this.labelExplainResetIcons.Location = new System.Drawing.Point(202, 15);
            this.labelExplainResetIcons.Name = "labelExplainResetIcons";
            this.labelExplainResetIcons.Size = new System.Drawing.Size(212, 33);
            this.labelExplainResetIcons.TabIndex = 5;
            this.labelExplainResetIcons.Text = "Click on this button to reset ALL of the icons to their default image.";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.buttonResetWeblistToDefault);
            this.groupBox3.Location = new System.Drawing.Point(22, 261);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(420, 68);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(205, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(209, 46);
            this.label2.TabIndex = 6;
            this.label2.Text = "Click on this button to reset the \'Allowed Website\' list to the original list tha" +
    "t was present after your initial installation.";
            // 
            // buttonResetWeblistToDefault
            // 
            this.buttonResetWeblistToDefault.Location = new System.Drawing.Point(17, 28);
            this.buttonResetWeblistToDefault.Name = "buttonResetWeblistToDefault";
            this.buttonResetWeblistToDefault.Size = new System.Drawing.Size(165, 23);
            this.buttonResetWeblistToDefault.TabIndex = 12;
            this.buttonResetWeblistToDefault.Text = "Reset Websites to Default";
            this.buttonResetWeblistToDefault.UseVisualStyleBackColor = true;
            this.buttonResetWeblistToDefault.Click += new System.EventHandler(this.buttonResetWeblistToDefault_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(-45, -1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(617, 38);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 20;
            this.pictureBox1.TabStop = false;
            // 
            // addCustomWebSite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 488);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.doneButton);
            this.Controls.Add(this.tabControlManageList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "addCustomWebSite";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Manage Websites";
            this.Shown += new System.EventHandler(this.addCustomWebSite_Shown);
            this.Activated += new System.EventHandler(this.addCustomWebSite_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.addCustomWebSite_FormClosing);
            this.Load += new System.EventHandler(this.addCustomWebSite_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControlManageList.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
