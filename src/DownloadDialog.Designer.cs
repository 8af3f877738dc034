namespace ForexSimulatorMT5 {
    partial class DownloadDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            label1 = new System.Windows.Forms.Label();
            yearsBox = new System.Windows.Forms.NumericUpDown();
            label2 = new System.Windows.Forms.Label();
            downloadBtn = new System.Windows.Forms.Button();
            cancelBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)yearsBox).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(20, 24);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(130, 13);
            label1.TabIndex = 0;
            label1.Text = "Download data of the last";
            // 
            // yearsBox
            // 
            yearsBox.Location = new System.Drawing.Point(165, 21);
            yearsBox.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            yearsBox.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            yearsBox.Name = "yearsBox";
            yearsBox.Size = new System.Drawing.Size(50, 20);
            yearsBox.TabIndex = 1;
            yearsBox.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(222, 24);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(40, 13);
            label2.TabIndex = 2;
            label2.Text = "year(s)";
            // 
            // downloadBtn
            // 
            downloadBtn.Location = new System.Drawing.Point(20, 65);
            downloadBtn.Name = "downloadBtn";
            downloadBtn.Size = new System.Drawing.Size(120, 29);
            downloadBtn.TabIndex = 3;
            downloadBtn.Text = "Download";
            downloadBtn.UseVisualStyleBackColor = true;
            downloadBtn.Click += downloadBtn_Click;
            // 
            // cancelBtn
            // 
            cancelBtn.Location = new System.Drawing.Point(160, 65);
            cancelBtn.Name = "cancelBtn";
            cancelBtn.Size = new System.Drawing.Size(120, 29);
            cancelBtn.TabIndex = 4;
            cancelBtn.Text = "Cancel";
            cancelBtn.UseVisualStyleBackColor = true;
            cancelBtn.Click += cancelBtn_Click;
            // 
            // DownloadDialog
            // 
            AcceptButton = downloadBtn;
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            CancelButton = cancelBtn;
            ClientSize = new System.Drawing.Size(300, 112);
            Controls.Add(label1);
            Controls.Add(yearsBox);
            Controls.Add(label2);
            Controls.Add(downloadBtn);
            Controls.Add(cancelBtn);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DownloadDialog";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Download Data";
            ((System.ComponentModel.ISupportInitialize)yearsBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown yearsBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button downloadBtn;
        private System.Windows.Forms.Button cancelBtn;
    }
}
