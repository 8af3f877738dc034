using System.Windows.Forms;

namespace ForexSimulatorMT5.installer
{
    partial class LicensePage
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
            declineRadio = new RadioButton();
            acceptRadio = new RadioButton();
            licenseTxt = new TextBox();
            topLbl = new Label();
            pictureBox = new PictureBox();
            bottomPanel = new Panel();
            cancelBtn = new Button();
            nextBtn = new Button();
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
            panel2.Controls.Add(declineRadio);
            panel2.Controls.Add(acceptRadio);
            panel2.Controls.Add(licenseTxt);
            panel2.Controls.Add(topLbl);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(320, 0);
            panel2.Name = "panel2";
            panel2.Padding = new Padding(4);
            panel2.Size = new System.Drawing.Size(530, 458);
            panel2.TabIndex = 4;
            // 
            // declineRadio
            // 
            declineRadio.AutoSize = true;
            declineRadio.Checked = true;
            declineRadio.Location = new System.Drawing.Point(180, 418);
            declineRadio.Name = "declineRadio";
            declineRadio.Size = new System.Drawing.Size(150, 17);
            declineRadio.TabIndex = 3;
            declineRadio.TabStop = true;
            declineRadio.Text = "I do not accept the terms";
            declineRadio.UseVisualStyleBackColor = true;
            // 
            // acceptRadio
            // 
            acceptRadio.AutoSize = true;
            acceptRadio.Location = new System.Drawing.Point(11, 418);
            acceptRadio.Name = "acceptRadio";
            acceptRadio.Size = new System.Drawing.Size(125, 17);
            acceptRadio.TabIndex = 2;
            acceptRadio.Text = "I accept the terms";
            acceptRadio.UseVisualStyleBackColor = true;
            acceptRadio.CheckedChanged += acceptRadio_CheckedChanged;
            // 
            // licenseTxt
            // 
            licenseTxt.BackColor = System.Drawing.Color.White;
            licenseTxt.Location = new System.Drawing.Point(11, 61);
            licenseTxt.Multiline = true;
            licenseTxt.Name = "licenseTxt";
            licenseTxt.ReadOnly = true;
            licenseTxt.ScrollBars = ScrollBars.Vertical;
            licenseTxt.Size = new System.Drawing.Size(496, 346);
            licenseTxt.TabIndex = 1;
            // 
            // topLbl
            // 
            topLbl.AutoSize = true;
            topLbl.Location = new System.Drawing.Point(11, 27);
            topLbl.Name = "topLbl";
            topLbl.Size = new System.Drawing.Size(260, 13);
            topLbl.TabIndex = 0;
            topLbl.Text = "Please read the following terms before installing:";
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
            bottomPanel.Controls.Add(cancelBtn);
            bottomPanel.Controls.Add(nextBtn);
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
            nextBtn.Text = "Next >";
            nextBtn.UseVisualStyleBackColor = true;
            nextBtn.Click += nextBtn_Click;
            // 
            // LicensePage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(panel1);
            Controls.Add(bottomPanel);
            Name = "LicensePage";
            Size = new System.Drawing.Size(850, 500);
            Load += LicensePage_Load;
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
        private RadioButton declineRadio;
        private RadioButton acceptRadio;
        private TextBox licenseTxt;
        private Label topLbl;
        private PictureBox pictureBox;
        private Panel bottomPanel;
        private Button cancelBtn;
        private Button nextBtn;
    }
}
