namespace ForexSimulatorMT5
{
    partial class MainWindow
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
            components = new System.ComponentModel.Container();
            timeLbl = new Label();
            playBtn = new Button();
            prevBarBtn = new Button();
            nextBarBtn = new Button();
            restartBtn = new Button();
            speedLbl = new Label();
            speedSlider = new TrackBar();
            speedValueLbl = new Label();
            symbolBox = new ComboBox();
            tfBox = new ComboBox();
            syncSymbolBtn = new CheckBox();
            syncBtn = new CheckBox();
            openChartBtn = new Button();
            countDownLbl = new Label();
            accountGroup = new GroupBox();
            balanceLbl = new Label();
            equityLbl = new Label();
            marginLbl = new Label();
            freeMarginLbl = new Label();
            profitLbl = new Label();
            pauseOnSlTpBox = new CheckBox();
            pauseOnPendingBox = new CheckBox();
            stateLbl = new Label();
            progressBar = new ProgressBar();
            tradesBtn = new Button();
            calendarBtn = new Button();
            saveBtn = new Button();
            collapseBtn = new Button();
            orderPanel = new Panel();
            playTimer = new System.Windows.Forms.Timer(components);
            saveSimDialog = new SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)speedSlider).BeginInit();
            accountGroup.SuspendLayout();
            SuspendLayout();
            // 
            // timeLbl
            // 
            timeLbl.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            timeLbl.Location = new Point(8, 8);
            timeLbl.Name = "timeLbl";
            timeLbl.Size = new Size(330, 28);
            timeLbl.Text = "--";
            timeLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // playBtn
            // 
            playBtn.Location = new Point(8, 42);
            playBtn.Name = "playBtn";
            playBtn.Size = new Size(80, 32);
            playBtn.TabIndex = 0;
            playBtn.Text = "Play";
            playBtn.UseVisualStyleBackColor = true;
            playBtn.Click += playBtn_Click;
            // 
            // prevBarBtn
            // 
            prevBarBtn.Location = new Point(92, 42);
            prevBarBtn.Name = "prevBarBtn";
            prevBarBtn.Size = new Size(60, 32);
            prevBarBtn.TabIndex = 1;
            prevBarBtn.Text = "< Bar";
            prevBarBtn.UseVisualStyleBackColor = true;
            prevBarBtn.Click += prevBarBtn_Click;
            // 
            // nextBarBtn
            // 
            nextBarBtn.Location = new Point(156, 42);
            nextBarBtn.Name = "nextBarBtn";
            nextBarBtn.Size = new Size(60, 32);
            nextBarBtn.TabIndex = 2;
            nextBarBtn.Text = "Bar >";
            nextBarBtn.UseVisualStyleBackColor = true;
            nextBarBtn.Click += nextBarBtn_Click;
            // 
            // restartBtn
            // 
            restartBtn.Location = new Point(220, 42);
            restartBtn.Name = "restartBtn";
            restartBtn.Size = new Size(118, 32);
            restartBtn.TabIndex = 3;
            restartBtn.Text = "Restart";
            restartBtn.UseVisualStyleBackColor = true;
            restartBtn.Click += restartBtn_Click;
            // 
            // speedLbl
            // 
            speedLbl.AutoSize = true;
            speedLbl.Location = new Point(8, 88);
            speedLbl.Name = "speedLbl";
            speedLbl.Size = new Size(42, 15);
            speedLbl.Text = "Speed:";
            // 
            // speedSlider
            // 
            speedSlider.LargeChange = 1;
            speedSlider.Location = new Point(56, 80);
            speedSlider.Maximum = 14;
            speedSlider.Name = "speedSlider";
            speedSlider.Size = new Size(180, 45);
            speedSlider.TabIndex = 4;
            speedSlider.Value = 5;
            speedSlider.ValueChanged += speedSlider_ValueChanged;
            // 
            // speedValueLbl
            // 
            speedValueLbl.Location = new Point(240, 88);
            speedValueLbl.Name = "speedValueLbl";
            speedValueLbl.Size = new Size(98, 18);
            speedValueLbl.Text = "--";
            // 
            // symbolBox
            // 
            symbolBox.DropDownStyle = ComboBoxStyle.DropDownList;
            symbolBox.Location = new Point(8, 126);
            symbolBox.Name = "symbolBox";
            symbolBox.Size = new Size(100, 23);
            symbolBox.TabIndex = 5;
            symbolBox.SelectedIndexChanged += symbolBox_SelectedIndexChanged;
            // 
            // tfBox
            // 
            tfBox.DropDownStyle = ComboBoxStyle.DropDownList;
            tfBox.Location = new Point(112, 126);
            tfBox.Name = "tfBox";
            tfBox.Size = new Size(70, 23);
            tfBox.TabIndex = 6;
            tfBox.SelectedIndexChanged += tfBox_SelectedIndexChanged;
            // 
            // syncSymbolBtn
            // 
            syncSymbolBtn.Appearance = Appearance.Button;
            syncSymbolBtn.Checked = true;
            syncSymbolBtn.CheckState = CheckState.Checked;
            syncSymbolBtn.Location = new Point(186, 125);
            syncSymbolBtn.Name = "syncSymbolBtn";
            syncSymbolBtn.Size = new Size(74, 25);
            syncSymbolBtn.TabIndex = 7;
            syncSymbolBtn.Text = "Sync sym.";
            syncSymbolBtn.TextAlign = ContentAlignment.MiddleCenter;
            syncSymbolBtn.UseVisualStyleBackColor = true;
            // 
            // syncBtn
            // 
            syncBtn.Appearance = Appearance.Button;
            syncBtn.Checked = true;
            syncBtn.CheckState = CheckState.Checked;
            syncBtn.Location = new Point(264, 125);
            syncBtn.Name = "syncBtn";
            syncBtn.Size = new Size(74, 25);
            syncBtn.TabIndex = 8;
            syncBtn.Text = "Sync TF";
            syncBtn.TextAlign = ContentAlignment.MiddleCenter;
            syncBtn.UseVisualStyleBackColor = true;
            // 
            // openChartBtn
            // 
            openChartBtn.Location = new Point(8, 158);
            openChartBtn.Name = "openChartBtn";
            openChartBtn.Size = new Size(100, 27);
            openChartBtn.TabIndex = 9;
            openChartBtn.Text = "Open chart";
            openChartBtn.UseVisualStyleBackColor = true;
            openChartBtn.Click += openChartBtn_Click;
            // 
            // countDownLbl
            // 
            countDownLbl.Cursor = Cursors.Hand;
            countDownLbl.Location = new Point(112, 163);
            countDownLbl.Name = "countDownLbl";
            countDownLbl.Size = new Size(226, 18);
            countDownLbl.Text = "--";
            countDownLbl.TextAlign = ContentAlignment.MiddleRight;
            countDownLbl.Click += countDownLbl_Click;
            // 
            // accountGroup
            // 
            accountGroup.Controls.Add(balanceLbl);
            accountGroup.Controls.Add(equityLbl);
            accountGroup.Controls.Add(marginLbl);
            accountGroup.Controls.Add(freeMarginLbl);
            accountGroup.Controls.Add(profitLbl);
            accountGroup.Location = new Point(8, 191);
            accountGroup.Name = "accountGroup";
            accountGroup.Size = new Size(330, 128);
            accountGroup.TabStop = false;
            accountGroup.Text = "Account";
            // 
            // balanceLbl
            // 
            balanceLbl.Location = new Point(10, 20);
            balanceLbl.Name = "balanceLbl";
            balanceLbl.Size = new Size(310, 18);
            balanceLbl.Text = "Balance:";
            // 
            // equityLbl
            // 
            equityLbl.Location = new Point(10, 40);
            equityLbl.Name = "equityLbl";
            equityLbl.Size = new Size(310, 18);
            equityLbl.Text = "Equity:";
            // 
            // marginLbl
            // 
            marginLbl.Location = new Point(10, 60);
            marginLbl.Name = "marginLbl";
            marginLbl.Size = new Size(310, 18);
            marginLbl.Text = "Margin:";
            // 
            // freeMarginLbl
            // 
            freeMarginLbl.Location = new Point(10, 80);
            freeMarginLbl.Name = "freeMarginLbl";
            freeMarginLbl.Size = new Size(310, 18);
            freeMarginLbl.Text = "Free margin:";
            // 
            // profitLbl
            // 
            profitLbl.Location = new Point(10, 100);
            profitLbl.Name = "profitLbl";
            profitLbl.Size = new Size(310, 18);
            profitLbl.Text = "Profit:";
            // 
            // pauseOnSlTpBox
            // 
            pauseOnSlTpBox.AutoSize = true;
            pauseOnSlTpBox.Location = new Point(8, 327);
            pauseOnSlTpBox.Name = "pauseOnSlTpBox";
            pauseOnSlTpBox.Size = new Size(113, 19);
            pauseOnSlTpBox.TabIndex = 12;
            pauseOnSlTpBox.Text = "Pause on SL / TP";
            pauseOnSlTpBox.UseVisualStyleBackColor = true;
            pauseOnSlTpBox.CheckedChanged += pauseOnSlTpBox_CheckedChanged;
            // 
            // pauseOnPendingBox
            // 
            pauseOnPendingBox.AutoSize = true;
            pauseOnPendingBox.Location = new Point(170, 327);
            pauseOnPendingBox.Name = "pauseOnPendingBox";
            pauseOnPendingBox.Size = new Size(140, 19);
            pauseOnPendingBox.TabIndex = 13;
            pauseOnPendingBox.Text = "Pause on pending fill";
            pauseOnPendingBox.UseVisualStyleBackColor = true;
            pauseOnPendingBox.CheckedChanged += pauseOnPendingBox_CheckedChanged;
            // 
            // stateLbl
            // 
            stateLbl.ForeColor = Color.DarkRed;
            stateLbl.Location = new Point(8, 351);
            stateLbl.Name = "stateLbl";
            stateLbl.Size = new Size(330, 34);
            stateLbl.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // progressBar
            // 
            progressBar.Location = new Point(8, 358);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(330, 20);
            progressBar.Visible = false;
            // 
            // tradesBtn
            // 
            tradesBtn.Location = new Point(8, 391);
            tradesBtn.Name = "tradesBtn";
            tradesBtn.Size = new Size(80, 30);
            tradesBtn.TabIndex = 14;
            tradesBtn.Text = "Trades";
            tradesBtn.UseVisualStyleBackColor = true;
            tradesBtn.Click += tradesBtn_Click;
            // 
            // calendarBtn
            // 
            calendarBtn.Location = new Point(92, 391);
            calendarBtn.Name = "calendarBtn";
            calendarBtn.Size = new Size(80, 30);
            calendarBtn.TabIndex = 15;
            calendarBtn.Text = "Calendar";
            calendarBtn.UseVisualStyleBackColor = true;
            calendarBtn.Click += calendarBtn_Click;
            // 
            // saveBtn
            // 
            saveBtn.Location = new Point(176, 391);
            saveBtn.Name = "saveBtn";
            saveBtn.Size = new Size(80, 30);
            saveBtn.TabIndex = 16;
            saveBtn.Text = "Save";
            saveBtn.UseVisualStyleBackColor = true;
            saveBtn.Click += saveBtn_Click;
            // 
            // collapseBtn
            // 
            collapseBtn.Location = new Point(260, 391);
            collapseBtn.Name = "collapseBtn";
            collapseBtn.Size = new Size(78, 30);
            collapseBtn.TabIndex = 17;
            collapseBtn.Text = "<<";
            collapseBtn.UseVisualStyleBackColor = true;
            collapseBtn.Click += collapseBtn_Click;
            // 
            // orderPanel
            // 
            orderPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            orderPanel.Location = new Point(346, 8);
            orderPanel.Name = "orderPanel";
            orderPanel.Size = new Size(330, 330);
            orderPanel.TabIndex = 18;
            // 
            // playTimer
            // 
            playTimer.Interval = 100;
            playTimer.Tick += playTimer_Tick;
            // 
            // saveSimDialog
            // 
            saveSimDialog.DefaultExt = "sim";
            saveSimDialog.Filter = "Simulation files|*.sim";
            saveSimDialog.Title = "Save simulation";
            // 
            // MainWindow
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(684, 429);
            Controls.Add(timeLbl);
            Controls.Add(playBtn);
            Controls.Add(prevBarBtn);
            Controls.Add(nextBarBtn);
            Controls.Add(restartBtn);
            Controls.Add(speedLbl);
            Controls.Add(speedSlider);
            Controls.Add(speedValueLbl);
            Controls.Add(symbolBox);
            Controls.Add(tfBox);
            Controls.Add(syncSymbolBtn);
            Controls.Add(syncBtn);
            Controls.Add(openChartBtn);
            Controls.Add(countDownLbl);
            Controls.Add(accountGroup);
            Controls.Add(pauseOnSlTpBox);
            Controls.Add(pauseOnPendingBox);
            Controls.Add(progressBar);
            Controls.Add(stateLbl);
            Controls.Add(tradesBtn);
            Controls.Add(calendarBtn);
            Controls.Add(saveBtn);
            Controls.Add(collapseBtn);
            Controls.Add(orderPanel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "MainWindow";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Simulator";
            FormClosing += MainWindow_FormClosing;
            FormClosed += MainWindow_FormClosed;
            Shown += MainWindow_Shown;
            ((System.ComponentModel.ISupportInitialize)speedSlider).EndInit();
            accountGroup.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        private Label timeLbl;
        private Button playBtn;
        private Button prevBarBtn;
        private Button nextBarBtn;
        private Button restartBtn;
        private Label speedLbl;
        private TrackBar speedSlider;
        private Label speedValueLbl;
        private ComboBox symbolBox;
        private ComboBox tfBox;
        private CheckBox syncSymbolBtn;
        private CheckBox syncBtn;
        private Button openChartBtn;
        private Label countDownLbl;
        private GroupBox accountGroup;
        private Label balanceLbl;
        private Label equityLbl;
        private Label marginLbl;
        private Label freeMarginLbl;
        private Label profitLbl;
        private CheckBox pauseOnSlTpBox;
        private CheckBox pauseOnPendingBox;
        private Label stateLbl;
        private ProgressBar progressBar;
        private Button tradesBtn;
        private Button calendarBtn;
        private Button saveBtn;
        private Button collapseBtn;
        private Panel orderPanel;
        private System.Windows.Forms.Timer playTimer;
        private SaveFileDialog saveSimDialog;
    }
}
