namespace Calvalin.SOLDAFEN.MupdaterGui
{
    partial class MessageBoxCompleted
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBoxCompleted));
            this.pbxInformation = new System.Windows.Forms.PictureBox();
            this.tbxUpdateCompleted = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbxInformation)).BeginInit();
            this.SuspendLayout();
            // 
            // pbxInformation
            // 
            this.pbxInformation.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.pbxInformation.Image = ((System.Drawing.Image)(resources.GetObject("pbxInformation.Image")));
            this.pbxInformation.Location = new System.Drawing.Point(15, 20);
            this.pbxInformation.MinimumSize = new System.Drawing.Size(45, 40);
            this.pbxInformation.Name = "pbxInformation";
            this.pbxInformation.Size = new System.Drawing.Size(45, 40);
            this.pbxInformation.TabIndex = 2;
            this.pbxInformation.TabStop = false;
            // 
            // tbxUpdateCompleted
            // 
            this.tbxUpdateCompleted.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.tbxUpdateCompleted.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxUpdateCompleted.Location = new System.Drawing.Point(75, 20);
            this.tbxUpdateCompleted.MinimumSize = new System.Drawing.Size(340, 20);
            this.tbxUpdateCompleted.Multiline = true;
            this.tbxUpdateCompleted.Name = "tbxUpdateCompleted";
            this.tbxUpdateCompleted.ReadOnly = true;
            this.tbxUpdateCompleted.Size = new System.Drawing.Size(340, 20);
            this.tbxUpdateCompleted.TabIndex = 1;
            this.tbxUpdateCompleted.TabStop = false;
            this.tbxUpdateCompleted.Text = "Update completed.";
            this.tbxUpdateCompleted.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.AutoSize = true;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(205, 60);
            this.btnOk.Margin = new System.Windows.Forms.Padding(0);
            this.btnOk.MinimumSize = new System.Drawing.Size(75, 25);
            this.btnOk.Name = "btnOk";
            this.btnOk.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = global::Calvalin.SOLDAFEN.MupdaterGui.Properties.Resources.LabelButtonOk;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // MessageBoxCompleted
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.ClientSize = new System.Drawing.Size(444, 102);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tbxUpdateCompleted);
            this.Controls.Add(this.pbxInformation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 130);
            this.Name = "MessageBoxCompleted";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Mobile Broadband Device Updater (Prototype)";
            ((System.ComponentModel.ISupportInitialize)(this.pbxInformation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pbxInformation;
        private System.Windows.Forms.TextBox tbxUpdateCompleted;
        private System.Windows.Forms.Button btnOk;
    }
}
