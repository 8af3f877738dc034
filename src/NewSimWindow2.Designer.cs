namespace ForexSimulatorMT5
{
    partial class NewSimWindow2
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
            settingsGroup = new GroupBox();
            providerLbl = new Label();
            providerBox = new ComboBox();
            currencyLbl = new Label();
            currencyBox = new ComboBox();
            balanceLbl = new Label();
            balanceBox = new NumericUpDown();
            leverageLbl = new Label();
            leverageBox = new NumericUpDown();
            commissionLbl = new Label();
            commissionBox = new NumericUpDown();
            marginWarningLbl = new Label();
            marginWarningBox = new NumericUpDown();
            startLbl = new Label();
            startDatePicker = new DateTimePicker();
            endLbl = new Label();
            endDatePicker = new DateTimePicker();
            noEndBox = new CheckBox();
            timeZoneLbl = new Label();
            timeZoneBox = new ComboBox();
            lookbackLbl = new Label();
            lookbackBox = new NumericUpDown();
            rewindingBox = new CheckBox();
            symbolsGroup = new GroupBox();
            availableLbl = new Label();
            availableList = new ListBox();
            addBtn = new Button();
            removeBtn = new Button();
            selectedLbl = new Label();
            selectedGrid = new DataGridView();
            symbolCol = new DataGridViewTextBoxColumn();
            rangeCol = new DataGridViewTextBoxColumn();
            spreadTypeCol = new DataGridViewComboBoxColumn();
            spreadPointsCol = new DataGridViewTextBoxColumn();
            backBtn = new Button();
            startBtn = new Button();
            settingsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)balanceBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)leverageBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)commissionBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)marginWarningBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lookbackBox).BeginInit();
            symbolsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)selectedGrid).BeginInit();
            SuspendLayout();
            // 
            // settingsGroup
            // 
            settingsGroup.Controls.Add(providerLbl);
            settingsGroup.Controls.Add(providerBox);
            settingsGroup.Controls.Add(currencyLbl);
            settingsGroup.Controls.Add(currencyBox);
            settingsGroup.Controls.Add(balanceLbl);
            settingsGroup.Controls.Add(balanceBox);
            settingsGroup.Controls.Add(leverageLbl);
            settingsGroup.Controls.Add(leverageBox);
            settingsGroup.Controls.Add(commissionLbl);
            settingsGroup.Controls.Add(commissionBox);
            settingsGroup.Controls.Add(marginWarningLbl);
            settingsGroup.Controls.Add(marginWarningBox);
            settingsGroup.Controls.Add(startLbl);
            settingsGroup.Controls.Add(startDatePicker);
            settingsGroup.Controls.Add(endLbl);
            settingsGroup.Controls.Add(endDatePicker);
            settingsGroup.Controls.Add(noEndBox);
            settingsGroup.Controls.Add(timeZoneLbl);
            settingsGroup.Controls.Add(timeZoneBox);
            settingsGroup.Controls.Add(lookbackLbl);
            settingsGroup.Controls.Add(lookbackBox);
            settingsGroup.Controls.Add(rewindingBox);
            settingsGroup.Location = new Point(12, 12);
            settingsGroup.Name = "settingsGroup";
            settingsGroup.Size = new Size(340, 420);
            settingsGroup.TabIndex = 0;
            settingsGroup.TabStop = false;
            settingsGroup.Text = "Simulation settings";
            // 
            // providerLbl
            // 
            providerLbl.AutoSize = true;
            providerLbl.Location = new Point(12, 29);
            providerLbl.Name = "providerLbl";
            providerLbl.Size = new Size(87, 15);
            providerLbl.Text = "Data provider:";
            // 
            // providerBox
            // 
            providerBox.DropDownStyle = ComboBoxStyle.DropDownList;
            providerBox.Location = new Point(170, 25);
            providerBox.Name = "providerBox";
            providerBox.Size = new Size(155, 23);
            providerBox.TabIndex = 0;
            providerBox.SelectedIndexChanged += providerBox_SelectedIndexChanged;
            // 
            // currencyLbl
            // 
            currencyLbl.AutoSize = true;
            currencyLbl.Location = new Point(12, 61);
            currencyLbl.Name = "currencyLbl";
            currencyLbl.Size = new Size(104, 15);
            currencyLbl.Text = "Account currency:";
            // 
            // currencyBox
            // 
            currencyBox.DropDownStyle = ComboBoxStyle.DropDownList;
            currencyBox.Location = new Point(170, 57);
            currencyBox.Name = "currencyBox";
            currencyBox.Size = new Size(155, 23);
            currencyBox.TabIndex = 1;
            // 
            // balanceLbl
            // 
            balanceLbl.AutoSize = true;
            balanceLbl.Location = new Point(12, 93);
            balanceLbl.Name = "balanceLbl";
            balanceLbl.Size = new Size(100, 15);
            balanceLbl.Text = "Starting balance:";
            // 
            // balanceBox
            // 
            balanceBox.Location = new Point(170, 89);
            balanceBox.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            balanceBox.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            balanceBox.Name = "balanceBox";
            balanceBox.Size = new Size(155, 23);
            balanceBox.TabIndex = 2;
            balanceBox.ThousandsSeparator = true;
            balanceBox.Value = new decimal(new int[] { 10000, 0, 0, 0 });
            // 
            // leverageLbl
            // 
            leverageLbl.AutoSize = true;
            leverageLbl.Location = new Point(12, 125);
            leverageLbl.Name = "leverageLbl";
            leverageLbl.Size = new Size(70, 15);
            leverageLbl.Text = "Leverage 1:";
            // 
            // leverageBox
            // 
            leverageBox.Location = new Point(170, 121);
            leverageBox.Maximum = new decimal(new int[] { 3000, 0, 0, 0 });
            leverageBox.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            leverageBox.Name = "leverageBox";
            leverageBox.Size = new Size(155, 23);
            leverageBox.TabIndex = 3;
            leverageBox.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // commissionLbl
            // 
            commissionLbl.AutoSize = true;
            commissionLbl.Location = new Point(12, 157);
            commissionLbl.Name = "commissionLbl";
            commissionLbl.Size = new Size(119, 15);
            commissionLbl.Text = "Commission per lot:";
            // 
            // commissionBox
            // 
            commissionBox.DecimalPlaces = 2;
            commissionBox.Location = new Point(170, 153);
            commissionBox.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            commissionBox.Name = "commissionBox";
            commissionBox.Size = new Size(155, 23);
            commissionBox.TabIndex = 4;
            // 
            // marginWarningLbl
            // 
            marginWarningLbl.AutoSize = true;
            marginWarningLbl.Location = new Point(12, 189);
            marginWarningLbl.Name = "marginWarningLbl";
            marginWarningLbl.Size = new Size(139, 15);
            marginWarningLbl.Text = "Margin warning level %:";
            // 
            // marginWarningBox
            // 
            marginWarningBox.DecimalPlaces = 1;
            marginWarningBox.Location = new Point(170, 185);
            marginWarningBox.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            marginWarningBox.Name = "marginWarningBox";
            marginWarningBox.Size = new Size(155, 23);
            marginWarningBox.TabIndex = 5;
            marginWarningBox.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // startLbl
            // 
            startLbl.AutoSize = true;
            startLbl.Location = new Point(12, 221);
            startLbl.Name = "startLbl";
            startLbl.Size = new Size(60, 15);
            startLbl.Text = "Start date:";
            // 
            // startDatePicker
            // 
            startDatePicker.CustomFormat = "dd.MM.yyyy";
            startDatePicker.Format = DateTimePickerFormat.Custom;
            startDatePicker.Location = new Point(170, 217);
            startDatePicker.Name = "startDatePicker";
            startDatePicker.Size = new Size(155, 23);
            startDatePicker.TabIndex = 6;
            // 
            // endLbl
            // 
            endLbl.AutoSize = true;
            endLbl.Location = new Point(12, 253);
            endLbl.Name = "endLbl";
            endLbl.Size = new Size(56, 15);
            endLbl.Text = "End date:";
            // 
            // endDatePicker
            // 
            endDatePicker.CustomFormat = "dd.MM.yyyy";
            endDatePicker.Format = DateTimePickerFormat.Custom;
            endDatePicker.Location = new Point(170, 249);
            endDatePicker.Name = "endDatePicker";
            endDatePicker.Size = new Size(155, 23);
            endDatePicker.TabIndex = 7;
            // 
            // noEndBox
            // 
            noEndBox.AutoSize = true;
            noEndBox.Location = new Point(90, 252);
            noEndBox.Name = "noEndBox";
            noEndBox.Size = new Size(63, 19);
            noEndBox.TabIndex = 8;
            noEndBox.Text = "No end";
            noEndBox.UseVisualStyleBackColor = true;
            noEndBox.CheckedChanged += noEndBox_CheckedChanged;
            // 
            // timeZoneLbl
            // 
            timeZoneLbl.AutoSize = true;
            timeZoneLbl.Location = new Point(12, 285);
            timeZoneLbl.Name = "timeZoneLbl";
            timeZoneLbl.Size = new Size(65, 15);
            timeZoneLbl.Text = "Time zone:";
            // 
            // timeZoneBox
            // 
            timeZoneBox.DropDownStyle = ComboBoxStyle.DropDownList;
            timeZoneBox.DropDownWidth = 420;
            timeZoneBox.Location = new Point(12, 305);
            timeZoneBox.Name = "timeZoneBox";
            timeZoneBox.Size = new Size(313, 23);
            timeZoneBox.TabIndex = 9;
            // 
            // lookbackLbl
            // 
            lookbackLbl.AutoSize = true;
            lookbackLbl.Location = new Point(12, 345);
            lookbackLbl.Name = "lookbackLbl";
            lookbackLbl.Size = new Size(128, 15);
            lookbackLbl.Text = "Chart lookback (days):";
            // 
            // lookbackBox
            // 
            lookbackBox.Location = new Point(170, 341);
            lookbackBox.Maximum = new decimal(new int[] { 3650, 0, 0, 0 });
            lookbackBox.Minimum = new decimal(new int[] { 31, 0, 0, 0 });
            lookbackBox.Name = "lookbackBox";
            lookbackBox.Size = new Size(155, 23);
            lookbackBox.TabIndex = 10;
            lookbackBox.Value = new decimal(new int[] { 31, 0, 0, 0 });
            // 
            // rewindingBox
            // 
            rewindingBox.AutoSize = true;
            rewindingBox.Checked = true;
            rewindingBox.CheckState = CheckState.Checked;
            rewindingBox.Location = new Point(12, 380);
            rewindingBox.Name = "rewindingBox";
            rewindingBox.Size = new Size(260, 19);
            rewindingBox.TabIndex = 11;
            rewindingBox.Text = "Enable rewinding (previous bar, restart)";
            rewindingBox.UseVisualStyleBackColor = true;
            // 
            // symbolsGroup
            // 
            symbolsGroup.Controls.Add(availableLbl);
            symbolsGroup.Controls.Add(availableList);
            symbolsGroup.Controls.Add(addBtn);
            symbolsGroup.Controls.Add(removeBtn);
            symbolsGroup.Controls.Add(selectedLbl);
            symbolsGroup.Controls.Add(selectedGrid);
            symbolsGroup.Location = new Point(364, 12);
            symbolsGroup.Name = "symbolsGroup";
            symbolsGroup.Size = new Size(460, 420);
            symbolsGroup.TabIndex = 1;
            symbolsGroup.TabStop = false;
            symbolsGroup.Text = "Symbols";
            // 
            // availableLbl
            // 
            availableLbl.AutoSize = true;
            availableLbl.Location = new Point(12, 22);
            availableLbl.Name = "availableLbl";
            availableLbl.Size = new Size(179, 15);
            availableLbl.Text = "Downloaded symbols (data range):";
            // 
            // availableList
            // 
            availableList.IntegralHeight = false;
            availableList.Location = new Point(12, 42);
            availableList.Name = "availableList";
            availableList.Size = new Size(340, 140);
            availableList.TabIndex = 0;
            availableList.DoubleClick += addBtn_Click;
            // 
            // addBtn
            // 
            addBtn.Location = new Point(362, 42);
            addBtn.Name = "addBtn";
            addBtn.Size = new Size(86, 28);
            addBtn.TabIndex = 1;
            addBtn.Text = "Add";
            addBtn.UseVisualStyleBackColor = true;
            addBtn.Click += addBtn_Click;
            // 
            // removeBtn
            // 
            removeBtn.Location = new Point(362, 216);
            removeBtn.Name = "removeBtn";
            removeBtn.Size = new Size(86, 28);
            removeBtn.TabIndex = 3;
            removeBtn.Text = "Remove";
            removeBtn.UseVisualStyleBackColor = true;
            removeBtn.Click += removeBtn_Click;
            // 
            // selectedLbl
            // 
            selectedLbl.AutoSize = true;
            selectedLbl.Location = new Point(12, 196);
            selectedLbl.Name = "selectedLbl";
            selectedLbl.Size = new Size(230, 15);
            selectedLbl.Text = "Symbols to simulate (in the order added):";
            // 
            // selectedGrid
            // 
            selectedGrid.AllowUserToAddRows = false;
            selectedGrid.AllowUserToDeleteRows = false;
            selectedGrid.AllowUserToResizeRows = false;
            selectedGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            selectedGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            selectedGrid.Columns.AddRange(new DataGridViewColumn[] { symbolCol, rangeCol, spreadTypeCol, spreadPointsCol });
            selectedGrid.Location = new Point(12, 216);
            selectedGrid.MultiSelect = false;
            selectedGrid.Name = "selectedGrid";
            selectedGrid.RowHeadersVisible = false;
            selectedGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            selectedGrid.Size = new Size(340, 190);
            selectedGrid.TabIndex = 2;
            // 
            // symbolCol
            // 
            symbolCol.FillWeight = 20F;
            symbolCol.HeaderText = "Symbol";
            symbolCol.Name = "symbolCol";
            symbolCol.ReadOnly = true;
            // 
            // rangeCol
            // 
            rangeCol.FillWeight = 50F;
            rangeCol.HeaderText = "Data";
            rangeCol.Name = "rangeCol";
            rangeCol.ReadOnly = true;
            // 
            // spreadTypeCol
            // 
            spreadTypeCol.FillWeight = 17F;
            spreadTypeCol.HeaderText = "Spread";
            spreadTypeCol.Items.AddRange(new object[] { "REAL", "FIXED" });
            spreadTypeCol.Name = "spreadTypeCol";
            // 
            // spreadPointsCol
            // 
            spreadPointsCol.FillWeight = 13F;
            spreadPointsCol.HeaderText = "Points";
            spreadPointsCol.Name = "spreadPointsCol";
            // 
            // backBtn
            // 
            backBtn.Location = new Point(12, 444);
            backBtn.Name = "backBtn";
            backBtn.Size = new Size(120, 34);
            backBtn.TabIndex = 3;
            backBtn.Text = "Back";
            backBtn.UseVisualStyleBackColor = true;
            backBtn.Click += backBtn_Click;
            // 
            // startBtn
            // 
            startBtn.Location = new Point(704, 444);
            startBtn.Name = "startBtn";
            startBtn.Size = new Size(120, 34);
            startBtn.TabIndex = 2;
            startBtn.Text = "START";
            startBtn.UseVisualStyleBackColor = true;
            startBtn.Click += startBtn_Click;
            // 
            // NewSimWindow2
            // 
            AcceptButton = startBtn;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            CancelButton = backBtn;
            ClientSize = new Size(836, 490);
            Controls.Add(settingsGroup);
            Controls.Add(symbolsGroup);
            Controls.Add(startBtn);
            Controls.Add(backBtn);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NewSimWindow2";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "New simulation";
            Load += NewSimWindow2_Load;
            settingsGroup.ResumeLayout(false);
            settingsGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)balanceBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)leverageBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)commissionBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)marginWarningBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)lookbackBox).EndInit();
            symbolsGroup.ResumeLayout(false);
            symbolsGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)selectedGrid).EndInit();
            ResumeLayout(false);
        }

        private GroupBox settingsGroup;
        private Label providerLbl;
        private ComboBox providerBox;
        private Label currencyLbl;
        private ComboBox currencyBox;
        private Label balanceLbl;
        private NumericUpDown balanceBox;
        private Label leverageLbl;
        private NumericUpDown leverageBox;
        private Label commissionLbl;
        private NumericUpDown commissionBox;
        private Label marginWarningLbl;
        private NumericUpDown marginWarningBox;
        private Label startLbl;
        private DateTimePicker startDatePicker;
        private Label endLbl;
        private DateTimePicker endDatePicker;
        private CheckBox noEndBox;
        private Label timeZoneLbl;
        private ComboBox timeZoneBox;
        private Label lookbackLbl;
        private NumericUpDown lookbackBox;
        private CheckBox rewindingBox;
        private GroupBox symbolsGroup;
        private Label availableLbl;
        private ListBox availableList;
        private Button addBtn;
        private Button removeBtn;
        private Label selectedLbl;
        private DataGridView selectedGrid;
        private DataGridViewTextBoxColumn symbolCol;
        private DataGridViewTextBoxColumn rangeCol;
        private DataGridViewComboBoxColumn spreadTypeCol;
        private DataGridViewTextBoxColumn spreadPointsCol;
        private Button backBtn;
        private Button startBtn;
    }
}
