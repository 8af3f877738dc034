namespace ForexSimulatorMT5 {
    partial class MultiDownloadWindow {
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
            msgLbl = new System.Windows.Forms.Label();
            countLbl = new System.Windows.Forms.Label();
            progressBar = new System.Windows.Forms.ProgressBar();
            cancelBtn = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // msgLbl
            // 
            msgLbl.AutoSize = true;
            msgLbl.Location = new System.Drawing.Point(20, 20);
            msgLbl.Name = "msgLbl";
            msgLbl.Size = new System.Drawing.Size(70, 13);
            msgLbl.TabIndex = 0;
            msgLbl.Text = "Downloading...";
            // 
            // countLbl
            // 
            countLbl.AutoSize = true;
            countLbl.Location = new System.Drawing.Point(20, 75);
            countLbl.Name = "countLbl";
            countLbl.Size = new System.Drawing.Size(0, 13);
            countLbl.TabIndex = 1;
            // 
            // progressBar
            // 
            progressBar.Location = new System.Drawing.Point(20, 45);
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(380, 23);
            progressBar.TabIndex = 2;
            // 
            // cancelBtn
            // 
            cancelBtn.Location = new System.Drawing.Point(150, 100);
            cancelBtn.Name = "cancelBtn";
            cancelBtn.Size = new System.Drawing.Size(120, 29);
            cancelBtn.TabIndex = 3;
            cancelBtn.Text = "Cancel";
            cancelBtn.UseVisualStyleBackColor = true;
            cancelBtn.Click += cancelBtn_Click;
            // 
            // MultiDownloadWindow
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            CancelButton = cancelBtn;
            ClientSize = new System.Drawing.Size(420, 145);
            Controls.Add(msgLbl);
            Controls.Add(countLbl);
            Controls.Add(progressBar);
            Controls.Add(cancelBtn);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MultiDownloadWindow";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Downloading Data";
            FormClosing += MultiDownloadWindow_FormClosing;
            Shown += MultiDownloadWindow_Shown;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label msgLbl;
        private System.Windows.Forms.Label countLbl;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button cancelBtn;
    }
}
