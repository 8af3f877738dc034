using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5
{
    partial class TemplatesWindow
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
            this.templatesList = new System.Windows.Forms.ListBox();
            this.commentLbl = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pendingTypeLbl = new System.Windows.Forms.Label();
            this.tpLbl = new System.Windows.Forms.Label();
            this.slLbl = new System.Windows.Forms.Label();
            this.sizeLbl = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.loadBtn = new System.Windows.Forms.Button();
            this.removeBtn = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.beAtLbl = new System.Windows.Forms.Label();
            this.beToLbl = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tsStartLbl = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.tsStopLbl = new System.Windows.Forms.Label();
            this.tpHeader = new System.Windows.Forms.Label();
            this.slHeader = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ocoHeader = new System.Windows.Forms.Label();
            this.ocoLbl = new System.Windows.Forms.Label();
            this.distanceHeader = new System.Windows.Forms.Label();
            this.distanceLbl = new System.Windows.Forms.Label();
            this.sizeHeader = new System.Windows.Forms.Label();
            this.nameLbl = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // commentLbl
            // 
            this.commentLbl.AutoSize = true;
            this.commentLbl.ForeColor = System.Drawing.Color.DarkGreen;
            this.commentLbl.Location = new System.Drawing.Point(141, 108);
            this.commentLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.commentLbl.Name = "commentLbl";
            this.commentLbl.Size = new System.Drawing.Size(41, 13);
            this.commentLbl.TabIndex = 48;
            this.commentLbl.Text = "label11";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(7, 108);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(127, 21);
            this.label6.TabIndex = 47;
            this.label6.Text = "Comment:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pendingTypeLbl
            // 
            this.pendingTypeLbl.AutoSize = true;
            this.pendingTypeLbl.ForeColor = System.Drawing.Color.DarkGreen;
            this.pendingTypeLbl.Location = new System.Drawing.Point(141, 29);
            this.pendingTypeLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.pendingTypeLbl.Name = "pendingTypeLbl";
            this.pendingTypeLbl.Size = new System.Drawing.Size(41, 13);
            this.pendingTypeLbl.TabIndex = 46;
            this.pendingTypeLbl.Text = "label26";
            // 
            // tpLbl
            // 
            this.tpLbl.AutoSize = true;
            this.tpLbl.ForeColor = System.Drawing.Color.DarkGreen;
            this.tpLbl.Location = new System.Drawing.Point(141, 81);
            this.tpLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tpLbl.Name = "tpLbl";
            this.tpLbl.Size = new System.Drawing.Size(41, 13);
            this.tpLbl.TabIndex = 45;
            this.tpLbl.Text = "label25";
            // 
            // slLbl
            // 
            this.slLbl.AutoSize = true;
            this.slLbl.ForeColor = System.Drawing.Color.DarkGreen;
            this.slLbl.Location = new System.Drawing.Point(141, 53);
            this.slLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.slLbl.Name = "slLbl";
            this.slLbl.Size = new System.Drawing.Size(41, 13);
            this.slLbl.TabIndex = 44;
            this.slLbl.Text = "label24";
            // 
            // sizeLbl
            // 
            this.sizeLbl.AutoSize = true;
            this.sizeLbl.ForeColor = System.Drawing.Color.DarkGreen;
            this.sizeLbl.Location = new System.Drawing.Point(141, 25);
            this.sizeLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.sizeLbl.Name = "sizeLbl";
            this.sizeLbl.Size = new System.Drawing.Size(47, 13);
            this.sizeLbl.TabIndex = 43;
            this.sizeLbl.Text = "0.01 lots";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(7, 29);
            this.label22.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(127, 21);
            this.label22.TabIndex = 42;
            this.label22.Text = "Type:";
            this.label22.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // loadBtn
            // 
            this.loadBtn.Location = new System.Drawing.Point(439, 548);
            this.loadBtn.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.loadBtn.Name = "loadBtn";
            this.loadBtn.Size = new System.Drawing.Size(105, 29);
            this.loadBtn.TabIndex = 2;
            this.loadBtn.Text = "Load";
            this.loadBtn.UseVisualStyleBackColor = true;
            this.loadBtn.Click += new System.EventHandler(this.loadBtn_Click);
            // 
            // removeBtn
            // 
            this.removeBtn.ForeColor = System.Drawing.Color.Crimson;
            this.removeBtn.Location = new System.Drawing.Point(14, 549);
            this.removeBtn.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.removeBtn.Name = "removeBtn";
            this.removeBtn.Size = new System.Drawing.Size(105, 29);
            this.removeBtn.TabIndex = 1;
            this.removeBtn.Text = "Remove";
            this.removeBtn.UseVisualStyleBackColor = true;
            this.removeBtn.Click += new System.EventHandler(this.removeBtn_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.beAtLbl);
            this.groupBox2.Controls.Add(this.beToLbl);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Location = new System.Drawing.Point(210, 440);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox2.Size = new System.Drawing.Size(334, 89);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Auto Break/Even";
            // 
            // beAtLbl
            // 
            this.beAtLbl.AutoSize = true;
            this.beAtLbl.ForeColor = System.Drawing.Color.DarkGreen;
            this.beAtLbl.Location = new System.Drawing.Point(142, 30);
            this.beAtLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.beAtLbl.Name = "beAtLbl";
            this.beAtLbl.Size = new System.Drawing.Size(63, 13);
            this.beAtLbl.TabIndex = 19;
            this.beAtLbl.Text = "pips in profit";
            // 
            // beToLbl
            // 
            this.beToLbl.AutoSize = true;
            this.beToLbl.ForeColor = System.Drawing.Color.DarkGreen;
            this.beToLbl.Location = new System.Drawing.Point(141, 58);
            this.beToLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.beToLbl.Name = "beToLbl";
            this.beToLbl.Size = new System.Drawing.Size(64, 13);
            this.beToLbl.TabIndex = 18;
            this.beToLbl.Text = "pips of profit";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(7, 30);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(127, 15);
            this.label19.TabIndex = 17;
            this.label19.Text = "When order is";
            this.label19.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(7, 58);
            this.label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(127, 15);
            this.label20.TabIndex = 16;
            this.label20.Text = "move SL to";
            this.label20.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.tsStartLbl);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.tsStopLbl);
            this.groupBox1.Location = new System.Drawing.Point(210, 344);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox1.Size = new System.Drawing.Size(335, 89);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Trailing Stop";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(7, 32);
            this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(127, 21);
            this.label15.TabIndex = 43;
            this.label15.Text = "Ttrail stop at";
            this.label15.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tsStartLbl
            // 
            this.tsStartLbl.AutoSize = true;
            this.tsStartLbl.ForeColor = System.Drawing.Color.DarkGreen;
            this.tsStartLbl.Location = new System.Drawing.Point(141, 60);
            this.tsStartLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tsStartLbl.Name = "tsStartLbl";
            this.tsStartLbl.Size = new System.Drawing.Size(63, 13);
            this.tsStartLbl.TabIndex = 46;
            this.tsStartLbl.Text = "pips in profit";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(7, 60);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(127, 21);
            this.label14.TabIndex = 44;
            this.label14.Text = "when order is";
            this.label14.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tsStopLbl
            // 
            this.tsStopLbl.AutoSize = true;
            this.tsStopLbl.ForeColor = System.Drawing.Color.DarkGreen;
            this.tsStopLbl.Location = new System.Drawing.Point(141, 32);
            this.tsStopLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tsStopLbl.Name = "tsStopLbl";
            this.tsStopLbl.Size = new System.Drawing.Size(26, 13);
            this.tsStopLbl.TabIndex = 45;
            this.tsStopLbl.Text = "pips";
            // 
            // tpHeader
            // 
            this.tpHeader.Location = new System.Drawing.Point(7, 81);
            this.tpHeader.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tpHeader.Name = "tpHeader";
            this.tpHeader.Size = new System.Drawing.Size(127, 21);
            this.tpHeader.TabIndex = 40;
            this.tpHeader.Text = "TP:";
            this.tpHeader.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // slHeader
            // 
            this.slHeader.Location = new System.Drawing.Point(7, 53);
            this.slHeader.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.slHeader.Name = "slHeader";
            this.slHeader.Size = new System.Drawing.Size(127, 21);
            this.slHeader.TabIndex = 39;
            this.slHeader.Text = "SL:";
            this.slHeader.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // templatesList
            // 
            this.templatesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.templatesList.FormattingEnabled = true;
            this.templatesList.ItemHeight = 13;
            this.templatesList.Location = new System.Drawing.Point(0, 0);
            this.templatesList.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.templatesList.Name = "templatesList";
            this.templatesList.Size = new System.Drawing.Size(189, 515);
            this.templatesList.TabIndex = 0;
            this.templatesList.SelectedIndexChanged += new System.EventHandler(this.templatesList_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ocoHeader);
            this.groupBox3.Controls.Add(this.ocoLbl);
            this.groupBox3.Controls.Add(this.distanceHeader);
            this.groupBox3.Controls.Add(this.distanceLbl);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.pendingTypeLbl);
            this.groupBox3.Location = new System.Drawing.Point(210, 211);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox3.Size = new System.Drawing.Size(335, 126);
            this.groupBox3.TabIndex = 49;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Pending Order";
            // 
            // ocoHeader
            // 
            this.ocoHeader.Location = new System.Drawing.Point(7, 89);
            this.ocoHeader.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ocoHeader.Name = "ocoHeader";
            this.ocoHeader.Size = new System.Drawing.Size(127, 21);
            this.ocoHeader.TabIndex = 49;
            this.ocoHeader.Text = "One-close-other:";
            this.ocoHeader.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ocoLbl
            // 
            this.ocoLbl.AutoSize = true;
            this.ocoLbl.ForeColor = System.Drawing.Color.DarkGreen;
            this.ocoLbl.Location = new System.Drawing.Point(141, 89);
            this.ocoLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ocoLbl.Name = "ocoLbl";
            this.ocoLbl.Size = new System.Drawing.Size(41, 13);
            this.ocoLbl.TabIndex = 50;
            this.ocoLbl.Text = "label26";
            // 
            // distanceHeader
            // 
            this.distanceHeader.Location = new System.Drawing.Point(7, 59);
            this.distanceHeader.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.distanceHeader.Name = "distanceHeader";
            this.distanceHeader.Size = new System.Drawing.Size(127, 21);
            this.distanceHeader.TabIndex = 47;
            this.distanceHeader.Text = "Distance:";
            this.distanceHeader.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // distanceLbl
            // 
            this.distanceLbl.AutoSize = true;
            this.distanceLbl.ForeColor = System.Drawing.Color.DarkGreen;
            this.distanceLbl.Location = new System.Drawing.Point(141, 59);
            this.distanceLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.distanceLbl.Name = "distanceLbl";
            this.distanceLbl.Size = new System.Drawing.Size(41, 13);
            this.distanceLbl.TabIndex = 48;
            this.distanceLbl.Text = "label26";
            // 
            // sizeHeader
            // 
            this.sizeHeader.Location = new System.Drawing.Point(7, 25);
            this.sizeHeader.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.sizeHeader.Name = "sizeHeader";
            this.sizeHeader.Size = new System.Drawing.Size(127, 21);
            this.sizeHeader.TabIndex = 50;
            this.sizeHeader.Text = "Size:";
            this.sizeHeader.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // nameLbl
            // 
            this.nameLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.nameLbl.Location = new System.Drawing.Point(210, 27);
            this.nameLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.nameLbl.Name = "nameLbl";
            this.nameLbl.Size = new System.Drawing.Size(334, 15);
            this.nameLbl.TabIndex = 51;
            this.nameLbl.Text = "Template Name";
            this.nameLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.commentLbl);
            this.groupBox4.Controls.Add(this.sizeLbl);
            this.groupBox4.Controls.Add(this.sizeHeader);
            this.groupBox4.Controls.Add(this.tpLbl);
            this.groupBox4.Controls.Add(this.slLbl);
            this.groupBox4.Controls.Add(this.tpHeader);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.slHeader);
            this.groupBox4.Location = new System.Drawing.Point(210, 57);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox4.Size = new System.Drawing.Size(335, 148);
            this.groupBox4.TabIndex = 52;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Common";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.templatesList);
            this.panel1.Location = new System.Drawing.Point(14, 14);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(189, 515);
            this.panel1.TabIndex = 53;
            // 
            // TemplatesWindow
            // 
            this.AcceptButton = this.loadBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(559, 592);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.nameLbl);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.removeBtn);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.loadBtn);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TemplatesWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Load Order from Template";
            this.Load += new System.EventHandler(this.TemplatesWindow_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox templatesList;
        private System.Windows.Forms.Label tpHeader;
        private System.Windows.Forms.Label slHeader;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label tsStartLbl;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label tsStopLbl;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button loadBtn;
        private System.Windows.Forms.Button removeBtn;
        private System.Windows.Forms.Label beAtLbl;
        private System.Windows.Forms.Label beToLbl;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label pendingTypeLbl;
        private System.Windows.Forms.Label tpLbl;
        private System.Windows.Forms.Label slLbl;
        private System.Windows.Forms.Label sizeLbl;
        private System.Windows.Forms.Label commentLbl;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label ocoHeader;
        private System.Windows.Forms.Label ocoLbl;
        private System.Windows.Forms.Label distanceHeader;
        private System.Windows.Forms.Label distanceLbl;
        private System.Windows.Forms.Label sizeHeader;
        private System.Windows.Forms.Label nameLbl;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Panel panel1;
    }
}
