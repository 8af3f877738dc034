/*
 * Opens orders in a started simulation, then works the trade list window through the handlers its
 * grids and dialogs use, with hand-built cell and header event arguments. StartSim writes one day
 * of ticks and starts at 01:00. ClickCell calls a grid's CellContentClick handler for a given
 * column and row. The tests check the resulting orders, operations, grid cells, exported workbook
 * and chart. Rewinds then check that edits made after the rewind point disappear while earlier
 * ones are replayed.
 */
using System.IO;
using System.Linq;
using ForexSimulatorMT5.model;
using OfficeOpenXml;
using static ForexSimulatorMT5.Tests.TestData;

namespace ForexSimulatorMT5.Tests;

/// <summary>
/// The trade list and its order dialogs, driven through their own handlers as a click would.
/// EURUSD rises one point every 10 minutes from Monday (bid 110000 + tick number, ask = bid + 10),
/// so buys gain and sells lose; one lot moves 1.0 USD per point.
/// </summary>
public class TradeListTests
{
    private const int H = 3600;

    private static Simulation StartSim()
    {
        WriteTicks("EURUSD", Series(Monday, 600, Enumerable.Range(110000, 144).ToArray()));
        // A start at Monday 01:00 takes tick 6, bid 110006 and ask 110016, which is where the buys
        // below open.
        return Start(Settings(Monday + H), "EURUSD");
    }

    private static void ClickCell(TradeListWindow list, string grid, int col, int row) =>
        Call(list, grid + "_CellContentClick", Field<DataGridView>(list, grid), new DataGridViewCellEventArgs(col, row));

    [Fact]
    public void OpenOrderLinks_MoveToBreakEven_RemoveSl_ToggleOco_AndClose()
    {
        var sim = StartSim();
        var buy = sim.OpenMarketOrder(OrderType.BUY, 100, 109800, 0, 0);      // at 110016
        var stop = sim.PlacePendingOrder(OrderType.BUYSTOP, 111000, 100, 0, 0, 0);
        // Five hours are 30 ticks, so the bid reaches tick 36, 110036, which is 20 points above
        // the 110016 open.
        sim.RunForward(sim.CurrentTime + 5 * H);                              // bid 110036: +20 points
        var list = new MainWindow(null).tradeListWindow;
        list.Show();

        // Column 12 holds the break-even link; the check expects it to move the SL onto the open
        // price.
        ClickCell(list, "openOrdersGrid", 12, 0);                            // B/E
        Assert.Equal(buy.openPrice, buy.stopLoss);
        ClickCell(list, "openOrdersGrid", 7, 0);                             // X: remove the SL
        Assert.Equal(0, buy.stopLoss);
        // Row 1 is the buy stop, listed after the market order in row 0.
        ClickCell(list, "openOrdersGrid", 16, 1);                            // OCO on the pending
        Assert.True(stop.isOCO);

        ClickCell(list, "openOrdersGrid", 0, 0);                             // close the buy
        Assert.Equal(OperationType.CLOSE_MARKET, sim.closedMarketOrders.Single().closeOperationType);
        // Closing the buy removes its row, so the pending order moves up and the same column-0
        // click deletes it.
        ClickCell(list, "openOrdersGrid", 0, 0);                             // the pending is row 0 now
        Assert.Empty(sim.pendingOrders);
        Assert.Equal(OperationType.DEL_PENDING, sim.operations.Last().opType);
        list.Dispose();
    }

    [Fact]
    public void Dialogs_SetBreakEvenTrailingAndComment_AndClosePart()
    {
        var sim = StartSim();
        // 300 is 3 lots, so the 1.00-lot partial close below leaves 200.
        var buy = sim.OpenMarketOrder(OrderType.BUY, 300, 0, 0, 0);

        var be = new BEWindow(buy);
        Field<NumericUpDown>(be, "atBox").Value = 15;
        Field<NumericUpDown>(be, "moveToBox").Value = 3;
        // Each dialog's OK handler writes straight into the order, so the values can be read back
        // without showing the dialogs.
        Call(be, "okBtn_Click", null, EventArgs.Empty);
        var ts = new TSWindow(buy);
        Field<NumericUpDown>(ts, "stopBox").Value = 20;
        Field<NumericUpDown>(ts, "startBox").Value = 10;
        Call(ts, "okBtn_Click", null, EventArgs.Empty);
        var comment = new CommentWindow(buy);
        Field<TextBox>(comment, "commentBox").Text = "breakout";
        Call(comment, "okBtn_Click", null, EventArgs.Empty);
        Assert.Equal((15, 3, 20, 10, "breakout"), (buy.breakEvenAt, buy.breakEvenMoveTo, buy.trailingStop, buy.trailingStart, buy.comment));

        var part = new PartialCloseWindow(buy);
        Field<NumericUpDown>(part, "lotsBox").Value = 1.00m;
        Call(part, "closeBtn_Click", null, EventArgs.Empty);
        var rest = sim.marketOrders.Single();
        // The original order becomes the closed 1-lot part, marked PARTIAL_CLOSE. A new open order
        // of 2 lots replaces it, with fromTicket pointing back to it and the break-even, trailing
        // stop and comment carried over.
        Assert.Equal((100, OperationType.PARTIAL_CLOSE), (buy.lots, buy.closeOperationType));
        Assert.Equal((200, buy.ticket, 15, 20, "breakout"), (rest.lots, rest.fromTicket, rest.breakEvenAt, rest.trailingStop, rest.comment));

        // A closed trade's comment, as the closed trades list opens it.
        comment = new CommentWindow(buy);
        Field<TextBox>(comment, "commentBox").Text = "first half";
        Call(comment, "okBtn_Click", null, EventArgs.Empty);
        // Editing the closed part's comment leaves the comment of the remaining open order
        // unchanged.
        Assert.Equal(("first half", "breakout"), (buy.comment, rest.comment));

        // a rewind replays the comment on the closed trade too
        long t = sim.CurrentTime;
        sim.RunForward(t + 1800);
        // t + 1 lies after the comment edit, so the rewind must replay that edit. The closed order
        // is looked up again by ticket and must still show the new comment.
        Assert.True(sim.Rewind(t + 1));
        Assert.Equal("first half", sim.FindClosedMarketOrder(buy.ticket).comment);
    }

    [Fact]
    public void StopLossMovedByTrailingStopOrBreakEven_ShowsInTheListWhilePlaying()
    {
        var sim = StartSim();
        var trailed = sim.OpenMarketOrder(OrderType.BUY, 100, 0, 0, 0);
        trailed.trailingStop = 1;                                             // pips
        trailed.trailingStart = -5;
        var evened = sim.OpenMarketOrder(OrderType.BUY, 100, 0, 0, 0);
        // Once the bid is 2 pips, 20 points, above the open, the SL must move to 1 pip, 10 points,
        // above the open.
        evened.breakEvenAt = 2;
        evened.breakEvenMoveTo = 1;
        using var main = OpenMainWindow();
        Call(main, "tradesBtn_Click", null, EventArgs.Empty);
        var list = main.tradeListWindow;
        var grid = Field<DataGridView>(list, "openOrdersGrid");
        // SlLink reads the link colour of the SL cell in column 7, which tells whether the cell
        // offers "+" to add a stop or "X" to remove one.
        Color SlLink(int row) => ((DataGridViewLinkCell)grid.Rows[row].Cells[7]).LinkColor;
        Assert.Equal(Field<Color>(list, "plusColor"), SlLink(0));            // "+": no stop yet

        for (int bar = 0; bar < 6; bar++)                                    // bid +36 points
            Call(main, "nextBarBtn_Click", null, EventArgs.Empty);
        // The trailed SL follows 1 pip, 10 points, behind the latest bid, and the break-even SL
        // sits 10 points above the open.
        Assert.Equal((sim.symbols[0].LastTick.Bid - 10, evened.openPrice + 10), (trailed.stopLoss, evened.stopLoss));
        Assert.Equal(Field<Color>(list, "xColor"), SlLink(0));               // "X": a stop to remove
        Assert.Equal(Field<Color>(list, "xColor"), SlLink(1));
    }

    [Fact]
    public void ClosedTrades_SortByProfitBothWays_AndExportReadsBack()
    {
        var sim = StartSim();
        var sell = sim.OpenMarketOrder(OrderType.SELL, 100, 0, 0, 0);
        var big = sim.OpenMarketOrder(OrderType.BUY, 200, 0, 0, 0);
        var small = sim.OpenMarketOrder(OrderType.BUY, 100, 0, 0, 0);
        sim.RunForward(sim.CurrentTime + 3 * H);                              // +18 points
        sim.CloseMarketOrder(small);
        sim.CloseMarketOrder(sell);
        sim.CloseMarketOrder(big);
        // Each buy opens at the ask and closes at the bid, so it keeps 18 − 10 = 8 points per lot:
        // 8 USD for small and 16 for big. The sell pays 18 + 10 = 28 points, or −28 USD.
        Assert.True(sell.profitLoss < small.profitLoss && small.profitLoss < big.profitLoss);

        var list = new MainWindow(null).tradeListWindow;
        list.Show();
        Field<TabControl>(list, "tabControl").SelectedTab = Field<TabPage>(list, "closedTradesTab");
        var grid = Field<DataGridView>(list, "closedTradesGrid");
        string[] Tickets() => Enumerable.Range(0, grid.RowCount).Select(r => grid.Rows[r].Cells[0].Value.ToString()).ToArray();
        Assert.Equal(new[] { small, sell, big }.Select(o => o.ticket.ToString()), Tickets());   // by close time

        // Column 12 of the closed grid is P/L, and a row index of −1 marks the click as a header
        // click.
        var header = new DataGridViewCellMouseEventArgs(12, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        Call(list, "closedTradesGrid_ColumnHeaderMouseClick", grid, header);  // P/L ascending
        Assert.Equal(new[] { sell, small, big }.Select(o => o.ticket.ToString()), Tickets());
        // A second click on the same header reverses the order.
        Call(list, "closedTradesGrid_ColumnHeaderMouseClick", grid, header);  // then descending
        Assert.Equal(new[] { big, small, sell }.Select(o => o.ticket.ToString()), Tickets());

        string file = Path.Combine(Folder, "trades_" + Guid.NewGuid().ToString("N") + ".xlsx");
        // AnswerModals answers the save dialog with file and records the message shown once the
        // export is done.
        var messages = AnswerModals(Field<SaveFileDialog>(list, "exportExcelDialog"), file);
        Call(list, "exportTradesBtn_Click", null, EventArgs.Empty);
        Assert.StartsWith("Information: ", Assert.Single(messages));

        using var package = new ExcelPackage(new FileInfo(file));
        var sheet = package.Workbook.Worksheets["Trades"];
        Assert.Equal(("Order", "P/L"), (sheet.Cells[1, 1].Text, sheet.Cells[1, 12].Text));
        // Cells are 1-based, so the trades fill rows 2 to 4 under the header. They follow the
        // grid's last sort, P/L descending.
        Assert.Equal(new[] { big, small, sell }.Select(o => (double)o.ticket), Enumerable.Range(2, 3).Select(r => Convert.ToDouble(sheet.Cells[r, 1].Value)));
        Assert.Equal(big.profitLoss, Convert.ToDouble(sheet.Cells[2, 12].Value), 2);
        // The sell, with the lowest P/L, is the last row, and its type column reads Sell.
        Assert.Equal("Sell", sheet.Cells[4, 2].Text);

        // a rewind to before a later comment lists the replayed trades, without that comment
        sim.RunForward(sim.CurrentTime + H);
        var late = new CommentWindow(big);
        Field<TextBox>(late, "commentBox").Text = "late";
        Call(late, "okBtn_Click", null, EventArgs.Empty);
        // The descending P/L sort still holds, so row 0 is big and column 17 shows its comment.
        list.UpdateAll(true);
        Assert.Equal("late", grid.Rows[0].Cells[17].Value);
        // Going back half an hour reaches a time before the comment was set, so the replayed trade
        // has none and the cell falls back to Set.
        Assert.True(sim.Rewind(sim.CurrentTime - H / 2));
        list.UpdateAll(true);
        Assert.Equal("Set", grid.Rows[0].Cells[17].Value);

        // the graph: after a refresh has drawn it, the next one still redraws the chart
        var chart = Field<System.Windows.Forms.DataVisualization.Charting.Chart>(list, "chart");
        Field<TabControl>(list, "tabControl").SelectedTab = Field<TabPage>(list, "graphTab");
        int redrawn = 0;
        // Counting Invalidated events shows whether the refresh actually redrew the chart.
        chart.Invalidated += (s, e) => redrawn++;
        list.UpdateAll(true, true);
        // The test expects four balance points for the three closed trades.
        Assert.Equal(4, chart.Series["balance"].Points.Count);
        Assert.NotEqual(0, redrawn);
        list.Dispose();
    }
}
