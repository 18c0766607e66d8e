namespace Calvalin.SOLDAFEN.MupdaterGui
{
    partial class UpdateWindow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateWindow));
            this.progressBarUpdating = new System.Windows.Forms.ProgressBar();
            this.PictureYellowTriangleExlamation = new System.Windows.Forms.PictureBox();
            this.tbxUpdating = new System.Windows.Forms.TextBox();
            this.tbxUpdateStatus = new System.Windows.Forms.TextBox();
            this.tbxWarning = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.PictureYellowTriangleExlamation)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBarUpdating
            // 
            this.progressBarUpdating.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
            this.progressBarUpdating.Location = new System.Drawing.Point(35, 70);
            this.progressBarUpdating.Margin = new System.Windows.Forms.Padding(0);
            this.progressBarUpdating.Name = "progressBarUpdating";
            this.progressBarUpdating.Size = new System.Drawing.Size(420, 27);
            this.progressBarUpdating.Step = 1;
            this.progressBarUpdating.TabIndex = 6;
            // 
            // PictureYellowTriangleExlamation
            // 
            this.PictureYellowTriangleExlamation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
            this.PictureYellowTriangleExlamation.Image = ((System.Drawing.Image)(resources.GetObject("PictureYellowTriangleExlamation.Image")));
            this.PictureYellowTriangleExlamation.Location = new System.Drawing.Point(35, 150);
            this.PictureYellowTriangleExlamation.Margin = new System.Windows.Forms.Padding(0);
            this.PictureYellowTriangleExlamation.Name = "PictureYellowTriangleExlamation";
            this.PictureYellowTriangleExlamation.Size = new System.Drawing.Size(42, 46);
            this.PictureYellowTriangleExlamation.TabIndex = 5;
            this.PictureYellowTriangleExlamation.TabStop = false;
            // 
            // tbxUpdating
            // 
            this.tbxUpdating.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
            this.tbxUpdating.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxUpdating.Location = new System.Drawing.Point(35, 45);
            this.tbxUpdating.Margin = new System.Windows.Forms.Padding(0);
            this.tbxUpdating.Multiline = true;
            this.tbxUpdating.Name = "tbxUpdating";
            this.tbxUpdating.ReadOnly = true;
            this.tbxUpdating.Size = new System.Drawing.Size(420, 20);
            this.tbxUpdating.TabIndex = 4;
            this.tbxUpdating.TabStop = false;
            this.tbxUpdating.Text = "Updating...";
            // 
            // tbxUpdateStatus
            // 
            this.tbxUpdateStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
            this.tbxUpdateStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxUpdateStatus.Location = new System.Drawing.Point(35, 100);
            this.tbxUpdateStatus.Margin = new System.Windows.Forms.Padding(0);
            this.tbxUpdateStatus.Multiline = true;
            this.tbxUpdateStatus.Name = "tbxUpdateStatus";
            this.tbxUpdateStatus.ReadOnly = true;
            this.tbxUpdateStatus.Size = new System.Drawing.Size(400, 20);
            this.tbxUpdateStatus.TabIndex = 3;
            this.tbxUpdateStatus.TabStop = false;
            this.tbxUpdateStatus.Text = "Transferring files";
            // 
            // tbxWarning
            // 
            this.tbxWarning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
            this.tbxWarning.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxWarning.Location = new System.Drawing.Point(90, 155);
            this.tbxWarning.Margin = new System.Windows.Forms.Padding(0);
            this.tbxWarning.Multiline = true;
            this.tbxWarning.Name = "tbxWarning";
            this.tbxWarning.ReadOnly = true;
            this.tbxWarning.Size = new System.Drawing.Size(360, 40);
            this.tbxWarning.TabIndex = 0;
            this.tbxWarning.TabStop = false;
            this.tbxWarning.Text = "Do not turn off your computer during the update process!";
            // 
            // UpdateWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
            this.ClientSize = new System.Drawing.Size(494, 222);
            this.Controls.Add(this.tbxWarning);
            this.Controls.Add(this.tbxUpdateStatus);
            this.Controls.Add(this.progressBarUpdating);
            this.Controls.Add(this.tbxUpdating);
            this.Controls.Add(this.PictureYellowTriangleExlamation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 250);
            this.Name = "UpdateWindow";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Mobile Broadband Device Updater (Prototype)";
            this.Activated += new System.EventHandler(this.UpdateWindow_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.PictureYellowTriangleExlamation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Form childForm;
        private System.Windows.Forms.ProgressBar progressBarUpdating;
        private System.Windows.Forms.PictureBox PictureYellowTriangleExlamation;
        private System.Windows.Forms.TextBox tbxUpdating;
        private System.Windows.Forms.TextBox tbxUpdateStatus;
        private System.Windows.Forms.TextBox tbxWarning;
    }
}
