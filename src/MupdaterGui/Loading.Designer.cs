namespace Calvalin.SOLDAFEN.MupdaterGui
{
    partial class Loading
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Loading));
            this.pbxInformation = new System.Windows.Forms.PictureBox();
            this.tbxLoading = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbxInformation)).BeginInit();
            this.SuspendLayout();
            // 
            // pbxInformation
            // 
            this.pbxInformation.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.pbxInformation.Image = ((System.Drawing.Image)(resources.GetObject("pbxInformation.Image")));
            this.pbxInformation.Location = new System.Drawing.Point(154, 10);
            this.pbxInformation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.pbxInformation.MinimumSize = new System.Drawing.Size(64, 65);
            this.pbxInformation.Name = "pbxInformation";
            this.pbxInformation.Size = new System.Drawing.Size(64, 65);
            this.pbxInformation.TabIndex = 1;
            this.pbxInformation.TabStop = false;
            // 
            // tbxLoading
            // 
            this.tbxLoading.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.tbxLoading.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxLoading.Location = new System.Drawing.Point(17, 78);
            this.tbxLoading.Margin = new System.Windows.Forms.Padding(0);
            this.tbxLoading.MinimumSize = new System.Drawing.Size(334, 26);
            this.tbxLoading.Multiline = true;
            this.tbxLoading.Name = "tbxLoading";
            this.tbxLoading.ReadOnly = true;
            this.tbxLoading.Size = new System.Drawing.Size(334, 26);
            this.tbxLoading.TabIndex = 0;
            this.tbxLoading.TabStop = false;
            this.tbxLoading.Text = "Initializing the Mobile Broadband Device updater";
            this.tbxLoading.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Loading
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.ClientSize = new System.Drawing.Size(381, 119);
            this.Controls.Add(this.tbxLoading);
            this.Controls.Add(this.pbxInformation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(387, 147);
            this.Name = "Loading";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Mobile Broadband Device Updater (Prototype)";
            ((System.ComponentModel.ISupportInitialize)(this.pbxInformation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pbxInformation;
        private System.Windows.Forms.TextBox tbxLoading;
    }
}
