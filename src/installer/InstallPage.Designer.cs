using System.Windows.Forms;

namespace ForexSimulatorMT5.installer
{
    partial class InstallPage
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
            panel1 = new Panel();
            panel2 = new Panel();
            resultTxt = new TextBox();
            topLbl = new Label();
            pictureBox = new PictureBox();
            bottomPanel = new Panel();
            finishBtn = new Button();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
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
            panel2.Controls.Add(resultTxt);
            panel2.Controls.Add(topLbl);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(320, 0);
            panel2.Name = "panel2";
            panel2.Padding = new Padding(4);
            panel2.Size = new System.Drawing.Size(530, 458);
            panel2.TabIndex = 4;
            // 
            // resultTxt
            // 
            resultTxt.BackColor = System.Drawing.Color.White;
            resultTxt.Location = new System.Drawing.Point(11, 61);
            resultTxt.Multiline = true;
            resultTxt.Name = "resultTxt";
            resultTxt.ReadOnly = true;
            resultTxt.ScrollBars = ScrollBars.Both;
            resultTxt.Size = new System.Drawing.Size(496, 378);
            resultTxt.TabIndex = 1;
            resultTxt.WordWrap = false;
            // 
            // topLbl
            // 
            topLbl.AutoSize = true;
            topLbl.Location = new System.Drawing.Point(11, 27);
            topLbl.Name = "topLbl";
            topLbl.Size = new System.Drawing.Size(70, 13);
            topLbl.TabIndex = 0;
            topLbl.Text = "Installing...";
            // 
            // pictureBox
            // 
            pictureBox.BackColor = System.Drawing.Color.White;
            pictureBox.Dock = DockStyle.Left;
            pictureBox.Image = Properties.Resources.box;
            pictureBox.Location = new System.Drawing.Point(0, 0);
            pictureBox.Name = "pictureBox";
            pictureBox.Size = new System.Drawing.Size(320, 458);
            pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox.TabIndex = 2;
            pictureBox.TabStop = false;
            // 
            // bottomPanel
            // 
            bottomPanel.Controls.Add(finishBtn);
            bottomPanel.Dock = DockStyle.Bottom;
            bottomPanel.Location = new System.Drawing.Point(0, 458);
            bottomPanel.Name = "bottomPanel";
            bottomPanel.Size = new System.Drawing.Size(850, 42);
            bottomPanel.TabIndex = 12;
            // 
            // finishBtn
            // 
            finishBtn.Location = new System.Drawing.Point(750, 8);
            finishBtn.Name = "finishBtn";
            finishBtn.Size = new System.Drawing.Size(77, 26);
            finishBtn.TabIndex = 7;
            finishBtn.Text = "Finish";
            finishBtn.UseVisualStyleBackColor = true;
            finishBtn.Click += finishBtn_Click;
            // 
            // InstallPage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(panel1);
            Controls.Add(bottomPanel);
            Name = "InstallPage";
            Size = new System.Drawing.Size(850, 500);
            Load += InstallPage_Load;
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox).EndInit();
            bottomPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private Panel panel1;
        private Panel panel2;
        private TextBox resultTxt;
        private Label topLbl;
        private PictureBox pictureBox;
        private Panel bottomPanel;
        private Button finishBtn;
    }
}
