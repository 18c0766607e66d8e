namespace Calvalin.SOLDAFEN.MupdaterGui
{
    partial class MessageBoxGeneral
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBoxGeneral));
            this.pbxInformation = new System.Windows.Forms.PictureBox();
            this.tbxGeneralMessage = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbxInformation)).BeginInit();
            this.SuspendLayout();
            // 
            // pbxInformation
            // 
            this.pbxInformation.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.pbxInformation.Image = ((System.Drawing.Image)(resources.GetObject("pbxInformation.Image")));
            this.pbxInformation.Location = new System.Drawing.Point(15, 20);
            this.pbxInformation.Name = "pbxInformation";
            this.pbxInformation.Size = new System.Drawing.Size(42, 40);
            this.pbxInformation.TabIndex = 2;
            this.pbxInformation.TabStop = false;
            // 
            // tbxGeneralMessage
            // 
            this.tbxGeneralMessage.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.tbxGeneralMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxGeneralMessage.Location = new System.Drawing.Point(65, 20);
            this.tbxGeneralMessage.Margin = new System.Windows.Forms.Padding(0);
            this.tbxGeneralMessage.Multiline = true;
            this.tbxGeneralMessage.Name = "tbxGeneralMessage";
            this.tbxGeneralMessage.ReadOnly = true;
            this.tbxGeneralMessage.Size = new System.Drawing.Size(370, 40);
            this.tbxGeneralMessage.TabIndex = 1;
            this.tbxGeneralMessage.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.AutoSize = true;
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(180, 70);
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
            // MessageBoxGeneral
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.ClientSize = new System.Drawing.Size(464, 112);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tbxGeneralMessage);
            this.Controls.Add(this.pbxInformation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(470, 140);
            this.Name = "MessageBoxGeneral";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Mobile Broadband Device Updater 7.0.0.3";
            ((System.ComponentModel.ISupportInitialize)(this.pbxInformation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pbxInformation;
        private System.Windows.Forms.TextBox tbxGeneralMessage;
        private System.Windows.Forms.Button btnOk;
    }
}
