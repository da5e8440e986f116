namespace ObviNix.Core.Presentation.WinForm.Updater.UI
{
    partial class frmUpdateAccept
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
            this.lblLogo = new System.Windows.Forms.Label();
            this.lblUpdateAvailable = new System.Windows.Forms.Label();
            this.lblNewVersion = new System.Windows.Forms.Label();
            this.lblLegend = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblLogo
            // 
            this.lblLogo.Image = global::ObviNix.Core.Presentation.WinForm.Updater.Properties.Resources.update;
            this.lblLogo.Location = new System.Drawing.Point(16, 11);
            this.lblLogo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLogo.Name = "lblLogo";
            this.lblLogo.Size = new System.Drawing.Size(99, 94);
            this.lblLogo.TabIndex = 0;
            // 
            // lblUpdateAvailable
            // 
            this.lblUpdateAvailable.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
            this.lblUpdateAvailable.ForeColor = System.Drawing.Color.SeaGreen;
            this.lblUpdateAvailable.Location = new System.Drawing.Point(123, 11);
            this.lblUpdateAvailable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblUpdateAvailable.Name = "lblUpdateAvailable";
            this.lblUpdateAvailable.Size = new System.Drawing.Size(355, 48);
            this.lblUpdateAvailable.TabIndex = 1;
            // 
            // lblNewVersion
            // 
            this.lblNewVersion.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblNewVersion.Location = new System.Drawing.Point(124, 59);
            this.lblNewVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNewVersion.Name = "lblNewVersion";
            this.lblNewVersion.Size = new System.Drawing.Size(355, 28);
            this.lblNewVersion.TabIndex = 2;
            // 
            // lblLegend
            // 
            this.lblLegend.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblLegend.ForeColor = System.Drawing.Color.Firebrick;
            this.lblLegend.Location = new System.Drawing.Point(124, 87);
            this.lblLegend.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLegend.Name = "lblLegend";
            this.lblLegend.Size = new System.Drawing.Size(355, 28);
            this.lblLegend.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnCancel.ForeColor = System.Drawing.Color.Firebrick;
            this.btnCancel.Image = global::ObviNix.Core.Presentation.WinForm.Updater.Properties.Resources.Close_24;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(16, 146);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(160, 49);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownload.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.btnDownload.ForeColor = System.Drawing.Color.SeaGreen;
            this.btnDownload.Image = global::ObviNix.Core.Presentation.WinForm.Updater.Properties.Resources.Download_24;
            this.btnDownload.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDownload.Location = new System.Drawing.Point(325, 146);
            this.btnDownload.Margin = new System.Windows.Forms.Padding(4);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Padding = new System.Windows.Forms.Padding(4);
            this.btnDownload.Size = new System.Drawing.Size(160, 49);
            this.btnDownload.TabIndex = 5;
            this.btnDownload.Text = "Descargar";
            this.btnDownload.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // frmUpdateAccept
            // 
            this.AcceptButton = this.btnDownload;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(501, 210);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblLegend);
            this.Controls.Add(this.lblNewVersion);
            this.Controls.Add(this.lblUpdateAvailable);
            this.Controls.Add(this.lblLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpdateAccept";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUpdateAccept_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmUpdateAccept_FormClosed);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblLogo;
        private System.Windows.Forms.Label lblUpdateAvailable;
        private System.Windows.Forms.Label lblNewVersion;
        private System.Windows.Forms.Label lblLegend;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDownload;
    }
}
