using System.Windows.Forms;

namespace ForexSimulatorMT5.installer 
{
    partial class SearchPage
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchPage));
            panel1 = new Panel();
            panel2 = new Panel();
            addFolderBtn = new Button();
            panel3 = new Panel();
            checkedListBox = new CheckedListBox();
            progressBar = new ProgressBar();
            topLbl = new Label();
            pictureBox = new PictureBox();
            bottomPanel = new Panel();
            cancelBtn = new Button();
            nextBtn = new Button();
            backBtn = new Button();
            searchWorker = new System.ComponentModel.BackgroundWorker();
            folderBrowser = new FolderBrowserDialog();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox).BeginInit();
            bottomPanel.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(panel2);
            panel1.Controls.Add(pictureBox);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(850, 458);
            panel1.TabIndex = 13;
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.White;
            panel2.Controls.Add(addFolderBtn);
            panel2.Controls.Add(panel3);
            panel2.Controls.Add(progressBar);
            panel2.Controls.Add(topLbl);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(320, 0);
            panel2.Name = "panel2";
            panel2.Padding = new Padding(4);
            panel2.Size = new System.Drawing.Size(530, 458);
            panel2.TabIndex = 4;
            // 
            // addFolderBtn
            // 
            addFolderBtn.Location = new System.Drawing.Point(11, 413);
            addFolderBtn.Name = "addFolderBtn";
            addFolderBtn.Size = new System.Drawing.Size(150, 26);
            addFolderBtn.TabIndex = 6;
            addFolderBtn.Text = "Add folder to search...";
            addFolderBtn.UseVisualStyleBackColor = true;
            addFolderBtn.Click += addFolderBtn_Click;
            // 
            // panel3
            // 
            panel3.BorderStyle = BorderStyle.FixedSingle;
            panel3.Controls.Add(checkedListBox);
            panel3.Location = new System.Drawing.Point(11, 61);
            panel3.Name = "panel3";
            panel3.Padding = new Padding(6);
            panel3.Size = new System.Drawing.Size(496, 346);
            panel3.TabIndex = 5;
            // 
            // checkedListBox
            // 
            checkedListBox.BorderStyle = BorderStyle.None;
            checkedListBox.CheckOnClick = true;
            checkedListBox.Dock = DockStyle.Fill;
            checkedListBox.FormattingEnabled = true;
            checkedListBox.HorizontalScrollbar = true;
            checkedListBox.Location = new System.Drawing.Point(6, 6);
            checkedListBox.Name = "checkedListBox";
            checkedListBox.Size = new System.Drawing.Size(480, 330);
            checkedListBox.TabIndex = 3;
            checkedListBox.ItemCheck += checkedListBox_ItemCheck;
            // 
            // progressBar
            // 
            progressBar.Location = new System.Drawing.Point(314, 20);
            progressBar.MarqueeAnimationSpeed = 15;
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(193, 20);
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.TabIndex = 1;
            // 
            // topLbl
            // 
            topLbl.AutoSize = true;
            topLbl.Location = new System.Drawing.Point(11, 27);
            topLbl.Name = "topLbl";
            topLbl.Size = new System.Drawing.Size(110, 13);
            topLbl.TabIndex = 0;
            topLbl.Text = "Found MT5 platforms:";
            // 
            // pictureBox
            // 
            pictureBox.BackColor = System.Drawing.Color.White;
            pictureBox.Dock = DockStyle.Left;
            pictureBox.Image = (System.Drawing.Image)resources.GetObject("pictureBox.Image");
            pictureBox.Location = new System.Drawing.Point(0, 0);
            pictureBox.Name = "pictureBox";
            pictureBox.Size = new System.Drawing.Size(320, 458);
            pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox.TabIndex = 2;
            pictureBox.TabStop = false;
            // 
            // bottomPanel
            // 
            bottomPanel.Controls.Add(cancelBtn);
            bottomPanel.Controls.Add(nextBtn);
            bottomPanel.Controls.Add(backBtn);
            bottomPanel.Dock = DockStyle.Bottom;
            bottomPanel.Location = new System.Drawing.Point(0, 458);
            bottomPanel.Name = "bottomPanel";
            bottomPanel.Size = new System.Drawing.Size(850, 42);
            bottomPanel.TabIndex = 12;
            // 
            // cancelBtn
            // 
            cancelBtn.Location = new System.Drawing.Point(750, 8);
            cancelBtn.Name = "cancelBtn";
            cancelBtn.Size = new System.Drawing.Size(77, 26);
            cancelBtn.TabIndex = 7;
            cancelBtn.Text = "Cancel";
            cancelBtn.UseVisualStyleBackColor = true;
            cancelBtn.Click += cancelBtn_Click;
            // 
            // nextBtn
            // 
            nextBtn.Location = new System.Drawing.Point(640, 8);
            nextBtn.Name = "nextBtn";
            nextBtn.Size = new System.Drawing.Size(77, 26);
            nextBtn.TabIndex = 6;
            nextBtn.Text = "Install";
            nextBtn.UseVisualStyleBackColor = true;
            nextBtn.Click += nextBtn_Click;
            // 
            // backBtn
            // 
            backBtn.Location = new System.Drawing.Point(560, 8);
            backBtn.Name = "backBtn";
            backBtn.Size = new System.Drawing.Size(77, 26);
            backBtn.TabIndex = 4;
            backBtn.Text = "< Back";
            backBtn.UseVisualStyleBackColor = true;
            backBtn.Click += backBtn_Click;
            // 
            // searchWorker
            // 
            searchWorker.WorkerReportsProgress = true;
            searchWorker.WorkerSupportsCancellation = true;
            searchWorker.DoWork += searchWorker_DoWork;
            searchWorker.ProgressChanged += searchWorker_ProgressChanged;
            searchWorker.RunWorkerCompleted += searchWorker_RunWorkerCompleted;
            // 
            // folderBrowser
            // 
            folderBrowser.ShowNewFolderButton = false;
            // 
            // SearchPage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(panel1);
            Controls.Add(bottomPanel);
            Name = "SearchPage";
            Size = new System.Drawing.Size(850, 500);
            Load += SearchPage_Load;
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox).EndInit();
            bottomPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private Panel panel1;
        private Panel panel2;
        private System.Windows.Forms.CheckedListBox checkedListBox;
        private System.Windows.Forms.ProgressBar progressBar;
        private Label topLbl;
        private PictureBox pictureBox;
        private Panel bottomPanel;
        private Button cancelBtn;
        private Button nextBtn;
        private Button backBtn;
        private System.ComponentModel.BackgroundWorker searchWorker;
        private Panel panel3;
        private Button addFolderBtn;
        private FolderBrowserDialog folderBrowser;
    }
}
