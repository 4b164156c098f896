namespace EEG
{
    partial class DownloadForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadForm));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label_DB = new System.Windows.Forms.Label();
            this.label_Set = new System.Windows.Forms.Label();
            this.label_Record = new System.Windows.Forms.Label();
            this.label_Percent = new System.Windows.Forms.Label();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(30, 131);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(418, 44);
            this.progressBar1.TabIndex = 0;
            // 
            // label_DB
            // 
            this.label_DB.AutoSize = true;
            this.label_DB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label_DB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_DB.Location = new System.Drawing.Point(27, 20);
            this.label_DB.Name = "label_DB";
            this.label_DB.Size = new System.Drawing.Size(27, 16);
            this.label_DB.TabIndex = 2;
            this.label_DB.Text = "DB";
            // 
            // label_Set
            // 
            this.label_Set.AutoSize = true;
            this.label_Set.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label_Set.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_Set.Location = new System.Drawing.Point(27, 51);
            this.label_Set.Name = "label_Set";
            this.label_Set.Size = new System.Drawing.Size(28, 16);
            this.label_Set.TabIndex = 3;
            this.label_Set.Text = "Set";
            // 
            // label_Record
            // 
            this.label_Record.AutoSize = true;
            this.label_Record.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label_Record.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_Record.Location = new System.Drawing.Point(27, 80);
            this.label_Record.Name = "label_Record";
            this.label_Record.Size = new System.Drawing.Size(53, 16);
            this.label_Record.TabIndex = 4;
            this.label_Record.Text = "Record";
            // 
            // label_Percent
            // 
            this.label_Percent.AutoSize = true;
            this.label_Percent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label_Percent.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_Percent.Location = new System.Drawing.Point(192, 107);
            this.label_Percent.Name = "label_Percent";
            this.label_Percent.Size = new System.Drawing.Size(20, 16);
            this.label_Percent.TabIndex = 5;
            this.label_Percent.Text = "%";
            // 
            // BtnCancel
            // 
            this.BtnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.BtnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BtnCancel.Location = new System.Drawing.Point(161, 190);
            this.BtnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(133, 29);
            this.BtnCancel.TabIndex = 32;
            this.BtnCancel.Text = "Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.onCancelClick);
            // 
            // DownloadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(475, 223);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.label_Percent);
            this.Controls.Add(this.label_Record);
            this.Controls.Add(this.label_Set);
            this.Controls.Add(this.label_DB);
            this.Controls.Add(this.progressBar1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DownloadForm";
            this.Text = "Download from PhysioNet";
            this.Load += new System.EventHandler(this.onFormLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label_DB;
        private System.Windows.Forms.Label label_Set;
        private System.Windows.Forms.Label label_Record;
        private System.Windows.Forms.Label label_Percent;
        public System.Windows.Forms.Button BtnCancel;
    }
}
