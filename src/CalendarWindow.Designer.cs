using ForexSimulatorMT5.model;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace ForexSimulatorMT5 {
    partial class CalendarWindow {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            panel1 = new System.Windows.Forms.Panel();
            nextEventTimeLbl = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            futureEventsBox = new System.Windows.Forms.NumericUpDown();
            label2 = new System.Windows.Forms.Label();
            pastEventsBox = new System.Windows.Forms.NumericUpDown();
            pastEventsLbl = new System.Windows.Forms.Label();
            timeLbl = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            newsGrid = new System.Windows.Forms.DataGridView();
            date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            currency = new System.Windows.Forms.DataGridViewTextBoxColumn();
            impact = new System.Windows.Forms.DataGridViewTextBoxColumn();
            _event = new System.Windows.Forms.DataGridViewTextBoxColumn();
            actual = new System.Windows.Forms.DataGridViewTextBoxColumn();
            forecast = new System.Windows.Forms.DataGridViewTextBoxColumn();
            previous = new System.Windows.Forms.DataGridViewTextBoxColumn();
            panel2 = new System.Windows.Forms.Panel();
            panel4 = new System.Windows.Forms.Panel();
            label4 = new System.Windows.Forms.Label();
            currFilter = new CheckedComboBox();
            lowImpBox = new System.Windows.Forms.CheckBox();
            medImpBox = new System.Windows.Forms.CheckBox();
            highImpBox = new System.Windows.Forms.CheckBox();
            panel3 = new System.Windows.Forms.Panel();
            panel1.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)futureEventsBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pastEventsBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)newsGrid).BeginInit();
            panel2.SuspendLayout();
            panel4.SuspendLayout();
            panel3.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(nextEventTimeLbl);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(groupBox1);
            panel1.Controls.Add(timeLbl);
            panel1.Controls.Add(label1);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(4, 3);
            panel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            panel1.Name = "panel1";
            panel1.Padding = new System.Windows.Forms.Padding(7);
            panel1.Size = new System.Drawing.Size(786, 80);
            panel1.TabIndex = 0;
            // 
            // nextEventTimeLbl
            // 
            nextEventTimeLbl.AutoSize = true;
            nextEventTimeLbl.ForeColor = System.Drawing.Color.DarkGreen;
            nextEventTimeLbl.Location = new System.Drawing.Point(122, 50);
            nextEventTimeLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            nextEventTimeLbl.Name = "nextEventTimeLbl";
            nextEventTimeLbl.Size = new System.Drawing.Size(10, 13);
            nextEventTimeLbl.TabIndex = 7;
            nextEventTimeLbl.Text = "-";
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(8, 50);
            label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(107, 21);
            label3.TabIndex = 6;
            label3.Text = "To next event:";
            label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(futureEventsBox);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(pastEventsBox);
            groupBox1.Controls.Add(pastEventsLbl);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Right;
            groupBox1.Location = new System.Drawing.Point(406, 7);
            groupBox1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            groupBox1.Size = new System.Drawing.Size(373, 66);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Number of displayed events";
            // 
            // futureEventsBox
            // 
            futureEventsBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            futureEventsBox.Location = new System.Drawing.Point(308, 25);
            futureEventsBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            futureEventsBox.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            futureEventsBox.Name = "futureEventsBox";
            futureEventsBox.Size = new System.Drawing.Size(61, 20);
            futureEventsBox.TabIndex = 1;
            futureEventsBox.Value = new decimal(new int[] { 20, 0, 0, 0 });
            futureEventsBox.ValueChanged += futureEventsBox_ValueChanged;
            // 
            // label2
            // 
            label2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label2.Location = new System.Drawing.Point(186, 25);
            label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(118, 21);
            label2.TabIndex = 5;
            label2.Text = "Future events:";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pastEventsBox
            // 
            pastEventsBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            pastEventsBox.Location = new System.Drawing.Point(114, 27);
            pastEventsBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            pastEventsBox.Name = "pastEventsBox";
            pastEventsBox.Size = new System.Drawing.Size(64, 20);
            pastEventsBox.TabIndex = 0;
            pastEventsBox.Value = new decimal(new int[] { 3, 0, 0, 0 });
            pastEventsBox.ValueChanged += pastEventsBox_ValueChanged;
            // 
            // pastEventsLbl
            // 
            pastEventsLbl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            pastEventsLbl.Location = new System.Drawing.Point(7, 27);
            pastEventsLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            pastEventsLbl.Name = "pastEventsLbl";
            pastEventsLbl.Size = new System.Drawing.Size(100, 21);
            pastEventsLbl.TabIndex = 3;
            pastEventsLbl.Text = "Past events:";
            pastEventsLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // timeLbl
            // 
            timeLbl.AutoSize = true;
            timeLbl.ForeColor = System.Drawing.Color.DarkGreen;
            timeLbl.Location = new System.Drawing.Point(124, 18);
            timeLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            timeLbl.Name = "timeLbl";
            timeLbl.Size = new System.Drawing.Size(10, 13);
            timeLbl.TabIndex = 1;
            timeLbl.Text = "-";
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(8, 18);
            label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(108, 21);
            label1.TabIndex = 0;
            label1.Text = "Current time:";
            label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // newsGrid
            // 
            newsGrid.AllowUserToAddRows = false;
            newsGrid.AllowUserToDeleteRows = false;
            newsGrid.AllowUserToResizeColumns = false;
            newsGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            newsGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            newsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            newsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { date, time, currency, impact, _event, actual, forecast, previous });
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            newsGrid.DefaultCellStyle = dataGridViewCellStyle3;
            newsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            newsGrid.GridColor = System.Drawing.Color.Silver;
            newsGrid.Location = new System.Drawing.Point(0, 0);
            newsGrid.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            newsGrid.MultiSelect = false;
            newsGrid.Name = "newsGrid";
            newsGrid.ReadOnly = true;
            newsGrid.RowHeadersVisible = false;
            newsGrid.Size = new System.Drawing.Size(786, 494);
            newsGrid.TabIndex = 0;
            newsGrid.TabStop = false;
            newsGrid.VirtualMode = true;
            newsGrid.CellValueNeeded += newsGrid_CellValueNeeded;
            newsGrid.SelectionChanged += newsGrid_SelectionChanged;
            // 
            // date
            // 
            date.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            date.HeaderText = "Date";
            date.MinimumWidth = 70;
            date.Name = "date";
            date.ReadOnly = true;
            date.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            date.Width = 70;
            // 
            // time
            // 
            time.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            time.HeaderText = "Time";
            time.MinimumWidth = 45;
            time.Name = "time";
            time.ReadOnly = true;
            time.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            time.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            time.Width = 45;
            // 
            // currency
            // 
            currency.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            currency.HeaderText = "Curr.";
            currency.MinimumWidth = 40;
            currency.Name = "currency";
            currency.ReadOnly = true;
            currency.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            currency.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            currency.Width = 40;
            // 
            // impact
            // 
            impact.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            impact.HeaderText = "Impact";
            impact.MinimumWidth = 45;
            impact.Name = "impact";
            impact.ReadOnly = true;
            impact.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            impact.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            impact.Width = 45;
            // 
            // _event
            // 
            _event.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            _event.HeaderText = "Event";
            _event.Name = "_event";
            _event.ReadOnly = true;
            _event.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            _event.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // actual
            // 
            actual.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            actual.HeaderText = "Actual";
            actual.MinimumWidth = 55;
            actual.Name = "actual";
            actual.ReadOnly = true;
            actual.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            actual.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            actual.Width = 55;
            // 
            // forecast
            // 
            forecast.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            forecast.HeaderText = "Forecast";
            forecast.MinimumWidth = 55;
            forecast.Name = "forecast";
            forecast.ReadOnly = true;
            forecast.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            forecast.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            forecast.Width = 55;
            // 
            // previous
            // 
            previous.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            previous.HeaderText = "Previous";
            previous.MinimumWidth = 55;
            previous.Name = "previous";
            previous.ReadOnly = true;
            previous.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            previous.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            previous.Width = 55;
            // 
            // panel2
            // 
            panel2.Controls.Add(panel4);
            panel2.Controls.Add(lowImpBox);
            panel2.Controls.Add(medImpBox);
            panel2.Controls.Add(highImpBox);
            panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel2.Location = new System.Drawing.Point(4, 577);
            panel2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(786, 40);
            panel2.TabIndex = 1;
            // 
            // panel4
            // 
            panel4.Controls.Add(label4);
            panel4.Controls.Add(currFilter);
            panel4.Dock = System.Windows.Forms.DockStyle.Right;
            panel4.Location = new System.Drawing.Point(487, 0);
            panel4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(299, 40);
            panel4.TabIndex = 3;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(12, 14);
            label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(60, 13);
            label4.TabIndex = 4;
            label4.Text = "Currencies:";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // currFilter
            // 
            currFilter.CheckOnClick = true;
            currFilter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            currFilter.DropDownHeight = 1;
            currFilter.FormattingEnabled = true;
            currFilter.IntegralHeight = false;
            currFilter.Location = new System.Drawing.Point(88, 9);
            currFilter.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            currFilter.Name = "currFilter";
            currFilter.Size = new System.Drawing.Size(193, 21);
            currFilter.TabIndex = 3;
            currFilter.ValueSeparator = ", ";
            currFilter.DropDownClosed += currFilter_DropDownClosed;
            // 
            // lowImpBox
            // 
            lowImpBox.AutoSize = true;
            lowImpBox.Checked = true;
            lowImpBox.CheckState = System.Windows.Forms.CheckState.Checked;
            lowImpBox.Location = new System.Drawing.Point(281, 12);
            lowImpBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            lowImpBox.Name = "lowImpBox";
            lowImpBox.Size = new System.Drawing.Size(80, 17);
            lowImpBox.TabIndex = 2;
            lowImpBox.Text = "Low impact";
            lowImpBox.UseVisualStyleBackColor = true;
            lowImpBox.CheckedChanged += lowImpBox_CheckedChanged;
            // 
            // medImpBox
            // 
            medImpBox.AutoSize = true;
            medImpBox.Checked = true;
            medImpBox.CheckState = System.Windows.Forms.CheckState.Checked;
            medImpBox.Location = new System.Drawing.Point(138, 12);
            medImpBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            medImpBox.Name = "medImpBox";
            medImpBox.Size = new System.Drawing.Size(97, 17);
            medImpBox.TabIndex = 1;
            medImpBox.Text = "Medium impact";
            medImpBox.UseVisualStyleBackColor = true;
            medImpBox.CheckedChanged += medImpBox_CheckedChanged;
            // 
            // highImpBox
            // 
            highImpBox.AutoSize = true;
            highImpBox.Checked = true;
            highImpBox.CheckState = System.Windows.Forms.CheckState.Checked;
            highImpBox.Location = new System.Drawing.Point(12, 12);
            highImpBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            highImpBox.Name = "highImpBox";
            highImpBox.Size = new System.Drawing.Size(82, 17);
            highImpBox.TabIndex = 0;
            highImpBox.Text = "High impact";
            highImpBox.UseVisualStyleBackColor = true;
            highImpBox.CheckedChanged += highImpBox_CheckedChanged;
            // 
            // panel3
            // 
            panel3.Controls.Add(newsGrid);
            panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            panel3.Location = new System.Drawing.Point(4, 83);
            panel3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(786, 494);
            panel3.TabIndex = 3;
            // 
            // CalendarWindow
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(794, 620);
            Controls.Add(panel3);
            Controls.Add(panel2);
            Controls.Add(panel1);
            KeyPreview = true;
            Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            MaximizeBox = false;
            Name = "CalendarWindow";
            Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Economic News";
            FormClosing += CalendarWindow_FormClosing;
            Load += CalendarWindow_Load;
            KeyDown += CalendarWindow_KeyDown;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)futureEventsBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)pastEventsBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)newsGrid).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            panel3.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label timeLbl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView newsGrid;
        private System.Windows.Forms.NumericUpDown pastEventsBox;
        private System.Windows.Forms.Label pastEventsLbl;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown futureEventsBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label nextEventTimeLbl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox lowImpBox;
        private System.Windows.Forms.CheckBox medImpBox;
        private System.Windows.Forms.CheckBox highImpBox;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label4;
        private CheckedComboBox currFilter;
        private System.Windows.Forms.DataGridViewTextBoxColumn date;
        private System.Windows.Forms.DataGridViewTextBoxColumn time;
        private System.Windows.Forms.DataGridViewTextBoxColumn currency;
        private System.Windows.Forms.DataGridViewTextBoxColumn impact;
        private System.Windows.Forms.DataGridViewTextBoxColumn _event;
        private System.Windows.Forms.DataGridViewTextBoxColumn actual;
        private System.Windows.Forms.DataGridViewTextBoxColumn forecast;
        private System.Windows.Forms.DataGridViewTextBoxColumn previous;
        private System.Windows.Forms.Panel panel4;
    }
}
