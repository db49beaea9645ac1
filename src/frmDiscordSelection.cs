/*
 * Fills a channel list from the profile's DiscordChannels.lst on load, keeping each row's webhook
 * URL in a parallel list at the same index. Send or a double-click stores the picked index in
 * MainWorker.lastDiscordChannelUsed and its URL in selectedDiscordChannel, then closes, so the
 * caller reads the field once the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalleDor
{
    /// <summary>
    /// Lets the user pick the Discord channel a chart is sent to. The channels are read from
    /// DiscordChannels.lst in the profile folder, one "name","webhook url" row each.
    /// </summary>
    public class frmDiscordSelection : Form
    {
        /// <summary>
        /// The chosen channel's webhook URL, or "" when the form closed without a choice.
        /// </summary>
        public string selectedDiscordChannel = "";
        /// <summary>
        /// Holds the URL for the lstChannels item at the same index; both are added together, so
        /// the two lists stay the same length.
        /// </summary>
        private List<string> webhookUrls = new List<string>();
        private ListBox lstChannels;
        private Button btnSend;
        private Button btnClose;
        private System.ComponentModel.IContainer components = null;

        public frmDiscordSelection()
        {
            InitializeComponent();
        }

        private void frmDiscordSelection_Load(object sender, EventArgs e)
        {
            List<string> qLines = FileFunctions.ReadAsciiFile(MainWorker.userPathSettings + "\\DiscordChannels.lst", false);
            foreach (string qLine in qLines)
            {
                List<string> qRow = StringFunctions.ParseCommaDelimitedData(qLine);
                // Rows with fewer than two fields go into neither list, so they never shift the
                // pairing of names and URLs.
                if (qRow.Count > 1)
                {
                    lstChannels.Items.Add(qRow[0]);
                    webhookUrls.Add(qRow[1]);
                }
            }
            // An index that no longer fits the list leaves nothing selected, and Send then does
            // nothing until the user picks a channel.
            if (MainWorker.lastDiscordChannelUsed < lstChannels.Items.Count) lstChannels.SelectedIndex = MainWorker.lastDiscordChannelUsed;
            btnSend.Enabled = lstChannels.Items.Count > 0;

            FormResize.Resize(this, 0, 0, 344, 281, true, true, "", false);
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (lstChannels.SelectedIndex > -1)
            {
                MainWorker.lastDiscordChannelUsed = lstChannels.SelectedIndex;
                selectedDiscordChannel = webhookUrls[lstChannels.SelectedIndex];
                Close();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lstChannels = new System.Windows.Forms.ListBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstChannels
            // 
            this.lstChannels.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstChannels.Location = new System.Drawing.Point(12, 12);
            this.lstChannels.Name = "lstChannels";
            this.lstChannels.Size = new System.Drawing.Size(320, 220);
            this.lstChannels.TabIndex = 0;
            this.lstChannels.DoubleClick += new System.EventHandler(this.btnSend_Click);
            // 
            // btnSend
            // 
            this.btnSend.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSend.Location = new System.Drawing.Point(184, 243);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(71, 27);
            this.btnSend.TabIndex = 1;
            this.btnSend.Text = "&Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(261, 243);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(71, 27);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmDiscordSelection
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(344, 281);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.lstChannels);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDiscordSelection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Discord Channel";
            this.Load += new System.EventHandler(this.frmDiscordSelection_Load);
            this.ResumeLayout(false);
        }
    }
}
