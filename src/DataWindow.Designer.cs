namespace ForexSimulatorMT5 {
    partial class DataWindow {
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            groupBox1 = new System.Windows.Forms.GroupBox();
            panel3 = new System.Windows.Forms.Panel();
            dataGridView = new System.Windows.Forms.DataGridView();
            sel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            downData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            update = new System.Windows.Forms.DataGridViewLinkColumn();
            download = new System.Windows.Forms.DataGridViewLinkColumn();
            delete = new System.Windows.Forms.DataGridViewLinkColumn();
            panel4 = new System.Windows.Forms.Panel();
            label1 = new System.Windows.Forms.Label();
            browseBtn = new System.Windows.Forms.Button();
            folderBox = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            providerBox = new System.Windows.Forms.ComboBox();
            panel2 = new System.Windows.Forms.Panel();
            selectBtn = new System.Windows.Forms.Button();
            updateSelBtn = new System.Windows.Forms.Button();
            downloadSelBtn = new System.Windows.Forms.Button();
            clearSelBtn = new System.Windows.Forms.Button();
            folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            panel1 = new System.Windows.Forms.Panel();
            closeBtn = new System.Windows.Forms.Button();
            groupBox1.SuspendLayout();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
            panel4.SuspendLayout();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(panel3);
            groupBox1.Controls.Add(panel4);
            groupBox1.Controls.Add(panel2);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox1.Location = new System.Drawing.Point(12, 12);
            groupBox1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupBox1.Size = new System.Drawing.Size(924, 509);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            // 
            // panel3
            // 
            panel3.Controls.Add(dataGridView);
            panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            panel3.Location = new System.Drawing.Point(4, 128);
            panel3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(916, 325);
            panel3.TabIndex = 13;
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { sel, symbol, downData, update, download, delete });
            dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridView.Location = new System.Drawing.Point(0, 0);
            dataGridView.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.RowHeadersVisible = false;
            dataGridView.Size = new System.Drawing.Size(916, 325);
            dataGridView.TabIndex = 0;
            dataGridView.TabStop = false;
            dataGridView.VirtualMode = true;
            dataGridView.CellContentClick += dataGridView_CellContentClick;
            dataGridView.CellMouseUp += dataGridView_CellMouseUp;
            dataGridView.CellValueChanged += dataGridView_CellValueChanged;
            dataGridView.CellValueNeeded += dataGridView_CellValueNeeded;
            dataGridView.SelectionChanged += dataGridView_SelectionChanged;
            // 
            // sel
            // 
            sel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            sel.HeaderText = "";
            sel.MinimumWidth = 25;
            sel.Name = "sel";
            sel.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            sel.Width = 25;
            // 
            // symbol
            // 
            symbol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            symbol.HeaderText = "Symbol";
            symbol.MinimumWidth = 200;
            symbol.Name = "symbol";
            symbol.ReadOnly = true;
            symbol.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            symbol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            symbol.Width = 200;
            // 
            // downData
            // 
            downData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            downData.HeaderText = "Downloaded Range of Data";
            downData.MinimumWidth = 170;
            downData.Name = "downData";
            downData.ReadOnly = true;
            downData.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            downData.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // update
            // 
            update.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            update.DefaultCellStyle = dataGridViewCellStyle2;
            update.HeaderText = "Update";
            update.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            update.MinimumWidth = 70;
            update.Name = "update";
            update.ReadOnly = true;
            update.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            update.ToolTipText = "Download only recent data";
            update.TrackVisitedState = false;
            update.VisitedLinkColor = System.Drawing.Color.Blue;
            update.Width = 70;
            // 
            // download
            // 
            download.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            download.DefaultCellStyle = dataGridViewCellStyle3;
            download.HeaderText = "Download";
            download.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            download.MinimumWidth = 80;
            download.Name = "download";
            download.ReadOnly = true;
            download.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            download.ToolTipText = "Download custom range of data";
            download.TrackVisitedState = false;
            download.VisitedLinkColor = System.Drawing.Color.Blue;
            download.Width = 80;
            // 
            // delete
            // 
            delete.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            delete.DefaultCellStyle = dataGridViewCellStyle4;
            delete.HeaderText = "Clear";
            delete.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            delete.LinkColor = System.Drawing.Color.Crimson;
            delete.MinimumWidth = 60;
            delete.Name = "delete";
            delete.ReadOnly = true;
            delete.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            delete.ToolTipText = "Delete data";
            delete.TrackVisitedState = false;
            delete.VisitedLinkColor = System.Drawing.Color.Red;
            delete.Width = 60;
            // 
            // panel4
            // 
            panel4.Controls.Add(label1);
            panel4.Controls.Add(browseBtn);
            panel4.Controls.Add(folderBox);
            panel4.Controls.Add(label2);
            panel4.Controls.Add(providerBox);
            panel4.Dock = System.Windows.Forms.DockStyle.Top;
            panel4.Location = new System.Drawing.Point(4, 16);
            panel4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(916, 112);
            panel4.TabIndex = 12;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ForeColor = System.Drawing.Color.Black;
            label1.Location = new System.Drawing.Point(21, 28);
            label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(62, 13);
            label1.TabIndex = 4;
            label1.Text = "Data folder:";
            // 
            // browseBtn
            // 
            browseBtn.Location = new System.Drawing.Point(777, 21);
            browseBtn.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            browseBtn.Name = "browseBtn";
            browseBtn.Size = new System.Drawing.Size(127, 29);
            browseBtn.TabIndex = 1;
            browseBtn.Text = "Change Folder";
            browseBtn.UseVisualStyleBackColor = true;
            browseBtn.Click += browseBtn_Click;
            // 
            // folderBox
            // 
            folderBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            folderBox.Location = new System.Drawing.Point(98, 24);
            folderBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            folderBox.Name = "folderBox";
            folderBox.ReadOnly = true;
            folderBox.Size = new System.Drawing.Size(671, 20);
            folderBox.TabIndex = 0;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(7, 68);
            label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(74, 13);
            label2.TabIndex = 5;
            label2.Text = "Data provider:";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // providerBox
            // 
            providerBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            providerBox.FormattingEnabled = true;
            providerBox.Location = new System.Drawing.Point(98, 65);
            providerBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            providerBox.Name = "providerBox";
            providerBox.Size = new System.Drawing.Size(230, 21);
            providerBox.TabIndex = 2;
            providerBox.SelectedIndexChanged += providerBox_SelectedIndexChanged;
            // 
            // panel2
            // 
            panel2.Controls.Add(selectBtn);
            panel2.Controls.Add(updateSelBtn);
            panel2.Controls.Add(downloadSelBtn);
            panel2.Controls.Add(clearSelBtn);
            panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel2.Location = new System.Drawing.Point(4, 453);
            panel2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(916, 53);
            panel2.TabIndex = 11;
            // 
            // selectBtn
            // 
            selectBtn.Location = new System.Drawing.Point(4, 14);
            selectBtn.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            selectBtn.Name = "selectBtn";
            selectBtn.Size = new System.Drawing.Size(175, 29);
            selectBtn.TabIndex = 3;
            selectBtn.Text = "Select/Deselect All";
            selectBtn.UseVisualStyleBackColor = true;
            selectBtn.Click += selectBtn_Click;
            // 
            // updateSelBtn
            // 
            updateSelBtn.Location = new System.Drawing.Point(284, 14);
            updateSelBtn.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            updateSelBtn.Name = "updateSelBtn";
            updateSelBtn.Size = new System.Drawing.Size(175, 29);
            updateSelBtn.TabIndex = 4;
            updateSelBtn.Text = "Update All Selected";
            updateSelBtn.UseVisualStyleBackColor = true;
            updateSelBtn.Click += updateSelBtn_Click;
            // 
            // downloadSelBtn
            // 
            downloadSelBtn.Location = new System.Drawing.Point(465, 14);
            downloadSelBtn.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            downloadSelBtn.Name = "downloadSelBtn";
            downloadSelBtn.Size = new System.Drawing.Size(175, 29);
            downloadSelBtn.TabIndex = 5;
            downloadSelBtn.Text = "Download All Selected";
            downloadSelBtn.UseVisualStyleBackColor = true;
            downloadSelBtn.Click += downloadSelBtn_Click;
            // 
            // clearSelBtn
            // 
            clearSelBtn.ForeColor = System.Drawing.Color.Crimson;
            clearSelBtn.Location = new System.Drawing.Point(737, 14);
            clearSelBtn.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            clearSelBtn.Name = "clearSelBtn";
            clearSelBtn.Size = new System.Drawing.Size(175, 29);
            clearSelBtn.TabIndex = 6;
            clearSelBtn.Text = "Clear All Selected";
            clearSelBtn.UseVisualStyleBackColor = true;
            clearSelBtn.Click += clearSelBtn_Click;
            // 
            // panel1
            // 
            panel1.Controls.Add(closeBtn);
            panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(12, 521);
            panel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(924, 68);
            panel1.TabIndex = 1;
            // 
            // closeBtn
            // 
            closeBtn.Location = new System.Drawing.Point(380, 25);
            closeBtn.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            closeBtn.Name = "closeBtn";
            closeBtn.Size = new System.Drawing.Size(175, 29);
            closeBtn.TabIndex = 0;
            closeBtn.Text = "Close";
            closeBtn.UseVisualStyleBackColor = true;
            closeBtn.Click += closeBtn_Click;
            // 
            // DataWindow
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(948, 601);
            Controls.Add(groupBox1);
            Controls.Add(panel1);
            DoubleBuffered = true;
            ForeColor = System.Drawing.Color.Black;
            Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            MaximizeBox = false;
            MinimumSize = new System.Drawing.Size(964, 456);
            Name = "DataWindow";
            Padding = new System.Windows.Forms.Padding(12);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Data Center";
            Load += DataWindow_Load;
            groupBox1.ResumeLayout(false);
            panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            panel2.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Button browseBtn;
        private System.Windows.Forms.FolderBrowserDialog folderBrowser;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox providerBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button clearSelBtn;
        private System.Windows.Forms.Button downloadSelBtn;
        private System.Windows.Forms.Button updateSelBtn;
        private System.Windows.Forms.Button selectBtn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn sel;
        private System.Windows.Forms.DataGridViewTextBoxColumn symbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn downData;
        private System.Windows.Forms.DataGridViewLinkColumn update;
        private System.Windows.Forms.DataGridViewLinkColumn download;
        private System.Windows.Forms.DataGridViewLinkColumn delete;
        private System.Windows.Forms.TextBox folderBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
    }
}
