using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ForexSimulatorMT5
{
    public partial class TradeListWindow
    {
        /// <summary>
        /// All four grids use virtual mode, so CellValueNeeded handlers supply every cell.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
            ChartArea chartArea1 = new ChartArea();
            ChartArea chartArea2 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Series series2 = new Series();
            Series series3 = new Series();
            exportExcelDialog = new SaveFileDialog();
            tabControl = new TabControl();
            openOrdersTab = new TabPage();
            panel2 = new Panel();
            openOrdersGrid = new DataGridView();
            closeBtn = new DataGridViewLinkColumn();
            ticket = new DataGridViewTextBoxColumn();
            type = new DataGridViewTextBoxColumn();
            sym = new DataGridViewTextBoxColumn();
            lots = new DataGridViewTextBoxColumn();
            open = new DataGridViewTextBoxColumn();
            sl = new DataGridViewTextBoxColumn();
            slBtn = new DataGridViewLinkColumn();
            tp = new DataGridViewTextBoxColumn();
            tpBtn = new DataGridViewLinkColumn();
            pl = new DataGridViewTextBoxColumn();
            comm = new DataGridViewTextBoxColumn();
            be = new DataGridViewLinkColumn();
            autoBE = new DataGridViewLinkColumn();
            trailing = new DataGridViewLinkColumn();
            mod = new DataGridViewLinkColumn();
            oco = new DataGridViewLinkColumn();
            close = new DataGridViewLinkColumn();
            comment = new DataGridViewLinkColumn();
            panel1 = new Panel();
            panel3 = new Panel();
            slTpPipsBox = new CheckBox();
            pendingBox = new CheckBox();
            pipsPlBox = new CheckBox();
            marketBox = new CheckBox();
            closeLosersBtn = new Button();
            closeWinnersBtn = new Button();
            delAllBtn = new Button();
            closeAllBtn = new Button();
            operationsTab = new TabPage();
            panel5 = new Panel();
            historyGrid = new DataGridView();
            _num = new DataGridViewTextBoxColumn();
            _type = new DataGridViewTextBoxColumn();
            _ticket = new DataGridViewTextBoxColumn();
            _time = new DataGridViewTextBoxColumn();
            _sym = new DataGridViewTextBoxColumn();
            _lots = new DataGridViewTextBoxColumn();
            _price = new DataGridViewTextBoxColumn();
            _sl = new DataGridViewTextBoxColumn();
            _tp = new DataGridViewTextBoxColumn();
            _pl = new DataGridViewTextBoxColumn();
            _pips = new DataGridViewTextBoxColumn();
            _comm = new DataGridViewTextBoxColumn();
            _balance = new DataGridViewTextBoxColumn();
            _comment = new DataGridViewTextBoxColumn();
            panel4 = new Panel();
            exportHistoryBtn = new Button();
            closedTradesTab = new TabPage();
            closedTradesGrid = new DataGridView();
            corder = new DataGridViewTextBoxColumn();
            cshow = new DataGridViewLinkColumn();
            ctype = new DataGridViewTextBoxColumn();
            csym = new DataGridViewTextBoxColumn();
            csize = new DataGridViewTextBoxColumn();
            copentime = new DataGridViewTextBoxColumn();
            copenprice = new DataGridViewTextBoxColumn();
            csl = new DataGridViewTextBoxColumn();
            cInitialSL = new DataGridViewTextBoxColumn();
            ctp = new DataGridViewTextBoxColumn();
            cclosetime = new DataGridViewTextBoxColumn();
            ccloseprice = new DataGridViewTextBoxColumn();
            cpl = new DataGridViewTextBoxColumn();
            cpips = new DataGridViewTextBoxColumn();
            ccomm = new DataGridViewTextBoxColumn();
            cdrawdown = new DataGridViewTextBoxColumn();
            cduration = new DataGridViewTextBoxColumn();
            ccomment = new DataGridViewLinkColumn();
            panel6 = new Panel();
            panel9 = new Panel();
            drawdownInPipsBox = new CheckBox();
            slTpInPipsClsd = new CheckBox();
            exportTradesBtn = new Button();
            statsTab = new TabPage();
            panel8 = new Panel();
            statsDataGrid = new DataGridView();
            stat = new DataGridViewTextBoxColumn();
            value = new DataGridViewTextBoxColumn();
            desc = new DataGridViewTextBoxColumn();
            panel7 = new Panel();
            statsExportBtn = new Button();
            graphTab = new TabPage();
            chart = new Chart();
            ((System.ComponentModel.ISupportInitialize)chart).BeginInit();
            tabControl.SuspendLayout();
            openOrdersTab.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)openOrdersGrid).BeginInit();
            panel1.SuspendLayout();
            panel3.SuspendLayout();
            operationsTab.SuspendLayout();
            panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)historyGrid).BeginInit();
            panel4.SuspendLayout();
            closedTradesTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)closedTradesGrid).BeginInit();
            panel6.SuspendLayout();
            panel9.SuspendLayout();
            statsTab.SuspendLayout();
            panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)statsDataGrid).BeginInit();
            panel7.SuspendLayout();
            graphTab.SuspendLayout();
            SuspendLayout();
            // 
            // exportExcelDialog
            // 
            exportExcelDialog.DefaultExt = "xlsx";
            exportExcelDialog.FileName = "History.xlsx";
            exportExcelDialog.Filter = "Excel files|*.xlsx";
            exportExcelDialog.Title = "Export to Excel";
            // 
            // tabControl
            // 
            tabControl.Controls.Add(openOrdersTab);
            tabControl.Controls.Add(operationsTab);
            tabControl.Controls.Add(closedTradesTab);
            tabControl.Controls.Add(statsTab);
            tabControl.Controls.Add(graphTab);
            tabControl.Dock = DockStyle.Fill;
            tabControl.Location = new System.Drawing.Point(0, 0);
            tabControl.Margin = new Padding(0);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(1042, 228);
            tabControl.TabIndex = 0;
            tabControl.SelectedIndexChanged += tabControl_SelectedIndexChanged;
            // 
            // openOrdersTab
            // 
            openOrdersTab.Controls.Add(panel2);
            openOrdersTab.Controls.Add(panel1);
            openOrdersTab.Location = new System.Drawing.Point(4, 22);
            openOrdersTab.Margin = new Padding(4, 5, 4, 5);
            openOrdersTab.Name = "openOrdersTab";
            openOrdersTab.Padding = new Padding(4, 5, 4, 5);
            openOrdersTab.Size = new System.Drawing.Size(1034, 202);
            openOrdersTab.TabIndex = 0;
            openOrdersTab.Text = "Market & pending";
            openOrdersTab.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            panel2.Controls.Add(openOrdersGrid);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(4, 5);
            panel2.Margin = new Padding(4, 5, 4, 5);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(1026, 161);
            panel2.TabIndex = 2;
            // 
            // openOrdersGrid
            // 
            openOrdersGrid.AllowUserToAddRows = false;
            openOrdersGrid.AllowUserToDeleteRows = false;
            openOrdersGrid.AllowUserToResizeColumns = false;
            openOrdersGrid.AllowUserToResizeRows = false;
            openOrdersGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            openOrdersGrid.Columns.AddRange(new DataGridViewColumn[] { closeBtn, ticket, type, sym, lots, open, sl, slBtn, tp, tpBtn, pl, comm, be, autoBE, trailing, mod, oco, close, comment });
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.LightBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            openOrdersGrid.DefaultCellStyle = dataGridViewCellStyle1;
            openOrdersGrid.Dock = DockStyle.Fill;
            openOrdersGrid.Location = new System.Drawing.Point(0, 0);
            openOrdersGrid.Margin = new Padding(0);
            openOrdersGrid.MultiSelect = false;
            openOrdersGrid.Name = "openOrdersGrid";
            openOrdersGrid.ReadOnly = true;
            openOrdersGrid.RowHeadersVisible = false;
            openOrdersGrid.Size = new System.Drawing.Size(1026, 161);
            openOrdersGrid.TabIndex = 0;
            openOrdersGrid.TabStop = false;
            openOrdersGrid.VirtualMode = true;
            openOrdersGrid.CellContentClick += openOrdersGrid_CellContentClick;
            openOrdersGrid.CellValueNeeded += openOrdersGrid_CellValueNeeded;
            openOrdersGrid.SelectionChanged += openOrdersGrid_SelectionChanged;
            // 
            // closeBtn
            // 
            closeBtn.ActiveLinkColor = System.Drawing.Color.Crimson;
            closeBtn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            closeBtn.DefaultCellStyle = dataGridViewCellStyle2;
            closeBtn.HeaderText = "";
            closeBtn.LinkBehavior = LinkBehavior.NeverUnderline;
            closeBtn.LinkColor = System.Drawing.Color.Crimson;
            closeBtn.MinimumWidth = 20;
            closeBtn.Name = "closeBtn";
            closeBtn.ReadOnly = true;
            closeBtn.Resizable = DataGridViewTriState.False;
            closeBtn.TrackVisitedState = false;
            closeBtn.Width = 20;
            // 
            // ticket
            // 
            ticket.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ticket.HeaderText = "Order";
            ticket.MinimumWidth = 40;
            ticket.Name = "ticket";
            ticket.ReadOnly = true;
            ticket.Resizable = DataGridViewTriState.False;
            ticket.SortMode = DataGridViewColumnSortMode.NotSortable;
            ticket.Width = 40;
            // 
            // type
            // 
            type.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            type.HeaderText = "Type";
            type.MinimumWidth = 60;
            type.Name = "type";
            type.ReadOnly = true;
            type.Resizable = DataGridViewTriState.False;
            type.SortMode = DataGridViewColumnSortMode.NotSortable;
            type.Width = 60;
            // 
            // sym
            // 
            sym.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            sym.HeaderText = "Symbol";
            sym.MinimumWidth = 60;
            sym.Name = "sym";
            sym.ReadOnly = true;
            sym.Resizable = DataGridViewTriState.False;
            sym.SortMode = DataGridViewColumnSortMode.NotSortable;
            sym.Width = 60;
            // 
            // lots
            // 
            lots.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            lots.HeaderText = "Size";
            lots.MinimumWidth = 45;
            lots.Name = "lots";
            lots.ReadOnly = true;
            lots.Resizable = DataGridViewTriState.False;
            lots.SortMode = DataGridViewColumnSortMode.NotSortable;
            lots.Width = 45;
            // 
            // open
            // 
            open.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            open.HeaderText = "Open";
            open.MinimumWidth = 65;
            open.Name = "open";
            open.ReadOnly = true;
            open.Resizable = DataGridViewTriState.False;
            open.SortMode = DataGridViewColumnSortMode.NotSortable;
            open.Width = 65;
            // 
            // sl
            // 
            sl.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            sl.HeaderText = "Stop Loss";
            sl.MinimumWidth = 65;
            sl.Name = "sl";
            sl.ReadOnly = true;
            sl.Resizable = DataGridViewTriState.False;
            sl.SortMode = DataGridViewColumnSortMode.NotSortable;
            sl.Width = 65;
            // 
            // slBtn
            // 
            slBtn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            slBtn.DefaultCellStyle = dataGridViewCellStyle3;
            slBtn.HeaderText = "+/-";
            slBtn.LinkBehavior = LinkBehavior.NeverUnderline;
            slBtn.LinkColor = System.Drawing.Color.Green;
            slBtn.MinimumWidth = 30;
            slBtn.Name = "slBtn";
            slBtn.ReadOnly = true;
            slBtn.Resizable = DataGridViewTriState.False;
            slBtn.Text = "";
            slBtn.TrackVisitedState = false;
            slBtn.Width = 30;
            // 
            // tp
            // 
            tp.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            tp.HeaderText = "Take Profit";
            tp.MinimumWidth = 65;
            tp.Name = "tp";
            tp.ReadOnly = true;
            tp.Resizable = DataGridViewTriState.False;
            tp.SortMode = DataGridViewColumnSortMode.NotSortable;
            tp.Width = 65;
            // 
            // tpBtn
            // 
            tpBtn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            tpBtn.DefaultCellStyle = dataGridViewCellStyle4;
            tpBtn.HeaderText = "+/-";
            tpBtn.LinkBehavior = LinkBehavior.NeverUnderline;
            tpBtn.LinkColor = System.Drawing.Color.Green;
            tpBtn.MinimumWidth = 30;
            tpBtn.Name = "tpBtn";
            tpBtn.ReadOnly = true;
            tpBtn.Resizable = DataGridViewTriState.False;
            tpBtn.Text = "";
            tpBtn.TrackVisitedState = false;
            tpBtn.Width = 30;
            // 
            // pl
            // 
            pl.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            pl.HeaderText = "P/L";
            pl.MinimumWidth = 60;
            pl.Name = "pl";
            pl.ReadOnly = true;
            pl.Resizable = DataGridViewTriState.False;
            pl.SortMode = DataGridViewColumnSortMode.NotSortable;
            pl.Width = 60;
            // 
            // comm
            // 
            comm.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            comm.HeaderText = "Commission";
            comm.MinimumWidth = 60;
            comm.Name = "comm";
            comm.ReadOnly = true;
            comm.Resizable = DataGridViewTriState.False;
            comm.SortMode = DataGridViewColumnSortMode.NotSortable;
            comm.Width = 68;
            // 
            // be
            // 
            be.ActiveLinkColor = System.Drawing.Color.Blue;
            be.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            be.DefaultCellStyle = dataGridViewCellStyle5;
            be.HeaderText = "B/E";
            be.LinkBehavior = LinkBehavior.NeverUnderline;
            be.LinkColor = System.Drawing.Color.Blue;
            be.MinimumWidth = 30;
            be.Name = "be";
            be.ReadOnly = true;
            be.Resizable = DataGridViewTriState.False;
            be.TrackVisitedState = false;
            be.Width = 32;
            // 
            // autoBE
            // 
            autoBE.ActiveLinkColor = System.Drawing.Color.Blue;
            autoBE.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            autoBE.DefaultCellStyle = dataGridViewCellStyle6;
            autoBE.HeaderText = "Auto B/E";
            autoBE.LinkBehavior = LinkBehavior.NeverUnderline;
            autoBE.LinkColor = System.Drawing.Color.Blue;
            autoBE.MinimumWidth = 70;
            autoBE.Name = "autoBE";
            autoBE.ReadOnly = true;
            autoBE.Resizable = DataGridViewTriState.False;
            autoBE.TrackVisitedState = false;
            autoBE.Width = 70;
            // 
            // trailing
            // 
            trailing.ActiveLinkColor = System.Drawing.Color.Blue;
            trailing.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            trailing.DefaultCellStyle = dataGridViewCellStyle7;
            trailing.HeaderText = "Trailing Stop";
            trailing.LinkBehavior = LinkBehavior.NeverUnderline;
            trailing.LinkColor = System.Drawing.Color.Blue;
            trailing.MinimumWidth = 85;
            trailing.Name = "trailing";
            trailing.ReadOnly = true;
            trailing.Resizable = DataGridViewTriState.False;
            trailing.TrackVisitedState = false;
            trailing.Width = 85;
            // 
            // mod
            // 
            mod.ActiveLinkColor = System.Drawing.Color.Blue;
            mod.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            mod.DefaultCellStyle = dataGridViewCellStyle8;
            mod.HeaderText = "Modify";
            mod.LinkBehavior = LinkBehavior.NeverUnderline;
            mod.LinkColor = System.Drawing.Color.Blue;
            mod.MinimumWidth = 45;
            mod.Name = "mod";
            mod.ReadOnly = true;
            mod.Resizable = DataGridViewTriState.False;
            mod.TrackVisitedState = false;
            mod.Width = 45;
            // 
            // oco
            // 
            oco.ActiveLinkColor = System.Drawing.Color.Blue;
            oco.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            oco.DefaultCellStyle = dataGridViewCellStyle9;
            oco.HeaderText = "OCO";
            oco.LinkBehavior = LinkBehavior.NeverUnderline;
            oco.LinkColor = System.Drawing.Color.Blue;
            oco.MinimumWidth = 40;
            oco.Name = "oco";
            oco.ReadOnly = true;
            oco.Resizable = DataGridViewTriState.False;
            oco.TrackVisitedState = false;
            oco.Width = 40;
            // 
            // close
            // 
            close.ActiveLinkColor = System.Drawing.Color.Crimson;
            close.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleCenter;
            close.DefaultCellStyle = dataGridViewCellStyle10;
            close.HeaderText = "Close Part";
            close.LinkBehavior = LinkBehavior.NeverUnderline;
            close.LinkColor = System.Drawing.Color.Crimson;
            close.MinimumWidth = 60;
            close.Name = "close";
            close.ReadOnly = true;
            close.Resizable = DataGridViewTriState.False;
            close.TrackVisitedState = false;
            close.Width = 61;
            // 
            // comment
            // 
            comment.ActiveLinkColor = System.Drawing.Color.Blue;
            comment.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleLeft;
            comment.DefaultCellStyle = dataGridViewCellStyle11;
            comment.HeaderText = "Comment";
            comment.LinkBehavior = LinkBehavior.NeverUnderline;
            comment.LinkColor = System.Drawing.Color.Blue;
            comment.MinimumWidth = 80;
            comment.Name = "comment";
            comment.ReadOnly = true;
            comment.Resizable = DataGridViewTriState.False;
            comment.TrackVisitedState = false;
            // 
            // panel1
            // 
            panel1.Controls.Add(panel3);
            panel1.Controls.Add(closeLosersBtn);
            panel1.Controls.Add(closeWinnersBtn);
            panel1.Controls.Add(delAllBtn);
            panel1.Controls.Add(closeAllBtn);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(4, 166);
            panel1.Margin = new Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1026, 31);
            panel1.TabIndex = 1;
            // 
            // panel3
            // 
            panel3.Controls.Add(slTpPipsBox);
            panel3.Controls.Add(pendingBox);
            panel3.Controls.Add(pipsPlBox);
            panel3.Controls.Add(marketBox);
            panel3.Dock = DockStyle.Right;
            panel3.Location = new System.Drawing.Point(481, 0);
            panel3.Margin = new Padding(4, 3, 4, 3);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(545, 31);
            panel3.TabIndex = 4;
            // 
            // slTpPipsBox
            // 
            slTpPipsBox.AutoSize = true;
            slTpPipsBox.Location = new System.Drawing.Point(413, 7);
            slTpPipsBox.Margin = new Padding(4, 5, 4, 5);
            slTpPipsBox.Name = "slTpPipsBox";
            slTpPipsBox.Size = new System.Drawing.Size(91, 17);
            slTpPipsBox.TabIndex = 3;
            slTpPipsBox.Text = "SL/TP in pips";
            slTpPipsBox.UseVisualStyleBackColor = true;
            slTpPipsBox.CheckedChanged += slTpPipsBox_CheckedChanged;
            // 
            // pendingBox
            // 
            pendingBox.AutoSize = true;
            pendingBox.Checked = true;
            pendingBox.CheckState = CheckState.Checked;
            pendingBox.Location = new System.Drawing.Point(127, 7);
            pendingBox.Margin = new Padding(4, 3, 4, 3);
            pendingBox.Name = "pendingBox";
            pendingBox.Size = new System.Drawing.Size(97, 17);
            pendingBox.TabIndex = 1;
            pendingBox.Text = "Pending orders";
            pendingBox.UseVisualStyleBackColor = true;
            pendingBox.CheckedChanged += pendingBox_CheckedChanged;
            // 
            // pipsPlBox
            // 
            pipsPlBox.AutoSize = true;
            pipsPlBox.Location = new System.Drawing.Point(316, 7);
            pipsPlBox.Margin = new Padding(4, 5, 4, 5);
            pipsPlBox.Name = "pipsPlBox";
            pipsPlBox.Size = new System.Drawing.Size(77, 17);
            pipsPlBox.TabIndex = 2;
            pipsPlBox.Text = "P/L in pips";
            pipsPlBox.UseVisualStyleBackColor = true;
            pipsPlBox.CheckedChanged += pipsPlBox_CheckedChanged;
            // 
            // marketBox
            // 
            marketBox.AutoSize = true;
            marketBox.Checked = true;
            marketBox.CheckState = CheckState.Checked;
            marketBox.Location = new System.Drawing.Point(14, 7);
            marketBox.Margin = new Padding(4, 3, 4, 3);
            marketBox.Name = "marketBox";
            marketBox.Size = new System.Drawing.Size(91, 17);
            marketBox.TabIndex = 0;
            marketBox.Text = "Market trades";
            marketBox.UseVisualStyleBackColor = true;
            marketBox.CheckedChanged += marketBox_CheckedChanged;
            // 
            // closeLosersBtn
            // 
            closeLosersBtn.ForeColor = System.Drawing.Color.Crimson;
            closeLosersBtn.Location = new System.Drawing.Point(344, 2);
            closeLosersBtn.Margin = new Padding(4, 5, 4, 5);
            closeLosersBtn.Name = "closeLosersBtn";
            closeLosersBtn.Size = new System.Drawing.Size(105, 27);
            closeLosersBtn.TabIndex = 3;
            closeLosersBtn.Text = "Close losers";
            closeLosersBtn.UseVisualStyleBackColor = false;
            closeLosersBtn.Click += closeLosersBtn_Click;
            // 
            // closeWinnersBtn
            // 
            closeWinnersBtn.ForeColor = System.Drawing.Color.Crimson;
            closeWinnersBtn.Location = new System.Drawing.Point(232, 2);
            closeWinnersBtn.Margin = new Padding(4, 5, 4, 5);
            closeWinnersBtn.Name = "closeWinnersBtn";
            closeWinnersBtn.Size = new System.Drawing.Size(105, 27);
            closeWinnersBtn.TabIndex = 2;
            closeWinnersBtn.Text = "Close winners";
            closeWinnersBtn.UseVisualStyleBackColor = false;
            closeWinnersBtn.Click += closeWinnersBtn_Click;
            // 
            // delAllBtn
            // 
            delAllBtn.ForeColor = System.Drawing.Color.Crimson;
            delAllBtn.Location = new System.Drawing.Point(107, 2);
            delAllBtn.Margin = new Padding(4, 5, 4, 5);
            delAllBtn.Name = "delAllBtn";
            delAllBtn.Size = new System.Drawing.Size(99, 27);
            delAllBtn.TabIndex = 1;
            delAllBtn.Text = "Delete All";
            delAllBtn.UseVisualStyleBackColor = false;
            delAllBtn.Click += delAllBtn_Click;
            // 
            // closeAllBtn
            // 
            closeAllBtn.ForeColor = System.Drawing.Color.Crimson;
            closeAllBtn.Location = new System.Drawing.Point(1, 2);
            closeAllBtn.Margin = new Padding(4, 5, 4, 5);
            closeAllBtn.Name = "closeAllBtn";
            closeAllBtn.Size = new System.Drawing.Size(99, 27);
            closeAllBtn.TabIndex = 0;
            closeAllBtn.Text = "Close All";
            closeAllBtn.UseVisualStyleBackColor = false;
            closeAllBtn.Click += closeAllBtn_Click;
            // 
            // operationsTab
            // 
            operationsTab.Controls.Add(panel5);
            operationsTab.Controls.Add(panel4);
            operationsTab.Location = new System.Drawing.Point(4, 22);
            operationsTab.Margin = new Padding(4, 5, 4, 5);
            operationsTab.Name = "operationsTab";
            operationsTab.Padding = new Padding(4, 5, 4, 5);
            operationsTab.Size = new System.Drawing.Size(1034, 202);
            operationsTab.TabIndex = 1;
            operationsTab.Text = "History";
            operationsTab.UseVisualStyleBackColor = true;
            // 
            // panel5
            // 
            panel5.Controls.Add(historyGrid);
            panel5.Dock = DockStyle.Fill;
            panel5.Location = new System.Drawing.Point(4, 5);
            panel5.Margin = new Padding(4, 3, 4, 3);
            panel5.Name = "panel5";
            panel5.Size = new System.Drawing.Size(1026, 161);
            panel5.TabIndex = 3;
            // 
            // historyGrid
            // 
            historyGrid.AllowUserToAddRows = false;
            historyGrid.AllowUserToDeleteRows = false;
            historyGrid.AllowUserToResizeColumns = false;
            historyGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.WhiteSmoke;
            historyGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle12;
            historyGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            historyGrid.Columns.AddRange(new DataGridViewColumn[] { _num, _type, _ticket, _time, _sym, _lots, _price, _sl, _tp, _pl, _pips, _comm, _balance, _comment });
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8f);
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.LightBlue;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle13.WrapMode = DataGridViewTriState.False;
            historyGrid.DefaultCellStyle = dataGridViewCellStyle13;
            historyGrid.Dock = DockStyle.Fill;
            historyGrid.Location = new System.Drawing.Point(0, 0);
            historyGrid.Margin = new Padding(4, 5, 4, 5);
            historyGrid.MultiSelect = false;
            historyGrid.Name = "historyGrid";
            historyGrid.ReadOnly = true;
            historyGrid.RowHeadersVisible = false;
            historyGrid.Size = new System.Drawing.Size(1026, 161);
            historyGrid.TabIndex = 0;
            historyGrid.TabStop = false;
            historyGrid.VirtualMode = true;
            historyGrid.CellValueNeeded += historyGrid_CellValueNeeded;
            historyGrid.SelectionChanged += historyGrid_SelectionChanged;
            // 
            // _num
            // 
            _num.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _num.HeaderText = "#";
            _num.MinimumWidth = 50;
            _num.Name = "_num";
            _num.ReadOnly = true;
            _num.Resizable = DataGridViewTriState.False;
            _num.SortMode = DataGridViewColumnSortMode.NotSortable;
            _num.Width = 50;
            // 
            // _type
            // 
            _type.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _type.HeaderText = "Type";
            _type.MinimumWidth = 110;
            _type.Name = "_type";
            _type.ReadOnly = true;
            _type.Resizable = DataGridViewTriState.False;
            _type.SortMode = DataGridViewColumnSortMode.NotSortable;
            _type.Width = 110;
            // 
            // _ticket
            // 
            _ticket.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _ticket.HeaderText = "Order";
            _ticket.MinimumWidth = 50;
            _ticket.Name = "_ticket";
            _ticket.ReadOnly = true;
            _ticket.Resizable = DataGridViewTriState.False;
            _ticket.SortMode = DataGridViewColumnSortMode.NotSortable;
            _ticket.Width = 50;
            // 
            // _time
            // 
            _time.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _time.HeaderText = "Time";
            _time.MinimumWidth = 120;
            _time.Name = "_time";
            _time.ReadOnly = true;
            _time.Resizable = DataGridViewTriState.False;
            _time.SortMode = DataGridViewColumnSortMode.NotSortable;
            _time.Width = 120;
            // 
            // _sym
            // 
            _sym.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _sym.HeaderText = "Symbol";
            _sym.MinimumWidth = 60;
            _sym.Name = "_sym";
            _sym.ReadOnly = true;
            _sym.Resizable = DataGridViewTriState.False;
            _sym.SortMode = DataGridViewColumnSortMode.NotSortable;
            _sym.Width = 60;
            // 
            // _lots
            // 
            _lots.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _lots.HeaderText = "Size";
            _lots.MinimumWidth = 50;
            _lots.Name = "_lots";
            _lots.ReadOnly = true;
            _lots.Resizable = DataGridViewTriState.False;
            _lots.SortMode = DataGridViewColumnSortMode.NotSortable;
            _lots.Width = 50;
            // 
            // _price
            // 
            _price.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _price.HeaderText = "Price";
            _price.MinimumWidth = 80;
            _price.Name = "_price";
            _price.ReadOnly = true;
            _price.Resizable = DataGridViewTriState.False;
            _price.SortMode = DataGridViewColumnSortMode.NotSortable;
            _price.Width = 80;
            // 
            // _sl
            // 
            _sl.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _sl.HeaderText = "SL";
            _sl.MinimumWidth = 80;
            _sl.Name = "_sl";
            _sl.ReadOnly = true;
            _sl.Resizable = DataGridViewTriState.False;
            _sl.SortMode = DataGridViewColumnSortMode.NotSortable;
            _sl.Width = 80;
            // 
            // _tp
            // 
            _tp.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _tp.HeaderText = "TP";
            _tp.MinimumWidth = 80;
            _tp.Name = "_tp";
            _tp.ReadOnly = true;
            _tp.Resizable = DataGridViewTriState.False;
            _tp.SortMode = DataGridViewColumnSortMode.NotSortable;
            _tp.Width = 80;
            // 
            // _pl
            // 
            _pl.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _pl.HeaderText = "P/L";
            _pl.MinimumWidth = 80;
            _pl.Name = "_pl";
            _pl.ReadOnly = true;
            _pl.Resizable = DataGridViewTriState.False;
            _pl.SortMode = DataGridViewColumnSortMode.NotSortable;
            _pl.Width = 80;
            // 
            // _pips
            // 
            _pips.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _pips.HeaderText = "Pips";
            _pips.MinimumWidth = 80;
            _pips.Name = "_pips";
            _pips.ReadOnly = true;
            _pips.Resizable = DataGridViewTriState.False;
            _pips.SortMode = DataGridViewColumnSortMode.NotSortable;
            _pips.Width = 80;
            // 
            // _comm
            // 
            _comm.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _comm.HeaderText = "Commission";
            _comm.MinimumWidth = 80;
            _comm.Name = "_comm";
            _comm.ReadOnly = true;
            _comm.Resizable = DataGridViewTriState.False;
            _comm.SortMode = DataGridViewColumnSortMode.NotSortable;
            _comm.Width = 80;
            // 
            // _balance
            // 
            _balance.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _balance.HeaderText = "Balance";
            _balance.MinimumWidth = 80;
            _balance.Name = "_balance";
            _balance.ReadOnly = true;
            _balance.Resizable = DataGridViewTriState.False;
            _balance.SortMode = DataGridViewColumnSortMode.NotSortable;
            _balance.Width = 80;
            // 
            // _comment
            // 
            _comment.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            _comment.HeaderText = "Comment";
            _comment.MinimumWidth = 80;
            _comment.Name = "_comment";
            _comment.ReadOnly = true;
            _comment.Resizable = DataGridViewTriState.False;
            _comment.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // panel4
            // 
            panel4.Controls.Add(exportHistoryBtn);
            panel4.Dock = DockStyle.Bottom;
            panel4.Location = new System.Drawing.Point(4, 166);
            panel4.Margin = new Padding(4, 3, 4, 3);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(1026, 31);
            panel4.TabIndex = 2;
            // 
            // exportHistoryBtn
            // 
            exportHistoryBtn.Location = new System.Drawing.Point(4, 3);
            exportHistoryBtn.Margin = new Padding(4, 3, 4, 3);
            exportHistoryBtn.Name = "exportHistoryBtn";
            exportHistoryBtn.Size = new System.Drawing.Size(233, 27);
            exportHistoryBtn.TabIndex = 0;
            exportHistoryBtn.Text = "Export History to Excel";
            exportHistoryBtn.UseVisualStyleBackColor = true;
            exportHistoryBtn.Click += exportHistoryBtn_Click;
            // 
            // closedTradesTab
            // 
            closedTradesTab.Controls.Add(closedTradesGrid);
            closedTradesTab.Controls.Add(panel6);
            closedTradesTab.Location = new System.Drawing.Point(4, 22);
            closedTradesTab.Margin = new Padding(4, 5, 4, 5);
            closedTradesTab.Name = "closedTradesTab";
            closedTradesTab.Padding = new Padding(4, 5, 4, 5);
            closedTradesTab.Size = new System.Drawing.Size(1034, 202);
            closedTradesTab.TabIndex = 4;
            closedTradesTab.Text = "Closed trades";
            closedTradesTab.UseVisualStyleBackColor = true;
            // 
            // closedTradesGrid
            // 
            closedTradesGrid.AllowUserToAddRows = false;
            closedTradesGrid.AllowUserToDeleteRows = false;
            closedTradesGrid.AllowUserToResizeColumns = false;
            closedTradesGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.Color.LightBlue;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.Color.Black;
            closedTradesGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle14;
            closedTradesGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            closedTradesGrid.Columns.AddRange(new DataGridViewColumn[] { corder, cshow, ctype, csym, csize, copentime, copenprice, csl, cInitialSL, ctp, cclosetime, ccloseprice, cpl, cpips, ccomm, cdrawdown, cduration, ccomment });
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.Color.LightBlue;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle16.WrapMode = DataGridViewTriState.False;
            closedTradesGrid.DefaultCellStyle = dataGridViewCellStyle16;
            closedTradesGrid.Dock = DockStyle.Fill;
            closedTradesGrid.Location = new System.Drawing.Point(4, 5);
            closedTradesGrid.Margin = new Padding(4, 5, 4, 5);
            closedTradesGrid.MultiSelect = false;
            closedTradesGrid.Name = "closedTradesGrid";
            closedTradesGrid.ReadOnly = true;
            dataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.WrapMode = DataGridViewTriState.True;
            closedTradesGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle17;
            closedTradesGrid.RowHeadersVisible = false;
            closedTradesGrid.RowHeadersWidth = 25;
            closedTradesGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            closedTradesGrid.Size = new System.Drawing.Size(1026, 161);
            closedTradesGrid.TabIndex = 0;
            closedTradesGrid.TabStop = false;
            closedTradesGrid.VirtualMode = true;
            closedTradesGrid.CellContentClick += closedTradesGrid_CellContentClick;
            closedTradesGrid.CellValueNeeded += closedTradesGrid_CellValueNeeded;
            closedTradesGrid.ColumnHeaderMouseClick += closedTradesGrid_ColumnHeaderMouseClick;
            closedTradesGrid.SelectionChanged += closedTradesGrid_SelectionChanged;
            // 
            // corder
            // 
            corder.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            corder.HeaderText = "Order";
            corder.MinimumWidth = 60;
            corder.Name = "corder";
            corder.ReadOnly = true;
            corder.Resizable = DataGridViewTriState.False;
            corder.SortMode = DataGridViewColumnSortMode.Programmatic;
            corder.Width = 60;
            // 
            // cshow
            // 
            cshow.ActiveLinkColor = System.Drawing.Color.Blue;
            cshow.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            cshow.HeaderText = "Show";
            cshow.LinkColor = System.Drawing.Color.Blue;
            cshow.MinimumWidth = 50;
            cshow.Name = "cshow";
            cshow.ReadOnly = true;
            cshow.Resizable = DataGridViewTriState.False;
            cshow.Text = "Show";
            cshow.TrackVisitedState = false;
            cshow.VisitedLinkColor = System.Drawing.Color.Blue;
            cshow.Width = 50;
            // 
            // ctype
            // 
            ctype.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ctype.HeaderText = "Type";
            ctype.MinimumWidth = 60;
            ctype.Name = "ctype";
            ctype.ReadOnly = true;
            ctype.Resizable = DataGridViewTriState.False;
            ctype.SortMode = DataGridViewColumnSortMode.Programmatic;
            ctype.Width = 60;
            // 
            // csym
            // 
            csym.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            csym.HeaderText = "Symbol";
            csym.MinimumWidth = 60;
            csym.Name = "csym";
            csym.ReadOnly = true;
            csym.Resizable = DataGridViewTriState.False;
            csym.SortMode = DataGridViewColumnSortMode.Programmatic;
            csym.Width = 66;
            // 
            // csize
            // 
            csize.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            csize.HeaderText = "Size";
            csize.MinimumWidth = 60;
            csize.Name = "csize";
            csize.ReadOnly = true;
            csize.Resizable = DataGridViewTriState.False;
            csize.SortMode = DataGridViewColumnSortMode.Programmatic;
            csize.Width = 60;
            // 
            // copentime
            // 
            copentime.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            copentime.HeaderText = "Open Time";
            copentime.MinimumWidth = 120;
            copentime.Name = "copentime";
            copentime.ReadOnly = true;
            copentime.Resizable = DataGridViewTriState.False;
            copentime.SortMode = DataGridViewColumnSortMode.Programmatic;
            copentime.Width = 120;
            // 
            // copenprice
            // 
            copenprice.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            copenprice.HeaderText = "Open Price";
            copenprice.MinimumWidth = 90;
            copenprice.Name = "copenprice";
            copenprice.ReadOnly = true;
            copenprice.Resizable = DataGridViewTriState.False;
            copenprice.SortMode = DataGridViewColumnSortMode.Programmatic;
            copenprice.Width = 90;
            // 
            // csl
            // 
            csl.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            csl.HeaderText = "SL";
            csl.MinimumWidth = 80;
            csl.Name = "csl";
            csl.ReadOnly = true;
            csl.Resizable = DataGridViewTriState.False;
            csl.SortMode = DataGridViewColumnSortMode.Programmatic;
            csl.Width = 80;
            // 
            // cInitialSL
            // 
            cInitialSL.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            cInitialSL.HeaderText = "Initial SL";
            cInitialSL.MinimumWidth = 80;
            cInitialSL.Name = "cInitialSL";
            cInitialSL.ReadOnly = true;
            cInitialSL.Resizable = DataGridViewTriState.False;
            cInitialSL.SortMode = DataGridViewColumnSortMode.Programmatic;
            cInitialSL.Width = 80;
            // 
            // ctp
            // 
            ctp.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ctp.HeaderText = "TP";
            ctp.MinimumWidth = 80;
            ctp.Name = "ctp";
            ctp.ReadOnly = true;
            ctp.Resizable = DataGridViewTriState.False;
            ctp.SortMode = DataGridViewColumnSortMode.Programmatic;
            ctp.Width = 80;
            // 
            // cclosetime
            // 
            cclosetime.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            cclosetime.HeaderText = "Close Time";
            cclosetime.MinimumWidth = 120;
            cclosetime.Name = "cclosetime";
            cclosetime.ReadOnly = true;
            cclosetime.Resizable = DataGridViewTriState.False;
            cclosetime.SortMode = DataGridViewColumnSortMode.Programmatic;
            cclosetime.Width = 120;
            // 
            // ccloseprice
            // 
            ccloseprice.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ccloseprice.HeaderText = "Close Price";
            ccloseprice.MinimumWidth = 90;
            ccloseprice.Name = "ccloseprice";
            ccloseprice.ReadOnly = true;
            ccloseprice.Resizable = DataGridViewTriState.False;
            ccloseprice.SortMode = DataGridViewColumnSortMode.Programmatic;
            ccloseprice.Width = 90;
            // 
            // cpl
            // 
            cpl.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            cpl.HeaderText = "P/L";
            cpl.MinimumWidth = 80;
            cpl.Name = "cpl";
            cpl.ReadOnly = true;
            cpl.Resizable = DataGridViewTriState.False;
            cpl.SortMode = DataGridViewColumnSortMode.Programmatic;
            cpl.Width = 80;
            // 
            // cpips
            // 
            cpips.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            cpips.HeaderText = "Pips";
            cpips.MinimumWidth = 80;
            cpips.Name = "cpips";
            cpips.ReadOnly = true;
            cpips.Resizable = DataGridViewTriState.False;
            cpips.SortMode = DataGridViewColumnSortMode.Programmatic;
            cpips.Width = 80;
            // 
            // ccomm
            // 
            ccomm.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ccomm.HeaderText = "Commission";
            ccomm.MinimumWidth = 80;
            ccomm.Name = "ccomm";
            ccomm.ReadOnly = true;
            ccomm.Resizable = DataGridViewTriState.False;
            ccomm.SortMode = DataGridViewColumnSortMode.Programmatic;
            ccomm.Width = 87;
            // 
            // cdrawdown
            // 
            cdrawdown.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            cdrawdown.HeaderText = "Drawdown";
            cdrawdown.MinimumWidth = 80;
            cdrawdown.Name = "cdrawdown";
            cdrawdown.ReadOnly = true;
            cdrawdown.Resizable = DataGridViewTriState.False;
            cdrawdown.SortMode = DataGridViewColumnSortMode.Programmatic;
            cdrawdown.Width = 83;
            // 
            // cduration
            // 
            cduration.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            cduration.HeaderText = "Duration";
            cduration.MinimumWidth = 80;
            cduration.Name = "cduration";
            cduration.ReadOnly = true;
            cduration.Resizable = DataGridViewTriState.False;
            cduration.SortMode = DataGridViewColumnSortMode.Programmatic;
            cduration.Width = 80;
            // 
            // ccomment
            // 
            ccomment.ActiveLinkColor = System.Drawing.Color.Blue;
            ccomment.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ccomment.DefaultCellStyle = dataGridViewCellStyle15;
            ccomment.HeaderText = "Comment";
            ccomment.LinkBehavior = LinkBehavior.NeverUnderline;
            ccomment.LinkColor = System.Drawing.Color.Blue;
            ccomment.MinimumWidth = 80;
            ccomment.Name = "ccomment";
            ccomment.ReadOnly = true;
            ccomment.Resizable = DataGridViewTriState.False;
            ccomment.SortMode = DataGridViewColumnSortMode.Programmatic;
            ccomment.TrackVisitedState = false;
            // 
            // panel6
            // 
            panel6.Controls.Add(panel9);
            panel6.Controls.Add(exportTradesBtn);
            panel6.Dock = DockStyle.Bottom;
            panel6.Location = new System.Drawing.Point(4, 166);
            panel6.Margin = new Padding(4, 3, 4, 3);
            panel6.Name = "panel6";
            panel6.Size = new System.Drawing.Size(1026, 31);
            panel6.TabIndex = 0;
            // 
            // panel9
            // 
            panel9.Controls.Add(drawdownInPipsBox);
            panel9.Controls.Add(slTpInPipsClsd);
            panel9.Dock = DockStyle.Right;
            panel9.Location = new System.Drawing.Point(740, 0);
            panel9.Margin = new Padding(4, 3, 4, 3);
            panel9.Name = "panel9";
            panel9.Size = new System.Drawing.Size(286, 31);
            panel9.TabIndex = 3;
            // 
            // drawdownInPipsBox
            // 
            drawdownInPipsBox.AutoSize = true;
            drawdownInPipsBox.Checked = true;
            drawdownInPipsBox.CheckState = CheckState.Checked;
            drawdownInPipsBox.Location = new System.Drawing.Point(147, 8);
            drawdownInPipsBox.Margin = new Padding(4, 3, 4, 3);
            drawdownInPipsBox.Name = "drawdownInPipsBox";
            drawdownInPipsBox.Size = new System.Drawing.Size(110, 17);
            drawdownInPipsBox.TabIndex = 2;
            drawdownInPipsBox.Text = "Drawdown in pips";
            drawdownInPipsBox.UseVisualStyleBackColor = true;
            drawdownInPipsBox.CheckedChanged += drawdownInPipsBox_CheckedChanged;
            // 
            // slTpInPipsClsd
            // 
            slTpInPipsClsd.AutoSize = true;
            slTpInPipsClsd.Location = new System.Drawing.Point(16, 8);
            slTpInPipsClsd.Margin = new Padding(4, 5, 4, 5);
            slTpInPipsClsd.Name = "slTpInPipsClsd";
            slTpInPipsClsd.Size = new System.Drawing.Size(91, 17);
            slTpInPipsClsd.TabIndex = 1;
            slTpInPipsClsd.Text = "SL/TP in pips";
            slTpInPipsClsd.UseVisualStyleBackColor = true;
            slTpInPipsClsd.CheckedChanged += slTpInPipsClsd_CheckedChanged;
            // 
            // exportTradesBtn
            // 
            exportTradesBtn.Location = new System.Drawing.Point(4, 3);
            exportTradesBtn.Margin = new Padding(4, 3, 4, 3);
            exportTradesBtn.Name = "exportTradesBtn";
            exportTradesBtn.Size = new System.Drawing.Size(233, 27);
            exportTradesBtn.TabIndex = 0;
            exportTradesBtn.Text = "Export Closed Trades to Excel";
            exportTradesBtn.UseVisualStyleBackColor = true;
            exportTradesBtn.Click += exportTradesBtn_Click;
            // 
            // statsTab
            // 
            statsTab.Controls.Add(panel8);
            statsTab.Controls.Add(panel7);
            statsTab.Location = new System.Drawing.Point(4, 22);
            statsTab.Margin = new Padding(4, 5, 4, 5);
            statsTab.Name = "statsTab";
            statsTab.Padding = new Padding(4, 5, 4, 5);
            statsTab.Size = new System.Drawing.Size(1034, 202);
            statsTab.TabIndex = 2;
            statsTab.Text = "Statistics";
            statsTab.UseVisualStyleBackColor = true;
            // 
            // panel8
            // 
            panel8.Controls.Add(statsDataGrid);
            panel8.Dock = DockStyle.Fill;
            panel8.Location = new System.Drawing.Point(4, 5);
            panel8.Margin = new Padding(4, 3, 4, 3);
            panel8.Name = "panel8";
            panel8.Size = new System.Drawing.Size(1026, 161);
            panel8.TabIndex = 2;
            // 
            // statsDataGrid
            // 
            statsDataGrid.AllowUserToAddRows = false;
            statsDataGrid.AllowUserToDeleteRows = false;
            statsDataGrid.AllowUserToResizeColumns = false;
            statsDataGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Window;
            statsDataGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle18;
            statsDataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            statsDataGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            statsDataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            statsDataGrid.ColumnHeadersVisible = false;
            statsDataGrid.Columns.AddRange(new DataGridViewColumn[] { stat, value, desc });
            dataGridViewCellStyle19.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle19.WrapMode = DataGridViewTriState.False;
            statsDataGrid.DefaultCellStyle = dataGridViewCellStyle19;
            statsDataGrid.Dock = DockStyle.Fill;
            statsDataGrid.GridColor = System.Drawing.SystemColors.Control;
            statsDataGrid.Location = new System.Drawing.Point(0, 0);
            statsDataGrid.Margin = new Padding(4, 5, 4, 5);
            statsDataGrid.MultiSelect = false;
            statsDataGrid.Name = "statsDataGrid";
            statsDataGrid.ReadOnly = true;
            statsDataGrid.RowHeadersVisible = false;
            statsDataGrid.Size = new System.Drawing.Size(1026, 161);
            statsDataGrid.TabIndex = 0;
            statsDataGrid.TabStop = false;
            statsDataGrid.VirtualMode = true;
            statsDataGrid.CellValueNeeded += statsDataGrid_CellValueNeeded;
            statsDataGrid.SelectionChanged += statsDataGrid_SelectionChanged;
            // 
            // stat
            // 
            stat.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            stat.HeaderText = "";
            stat.MinimumWidth = 200;
            stat.Name = "stat";
            stat.ReadOnly = true;
            stat.Resizable = DataGridViewTriState.False;
            stat.SortMode = DataGridViewColumnSortMode.NotSortable;
            stat.Width = 200;
            // 
            // value
            // 
            value.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            value.HeaderText = "";
            value.MinimumWidth = 170;
            value.Name = "value";
            value.ReadOnly = true;
            value.Resizable = DataGridViewTriState.False;
            value.SortMode = DataGridViewColumnSortMode.NotSortable;
            value.Width = 170;
            // 
            // desc
            // 
            desc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            desc.HeaderText = "";
            desc.Name = "desc";
            desc.ReadOnly = true;
            desc.Resizable = DataGridViewTriState.False;
            desc.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // panel7
            // 
            panel7.Controls.Add(statsExportBtn);
            panel7.Dock = DockStyle.Bottom;
            panel7.Location = new System.Drawing.Point(4, 166);
            panel7.Margin = new Padding(4, 3, 4, 3);
            panel7.MinimumSize = new System.Drawing.Size(0, 29);
            panel7.Name = "panel7";
            panel7.Size = new System.Drawing.Size(1026, 31);
            panel7.TabIndex = 1;
            // 
            // statsExportBtn
            // 
            statsExportBtn.Location = new System.Drawing.Point(4, 3);
            statsExportBtn.Margin = new Padding(4, 3, 4, 3);
            statsExportBtn.Name = "statsExportBtn";
            statsExportBtn.Size = new System.Drawing.Size(233, 27);
            statsExportBtn.TabIndex = 0;
            statsExportBtn.Text = "Export Statistics to Excel";
            statsExportBtn.UseVisualStyleBackColor = true;
            statsExportBtn.Click += statsExportBtn_Click;
            // 
            // graphTab
            // 
            graphTab.Controls.Add(chart);
            graphTab.Location = new System.Drawing.Point(4, 22);
            graphTab.Margin = new Padding(4, 5, 4, 5);
            graphTab.Name = "graphTab";
            graphTab.Size = new System.Drawing.Size(1034, 202);
            graphTab.TabIndex = 3;
            graphTab.Text = "Graph";
            graphTab.UseVisualStyleBackColor = true;
            // 
            // chart
            // 
            chart.BorderlineWidth = 0;
            chartArea1.AxisX.Enabled = AxisEnabled.True;
            chartArea1.AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.Enabled = false;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartArea1.AxisX.MajorTickMark.Enabled = false;
            chartArea1.AxisX.Minimum = 0D;
            chartArea1.AxisX.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            chartArea1.AxisX2.Enabled = AxisEnabled.False;
            chartArea1.AxisX2.Minimum = 0D;
            chartArea1.AxisX2.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            chartArea1.AxisY.Enabled = AxisEnabled.False;
            chartArea1.AxisY.IntervalType = DateTimeIntervalType.Number;
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            chartArea1.AxisY2.Enabled = AxisEnabled.True;
            chartArea1.AxisY2.IntervalAutoMode = IntervalAutoMode.VariableCount;
            chartArea1.AxisY2.IntervalOffsetType = DateTimeIntervalType.Number;
            chartArea1.AxisY2.IntervalType = DateTimeIntervalType.Number;
            chartArea1.AxisY2.IsLabelAutoFit = false;
            chartArea1.AxisY2.IsStartedFromZero = false;
            chartArea1.AxisY2.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            chartArea1.AxisY2.LabelStyle.Format = "{0:0.00}";
            chartArea1.AxisY2.LabelStyle.Interval = 0D;
            chartArea1.AxisY2.LabelStyle.IntervalOffset = 0D;
            chartArea1.AxisY2.LabelStyle.IntervalOffsetType = DateTimeIntervalType.Auto;
            chartArea1.AxisY2.LabelStyle.IntervalType = DateTimeIntervalType.Auto;
            chartArea1.AxisY2.MajorGrid.Interval = 0D;
            chartArea1.AxisY2.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartArea1.AxisY2.MajorTickMark.Interval = 0D;
            chartArea1.AxisY2.MajorTickMark.TickMarkStyle = TickMarkStyle.InsideArea;
            chartArea1.AxisY2.MinorTickMark.TickMarkStyle = TickMarkStyle.InsideArea;
            chartArea1.AxisY2.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            chartArea1.BorderDashStyle = ChartDashStyle.Solid;
            chartArea1.Name = "ChartArea1";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 75F;
            chartArea1.Position.Width = 99F;
            chartArea1.Position.X = 1F;
            chartArea2.AlignWithChartArea = "ChartArea1";
            chartArea2.AxisX.Enabled = AxisEnabled.True;
            chartArea2.AxisX.IsLabelAutoFit = false;
            chartArea2.AxisX.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            chartArea2.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea2.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartArea2.AxisX.MajorTickMark.Enabled = false;
            chartArea2.AxisX.Minimum = 0D;
            chartArea2.AxisX.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            chartArea2.AxisX2.Enabled = AxisEnabled.False;
            chartArea2.AxisX2.Minimum = 0D;
            chartArea2.AxisX2.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            chartArea2.AxisY.Enabled = AxisEnabled.False;
            chartArea2.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            chartArea2.AxisY2.Enabled = AxisEnabled.True;
            chartArea2.AxisY2.IntervalAutoMode = IntervalAutoMode.VariableCount;
            chartArea2.AxisY2.IntervalOffsetType = DateTimeIntervalType.Number;
            chartArea2.AxisY2.IntervalType = DateTimeIntervalType.Number;
            chartArea2.AxisY2.IsLabelAutoFit = false;
            chartArea2.AxisY2.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            chartArea2.AxisY2.LabelStyle.Format = "{0.00}";
            chartArea2.AxisY2.MajorGrid.Interval = 0D;
            chartArea2.AxisY2.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea2.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            chartArea2.AxisY2.MajorTickMark.Interval = 0D;
            chartArea2.AxisY2.MajorTickMark.TickMarkStyle = TickMarkStyle.InsideArea;
            chartArea2.AxisY2.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            chartArea2.BorderDashStyle = ChartDashStyle.Solid;
            chartArea2.Name = "ChartArea2";
            chartArea2.Position.Auto = false;
            chartArea2.Position.Height = 25F;
            chartArea2.Position.Width = 99F;
            chartArea2.Position.X = 1F;
            chartArea2.Position.Y = 75F;
            chart.ChartAreas.Add(chartArea1);
            chart.ChartAreas.Add(chartArea2);
            chart.Dock = DockStyle.Fill;
            legend1.Docking = Docking.Top;
            legend1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            legend1.IsEquallySpacedItems = true;
            legend1.IsTextAutoFit = false;
            legend1.LegendStyle = LegendStyle.Row;
            legend1.MaximumAutoSize = 20F;
            legend1.Name = "Legend1";
            chart.Legends.Add(legend1);
            chart.Location = new System.Drawing.Point(0, 0);
            chart.Margin = new Padding(0);
            chart.Name = "chart";
            series1.BorderWidth = 2;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = SeriesChartType.FastLine;
            series1.Color = System.Drawing.Color.Navy;
            series1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            series1.Legend = "Legend1";
            series1.LegendText = "Balance";
            series1.LegendToolTip = "Balance";
            series1.MarkerStyle = MarkerStyle.Circle;
            series1.Name = "balance";
            series1.ToolTip = "#VAL{0.00} ";
            series1.XValueType = ChartValueType.Int32;
            series1.YAxisType = AxisType.Secondary;
            series1.YValueType = ChartValueType.Double;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = SeriesChartType.FastLine;
            series2.Color = System.Drawing.Color.Green;
            series2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            series2.LabelFormat = "{0.00}";
            series2.LabelToolTip = "#VAL{D1}";
            series2.Legend = "Legend1";
            series2.LegendText = "Equity";
            series2.LegendToolTip = "Equity";
            series2.MarkerStyle = MarkerStyle.Circle;
            series2.Name = "equity";
            series2.ToolTip = "#VAL{0.00}";
            series2.XValueType = ChartValueType.Int32;
            series2.YAxisType = AxisType.Secondary;
            series2.YValueType = ChartValueType.Double;
            series3.ChartArea = "ChartArea2";
            series3.Color = System.Drawing.Color.DarkGoldenrod;
            series3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            series3.LabelFormat = "{0.00}";
            series3.LabelToolTip = "#VAL{D2} lots";
            series3.Legend = "Legend1";
            series3.LegendText = "Trade size";
            series3.Name = "lots";
            series3.ToolTip = "#VAL{0.00} lots";
            series3.XValueType = ChartValueType.Int32;
            series3.YAxisType = AxisType.Secondary;
            series3.YValueType = ChartValueType.Double;
            chart.Series.Add(series1);
            chart.Series.Add(series2);
            chart.Series.Add(series3);
            chart.Size = new System.Drawing.Size(1034, 202);
            chart.TabIndex = 0;
            chart.TabStop = false;
            // 
            // TradeListWindow
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(1042, 228);
            Controls.Add(tabControl);
            KeyPreview = true;
            Margin = new Padding(5, 6, 5, 6);
            MaximizeBox = false;
            Name = "TradeListWindow";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Trade List";
            FormClosing += TradeListWindow_FormClosing;
            Load += TradeListWindow_Load;
            VisibleChanged += TradeListWindow_VisibleChanged;
            KeyDown += TradeListWindow_KeyDown;
            ((System.ComponentModel.ISupportInitialize)chart).EndInit();
            tabControl.ResumeLayout(false);
            openOrdersTab.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)openOrdersGrid).EndInit();
            panel1.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            operationsTab.ResumeLayout(false);
            panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)historyGrid).EndInit();
            panel4.ResumeLayout(false);
            closedTradesTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)closedTradesGrid).EndInit();
            panel6.ResumeLayout(false);
            panel9.ResumeLayout(false);
            panel9.PerformLayout();
            statsTab.ResumeLayout(false);
            panel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)statsDataGrid).EndInit();
            panel7.ResumeLayout(false);
            graphTab.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
