/*
 * Exports the closed-trades grid and the simulation statistics to Excel workbooks with EPPlus, and
 * handles the trade window's link clicks, key presses and chart-driven row selection. Both export
 * handlers follow the same sequence: pause the main window, show the save dialog, delete any
 * existing target file, build one worksheet, save it, then resume the main window. Errors during
 * an export are logged and shown to the user rather than thrown. Link clicks in the closed-trades
 * grid either send a navigation message to the MT5 server or open a comment editor, after which
 * the lists are refreshed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using ForexSimulatorMT5.model;
using ForexSimulatorMT5.pipe;

namespace ForexSimulatorMT5
{
   public partial class TradeListWindow : MyFormBase
   {
      /// <summary>
      /// Builds a "Trades" sheet with one header row taken from the grid's column headers and one
      /// row per entry in sortedClosedOrders. SL/TP and drawdown values depend on the same
      /// checkboxes that control the grid's display.
      /// </summary>
      private void exportTradesBtn_Click(object sender, EventArgs e)
      {
         // Paired with ResumeBySystem at the end of the method. That call sits after the
         // try/catch, so it runs on success, on cancel and after a caught exception.
         this.mainWindow.PauseBySystem();
         this.exportExcelDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
         this.exportExcelDialog.FileName = "Trades.xlsx";

         DialogResult result = this.exportExcelDialog.ShowDialog(this);

         try
         {
            if (result == DialogResult.OK)
            {
               FileInfo excelFile = new FileInfo(this.exportExcelDialog.FileName);

               if (excelFile.Exists)
               {
                  // The old file is removed before SaveAs. If deletion fails, for example because
                  // the file is open elsewhere, the exception goes to the catch and nothing is
                  // written.
                  excelFile.Delete();
               }

               using ExcelPackage package = new();

               const string sheetName = "Trades";
               ExcelWorksheet sheet = package.Workbook.Worksheets.Add(sheetName);
               sheet.Name = sheetName;

               // Maps a grid column index to a sheet column. Grid column 1 (id) is skipped below,
               // so grid column 0 goes to sheet column 1 and every grid column k ≥ 2 stays at
               // sheet column k. For example, the header of grid column 2 lands above the TypeStr
               // values written in sheet column 2.
               static int SheetColumn(int column)
               {
                  return column == 0 ? 1 : column;
               }

               for (int i = 0; i < this.closedTradesGrid.Columns.Count; i++)
               {
                  if (i != 1)   // no id column
                  {
                     ExcelRange cell = sheet.Cells[1, SheetColumn(i)];
                     cell.Value = this.closedTradesGrid.Columns[i].HeaderText;
                     ExcelFill fill = cell.Style.Fill;
                     fill.PatternType = ExcelFillStyle.Solid;
                     fill.BackgroundColor.SetColor(Color.LightGray);

                     cell.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                  }
               }

               // Sheet rows are 1-based and row 1 holds the headers, so order i is written to row
               // i + 2.
               for (int i = 0; i < this.sortedClosedOrders.Count; i++)
               {
                  // These format strings are reset for every order because their decimal counts
                  // are derived from that order's own symbol further down.
                  string pipFormatStr = "0";
                  string priceFormatStr = "0";
                  string moneyFormatStr = "0.00";

                  Order order = this.sortedClosedOrders[i];

                  Symbol symbol = order.GetSymbol();

                  sheet.Cells[i + 2, 1 ].Value = order.ticket;
                  sheet.Cells[i + 2, 2 ].Value = order.TypeStr;
                  sheet.Cells[i + 2, 3 ].Value = symbol.symbol;
                  // Lots are stored scaled by 100 and shown here with two decimals. For example,
                  // lots = 150 gives 1.50.
                  sheet.Cells[i + 2, 4 ].Value = order.lots * 0.01m;
                  sheet.Cells[i + 2, 5 ].Value = Utils.FromUnixTime(order.openTime);
                  sheet.Cells[i + 2, 5 ].Style.Numberformat.Format = "yyyy-mm-dd hh:mm:ss";
                  sheet.Cells[i + 2, 6 ].Value = symbol.PriceAsDouble(order.openPrice);
                  // The SL, initial SL and TP cells stay empty when the level is 0 or negative.
                  // With the pips checkbox ticked, each cell gets the absolute distance from the
                  // open price converted by PointsToPips; otherwise it gets the level as a price.
                  if (order.stopLoss > 0)
                  {
                     if (this.slTpInPipsClsd.Checked)
                     {
                        sheet.Cells[i + 2, 7].Value = symbol.PointsToPips(Math.Abs(order.openPrice - order.stopLoss));      // compute sl distance in pips from entry
                     }
                     else
                     {
                        sheet.Cells[i + 2, 7].Value = symbol.PriceAsDouble(order.stopLoss);
                     }
                  }
                  if (order.initialSL > 0)
                  {
                     if (this.slTpInPipsClsd.Checked)
                     {
                        sheet.Cells[i + 2, 8].Value = symbol.PointsToPips(Math.Abs(order.openPrice - order.initialSL));      // compute sl distance in pips from entry
                     }
                     else
                     {
                        sheet.Cells[i + 2, 8].Value = symbol.PriceAsDouble(order.initialSL);
                     }
                  }
                  if (order.takeProfit > 0)
                  {
                     if (this.slTpInPipsClsd.Checked)
                     {
                        sheet.Cells[i + 2, 9].Value = symbol.PointsToPips(Math.Abs(order.openPrice - order.takeProfit));      // compute tp distance in pips from entry
                     }
                     else
                     {
                        sheet.Cells[i + 2, 9].Value = symbol.PriceAsDouble(order.takeProfit);
                     }
                  }
                  sheet.Cells[i + 2, 10].Value = Utils.FromUnixTime(order.closeTime);
                  sheet.Cells[i + 2, 10].Style.Numberformat.Format = "yyyy-mm-dd hh:mm:ss";
                  sheet.Cells[i + 2, 11].Value = symbol.PriceAsDouble(order.closePrice);
                  // Profit is written as stored, while the pip result is converted from points.
                  sheet.Cells[i + 2, 12].Value = order.profitLoss;
                  sheet.Cells[i + 2, 13].Value = symbol.PointsToPips(order.pointProfitLoss);
                  // Commission is negated so it appears in the sheet as a cost.
                  sheet.Cells[i + 2, 14].Value = -order.GetCommission();

                  // The drawdown cell receives the order's preformatted string, in pips or money
                  // depending on the same checkbox that later picks the number format.
                  if (this.drawdownInPipsBox.Checked)
                  {
                     sheet.Cells[i + 2, 15].Value = order.DrawdownPipsStr;
                  }
                  else
                  {
                     sheet.Cells[i + 2, 15].Value = order.DrawdownStr;
                  }

                  sheet.Cells[i + 2, 16].Value = order.DurationAsString();
                  sheet.Cells[i + 2, 17].Value = order.comment;

                  // Pip decimals come from the character count of pipSizePts minus one. A
                  // pipSizePts of 10 gives "10", so one decimal and "0.0"; a value of 1 gives "0".
                  // Price decimals equal symbol.digits, so 5 digits gives "0.00000".
                  int nrDigitsDecimalPips = symbol.pipSizePts.ToString().Length - 1;
                  int nrDigitsDecimal = symbol.digits;

                  if (nrDigitsDecimalPips > 0)
                  {
                     pipFormatStr += "." + new string('0', nrDigitsDecimalPips);
                  }
                  if (nrDigitsDecimal > 0)
                  {
                     priceFormatStr += "." + new string('0', nrDigitsDecimal);
                  }

                  sheet.Cells[i + 2, 4 ].Style.Numberformat.Format = moneyFormatStr;
                  sheet.Cells[i + 2, 6 ].Style.Numberformat.Format = priceFormatStr;

                  // The SL/TP cells use the pip format or the price format to match the unit
                  // chosen for their values above.
                  if (this.slTpInPipsClsd.Checked)
                  {
                     sheet.Cells[i + 2, 7 ].Style.Numberformat.Format = pipFormatStr;
                     sheet.Cells[i + 2, 8 ].Style.Numberformat.Format = pipFormatStr;
                     sheet.Cells[i + 2, 9 ].Style.Numberformat.Format = pipFormatStr;
                  }
                  else
                  {
                     sheet.Cells[i + 2, 7 ].Style.Numberformat.Format = priceFormatStr;
                     sheet.Cells[i + 2, 8 ].Style.Numberformat.Format = priceFormatStr;
                     sheet.Cells[i + 2, 9 ].Style.Numberformat.Format = priceFormatStr;
                  }

                  sheet.Cells[i + 2, 11].Style.Numberformat.Format = priceFormatStr;
                  sheet.Cells[i + 2, 12].Style.Numberformat.Format = moneyFormatStr;
                  sheet.Cells[i + 2, 13].Style.Numberformat.Format = pipFormatStr;
                  sheet.Cells[i + 2, 14].Style.Numberformat.Format = moneyFormatStr;

                  if (this.drawdownInPipsBox.Checked)
                  {
                     sheet.Cells[i + 2, 15].Style.Numberformat.Format = pipFormatStr;
                  }
                  else
                  {
                     sheet.Cells[i + 2, 15 ].Style.Numberformat.Format = moneyFormatStr;
                  }

               }

               // The id column is not exported, so a grid with N columns fills N − 1 sheet
               // columns. This loop auto-fits exactly those.
               for (int i = 0; i < this.closedTradesGrid.Columns.Count - 1; i++)
               {
                  sheet.Column(i + 1).AutoFit();
               }

               package.SaveAs(excelFile);
               Utils.ShowNeutralMessage(this, "Closed trades exported.");
            }
         }
         catch (Exception ex)
         {
            Utils.AddLog(ex.ToString());
            Utils.ShowErrorMessage(this, "Could not export to Excel file!", ex);
         }

         this.mainWindow.ResumeBySystem();
      }

      /// <summary>
      /// Forces grid columns 7–9 (SL, initial SL, TP) to repaint so they switch between pips and
      /// price when the checkbox changes.
      /// </summary>
      private void slTpInPipsClsd_CheckedChanged(object sender, EventArgs e)
      {
         this.closedTradesGrid.InvalidateColumn(7);
         this.closedTradesGrid.InvalidateColumn(8);
         this.closedTradesGrid.InvalidateColumn(9);
      }

      /// <summary>
      /// Writes a fixed-layout "Statistics" sheet. Labels come from firstStatsColumn into column A
      /// and thirdStatsColumn into column D. Values go into column B, plus a second figure in
      /// column C where a statistic has one.
      /// </summary>
      private void statsExportBtn_Click(object sender, EventArgs e)
      {
         this.mainWindow.PauseBySystem();
         this.exportExcelDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
         this.exportExcelDialog.FileName = "Statistics.xlsx";
         
         DialogResult result = this.exportExcelDialog.ShowDialog(this);
         try
         {
            if (result == DialogResult.OK)
            {
               FileInfo excelFile = new FileInfo(this.exportExcelDialog.FileName);

               if (excelFile.Exists)
               {
                  excelFile.Delete();
               }

               using ExcelPackage package = new();

               const string sheetName = "Statistics";
               ExcelWorksheet sheet = package.Workbook.Worksheets.Add(sheetName);
               sheet.Name = sheetName;

               // Values are read from the Simulation singleton at click time, so the sheet
               // reflects the account and statistics as they stand when the user confirms the
               // dialog.
               Account account = Simulation.Instance.account;
               Statistics stats = Simulation.Instance.statistics;

               string moneyStr = "0.00";
               string percentStr = "0.00%";

               // Add generic headers
               for (int i = 1; i <= 4; ++i)
               {
                  ExcelRange accountHeaderCell = sheet.Cells[1, i];
                  ExcelFill accountHeaderFill = accountHeaderCell.Style.Fill;
                  accountHeaderFill.PatternType = ExcelFillStyle.Solid;
                  accountHeaderFill.BackgroundColor.SetColor(Color.LightGray);
                  accountHeaderCell.Style.Font.Bold = true;

                  ExcelRange tradesHeaderCell = sheet.Cells[10, i];
                  ExcelFill tradesHeaderFill = tradesHeaderCell.Style.Fill;
                  tradesHeaderFill.PatternType = ExcelFillStyle.Solid;
                  tradesHeaderFill.BackgroundColor.SetColor(Color.LightGray);
                  tradesHeaderCell.Style.Font.Bold = true;
               }

               for (int i = 0; i < firstStatsColumn.Length; i++)
               {
                  sheet.Cells[i + 1, 1].Value = firstStatsColumn[i];
               }

               for (int i = 0; i < thirdStatsColumn.Length; i++)
               {
                  sheet.Cells[i + 1, 4].Value = thirdStatsColumn[i];
               }

               // Results are shown relative to the starting balance. Row 2 is balance minus
               // initialBalance, and row 4 is the same difference for equity.
               sheet.Cells[2, 2].Value = (account.balance - account.initialBalance);
               sheet.Cells[2, 2].Style.Numberformat.Format = moneyStr;
               sheet.Cells[3, 2].Value = account.profit;
               sheet.Cells[3, 2].Style.Numberformat.Format = moneyStr;
               sheet.Cells[4, 2].Value = (account.equity - account.initialBalance);
               sheet.Cells[4, 2].Style.Numberformat.Format = moneyStr;

               sheet.Cells[5, 2].Value = stats.absoluteDrawdown;
               sheet.Cells[5, 2].Style.Numberformat.Format = moneyStr;
               // The "0.00%" format multiplies by 100 when displaying, so stored percentages are
               // scaled down first. For example, 12.5 becomes 0.125 and displays as 12.50%.
               sheet.Cells[5, 3].Value = stats.absoluteDrawdownPercent * 0.01;
               sheet.Cells[5, 3].Style.Numberformat.Format = percentStr;

               sheet.Cells[6, 2].Value = stats.maxMoneyDrawdown;
               sheet.Cells[6, 2].Style.Numberformat.Format = moneyStr;
               sheet.Cells[6, 3].Value = stats.maxMoneyDrawdownPercent * 0.01;
               sheet.Cells[6, 3].Style.Numberformat.Format = percentStr;

               // Row 7 reverses the order of rows 5 and 6: the percentage is in column B and the
               // money amount in column C.
               sheet.Cells[7, 2].Value = stats.maxRelativeDrawdown * 0.01;
               sheet.Cells[7, 2].Style.Numberformat.Format = percentStr;
               sheet.Cells[7, 3].Value = stats.maxRelativeDrawdownMoney;
               sheet.Cells[7, 3].Style.Numberformat.Format = moneyStr;

               sheet.Cells[8, 2].Value = stats.recoveryFactor;
               sheet.Cells[8, 2].Style.Numberformat.Format = moneyStr;

               sheet.Cells[11, 2].Value = stats.grossProfit;
               sheet.Cells[11, 2].Style.Numberformat.Format = moneyStr;
               sheet.Cells[12, 2].Value = stats.grossLoss;
               sheet.Cells[12, 2].Style.Numberformat.Format = moneyStr;
               sheet.Cells[13, 2].Value = stats.expectedPayoff;
               sheet.Cells[13, 2].Style.Numberformat.Format = moneyStr;
               sheet.Cells[14, 2].Value = stats.profitFactor;
               sheet.Cells[14, 2].Style.Numberformat.Format = moneyStr;

               // Trade counts keep the default number format, since they are whole numbers.
               sheet.Cells[15, 2].Value = stats.nClosedTrades;
               sheet.Cells[16, 2].Value = stats.profitTrades;
               sheet.Cells[17, 2].Value = stats.lossTrades;

               sheet.Cells[18, 2].Value = stats.largestProfitTrade;
               sheet.Cells[18, 2].Style.Numberformat.Format = moneyStr;
               sheet.Cells[19, 2].Value = stats.largestLossTrade;
               sheet.Cells[19, 2].Style.Numberformat.Format = moneyStr;

               sheet.Cells[20, 2].Value = stats.avgProfitTrade;
               sheet.Cells[20, 2].Style.Numberformat.Format = moneyStr;
               sheet.Cells[21, 2].Value = stats.avgLossTrade;
               sheet.Cells[21, 2].Style.Numberformat.Format = moneyStr;

               sheet.Cells[22, 2].Value = stats.longTrades;
               sheet.Cells[23, 2].Value = stats.shortTrades;

               sheet.Cells[24, 2].Value = stats.longTradesWon;
               sheet.Cells[25, 2].Value = stats.shortTradesWon;

               sheet.Cells[26, 2].Value = stats.maxConsecutiveNumberOfWins;
               sheet.Cells[27, 2].Value = stats.maxConsecutiveNumberOfLosses;

               sheet.Cells[28, 2].Value = stats.maxConsecutiveProfit;
               sheet.Cells[28, 2].Style.Numberformat.Format = moneyStr;
               sheet.Cells[29, 2].Value = stats.maxConsecutiveLoss;
               sheet.Cells[29, 2].Style.Numberformat.Format = moneyStr;

               sheet.Cells[30, 2].Value = stats.averageConsecutiveWins;
               sheet.Cells[31, 2].Value = stats.averageConsecutiveLosses;

               // Paid commissions are negated so the total appears as a cost, matching the
               // per-trade commission column.
               sheet.Cells[32, 2].Value = -account.paidCommissions;
               sheet.Cells[32, 2].Style.Numberformat.Format = moneyStr;

               // Only columns A–D hold data, so only those four are auto-fitted.
               for (int i = 0; i < 4; i++)
               {
                  sheet.Column(i + 1).AutoFit();
               }

               package.SaveAs(excelFile);
               Utils.ShowNeutralMessage(this, "Statistics exported.");
            }
         }
         catch (Exception ex)
         {
            Utils.AddLog(ex.ToString());
            Utils.ShowErrorMessage(this, "Could not export to Excel file!", ex);
         }

         this.mainWindow.ResumeBySystem();
      }

      /// <summary>
      /// Key presses in this window are handed to the main window, so its shortcuts work while this
      /// window has focus. Nothing happens if mainWindow is not set.
      /// </summary>
      private void TradeListWindow_KeyDown(object sender, KeyEventArgs e)
      {
         if (this.mainWindow != null)
         {
            this.mainWindow.HandleKeyDown(e);
         }
      }

      /// <summary>
      /// Acts only on clicks on link cells in data rows. It reads the ticket from column 0 and
      /// looks up the closed order. Column 1 asks the MT5 server to navigate to the trade; column
      /// 17 opens the comment editor for that order.
      /// </summary>
      private void closedTradesGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
      {
         int rowIdx = e.RowIndex;
         int colIdx = e.ColumnIndex;

         // Header clicks report RowIndex −1, and this check rejects them.
         if (rowIdx < 0 || rowIdx >=closedTradesGrid.RowCount)
         {
            return;
         }

         if (this.closedTradesGrid.Rows[rowIdx].Cells[colIdx] is not DataGridViewLinkCell)
         {
            return;
         }

         string tktStr = this.closedTradesGrid.Rows[rowIdx].Cells[0].Value.ToString();
         // An empty ticket cell means there is no order to act on, so the click is ignored.
         if (tktStr.Length == 0)
         {
            return;
         }

         // If the ticket does not match a closed market order, the click is ignored.
         Order order = this.sim.FindClosedMarketOrder(Convert.ToInt32(tktStr));
         if (order == null)
         {
            return;
         }

         try
         {
            switch (colIdx)
            {
               case 1:     // id
                  {
                     MT5Server.Instance.Send(new NavigateToTradeMessage(order.ticket));
                  }
                  break;

               case 17:    // comment
                  {
                     // The simulation is paused while the modal comment editor is open and resumed
                     // after it closes.
                     this.mainWindow.PauseBySystem();
                     using CommentWindow commentForm = new CommentWindow(order);
                     commentForm.ShowDialog(this);

                     // Refreshes the lists so a comment edited in the dialog shows up in the grid.
                     this.UpdateAll(true, false);
                     this.mainWindow.ResumeBySystem();
                  }
                  break;
            }
         }
         catch (Exception ex)
         {
            // Any failure from sending the message or from the dialog is reported through the main
            // window rather than thrown.
            this.mainWindow.ShowPausedMessage(ex.Message, null);
         }
      }

      /// <summary>
      /// Switches to the closed-trades tab and selects the row for the clicked ticket. The index
      /// found in sortedClosedOrders is used directly as the grid row index, so this depends on the
      /// grid rows being in the same order as that list. Only the first match is selected. If there
      /// is no match, the tab still changes but no row is selected, and any exception is ignored.
      /// </summary>
      public void ClosedTradeClickedOnChart(int ticket)
      {
         try
         {
            this.tabControl.SelectedTab = this.closedTradesTab;
            for (int i = 0; i < this.sortedClosedOrders.Count; i++)
            {
               if (this.sortedClosedOrders[i].ticket == ticket)
               {
                  this.closedTradesGrid.ClearSelection();
                  this.closedTradesGrid.CurrentCell = this.closedTradesGrid.Rows[i].Cells[0];
                  this.closedTradesGrid.Rows[i].Selected = true;
                  break;
               }
            }
         }
         catch
         {
         }
      }

      /// <summary>
      /// Switches to the open-orders tab and selects the first row whose column 1 holds the ticket.
      /// This cell value is unboxed directly to int, and any exception during the search is
      /// ignored.
      /// </summary>
      public void OpenTradeClickedOnChart(int ticket)
      {
         try
         {
            this.tabControl.SelectedTab = this.openOrdersTab;
            for (int i = 0; i < this.openOrdersGrid.Rows.Count; i++)
            {
               if ((int)(this.openOrdersGrid.Rows[i].Cells[1].Value) == ticket)
               {
                  this.openOrdersGrid.ClearSelection();
                  this.openOrdersGrid.CurrentCell = this.openOrdersGrid.Rows[i].Cells[0];
                  this.openOrdersGrid.Rows[i].Selected = true;
                  break;
               }
            }
         }
         catch
         {
         }
      }

      /// <summary>
      /// Disposes the designer's components container only when called with disposing true, then
      /// lets the base form release its own resources.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
   }
}
