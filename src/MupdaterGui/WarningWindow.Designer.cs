namespace Calvalin.SOLDAFEN.MupdaterGui
{
    partial class WarningWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WarningWindow));
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonOk = new System.Windows.Forms.Button();
            this.pbxIcon = new System.Windows.Forms.PictureBox();
            this.tbxWarningInfo = new System.Windows.Forms.TextBox();
            this.tbxWarningText = new System.Windows.Forms.TextBox();
            this.tbxWarningContinue = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.AutoSize = true;
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancel.Location = new System.Drawing.Point(270, 220);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(5);
            this.ButtonCancel.MinimumSize = new System.Drawing.Size(85, 25);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ButtonCancel.Size = new System.Drawing.Size(85, 25);
            this.ButtonCancel.TabIndex = 1;
            this.ButtonCancel.Text = global::Calvalin.SOLDAFEN.MupdaterGui.Properties.Resources.LabelButtonCancel;
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ButtonOk
            // 
            this.ButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOk.AutoSize = true;
            this.ButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOk.Location = new System.Drawing.Point(365, 220);
            this.ButtonOk.Margin = new System.Windows.Forms.Padding(5);
            this.ButtonOk.MinimumSize = new System.Drawing.Size(85, 25);
            this.ButtonOk.Name = "ButtonOk";
            this.ButtonOk.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ButtonOk.Size = new System.Drawing.Size(85, 25);
            this.ButtonOk.TabIndex = 0;
            this.ButtonOk.Text = global::Calvalin.SOLDAFEN.MupdaterGui.Properties.Resources.LabelButtonOk;
            this.ButtonOk.UseVisualStyleBackColor = true;
            this.ButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // pbxIcon
            // 
            this.pbxIcon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
            this.pbxIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbxIcon.Image")));
            this.pbxIcon.Location = new System.Drawing.Point(25, 100);
            this.pbxIcon.Margin = new System.Windows.Forms.Padding(0);
            this.pbxIcon.MinimumSize = new System.Drawing.Size(40, 40);
            this.pbxIcon.Name = "pbxIcon";
            this.pbxIcon.Size = new System.Drawing.Size(40, 40);
            this.pbxIcon.TabIndex = 3;
            this.pbxIcon.TabStop = false;
            // 
            // tbxWarningInfo
            // 
            this.tbxWarningInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
            this.tbxWarningInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxWarningInfo.Location = new System.Drawing.Point(75, 40);
            this.tbxWarningInfo.Margin = new System.Windows.Forms.Padding(0);
            this.tbxWarningInfo.Multiline = true;
            this.tbxWarningInfo.Name = "tbxWarningInfo";
            this.tbxWarningInfo.ReadOnly = true;
            this.tbxWarningInfo.Size = new System.Drawing.Size(380, 50);
            this.tbxWarningInfo.TabIndex = 9;
            this.tbxWarningInfo.TabStop = false;
            this.tbxWarningInfo.Text = "Your device firmware will now be updated.\r\nThe update will take up to 5 minutes t" +
                "o complete.";
            // 
            // tbxWarningText
            // 
            this.tbxWarningText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
            this.tbxWarningText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxWarningText.Location = new System.Drawing.Point(75, 100);
            this.tbxWarningText.Margin = new System.Windows.Forms.Padding(0);
            this.tbxWarningText.Multiline = true;
            this.tbxWarningText.Name = "tbxWarningText";
            this.tbxWarningText.ReadOnly = true;
            this.tbxWarningText.Size = new System.Drawing.Size(380, 80);
            this.tbxWarningText.TabIndex = 9;
            this.tbxWarningText.TabStop = false;
            this.tbxWarningText.Text = resources.GetString("tbxWarningText.Text");
            // 
            // tbxWarningContinue
            // 
            this.tbxWarningContinue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
            this.tbxWarningContinue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxWarningContinue.Location = new System.Drawing.Point(75, 185);
            this.tbxWarningContinue.Margin = new System.Windows.Forms.Padding(0);
            this.tbxWarningContinue.Multiline = true;
            this.tbxWarningContinue.Name = "tbxWarningContinue";
            this.tbxWarningContinue.ReadOnly = true;
            this.tbxWarningContinue.Size = new System.Drawing.Size(380, 25);
            this.tbxWarningContinue.TabIndex = 9;
            this.tbxWarningContinue.TabStop = false;
            this.tbxWarningContinue.Text = "Press OK to start the update.";
            // 
            // WarningWindow
            // 
            this.AcceptButton = this.ButtonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new System.Drawing.Size(494, 272);
            this.Controls.Add(this.ButtonOk);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.tbxWarningContinue);
            this.Controls.Add(this.tbxWarningText);
            this.Controls.Add(this.tbxWarningInfo);
            this.Controls.Add(this.pbxIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "WarningWindow";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Mobile Broadband Device Updater (Prototype)";
            ((System.ComponentModel.ISupportInitialize)(this.pbxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.Button ButtonOk;
        private System.Windows.Forms.TextBox tbxWarningInfo;
        private System.Windows.Forms.TextBox tbxWarningText;
        private System.Windows.Forms.TextBox tbxWarningContinue;
        private System.Windows.Forms.PictureBox pbxIcon;

    }
}
