/*
 * Fills the window's virtual-mode grids (open orders, operation history, statistics and closed
 * trades) on demand in CellValueNeeded handlers, reading live from sim and from the window's
 * sortedClosedOrders list rather than storing values in the grids. Checkbox handlers invalidate
 * single columns so WinForms asks again for values in the other form, pips or price. Selection
 * handlers turn a single-cell click into a whole-row selection and send NavigateToTradeMessage to
 * MT5Server, with a ticket or with -1 when nothing is selected. Clicking a closed-trade column
 * header sorts sortedClosedOrders in place through OrderComparison, using clsdSortedColumn and
 * clsdSortedAscending. The history export writes sim.operations to an xlsx file with EPPlus
 * between PauseBySystem and ResumeBySystem.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ForexSimulatorMT5.model;
using ForexSimulatorMT5.pipe;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace ForexSimulatorMT5
{
    public partial class TradeListWindow : MyFormBase
    {
		/// <summary>
		/// Maps each row to an order through GetOrderForRow and gives every column a display value;
		/// action columns get short captions such as "X", "+", "Set" or "Mod." instead of data.
		/// </summary>
		private void openOrdersGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			int row = e.RowIndex;
			int col = e.ColumnIndex;

			// A null order or a closed one leaves e.Value unset, so the whole row shows empty
			// cells.
			Order ord = GetOrderForRow(row);
			if (ord == null || ord.IsClosed)
				return;

			Symbol s = ord.GetSymbol();

			switch (col)
			{
				case 0: // position
					e.Value = "X";
					break;
				case 1: // ticket
					e.Value = ord.ticket;
					break;
				case 2: // type
					e.Value = ord.TypeStr;
					break;
				case 3: // symbol
					e.Value = ord.GetSymbol().symbol;
					break;
				case 4: // lots
					e.Value = ord.LotsStr;
					break;
				case 5: // open price
					e.Value =  s.PriceAsString(ord.openPrice);
					break;
				case 6: // SL
					// A stopLoss of 0 or less counts as no SL and shows blank. Otherwise the pips
					// box picks between the signed distance from the open price and the formatted
					// price.
					e.Value = ord.stopLoss > 0 ? (slTpPipsBox.Checked ? slAsPipsString(ord) : s.PriceAsString(ord.stopLoss)) : "";
					break;
				case 7: // X to SL
					// Shows "X" when an SL exists and "+" when there is none; the TP pair at
					// column 9 follows the same rule.
					e.Value = ord.stopLoss > 0 ? "X" : "+";
					break;
				case 8: // TP
					e.Value = ord.takeProfit > 0 ? (slTpPipsBox.Checked ? tpAsPipsString(ord) : s.PriceAsString(ord.takeProfit)) : "";
					break;
				case 9: // X to TP
					e.Value = ord.takeProfit > 0 ? "X" : "+";
					break;
				case 10: // P/L or Pips
					// Only market orders have a running result. Pending orders get a blank cell in
					// this column and in the commission column.
					if (ord.IsMarket)
						e.Value = pipsPlBox.Checked ? ord.PipsStr : ord.ProfitStr;
					else
						e.Value = "";
					break;
				case 11: // Commission
					e.Value = ord.IsMarket ? ord.GetCommissionStr() : "";
					break;
				case 12: // BE
					// "B/E" appears only when the order can move to break-even now and is not
					// already secured there.
					e.Value = (ord.CanInstantlyMoveToBE() && !ord.IsSecuredAtBE()) ? "B/E" : "";
					break;
				case 13: // BE PLUS
					// A breakEvenAt that is not greater than breakEvenMoveTo counts as unset and
					// shows "Set". For example, breakEvenAt 20 and breakEvenMoveTo 5 show "20 /
					// 5".
					e.Value = (ord.breakEvenAt <= ord.breakEvenMoveTo) ? "Set" : ord.breakEvenAt + " / " + ord.breakEvenMoveTo;
					break;
				case 14: // Trailing stop
					// A trailingStop of 0 or less counts as unset; otherwise the cell shows
					// "trailingStop / trailingStart".
					e.Value = (ord.trailingStop <= 0) ? "Set" : ord.trailingStop + " / " + ord.trailingStart;
					break;
				case 15: // Modify
					e.Value = ord.CanModify() ? "Mod." : "";
					break;
				case 16: // OCO
					// OCO applies only to pending orders, so market orders get a blank cell.
					if (!ord.IsMarket)
						e.Value = ord.isOCO ? "OCO" : "Set";
					else
						e.Value = "";
					break;
				case 17: // Close part
					e.Value = ord.IsMarket ? "Close part" : "";
					break;
				case 18: // Comment
					// A null or empty comment shows the placeholder "Set"; the closed-trades grid
					// uses the same rule.
					if (ord.comment == null || ord.comment == "")
						e.Value = "Set";
					else
						e.Value = ord.comment;
					break;
			}
		}

		/// <summary>
		/// Gives the signed SL distance from the open price in points, formatted as pips. With
		/// initial set, it measures initialSL instead, which the closed-trades initial SL column
		/// uses.
		/// </summary>
		private string slAsPipsString(Order ord, bool initial = false)
		{
			int slDiff = (initial ? ord.initialSL : ord.stopLoss) - ord.openPrice;
			// Flips the sign for shorts so a positive value always means the SL sits on the profit
			// side of entry. Example: a short opened at 110000 with SL 109950 gives diff -50, then
			// pts 50, shown with "+".
			int pts = ord.IsLong ? slDiff : -slDiff;
			// Only a strictly positive distance gets an explicit "+"; zero gets none.
			return (pts > 0 ? "+" : "") + ord.GetSymbol().PointsToPipsString(pts);
		}

		/// <summary>
		/// Same signed distance as slAsPipsString, but measured for takeProfit, with no
		/// initial-value option.
		/// </summary>
		private string tpAsPipsString(Order ord)
		{
			int tpDiff = ord.takeProfit - ord.openPrice;
			int pts = ord.IsLong ? tpDiff : -tpDiff;
			return (pts > 0 ? "+" : "") + ord.GetSymbol().PointsToPipsString(pts);
		}

		private void pipsPlBox_CheckedChanged(object sender, EventArgs e)
		{
			// The header text changes together with the values, and invalidating column 10 makes
			// CellValueNeeded run again for every visible row.
			openOrdersGrid.Columns[10].HeaderText = pipsPlBox.Checked ? "Pips" : "P/L";
			openOrdersGrid.InvalidateColumn(10);
		}

		private void slTpPipsBox_CheckedChanged(object sender, EventArgs e)
		{
			// The pips box affects only the SL and TP columns, so only columns 6 and 8 are
			// redrawn.
			openOrdersGrid.InvalidateColumn(6);
			openOrdersGrid.InvalidateColumn(8);
		}

		/// <summary>
		/// The row index maps straight into sim.operations. The bounds check returns an empty cell
		/// when the grid's row count and the list are out of step.
		/// </summary>
		private void historyGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			int row = e.RowIndex;
			int col = e.ColumnIndex;

			int nOps = sim.operations.Count;
			if (row >= nOps || row < 0)
				return;

			Operation operation = sim.operations[row];
			Symbol s = operation.GetSymbol();

			switch (col)
			{
				case 0: // position
					// The position column is 1-based, so row 0 shows "1".
					e.Value = (row + 1).ToString();
					break;
				case 1: // operation
					e.Value = operation.ShortOpTypeStr;
					break;
				case 2: // ticket
					e.Value = operation.ticket.ToString();
					break;
				case 3: // time
					e.Value = operation.TimeStr;
					break;
				case 4: // symbol
					e.Value = operation.GetSymbol().symbol;
					break;
				case 5: // lots
					e.Value = operation.LotsStr;
					break;
				case 6: // price
					e.Value = operation.PriceStr;
					break;
				case 7: // SL
					e.Value = operation.stopLoss > 0 ? s.PriceAsString(operation.stopLoss) : "";
					break;
				case 8: // TP
					e.Value = operation.takeProfit > 0 ? s.PriceAsString(operation.takeProfit) : "";
					break;
				case 9: // P/L
					// P/L, pips, commission and balance (columns 9 to 12) are filled only for
					// operations that close a market order; every other operation leaves them
					// blank.
					e.Value = Operation.IsClosingMarketOrderOperation(operation.opType) ? operation.ProfitStr : "";
					break;
				case 10: // Pips
					e.Value = Operation.IsClosingMarketOrderOperation(operation.opType) ? operation.PipsStr : "";
					break;
				case 11: // Commission
					e.Value = Operation.IsClosingMarketOrderOperation(operation.opType) ? operation.CommissionStr : "";
					break;
				case 12: // Balance
					e.Value = Operation.IsClosingMarketOrderOperation(operation.opType) ? Utils.MoneyToStr(operation.balance) : "";
					break;
				case 13: // Operation type
					e.Value = operation.OperationTypeStr;
					break;
			}
		}

		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Switching tabs refreshes all views and clears the chart navigation by sending -1.
			UpdateAll(true, true);
            MT5Server.Instance.Send(new NavigateToTradeMessage(-1));
        }

		/// <summary>
		/// Column 0 shows labels from firstStatsColumn and column 2 shows thirdStatsColumn; column
		/// 1 computes each value from sim.account and sim.statistics by row index. The row numbers
		/// in the switch must stay in step with the label order. Column 0 has no bounds check, so
		/// the grid must not have more rows than firstStatsColumn has entries.
		/// </summary>
		private void statsDataGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			int row = e.RowIndex;
			int col = e.ColumnIndex;

			if (col == 0)
			{
				e.Value = firstStatsColumn[row];
				return;
			}
			else if (col == 1)
			{
				Account account = sim.account;
				Statistics stats = sim.statistics;

				switch (row)
				{
					// Rows 0, 8 and 9 have no value in this column.
					case 0: e.Value = ""; break;
					// Money values are shown relative to the starting balance and formatted with
					// the configured culture to two decimals.
					case 1: e.Value = string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}", account.balance - account.initialBalance); break;
					case 2: e.Value = string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}", account.profit); break;
					case 3: e.Value = string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}", account.equity - account.initialBalance); break;
					case 4: e.Value = string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00} ({1:0.00}%)", stats.absoluteDrawdown, stats.absoluteDrawdownPercent); break;
					case 5: e.Value = string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00} ({1:0.00}%)", stats.maxMoneyDrawdown, stats.maxMoneyDrawdownPercent); break;
					case 6: e.Value = string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}% ({1:0.00})", stats.maxRelativeDrawdown, stats.maxRelativeDrawdownMoney); break;
					case 7: e.Value = string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}", stats.recoveryFactor); break;
					case 8: e.Value = ""; break;
					case 9: e.Value = ""; break;
					case 10: e.Value = string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}", stats.grossProfit); break;
					case 11: e.Value = string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}", stats.grossLoss); break;
					case 12: e.Value = string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}", stats.expectedPayoff); break;
					case 13: e.Value = string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}", stats.profitFactor); break;
					case 14: e.Value = stats.nClosedTrades.ToString(); break;
					case 15: e.Value = stats.profitTrades.ToString(); break;
					case 16: e.Value = stats.lossTrades.ToString(); break;
					case 17: e.Value = string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}", stats.largestProfitTrade); break;
					case 18: e.Value = string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}", stats.largestLossTrade); break;
					case 19: e.Value = string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}", stats.avgProfitTrade); break;
					case 20: e.Value = string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}", stats.avgLossTrade); break;
					case 21: e.Value = stats.longTrades.ToString(); break;
					case 22: e.Value = stats.shortTrades.ToString(); break;
					case 23: e.Value = stats.longTradesWon.ToString(); break;
					case 24: e.Value = stats.shortTradesWon.ToString(); break;
					case 25: e.Value = stats.maxConsecutiveNumberOfWins.ToString(); break;
					case 26: e.Value = stats.maxConsecutiveNumberOfLosses.ToString(); break;
					case 27: e.Value = string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}", stats.maxConsecutiveProfit); break;
					case 28: e.Value = string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}", stats.maxConsecutiveLoss); break;
					case 29: e.Value = stats.averageConsecutiveWins.ToString(); break;
					case 30: e.Value = stats.averageConsecutiveLosses.ToString(); break;
                    // Paid commissions are negated so they read as a cost; 12.5 paid shows as
                    // "-12.50" in a culture that uses a dot.
                    case 31: e.Value = string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}", -account.paidCommissions); break;

                    // Any row above 31 shows blank.
                    default: e.Value = ""; break;
				}
			}
			else
				e.Value = row < thirdStatsColumn.Length ? thirdStatsColumn[row] : "";
		}

		private void TradeListWindow_VisibleChanged(object sender, EventArgs e)
		{
			// Refreshes everything each time the window becomes visible, so it does not show data
			// from while it was hidden.
			if (Visible)
				UpdateAll(true, true);
		}

		private void closeAllBtn_Click(object sender, EventArgs e)
		{
			// Each bulk-action button passes -1 to its sim call, then redraws the main window with
			// UpdateAll(false).
			sim.CloseAllMarketOrders(-1);
			mainWindow.UpdateAll(false);
		}

		private void delAllBtn_Click(object sender, EventArgs e)
		{
			sim.DeleteAllPendingOrders(-1);
			mainWindow.UpdateAll(false);
		}

		private void closeWinnersBtn_Click(object sender, EventArgs e)
		{
			sim.CloseWinners(-1);
			mainWindow.UpdateAll(false);
		}

		private void closeLosersBtn_Click(object sender, EventArgs e)
		{
			sim.CloseLosers(-1);
			mainWindow.UpdateAll(false);
		}

		private void statsDataGrid_SelectionChanged(object sender, EventArgs e)
		{
			// Clearing on every selection change stops the statistics grid from ever showing a
			// selection.
			statsDataGrid.ClearSelection();
		}

		private void historyGrid_SelectionChanged(object sender, EventArgs e)
		{
			// Setting Selected raises SelectionChanged again, but by then SelectedCells holds the
			// whole row, so the count check ends the recursion.
			if (historyGrid.SelectedCells.Count == 1)		// Selects only the first column
				historyGrid.Rows[historyGrid.SelectedCells[0].RowIndex].Selected = true;
		}

		private void openOrdersGrid_SelectionChanged(object sender, EventArgs e)
		{
            if (openOrdersGrid.SelectedCells.Count == 1)        // Selects only the first column
            {
                openOrdersGrid.Rows[openOrdersGrid.SelectedCells[0].RowIndex].Selected = true;

                // A single-cell click asks MT5 to navigate to that order's ticket. An empty
                // selection sends -1, and larger selections send nothing.
                Order o = GetOrderForRow(openOrdersGrid.SelectedCells[0].RowIndex);
                if (o != null)
                {
                    MT5Server.Instance.Send(new NavigateToTradeMessage(o.ticket));
                }
            }
            else if (openOrdersGrid.SelectedCells.Count == 0)
            {
                MT5Server.Instance.Send(new NavigateToTradeMessage(-1));
            }
        }

		private void marketBox_CheckedChanged(object sender, EventArgs e)
		{
			// Toggling the market or pending filter rebuilds the open-orders list with
			// UpdateOpenOrdersGrid(true).
			UpdateOpenOrdersGrid(true);
		}
		private void pendingBox_CheckedChanged(object sender, EventArgs e)
		{
			UpdateOpenOrdersGrid(true);
		}

		/// <summary>
		/// Rows come from sortedClosedOrders, so the row order follows the last header-click sort.
		/// </summary>
		private void closedTradesGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			int row = e.RowIndex;
			int col = e.ColumnIndex;
			int nOrders = sortedClosedOrders.Count;

			if (row >= nOrders || row < 0)
				return;

			Order order = sortedClosedOrders[row];
			Symbol s = order.GetSymbol();

			switch (col)
			{
				case 0: // ticket
					e.Value = order.ticket.ToString();
					break;
				case 1: // show
					e.Value = "Show";
					break;
				case 2: // type
					e.Value = order.TypeStr;
					break;
				case 3: // symbol
					e.Value = order.GetSymbol().symbol;
					break;
				case 4: // lots
					e.Value = order.LotsStr;
					break;
				case 5: // open time
					e.Value = order.OpenTimeStr;
					break;
				case 6: // open price
					e.Value = order.OpenPriceStr;
					break;
				case 7: // SL
					e.Value = order.stopLoss > 0 ? (slTpInPipsClsd.Checked ? slAsPipsString(order) : s.PriceAsString(order.stopLoss)) : "";
					break;
				case 8: // initial SL
					// Passes initial = true so the pips form measures initialSL rather than the
					// current stopLoss.
					e.Value = order.initialSL > 0 ? (slTpInPipsClsd.Checked ? slAsPipsString(order, true) : s.PriceAsString(order.initialSL)) : "";
					break;
				case 9: // TP
					e.Value = order.takeProfit > 0 ? (slTpInPipsClsd.Checked ? tpAsPipsString(order) : s.PriceAsString(order.takeProfit)) : "";
					break;
				case 10: // close time
					e.Value = order.CloseTimeStr;
					break;
				case 11: // close price
					e.Value = order.ClosePriceStr;
					break;
				case 12: // P/L
					e.Value = order.ProfitStr;
					break;
				case 13: // pips
					e.Value = order.PipsStr;
					break;
				case 14: // commission
					e.Value = order.GetCommissionStr();
					break;
				case 15: // maximum drawdown
					// The drawdown column shows pips or money depending on drawdownInPipsBox,
					// which only invalidates this column when it changes.
					e.Value = drawdownInPipsBox.Checked ? order.DrawdownPipsStr : order.DrawdownStr;
					break;
				case 16: // trade duration
					e.Value	= order.DurationAsString();
					break;
				case 17: // comment
					if (order.comment == null || order.comment == "")
						e.Value = "Set";
					else
						e.Value = order.comment;
					break;
			}
		}

		/// <summary>
		/// Selecting a row here sends no navigation message; only clearing the selection sends -1.
		/// </summary>
		private void closedTradesGrid_SelectionChanged(object sender, EventArgs e)
		{
			// Selects only the first column
			if (closedTradesGrid.SelectedCells.Count == 1)
				closedTradesGrid.Rows[closedTradesGrid.SelectedCells[0].RowIndex].Selected = true;
			else if (closedTradesGrid.SelectedCells.Count == 0)
			{
                MT5Server.Instance.Send(new NavigateToTradeMessage(-1));
            }
		}

		private void drawdownInPipsBox_CheckedChanged(object sender, EventArgs e)
		{
			closedTradesGrid.InvalidateColumn(15);
		}

		/// <summary>
		/// Column 1 holds only "Show" captions and is never sorted. A new column starts ascending
		/// and clears the old column's glyph; a negative clsdSortedColumn means no earlier sort, so
		/// there is no glyph to clear.
		/// </summary>
		private void closedTradesGrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			int col = e.ColumnIndex;

			if (col == 1) // Show
				return;

			if (col != clsdSortedColumn)
			{
				if (clsdSortedColumn >= 0)
					closedTradesGrid.Columns[clsdSortedColumn].HeaderCell.SortGlyphDirection = SortOrder.None;
				clsdSortedColumn = col;
				clsdSortedAscending = true;
			}
			else
				clsdSortedAscending = !clsdSortedAscending;

			// The list is sorted in place, so the grid is invalidated to redraw the moved rows.
			// The selection is cleared because the selected indices now point to different orders.
			sortedClosedOrders.Sort(OrderComparison);
			closedTradesGrid.Columns[clsdSortedColumn].HeaderCell.SortGlyphDirection = clsdSortedAscending ? SortOrder.Ascending : SortOrder.Descending;
			closedTradesGrid.Invalidate();
			closedTradesGrid.ClearSelection();
		}

		private int OrderComparison(Order o1, Order o2)
		{
			// mult reverses every comparison for descending order. Comparing ticket 5 with 7 gives
			// a negative result ascending and a positive one descending.
			int mult = clsdSortedAscending ? 1 : -1;

			switch (clsdSortedColumn)
			{
				case 0: // ticket
					return mult * o1.ticket.CompareTo(o2.ticket);
				case 1: // show
					// Column 1 is never set as the sort column by the header handler, so this case
					// treats every pair as equal.
					return 0;
				case 2: // type
					return mult * o1.type.CompareTo(o2.type);
				case 3: // symbol
					return mult * o1.GetSymbol().symbol.CompareTo(o2.GetSymbol().symbol);
				case 4: // lots
					return mult * o1.lots.CompareTo(o2.lots);
				case 5: // open time
					return mult * o1.openTime.CompareTo(o2.openTime);
				case 6: // open price
					return mult * o1.openPrice.CompareTo(o2.openPrice);
				case 7: // SL
					return mult * o1.stopLoss.CompareTo(o2.stopLoss);
				case 8: // initial SL
					return mult * o1.initialSL.CompareTo(o2.initialSL);
				case 9: // TP
					return mult * o1.takeProfit.CompareTo(o2.takeProfit);
				case 10: // close time
					return mult * o1.closeTime.CompareTo(o2.closeTime);
				case 11: // close price
					return mult * o1.closePrice.CompareTo(o2.closePrice);
				case 12: // P/L
					return mult * o1.profitLoss.CompareTo(o2.profitLoss);
				case 13: // pips
					return mult * o1.pointProfitLoss.CompareTo(o2.pointProfitLoss);
				case 14: // commission
					return mult * o1.GetCommission().CompareTo(o2.GetCommission());
				case 15: // maximum drawdown
					// The drawdown sort follows the unit currently shown, pips or money.
					return mult * (drawdownInPipsBox.Checked ? o1.maxPointDrawdown.CompareTo(o2.maxPointDrawdown) : o1.maxDrawdown.CompareTo(o2.maxDrawdown));
				case 16: // duration
					return mult * o1.Duration.CompareTo(o2.Duration);
				case 17: // comment
					// string.Compare accepts null comments and puts null before any string.
					return mult * string.Compare(o1.comment, o2.comment);
				default:
					// Any unknown column falls back to close time, always ascending.
					return o1.closeTime.CompareTo(o2.closeTime);
			}
		}

		private void exportHistoryBtn_Click(object sender, EventArgs e)
		{
			// Pauses the main window while the dialog is open. ResumeBySystem at the end runs
			// after success, cancel, or an exception caught below.
			mainWindow.PauseBySystem();
			exportExcelDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			exportExcelDialog.FileName = "History.xlsx";

			DialogResult dResult = exportExcelDialog.ShowDialog(this);
			
			try
			{
				if (dResult == DialogResult.OK)
				{
					// Deletes an existing file at the chosen path so SaveAs writes a new workbook.
					System.IO.FileInfo exportedFile = new System.IO.FileInfo(exportExcelDialog.FileName);
					if (exportedFile.Exists)
						exportedFile.Delete();

					using (ExcelPackage excel = new ExcelPackage())
					{
						string sheetName = "History";

						var worksheet = excel.Workbook.Worksheets.Add(sheetName);
						worksheet.Name = sheetName;

						// Header
						for (int i = 0; i < historyGrid.Columns.Count; i++)
						{
							// EPPlus cells are 1-based. Row 1 holds the history grid's headers and
							// data starts at row 2, in the same 14-column order as historyGrid.
							worksheet.Cells[1, i + 1].Value = historyGrid.Columns[i].HeaderText;

							// Cell style
							ExcelFill pattern = worksheet.Cells[1, i + 1].Style.Fill;
							pattern.PatternType = ExcelFillStyle.Solid;
							pattern.BackgroundColor.SetColor(Color.LightGray);
							worksheet.Cells[1, i + 1].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
						}

						// Content
						for (int r = 0; r < sim.operations.Count; r++)
						{
							// The formats are rebuilt for each row because each operation's symbol
							// can have its own digits and pip size.
							string dblPipFormat = "0";
							string dblPriceFormat = "0";
							const string dblMoneyFormat = "0.00";

							Operation operation = sim.operations[r];
							Symbol s = operation.GetSymbol();

							worksheet.Cells[r + 2, 1].Value = r + 1;
							worksheet.Cells[r + 2, 2].Value = operation.ShortOpTypeStr;
							worksheet.Cells[r + 2, 3].Value = operation.ticket;
							// Stores a real DateTime with an explicit format so Excel treats the
							// cell as a date, not text.
							worksheet.Cells[r + 2, 4].Value = operation.TimeAsDateTime;
							worksheet.Cells[r + 2, 4].Style.Numberformat.Format = "yyyy-mm-dd hh:mm:ss";
							worksheet.Cells[r + 2, 5].Value = s.symbol;
                            // lots is held in hundredths, so 150 is written as 1.50.
                            worksheet.Cells[r + 2, 6].Value = operation.lots * 0.01M;
							worksheet.Cells[r + 2, 7].Value = s.PriceAsDouble(operation.price);
							// SL and TP cells stay empty when the value is 0 or less, matching the
							// blank cells in the grid.
							if (operation.stopLoss > 0)	worksheet.Cells[r + 2, 8].Value = s.PriceAsDouble(operation.stopLoss);
							if (operation.takeProfit  > 0) worksheet.Cells[r + 2, 9].Value = s.PriceAsDouble(operation.takeProfit);

							// Money and pips cells are written only for closing market-order
							// operations, as in the history grid.
							if (Operation.IsClosingMarketOrderOperation(operation.opType))
							{
								worksheet.Cells[r + 2, 10].Value = operation.profit;
								worksheet.Cells[r + 2, 11].Value = s.PointsToPips(operation.pointProfit);
								// Commission is negated so it reads as a cost, as in the
								// statistics grid.
								worksheet.Cells[r + 2, 12].Value = -operation.commission;
								worksheet.Cells[r + 2, 13].Value = operation.balance;
							}

							worksheet.Cells[r + 2, 14].Value = operation.OperationTypeStr;

							// Pip decimal places are one less than the digit count of pipSizePts.
							// For example, pipSizePts 10 gives "10", length 2, so the format is
							// "0.0"; digits 5 gives "0.00000".
							int pipLength = s.pipSizePts.ToString().Length - 1;
							int digits = s.digits;
							if (pipLength > 0)
								dblPipFormat += "." + new string('0', pipLength);
							if (digits > 0)
								dblPriceFormat += "." + new string('0', digits);

							// Cell format
							worksheet.Cells[r + 2, 6].Style.Numberformat.Format = dblMoneyFormat;
							worksheet.Cells[r + 2, 7].Style.Numberformat.Format = dblPriceFormat;
							worksheet.Cells[r + 2, 8].Style.Numberformat.Format = dblPriceFormat;
							worksheet.Cells[r + 2, 9].Style.Numberformat.Format = dblPriceFormat;
							worksheet.Cells[r + 2, 10].Style.Numberformat.Format = dblMoneyFormat;
							worksheet.Cells[r + 2, 11].Style.Numberformat.Format = dblPipFormat;
							worksheet.Cells[r + 2, 12].Style.Numberformat.Format = dblMoneyFormat;
							worksheet.Cells[r + 2, 13].Style.Numberformat.Format = dblMoneyFormat;
						}

						// Column width
						for (int i = 0; i < historyGrid.Columns.Count; i++)
						{
							// AutoFit runs after all rows are written so the widths fit the full
							// content.
							worksheet.Column(i + 1).AutoFit();
						}

						// Save the file
						excel.SaveAs(exportedFile);
					}

					Utils.ShowNeutralMessage(this, "History exported.");
				}
			}
			catch (Exception ex)
			{
				// Any failure during delete, build or save is logged with its stack trace and
				// reported to the user. Cancelling the dialog skips the export without a message.
				Utils.AddLog(ex.ToString());
				Utils.ShowErrorMessage(this, "Could not export to Excel file!", ex);
			}

			mainWindow.ResumeBySystem();
		}
	}
}
