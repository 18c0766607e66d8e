namespace Calvalin.SOLDAFEN.MupdaterGui
{
    partial class StartWindow
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartWindow));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnProceed = new System.Windows.Forms.Button();
            this.pbxIcon = new System.Windows.Forms.PictureBox();
            this.tbxWarningInfo = new System.Windows.Forms.TextBox();
            this.tbxWarningText = new System.Windows.Forms.TextBox();
            this.tbxUpdateType = new System.Windows.Forms.TextBox();
            this.tbxUpgradePath = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AutoSize = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(231, 264);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnCancel.MinimumSize = new System.Drawing.Size(73, 22);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.btnCancel.Size = new System.Drawing.Size(73, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = global::Calvalin.SOLDAFEN.MupdaterGui.Properties.Resources.LabelButtonCancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // btnProceed
            // 
            this.btnProceed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProceed.AutoSize = true;
            this.btnProceed.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnProceed.Location = new System.Drawing.Point(313, 264);
            this.btnProceed.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnProceed.MinimumSize = new System.Drawing.Size(73, 22);
            this.btnProceed.Name = "btnProceed";
            this.btnProceed.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.btnProceed.Size = new System.Drawing.Size(73, 23);
            this.btnProceed.TabIndex = 0;
            this.btnProceed.Text = global::Calvalin.SOLDAFEN.MupdaterGui.Properties.Resources.LabelButtonProceed;
            this.btnProceed.UseVisualStyleBackColor = true;
            this.btnProceed.Click += new System.EventHandler(this.ButtonProceed_Click);
            // 
            // pbxIcon
            // 
            this.pbxIcon.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.pbxIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbxIcon.Image")));
            this.pbxIcon.Location = new System.Drawing.Point(21, 130);
            this.pbxIcon.Margin = new System.Windows.Forms.Padding(0);
            this.pbxIcon.MinimumSize = new System.Drawing.Size(34, 35);
            this.pbxIcon.Name = "pbxIcon";
            this.pbxIcon.Size = new System.Drawing.Size(34, 35);
            this.pbxIcon.TabIndex = 3;
            this.pbxIcon.TabStop = false;
            // 
            // tbxWarningInfo
            // 
            this.tbxWarningInfo.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.tbxWarningInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxWarningInfo.Location = new System.Drawing.Point(64, 208);
            this.tbxWarningInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tbxWarningInfo.Multiline = true;
            this.tbxWarningInfo.Name = "tbxWarningInfo";
            this.tbxWarningInfo.ReadOnly = true;
            this.tbxWarningInfo.Size = new System.Drawing.Size(326, 43);
            this.tbxWarningInfo.TabIndex = 2;
            this.tbxWarningInfo.TabStop = false;
            this.tbxWarningInfo.Text = "Your device firmware will now be updated.\r\nThe update will take up to 5 minutes to complete.";
            // 
            // tbxWarningText
            // 
            this.tbxWarningText.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.tbxWarningText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxWarningText.Location = new System.Drawing.Point(64, 130);
            this.tbxWarningText.Margin = new System.Windows.Forms.Padding(0);
            this.tbxWarningText.Multiline = true;
            this.tbxWarningText.Name = "tbxWarningText";
            this.tbxWarningText.ReadOnly = true;
            this.tbxWarningText.Size = new System.Drawing.Size(326, 69);
            this.tbxWarningText.TabIndex = 1;
            this.tbxWarningText.TabStop = false;
            this.tbxWarningText.Text = resources.GetString("tbxWarningText.Text");
            // 
            // tbxUpdateType
            // 
            this.tbxUpdateType.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.tbxUpdateType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxUpdateType.Location = new System.Drawing.Point(27, 30);
            this.tbxUpdateType.Margin = new System.Windows.Forms.Padding(0);
            this.tbxUpdateType.Multiline = true;
            this.tbxUpdateType.Name = "tbxUpdateType";
            this.tbxUpdateType.ReadOnly = true;
            this.tbxUpdateType.Size = new System.Drawing.Size(360, 28);
            this.tbxUpdateType.TabIndex = 5;
            this.tbxUpdateType.TabStop = false;
            this.tbxUpdateType.Text = "An update is available for your mobile broadband device:";
            // 
            // tbxUpgradePath
            // 
            this.tbxUpgradePath.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.tbxUpgradePath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxUpgradePath.Location = new System.Drawing.Point(27, 69);
            this.tbxUpgradePath.Margin = new System.Windows.Forms.Padding(0);
            this.tbxUpgradePath.Multiline = true;
            this.tbxUpgradePath.Name = "tbxUpgradePath";
            this.tbxUpgradePath.ReadOnly = true;
            this.tbxUpgradePath.Size = new System.Drawing.Size(360, 52);
            this.tbxUpgradePath.TabIndex = 6;
            this.tbxUpgradePath.TabStop = false;
            this.tbxUpgradePath.Text = "Current firmware configuration set:  <current>\r\nNew firmware configuration set: <target> ";
            // 
            // StartWindow
            // 
            this.AcceptButton = this.btnProceed;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(423, 310);
            this.Controls.Add(this.btnProceed);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tbxWarningInfo);
            this.Controls.Add(this.tbxWarningText);
            this.Controls.Add(this.pbxIcon);
            this.Controls.Add(this.tbxUpgradePath);
            this.Controls.Add(this.tbxUpdateType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(429, 338);
            this.Name = "StartWindow";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Mobile Broadband Device Updater (Prototype)";
            ((System.ComponentModel.ISupportInitialize)(this.pbxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnProceed;
        private System.Windows.Forms.PictureBox pbxIcon;
        private System.Windows.Forms.TextBox tbxWarningInfo;
        private System.Windows.Forms.TextBox tbxWarningText;
        private System.Windows.Forms.TextBox tbxUpdateType;
        private System.Windows.Forms.TextBox tbxUpgradePath;
    }
}
