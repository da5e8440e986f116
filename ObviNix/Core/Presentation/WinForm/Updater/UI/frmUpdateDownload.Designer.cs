namespace ObviNix.Core.Presentation.WinForm.Updater.UI
{
    partial class frmUpdateDownload
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lblProgressPartial = new System.Windows.Forms.Label();
            this.progressBarPartial = new System.Windows.Forms.ProgressBar();
            this.lblDownloading = new System.Windows.Forms.Label();
            this.progressBarTotal = new System.Windows.Forms.ProgressBar();
            this.lblTotalProgress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblProgressPartial
            // 
            this.lblProgressPartial.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblProgressPartial.ForeColor = System.Drawing.Color.FromArgb(252, 164, 1);
            this.lblProgressPartial.Location = new System.Drawing.Point(15, 107);
            this.lblProgressPartial.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblProgressPartial.Name = "lblProgressPartial";
            this.lblProgressPartial.Size = new System.Drawing.Size(459, 31);
            this.lblProgressPartial.TabIndex = 5;
            this.lblProgressPartial.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // progressBarPartial
            // 
            this.progressBarPartial.Location = new System.Drawing.Point(15, 75);
            this.progressBarPartial.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.progressBarPartial.Name = "progressBarPartial";
            this.progressBarPartial.Size = new System.Drawing.Size(459, 28);
            this.progressBarPartial.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarPartial.TabIndex = 4;
            // 
            // lblDownloading
            // 
            this.lblDownloading.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblDownloading.ForeColor = System.Drawing.Color.FromArgb(252, 164, 1);
            this.lblDownloading.Image = global::ObviNix.Core.Presentation.WinForm.Updater.Properties.Resources.android_icon_36x36;
            this.lblDownloading.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDownloading.Location = new System.Drawing.Point(15, 11);
            this.lblDownloading.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDownloading.Name = "lblDownloading";
            this.lblDownloading.Size = new System.Drawing.Size(459, 60);
            this.lblDownloading.TabIndex = 3;
            this.lblDownloading.Text = "Descargando actualización";
            this.lblDownloading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBarTotal
            // 
            this.progressBarTotal.Location = new System.Drawing.Point(15, 158);
            this.progressBarTotal.Margin = new System.Windows.Forms.Padding(4);
            this.progressBarTotal.Name = "progressBarTotal";
            this.progressBarTotal.Size = new System.Drawing.Size(459, 28);
            this.progressBarTotal.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarTotal.TabIndex = 6;
            // 
            // lblTotalProgress
            // 
            this.lblTotalProgress.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblTotalProgress.ForeColor = System.Drawing.Color.FromArgb(252, 164, 1);
            this.lblTotalProgress.Location = new System.Drawing.Point(15, 189);
            this.lblTotalProgress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTotalProgress.Name = "lblTotalProgress";
            this.lblTotalProgress.Size = new System.Drawing.Size(459, 31);
            this.lblTotalProgress.TabIndex = 7;
            this.lblTotalProgress.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // frmUpdateDownload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(491, 239);
            this.Controls.Add(this.lblTotalProgress);
            this.Controls.Add(this.progressBarTotal);
            this.Controls.Add(this.lblProgressPartial);
            this.Controls.Add(this.progressBarPartial);
            this.Controls.Add(this.lblDownloading);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpdateDownload";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmUpdateDownload";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmUpdateDownload_FormClosed);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblProgressPartial;
        private System.Windows.Forms.ProgressBar progressBarPartial;
        private System.Windows.Forms.Label lblDownloading;
        private System.Windows.Forms.ProgressBar progressBarTotal;
        private System.Windows.Forms.Label lblTotalProgress;
    }
}
