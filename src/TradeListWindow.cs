/*
 * Shows the simulation's orders in a tabbed window: open market and pending orders, the operations
 * history, closed trades, statistics and a chart of balance, equity and lots. UpdateAll is the
 * refresh entry point. It sets the title, then updates only the selected tab, either rebuilding
 * row counts and styles or just repainting values. Clicks on link cells in the open-orders grid
 * are routed by column index to simulation calls or modal dialogs, with the main window pausing
 * the simulation while a dialog is open. Closing only hides the window, so the same instance keeps
 * its sorted closed-trade list and chart series between showings.
 */
using ForexSimulatorMT5.model;
using ForexSimulatorMT5.userActions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ForexSimulatorMT5
{
    public partial class TradeListWindow : MyFormBase
    {
        /// <summary>
        /// Owner window used to pause and resume the simulation, hide and show the other windows
        /// around dialogs, and show error messages.
        /// </summary>
        private MainWindow mainWindow;
        /// <summary>
        /// Shared simulation whose order lists, operations and settings feed every tab.
        /// </summary>
        private Simulation sim;
        private const int statTickByTickRows = 8;

        private IContainer components;
        private TabControl tabControl;
        private TabPage openOrdersTab;
        private TabPage operationsTab;
        private TabPage statsTab;
        private TabPage graphTab;
        private DataGridView openOrdersGrid;
        private Panel panel1;
        private CheckBox pipsPlBox;
        private Panel panel2;
        private DataGridView historyGrid;
        private DataGridView statsDataGrid;
        private Button closeLosersBtn;
        private Button closeWinnersBtn;
        private Button delAllBtn;
        private Button closeAllBtn;
        private CheckBox pendingBox;
        private CheckBox marketBox;
        private Panel panel3;
        private Panel panel5;
        private Panel panel4;
        private TabPage closedTradesTab;
        private DataGridView closedTradesGrid;
        private Panel panel6;
        private Button exportHistoryBtn;
        private Button exportTradesBtn;
        private SaveFileDialog exportExcelDialog;
        private DataGridViewTextBoxColumn stat;
        private DataGridViewTextBoxColumn value;
        private DataGridViewTextBoxColumn desc;
        private CheckBox slTpPipsBox;
        private CheckBox slTpInPipsClsd;
        private CheckBox drawdownInPipsBox;
        private Panel panel7;
        private Button statsExportBtn;
        private DataGridViewTextBoxColumn _num;
        private DataGridViewTextBoxColumn _type;
        private DataGridViewTextBoxColumn _ticket;
        private DataGridViewTextBoxColumn _time;
        private DataGridViewTextBoxColumn _sym;
        private DataGridViewTextBoxColumn _lots;
        private DataGridViewTextBoxColumn _price;
        private DataGridViewTextBoxColumn _sl;
        private DataGridViewTextBoxColumn _tp;
        private DataGridViewTextBoxColumn _pl;
        private DataGridViewTextBoxColumn _pips;
        private DataGridViewTextBoxColumn _comm;
        private DataGridViewTextBoxColumn _balance;
        private DataGridViewTextBoxColumn _comment;
        private DataGridViewLinkColumn closeBtn;
        private DataGridViewTextBoxColumn ticket;
        private DataGridViewTextBoxColumn type;
        private DataGridViewTextBoxColumn sym;
        private DataGridViewTextBoxColumn lots;
        private DataGridViewTextBoxColumn open;
        private DataGridViewTextBoxColumn sl;
        private DataGridViewLinkColumn slBtn;
        private DataGridViewTextBoxColumn tp;
        private DataGridViewLinkColumn tpBtn;
        private DataGridViewTextBoxColumn pl;
        private DataGridViewTextBoxColumn comm;
        private DataGridViewLinkColumn be;
        private DataGridViewLinkColumn autoBE;
        private DataGridViewLinkColumn trailing;
        private DataGridViewLinkColumn mod;
        private DataGridViewLinkColumn oco;
        private DataGridViewLinkColumn close;
        private DataGridViewLinkColumn comment;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart;
        private Panel panel9;
        private Panel panel8;
        private DataGridViewTextBoxColumn corder;
        private DataGridViewLinkColumn cshow;
        private DataGridViewTextBoxColumn ctype;
        private DataGridViewTextBoxColumn csym;
        private DataGridViewTextBoxColumn csize;
        private DataGridViewTextBoxColumn copentime;
        private DataGridViewTextBoxColumn copenprice;
        private DataGridViewTextBoxColumn csl;
        private DataGridViewTextBoxColumn cInitialSL;
        private DataGridViewTextBoxColumn ctp;
        private DataGridViewTextBoxColumn cclosetime;
        private DataGridViewTextBoxColumn ccloseprice;
        private DataGridViewTextBoxColumn cpl;
        private DataGridViewTextBoxColumn cpips;
        private DataGridViewTextBoxColumn ccomm;
        private DataGridViewTextBoxColumn cdrawdown;
        private DataGridViewTextBoxColumn cduration;
        private DataGridViewLinkColumn ccomment;

        /* grid colors */
        private Color marketColor = Color.White;
        /// <summary>
        /// Open-order rows get marketColor or pendingColor as background, so the two kinds stay
        /// apart when both are shown.
        /// </summary>
        private Color pendingColor = Color.WhiteSmoke;
        private Color headerColor = Color.Lavender;
        /// <summary>
        /// An SL or TP link drawn in xColor means the value is set and a click clears it; plusColor
        /// means it is unset and a click opens a dialog to add it.
        /// </summary>
        private Color xColor = Color.Crimson;
        private Color plusColor = Color.DarkOliveGreen;
        /// <summary>
        /// Colours the OCO link of pending orders that have the OCO flag set; other pending orders
        /// use stdLinkColor.
        /// </summary>
        private Color ocoColor = Color.DarkOliveGreen;
        private Color stdLinkColor = Color.Blue;
        /// <summary>
        /// Fore colours for the P/L cell (column 10), chosen by the sign of the order's
        /// pointProfitLoss.
        /// </summary>
        private Color profitColor = Color.Green;
        private Color lossColor = Color.Red;
        private Color zeroColor = Color.Black;

        /// <summary>
        /// Reads Simulation.Instance once, so the window stays bound to that instance for its
        /// lifetime.
        /// </summary>
        public TradeListWindow(MainWindow mainWin)
        {
            mainWindow = mainWin;
            sim = Simulation.Instance;

            InitializeComponent();

            // In high contrast mode the export dialog uses the older dialog style instead of the
            // upgraded one.
            if (SystemInformation.HighContrast)
                exportExcelDialog.AutoUpgradeEnabled = false;

            // All four grids get the same shared grid options before the window is first shown.
            Utils.SetGridOptions(historyGrid);
            Utils.SetGridOptions(closedTradesGrid);
            Utils.SetGridOptions(openOrdersGrid);
            Utils.SetGridOptions(statsDataGrid);            
        }

        private void TradeListWindow_Load(object sender, EventArgs e)
        {
            // Clearing ActiveControl leaves no control focused or highlighted when the window
            // first appears.
            this.ActiveControl = null;
        }

        /// <summary>
        /// Restores the filter and pips check boxes and the closed-trades sort. The sort fields are
        /// only stored here, so the closed-trades grid shows the new order at its next re-sort in
        /// UpdateClosedTradesGrid.
        /// </summary>
        public void LoadUserSettings(TradesWinUserSettings userSettings)
        {
            marketBox.Checked = userSettings.marketBoxChecked;
            pendingBox.Checked = userSettings.pendingBoxChecked;

            pipsPlBox.Checked = userSettings.pipsPlBoxChecked;
            slTpInPipsClsd.Checked = userSettings.slTpInPipsClsdChecked;
            slTpPipsBox.Checked = userSettings.slTpPipsBoxChecked;
            drawdownInPipsBox.Checked = userSettings.drawdownInPipsBoxChecked;

            clsdSortedColumn = userSettings.clsdSortedColumn;
            clsdSortedAscending = userSettings.clsdSortAscending;
        }

        /// <summary>
        /// Builds the counterpart of LoadUserSettings from the current check boxes and sort fields,
        /// returned through the UserSettings base type.
        /// </summary>
        public UserSettings SaveUserSettings()
        {
            return new TradesWinUserSettings
            {
                marketBoxChecked = marketBox.Checked,
                pendingBoxChecked = pendingBox.Checked,

                pipsPlBoxChecked = pipsPlBox.Checked,
                slTpInPipsClsdChecked = slTpInPipsClsd.Checked,
                slTpPipsBoxChecked = slTpPipsBox.Checked,
                drawdownInPipsBoxChecked = drawdownInPipsBox.Checked,

                clsdSortedColumn = clsdSortedColumn,
                clsdSortAscending = clsdSortedAscending
            };
        }

        private void TradeListWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the form and its state alive; callers show the same
            // instance again rather than creating a new one.
            this.Hide();
            e.Cancel = true; //this just hide the form, it doesnt' destroy it
        }

        /// <summary>
        /// needUpdateAll rebuilds row counts and row styles of the selected grid, while false only
        /// repaints changing values. forceUpdateAll makes the chart rebuild all points and the
        /// closed-trades list re-sort. Tabs that are not selected are left stale until they are
        /// selected and this runs again.
        /// </summary>
        public void UpdateAll(bool needUpdateAll, bool forceUpdateAll = false)
        {
            UpdateTitle();

            if (tabControl.SelectedTab == openOrdersTab)
                UpdateOpenOrdersGrid(needUpdateAll);
            else if (tabControl.SelectedTab == graphTab)
                UpdateGraph(forceUpdateAll);
            else if (tabControl.SelectedTab == operationsTab)
                UpdateHistoryGrid(needUpdateAll);
            else if (tabControl.SelectedTab == statsTab)
                UpdateStats();
            else if (tabControl.SelectedTab == closedTradesTab)
                UpdateClosedTradesGrid(needUpdateAll, forceUpdateAll);                        
        }

        /// <summary>
        /// Rows come from GetOrderForRow rather than a copy of the orders, so the grid's row count
        /// must match the filtered market plus pending counts for the mapping to hold.
        /// </summary>
        private void UpdateOpenOrdersGrid(bool needUpdateAll)
        {
            var numMarkets = sim.marketOrders.Count;
            var numPendings = sim.pendingOrders.Count;

            if (needUpdateAll)
            {
                var showMarkets = marketBox.Checked;
                var showPendings = pendingBox.Checked;

                // With 3 market and 2 pending orders and both boxes checked there are 5 rows;
                // unchecking Pending leaves 3.
                int rowCount = (showMarkets ? numMarkets : 0) + (showPendings ? numPendings : 0);
                openOrdersGrid.RowCount = rowCount;

                for (int i = 0; i < rowCount; i++)
                {
                    var order = GetOrderForRow(i);

                    // Row styles are set on each rebuild because rows are reused by index, and a
                    // row that showed a market order may now show a pending one.
                    openOrdersGrid.Rows[i].DefaultCellStyle.BackColor = (order.IsMarket ? marketColor : pendingColor);

                    DataGridViewLinkCell cell;

                    // Column 7 is the SL link and column 9 the TP link; their colour tells whether
                    // a click will clear or add the value.
                    cell = (DataGridViewLinkCell)openOrdersGrid.Rows[i].Cells[7];
                    cell.LinkColor = (order.stopLoss > 0 ? xColor : plusColor);
                    cell.ActiveLinkColor = (order.stopLoss > 0 ? xColor : plusColor);

                    cell = (DataGridViewLinkCell)openOrdersGrid.Rows[i].Cells[9];
                    cell.LinkColor = (order.takeProfit > 0 ? xColor : plusColor);
                    cell.ActiveLinkColor = (order.takeProfit > 0 ? xColor : plusColor);

                    // OCO applies only to pending orders; the click handler also ignores column 16
                    // for market orders.
                    if (!order.IsMarket)
                    {
                        cell = (DataGridViewLinkCell)openOrdersGrid.Rows[i].Cells[16];
                        if (order.isOCO)
                        {
                            cell.LinkColor = ocoColor;
                            cell.ActiveLinkColor = ocoColor;
                        }
                        else
                        {
                            cell.LinkColor = stdLinkColor;
                            cell.ActiveLinkColor = stdLinkColor;
                        }
                    }
                }
                // The full repaint makes reused rows draw their new orders, and clearing the
                // selection avoids a highlighted row pointing at a different order after a
                // rebuild.
                openOrdersGrid.Invalidate();
                openOrdersGrid.ClearSelection();
            }
            else
            {
                // The cheap path keeps the current row count and only recolours the P/L cell, then
                // repaints column 10 and column 12, the break-even link.
                var n = openOrdersGrid.RowCount;

                for (int i = 0; i < n; i++)
                {
                    int val = GetOrderForRow(i).pointProfitLoss;

                    if (val > 0)
                        openOrdersGrid.Rows[i].Cells[10].Style.ForeColor = profitColor;
                    else if (val < 0)
                        openOrdersGrid.Rows[i].Cells[10].Style.ForeColor = lossColor;
                    else
                        openOrdersGrid.Rows[i].Cells[10].Style.ForeColor = zeroColor;
                }
                openOrdersGrid.InvalidateColumn(10);
                openOrdersGrid.InvalidateColumn(12);
            }
        }

        /// <summary>
        /// Maps a grid row to an order. Visible market orders come first, then pending orders. With
        /// 3 market and 2 pending orders, row 4 gives pendingOrders[1]. With markets hidden numM is
        /// 0, so row 0 gives pendingOrders[0]. Returns null for a row outside the filtered count.
        /// </summary>
        Order GetOrderForRow(int row)
        {
            bool showMarkets = marketBox.Checked;
            bool showPendings = pendingBox.Checked;

            if (row < 0 ||
               (row >= (showMarkets ? sim.marketOrders.Count : 0) + (showPendings ? sim.pendingOrders.Count : 0)))
            {
                return null;
            }

            var numM = showMarkets ? sim.marketOrders.Count : 0;
            if (row >= numM)
                return sim.pendingOrders[row - numM];
            else
                return sim.marketOrders[row];
        }

        /// <summary>
        /// Only the row count is set here; nothing happens when needUpdateAll is false.
        /// </summary>
        private void UpdateHistoryGrid(bool needUpdateAll)
        {
            var numHist = sim.operations.Count;

            if (needUpdateAll)
            {
                historyGrid.RowCount = numHist;
                historyGrid.Invalidate();
                historyGrid.ClearSelection();
            }
        }

        /// <summary>
        /// Keeps its own sorted copy of the closed orders, so sorting never reorders
        /// sim.closedMarketOrders, which the chart reads by index.
        /// </summary>
        private void UpdateClosedTradesGrid(bool needUpdateAll, bool forceUpdateAll)
        {
            if (needUpdateAll)
            {
                // Re-sorts only when the closed order count changed, the last closed order is not
                // listed (a rewind replays trades as new objects) or an update is forced. Another
                // change that keeps the same count shows up only on a forced update.
                if (forceUpdateAll || sim.closedMarketOrders.Count != sortedClosedOrders.Count
                    || sim.closedMarketOrders.Count > 0 && !sortedClosedOrders.Contains(sim.closedMarketOrders[sim.closedMarketOrders.Count - 1]))
                {
                    sortedClosedOrders.Clear();
                    sortedClosedOrders.AddRange(sim.closedMarketOrders);
                    // Sorting the whole list again lets newly closed trades take their place under
                    // the current sort column and direction.
                    sortedClosedOrders.Sort(OrderComparison);
                    // The row count follows the sorted copy, so grid rows index into
                    // sortedClosedOrders.
                    closedTradesGrid.RowCount = sortedClosedOrders.Count;
                    closedTradesGrid.Invalidate();
                    closedTradesGrid.ClearSelection();
                }
            }            
        }

        /// <summary>
        /// Rows are created once, on the first call, with one row per name in firstStatsColumn
        /// (32), and rows 0 and 9 are coloured as section headers.
        /// </summary>
        private void UpdateStats()
        {
            if (statsDataGrid.RowCount == 0)
            {
                statsDataGrid.RowCount = firstStatsColumn.Length;
                statsDataGrid.Rows[0].DefaultCellStyle.BackColor = headerColor;
                statsDataGrid.Rows[9].DefaultCellStyle.BackColor = headerColor;
            }

            // Later calls repaint only the value column, because the names and descriptions in
            // columns 0 and 2 do not change.
            statsDataGrid.InvalidateColumn(1);
        }

        /// <summary>
        /// Chart point i is the state after the i-th closed trade, and point 0 is the starting
        /// balance, so a series holding all trades has closedCount + 1 points. Points are removed
        /// or appended to keep that count, and everything is rebuilt only when forced.
        /// </summary>
        private void UpdateGraph(bool forceUpdateAll)
        {
            var redraw = false;

            if (forceUpdateAll)
            {
                // Suspending updates while all three series change avoids a repaint per point.
                chart.Series.SuspendUpdates();

                chart.Series["balance"].Points.Clear();
                chart.Series["equity"].Points.Clear();
                chart.Series["lots"].Points.Clear();

                // After a forced reset each series holds only the seed point at x = 0, so
                // plottedPoints becomes 1 and the append loop re-adds every trade.
                chart.Series["balance"].Points.Add(new DataPoint(0, sim.settings.startingBalance));
                chart.Series["equity"].Points.Add(new DataPoint(0, sim.settings.startingBalance));
                chart.Series["lots"].Points.Add(new DataPoint(0,0));
                chart.Series.ResumeUpdates();

                redraw = true;                
            }

            var plottedPoints = chart.Series["balance"].Points.Count;
            var closedCount = sim.closedMarketOrders.Count;

            // Fewer closed trades than plotted (for example after a rewind) trims the tail. With
            // 10 points (9 trades) and 5 closed trades, i runs 9 down to 6, leaving points 0 to 5
            // and plottedPoints set to 6.
            if (closedCount < plottedPoints -1)
            {
                chart.Series.SuspendUpdates();
                redraw = true;

                // we don't want to go back to 0 since point 0 already exists
                for (int i = plottedPoints - 1; i > closedCount; i--) // removing in reverse order as goes faster                
                {
                    chart.Series["balance"].Points.RemoveAt(i);
                    chart.Series["equity"].Points.RemoveAt(i);
                    chart.Series["lots"].Points.RemoveAt(i);
                }
                plottedPoints = closedCount + 1;
                chart.Series.ResumeUpdates();
            }


            if (closedCount > 0)
            {
                // plottedPoints == 0 means the series were never seeded (no forced update yet), so point 0 is
                // added before appending.
                if (plottedPoints == 0 || closedCount > plottedPoints - 1)
                {
                    chart.Series.SuspendUpdates();
                    redraw = true;

                    if (plottedPoints == 0)
                    {
                        chart.Series["balance"].Points.Add(new DataPoint(0, sim.settings.startingBalance));
                        chart.Series["equity"].Points.Add(new DataPoint(0, sim.settings.startingBalance));
                        chart.Series["lots"].Points.Add(new DataPoint(0, 0));
                        plottedPoints++;
                    }


                    // Appends the trades not yet plotted. With plottedPoints 6 and 8 closed
                    // trades, i runs 5 to 7 and adds x = 6, 7 and 8 from closedMarketOrders[5..7].
                    for (int i = plottedPoints - 1; i < closedCount; i++)
                    {
                        var balPoint = new DataPoint(i + 1, sim.closedMarketOrders[i].balance);
                        var equityPoint = new DataPoint(i + 1, sim.closedMarketOrders[i].equity);
                        // The lots series is plotted at a hundredth of each order's lots value.
                        var lotsPoint = new DataPoint(i + 1, sim.closedMarketOrders[i].lots * 0.01);

                        chart.Series["balance"].Points.Add(balPoint);
                        chart.Series["equity"].Points.Add(equityPoint);
                        chart.Series["lots"].Points.Add(lotsPoint);
                    }

                    // Both chart areas keep an x axis of at least 25 so few trades are not
                    // stretched across the full width. From 25 trades on, the maximum is
                    // closedCount + 1 so the last point stays on the axis.
                    if (closedCount < 25)
                    {
                        chart.ChartAreas[0].AxisX.Maximum = 25;
                        chart.ChartAreas[1].AxisX.Maximum = 25;
                    }
                    else
                    {
                        chart.ChartAreas[0].AxisX.Maximum = closedCount + 1;
                        chart.ChartAreas[1].AxisX.Maximum = closedCount + 1;
                    }
                    chart.Series.ResumeUpdates();
                }
            }


            // The chart is invalidated only when a series changed, so calls with nothing new cost
            // no repaint.
            if (redraw)
                chart.Invalidate();
        }

        /// <summary>
        /// Renders the chart to a file at a requested window size. w and h come in as the window
        /// size and go back out as the chart's actual size. The window's visibility, state, tab and
        /// size are restored in finally, even if saving throws.
        /// </summary>
        public void SaveGraphToFile(string file, ChartImageFormat format, ref int w, ref int h)
        {
            var oldVisible = this.Visible;
            var oldState = this.WindowState;
            var oldSelectedTab = tabControl.SelectedTab;

            var oldWidth = this.Width;
            var oldHeight = this.Height;

            try
            {
                this.Visible = true;
                this.WindowState = FormWindowState.Normal;

                // The size is read again after switching to Normal state, so a maximized window is
                // restored to its normal size rather than its maximized one.
                oldWidth = this.Width;
                oldHeight = this.Height;

                tabControl.SelectedTab = graphTab;

                this.Width = w;
                this.Height = h;

                // A forced rebuild plus Invalidate and Update paints the chart synchronously at
                // the new size before SaveImage reads it.
                UpdateGraph(true);
                this.Invalidate();
                this.Update();

                chart.SaveImage(file, format);

                w = this.chart.Width;
                h = this.chart.Height;
            }
            finally
            {
                this.Visible = oldVisible;
                this.WindowState = oldState;
                tabControl.SelectedTab = oldSelectedTab;

                this.Width = oldWidth;
                this.Height = oldHeight;

                this.Invalidate();
                this.Update();
            }
        }


        private void UpdateTitle()
        {
            // With 3 market and 2 pending orders the title reads "Orders: 5    Market: 3
            // Pending: 2".
            this.Text = "Orders: " + (sim.marketOrders.Count + sim.pendingOrders.Count) + "    Market: " + sim.marketOrders.Count + "    Pending: " + sim.pendingOrders.Count;
        }

        /// <summary>
        /// Handles clicks on the link columns of the open-orders grid. The order is found again by
        /// the ticket in column 1 rather than by row position, so the action hits the order that
        /// row showed.
        /// </summary>
        private void openOrdersGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            int row = e.RowIndex;
            int column = e.ColumnIndex;

            // A row index of -1 is the header row, and only link cells trigger actions.
            if (row < 0 || row >= openOrdersGrid.RowCount)
                return;

            if (!(openOrdersGrid.Rows[row].Cells[column] is DataGridViewLinkCell))
                return;

            String ticketStr = openOrdersGrid.Rows[row].Cells[1].Value.ToString();
            if (ticketStr.Length == 0)
                return;

            // An order that no longer exists or is already closed is ignored, since the grid may
            // not have been rebuilt since it changed.
            var order = sim.FindOrder(Convert.ToInt32(ticketStr));
            if (order == null || order.IsClosed)
                return;

            // after simu end we can only close orders
            // or edit their comment
            if (sim.IsEnded() && column != 0 && column != 18)
                return;

            try
            {
                switch (column)
                {
                    // Column 0 closes a market order or deletes a pending one, each recorded with
                    // its own operation type.
                    case 0: // close order
                        if (order.IsMarket)
                            sim.CloseMarketOrder(order, OperationType.CLOSE_MARKET);
                        else
                            sim.DeletePendingOrder(order, OperationType.DEL_PENDING);

                        UpdateAll(needUpdateAll: true);
                        break;

                    case 7: // sl
                        // An existing SL is cleared by setting it to 0 while keeping the TP; a
                        // pending order also keeps its open price. An unset SL opens the add
                        // dialog instead, matching the link colours.
                        if (order.stopLoss > 0)
                        {
                            if (order.IsMarket)
                                sim.ModifyMarketOrder(order, 0, order.takeProfit);
                            else
                                sim.ModifyPendingOrder(order, order.openPrice, 0, order.takeProfit);
                            UpdateAll(needUpdateAll: true);
                        }
                        else
                        {
                            // While the modal dialog is open the simulation is paused and the
                            // other windows are hidden; both are undone in reverse order once it
                            // closes.
                            mainWindow.PauseBySystem();
                            mainWindow.HideAll();
                            new AddSlTpWindow(mainWindow, order, isSL: true).ShowDialog(this);
                            mainWindow.ShowAll();
                            mainWindow.ResumeBySystem();
                            UpdateAll(needUpdateAll: true);
                        }
                        break;

                    case 9: // tp    
                        if (order.takeProfit > 0)
                        {
                            if (order.IsMarket)
                                sim.ModifyMarketOrder(order, order.stopLoss, 0);
                            else
                                sim.ModifyPendingOrder(order, order.openPrice, order.stopLoss, 0);
                            UpdateAll(needUpdateAll: true);
                        }
                        else
                        {
                            mainWindow.PauseBySystem();
                            mainWindow.HideAll();
                            new AddSlTpWindow(mainWindow, order, isSL: false).ShowDialog(this);
                            mainWindow.ShowAll();
                            mainWindow.ResumeBySystem();
                            UpdateAll(needUpdateAll: true);
                        }
                        break;

                    case 12: // be
                        try
                        {
                            // Moves the stop loss to the open price, keeping the TP, only when the
                            // order can move to break-even right away and is not already secured
                            // there. A failure here is swallowed and only refreshes the grid, with
                            // no message.
                            if (order.CanInstantlyMoveToBE() && !order.IsSecuredAtBE())
                            {
                                sim.ModifyMarketOrder(order, order.openPrice, order.takeProfit);
                                UpdateAll(needUpdateAll: true);
                            }
                        }
                        catch
                        {
                            UpdateAll(needUpdateAll: true);
                        }
                        break;

                    case 13: // auto be
                        mainWindow.PauseBySystem();
                        new BEWindow(order).ShowDialog(this);
                        UpdateAll(needUpdateAll: true);
                        mainWindow.ResumeBySystem();
                        break;

                    case 14: // Trailing Stop
                        mainWindow.PauseBySystem();
                        new TSWindow(order).ShowDialog(this);
                        UpdateAll(needUpdateAll: true);
                        mainWindow.ResumeBySystem();
                        break;

                    case 15: // mod
                        // Modifying needs an open chart of the order's symbol; otherwise the user
                        // gets a message and nothing changes.
                        if (mainWindow.CheckIfAnyChartOpen(order.GetSymbol()))
                        {
                            mainWindow.PauseBySystem();
                            mainWindow.HideAll();
                            new ModifyWindow(order).ShowDialog(this);
                            mainWindow.ShowAll();
                            mainWindow.ResumeBySystem();
                            UpdateAll(needUpdateAll: true);
                        }
                        else
                        {
                            mainWindow.ShowPausedMessage("Please open at least one "
                                + order.GetSymbol().symbol + " chart. It is required to work in Visual Mode.", this);
                        }
                        break;

                    case 16: // oco
                        if (!order.IsMarket)
                        {
                            // The OCO flag is toggled directly on the order, and the toggle is
                            // recorded as a user action stamped with the simulation's current time
                            // and the order's ticket.
                            order.isOCO = !order.isOCO;
                            sim.AddUserAction(new AddRemoveOCOAction(sim.CurrentTime, order.ticket));
                            UpdateAll(needUpdateAll: true);
                        }
                        break;

                    case 17: // close trade partially (market trades only)
                        if (order.IsMarket)
                        {
                            mainWindow.PauseBySystem();
                            new PartialCloseWindow(order).ShowDialog(this);
                            UpdateAll(needUpdateAll: true);
                            mainWindow.ResumeBySystem();
                        }
                        break;

                    // Editing the comment is one of the two actions still allowed after the
                    // simulation has ended.
                    case 18: // comment
                        mainWindow.PauseBySystem();
                        using (var commentWindow = new CommentWindow(order))
                            commentWindow.ShowDialog(this);
                        UpdateAll(needUpdateAll: true);
                        mainWindow.ResumeBySystem();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors from any of the simulation calls or dialogs are shown to the user instead
                // of escaping the click event.
                mainWindow.ShowPausedMessage(ex.Message, null);
            }
        }


        /// <summary>
        /// Sorted copy of sim.closedMarketOrders that the closed-trades grid rows index into;
        /// UpdateClosedTradesGrid rebuilds it.
        /// </summary>
        private List<Order> sortedClosedOrders = new List<Order>();
        /// <summary>
        /// Sort column and direction of the closed-trades grid, restored by LoadUserSettings and
        /// returned by SaveUserSettings.
        /// </summary>
        private int clsdSortedColumn = -1;
        private bool clsdSortedAscending = true;

        /// <summary>
        /// Names of the statistics rows, one per row that statsDataGrid_CellValueNeeded fills.
        /// Rows 0 and 9 are section headers; row 8 is an empty gap after the rows that change with
        /// every tick.
        /// </summary>
        private readonly string[] firstStatsColumn =
        {
            "Account",
            "Total net profit",
            "Floating profit/loss",
            "Equity change",
            "Absolute drawdown",
            "Maximal drawdown",
            "Relative drawdown",
            "Recovery factor",
            "",
            "Trades",
            "Gross profit",
            "Gross loss",
            "Expected payoff",
            "Profit factor",
            "Total trades",
            "Profit trades",
            "Loss trades",
            "Largest profit trade",
            "Largest loss trade",
            "Average profit trade",
            "Average loss trade",
            "Long trades",
            "Short trades",
            "Long trades won",
            "Short trades won",
            "Max. consecutive wins",
            "Max. consecutive losses",
            "Max. consecutive profit",
            "Max. consecutive loss",
            "Average consecutive wins",
            "Average consecutive losses",
            "Commissions"
        };

        /// <summary>
        /// Descriptions of the statistics rows, in the same order as firstStatsColumn.
        /// </summary>
        private readonly string[] thirdStatsColumn =
        {
            "Description",
            "Balance minus the starting balance (closed trades, commissions included)",
            "Profit or loss of the open trades",
            "Equity minus the starting balance (closed and open trades)",
            "Lowest equity below the starting balance (and in % of it)",
            "Largest fall of equity from the highest balance (and in % of that balance)",
            "Largest fall of equity in % of the highest balance (and in money)",
            "Net profit of closed trades divided by the maximal drawdown",
            "",
            "",
            "Sum of all winning trades (commissions included)",
            "Sum of all losing trades (commissions included)",
            "Average result of a closed trade",
            "Gross profit divided by gross loss",
            "Number of closed trades",
            "Number of trades closed with a profit",
            "Number of trades closed with a loss",
            "Best closed trade",
            "Worst closed trade",
            "Gross profit divided by the number of profit trades",
            "Gross loss divided by the number of loss trades",
            "Number of closed buy trades",
            "Number of closed sell trades",
            "Buy trades closed with a profit",
            "Sell trades closed with a profit",
            "Longest series of profit trades",
            "Longest series of loss trades",
            "Largest profit of a series of winning trades",
            "Largest loss of a series of losing trades",
            "Average number of trades in a winning series",
            "Average number of trades in a losing series",
            "Commissions paid for closed and open trades"
        };
    }
}
