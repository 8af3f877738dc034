/*
 * Builds an HTML trade-history page from the current simulation and writes it to one file as
 * UTF-8. Save is the only public entry point. It takes the Simulation singleton and a money number
 * format, then calls the section writers in a fixed order, each appending rows to one shared
 * StringBuilder inside a single 14-column table. Positions and Open Positions rebuild positions by
 * walking chains of orders linked through toTicket and fromTicket. Orders, Deals and Working
 * Orders replay the simulation's operation list in order, so their row numbers line up across
 * sections. The private writers rely on fields set in Save and only work when reached through it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.io
{
    /// <summary>
    /// Keeps no data between reports: Save reassigns every field before any section is written, so
    /// repeated calls on one instance each start from an empty buffer.
    /// </summary>
    public class MT5HtmlReportGenerator
    {
        /// <summary>
        /// Buffer the whole page is built in. It reaches disk only through the single write at the
        /// end of Save, so nothing is written if a section writer throws.
        /// </summary>
        private StringBuilder output;
        /// <summary>
        /// The simulation being reported. Every section reads orders, operations, settings, account
        /// and statistics through this one reference.
        /// </summary>
        private Simulation sim;
        /// <summary>
        /// Culture used only by MoneyToStr: invariant digits and a dot for decimals, with a space
        /// between groups of three, so 1234567.5 prints as "1 234 567.50".
        /// </summary>
        private CultureInfo moneyCulture;

        /// <summary>
        /// file is the HTML path, which is created or overwritten. Only the file name part of
        /// imgFile goes into the img tag, and imgW and imgH become its width and height. The calls
        /// below fix both the section order and the layout, and the three fields must be set before
        /// the first writer runs.
        /// </summary>
        public void Save(string file, string imgFile, int imgW, int imgH)
        {
            // Read once per call so every section describes the same simulation object.
            sim = Simulation.Instance;
            // A fresh builder per call keeps text from an earlier report out of this one.
            output = new StringBuilder();

            // InvariantCulture is read-only, and setting its NumberFormat properties would throw,
            // so a writable clone is changed instead.
            moneyCulture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            moneyCulture.NumberFormat.NumberGroupSeparator = " ";
            // A single group size of 3 repeats for every group left of the decimal point, e.g.
            // 1000000 becomes "1 000 000".
            moneyCulture.NumberFormat.NumberGroupSizes = new int[] { 3 };

            // The head comes first. The body, centring div and table opened next stay open through
            // all sections and are closed just before the file is written.
            WriteHeader();
            output.AppendLine("<body>");
            output.AppendLine("<div align=\"center\">");
            output.AppendLine("<table cellspacing=\"1\" cellpadding=\"3\" border=\"0\">");

            WriteAccountInfo();
            // The spacer row must come before the data rows, because its cell widths set the
            // widths of all 14 columns.
            WriteEmptyRow();
            WritePositions();
            WriteDivider();
            WriteOrders();
            WriteDivider();
            WriteDeals();
            // These two sections write nothing at all, not even a heading, when there are no open
            // market orders or no pending orders.
            WriteOpenPositions();
            WriteWorkingOrders();
            WriteSummary();
            WriteBalanceGraph(imgFile, imgW, imgH);
            WriteResults();

            output.AppendLine("</table>");
            output.AppendLine("</div></body></html>");

            // File.WriteAllText with Encoding.UTF8 writes a byte order mark before the text.
            File.WriteAllText(file, output.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// Writes the doctype and head. The style block sets smaller fonts for print than for
        /// screen, and the hidden class (display: none) is what later cells use to keep a column
        /// out of view.
        /// </summary>
        private void WriteHeader()
        {
            output.AppendLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" \"http://www.w3.org/TR/html4/loose.dtd\">");
            output.AppendLine("<html>");
            output.AppendLine("<head>");
            output.AppendLine("<title>Forex Simulator - Trade History Report</title>");
            output.AppendLine("<meta name=\"generator\" content=\"client terminal\">");
            output.AppendLine("<style type=\"text/css\">");
            output.AppendLine("<!--");
            output.AppendLine("@media screen {");
            output.AppendLine("td { font: 8pt Tahoma, Arial; }");
            output.AppendLine("th { font: 10pt Tahoma, Arial; }");
            output.AppendLine("}");
            output.AppendLine("@media print {");
            output.AppendLine("td { font: 7pt Tahoma, Arial; }");
            output.AppendLine("th { font: 9pt Tahoma, Arial; }");
            output.AppendLine("}");
            output.AppendLine(".msdate { mso - number - format:\"General Date\"; }");
            output.AppendLine(".mspt   {");
            output.AppendLine("mso - number - format:\\#\\,\\#\\#0\\.00;" + "  }");
            output.AppendLine(".hidden { display: none; }");
            output.AppendLine("body { margin: 1px; }");
            output.AppendLine("//-->");
            output.AppendLine("</style>");
            output.AppendLine("</head>");
        }

        /// <summary>
        /// Name shown in the header: the name stored in saveLoadFileName, or the literal
        /// "simulation" when that field is null.
        /// </summary>
        private string SimulationName()
        {
            if (sim.saveLoadFileName == null)
            {
                return "simulation";
            }
            else
            {
                return sim.saveLoadFileName;
            }
        }

        /// <summary>
        /// Writes the large title row and four label/value rows. Each label spans 4 columns and
        /// each value the other 10, so every row fills the 14-column width used by the section
        /// headings.
        /// </summary>
        private void WriteAccountInfo()
        {
            output.AppendLine("<tr align=\"center\">");
            output.AppendLine("<td colspan=\"14\"><div style=\"font: 14pt Tahoma\"><b>Trade History Report</b><br></div></td>");
            output.AppendLine("</tr>");
            output.AppendLine("<tr align=\"left\">");
            output.AppendLine("<th colspan=\"4\" nowrap align=\"right\" style=\"width: 220px; height: 20px\">Name:</th>");
            output.AppendLine("<th colspan=\"10\" nowrap align=\"left\" style=\"width: 220px; height: 20px\"><b>" + SimulationName() + "</b></th>");
            output.AppendLine("</tr>");
            output.AppendLine("<tr align=\"left\">");
            output.AppendLine("<th colspan=\"4\" nowrap align=\"right\" style=\"width: 220px; height: 20px\">Account:</th>");
            // The account line shows the currency from the simulation settings inside fixed text.
            output.AppendLine("<th colspan=\"10\" nowrap align=\"left\" style=\"width: 220px; height: 20px\"><b>" + "simulation (" + sim.settings.accountCurrency + ", Forex Simulator)" + "</b></th>");
            output.AppendLine("</tr>");
            output.AppendLine("<tr align=\"left\">");
            output.AppendLine("<th colspan=\"4\" nowrap align=\"right\" style=\"width: 220px; height: 20px\">Company:</th>");
            output.AppendLine("<th colspan=\"10\" nowrap align=\"left\" style = \"width: 220px; height: 20px\"><b>" + "LorvaNia" + "</b></th>");
            output.AppendLine("</tr>");
            output.AppendLine("<tr align=\"left\">");
            output.AppendLine("<th colspan=\"4\" nowrap align=\"right\" style=\"width: 220px; height: 20px\">Date:</th>");
            // The date is the simulation's current time, not the moment the report is saved,
            // formatted to the minute by SimulationDateStr.
            output.AppendLine("<th colspan=\"10\" nowrap align=\"left\" style=\"width: 220px; height: 20px\"><b>" + SimulationDateStr() + "</b></th>");
            output.AppendLine("</tr>");
        }

        /// <summary>
        /// Spacer row of exactly 14 cells. Their widths set the column widths for every later row,
        /// so the count must stay in step with the colspan="14" headings. Only the first cell sets
        /// a height, which gives the whole row its 10px.
        /// </summary>
        private void WriteEmptyRow()
        {
            output.AppendLine("<tr>");
            output.AppendLine("<td nowrap style=\"width: 140px;height: 10px\"></td>");
            output.AppendLine("<td nowrap style=\"width: 60px;\"></td>");
            output.AppendLine("<td nowrap style=\"width: 60px;\"></td>");
            output.AppendLine("<td nowrap style=\"width: 60px;\"></td>");
            output.AppendLine("<td nowrap style=\"width: 70px;\"></td>");
            output.AppendLine("<td nowrap style=\"width: 60px;\"></td>");
            output.AppendLine("<td nowrap style=\"width: 60px;\"></td>");
            output.AppendLine("<td nowrap style=\"width: 60px;\"></td>");
            output.AppendLine("<td nowrap style=\"width: 140px;\"></td>");
            output.AppendLine("<td nowrap style=\"width: 60px;\"></td>");
            output.AppendLine("<td nowrap style=\"width: 60px;\"></td>");
            output.AppendLine("<td nowrap style=\"width: 60px;\"></td>");
            output.AppendLine("<td nowrap style=\"width: 60px;\"></td>");
            output.AppendLine("<td nowrap style=\"width: 100px;\"></td>");
            output.AppendLine("</tr>");
        }

        /// <summary>
        /// Writes one row per closed position. A position can span several Order objects: toTicket
        /// points to the next part and fromTicket to the previous one. Only the chain head, the
        /// part with fromTicket 0, starts a row, and the walk along toTicket folds the later parts
        /// into that row.
        /// </summary>
        private void WritePositions()
        {
            output.AppendLine("<tr align=\"center\">");
            output.AppendLine("<th colspan=\"14\" style=\"height: 25px\"><div style=\"font: 10pt Tahoma\"><b>Positions</b></div></th>");
            output.AppendLine("</tr>");
            output.AppendLine("<tr align=\"center\" bgcolor=\"#E5F0FC\">");
            output.AppendLine("<td nowrap style=\"height: 30px\"><b>Time</b></td>");
            output.AppendLine("<td nowrap><b>Position</b></td>");
            output.AppendLine("<td nowrap><b>Symbol</b></td>");
            output.AppendLine("<td nowrap><b>Type</b></td>");
            output.AppendLine("<td nowrap><b>Volume</b></td>");
            output.AppendLine("<td nowrap><b>Price</b></td>");
            output.AppendLine("<td nowrap><b>S / L</b></td>");
            output.AppendLine("<td nowrap><b>T / P</b></td>");
            output.AppendLine("<td nowrap><b>Time</b></td>");
            output.AppendLine("<td nowrap><b>Price</b></td>");
            output.AppendLine("<td nowrap><b>Commission</b></td>");
            output.AppendLine("<td nowrap><b>Swap</b></td>");
            output.AppendLine("<td nowrap colspan=\"2\"><b>Profit</b></td>");
            output.AppendLine("</tr>");

            // The list is copied before sorting, so sim.closedMarketOrders keeps its own order
            // while the rows come out in ascending ticket order.
            List<Order> closedOrders = new List<Order>(sim.closedMarketOrders);
            closedOrders.Sort(CompareByTickets);

            // nOrder counts rows actually written, not orders. Odd rows are white and even rows
            // light grey, and because it advances only when a row is written, the stripes
            // alternate even though parts are skipped.
            int nOrder = 1;
            foreach (Order ord in closedOrders)
            {
                // Parts with a non-zero fromTicket are continuations. They never get their own row
                // and only reach the report through their head's chain walk.
                if (ord.fromTicket == 0)
                { // identify start of the chain
                    Symbol symbol = ord.GetSymbol();
                    String orderColor = (nOrder % 2 == 1) ? "#FFFFFF" : "#F7F7F7";

                    // The totals start from the head's values. Its lots count as both ordered and
                    // closed, since the head is taken from the closed list.
                    int nextTicket = ord.toTicket;
                    int ordLots = ord.lots;
                    int closeLots = ord.lots;
                    long closeTime = ord.closeTime;
                    int closePrice = ord.closePrice;
                    double commission = ord.commission;
                    double profit = ord.profitLoss;
                    int sl = ord.stopLoss;
                    int tp = ord.takeProfit;
                    // Walks forward until toTicket is 0. Every part adds to the ordered volume.
                    // Only closed parts add to the closed volume, commission and profit, and
                    // overwrite close time, close price, SL and TP, so the row shows the exit of
                    // the last closed part. Example: a closed head of 10 and an open part of 5
                    // give closeLots 10 and ordLots 15.
                    while (nextTicket != 0)
                    { // follow the chain
                        // FindByTicket looks in closed and then open market orders, so a part that
                        // is still open is found too.
                        Order part = FindByTicket(nextTicket);
                        nextTicket = part.toTicket;

                        ordLots += part.lots;
                        if (part.IsClosed)
                        {
                            closeLots += part.lots;
                            closeTime = part.closeTime;
                            commission += part.commission;
                            profit += part.profitLoss;
                            closePrice = part.closePrice;
                            sl = part.stopLoss;
                            tp = part.takeProfit;
                        }
                    }

                    output.AppendLine("<tr bgcolor=\"" + orderColor + "\" align=\"right\">");
                    output.AppendLine("<td>" + DateToShortStr(ord.openTime) + "</td>");
                    output.AppendLine("<td>" + ord.ticket.ToString() + "</td>");
                    output.AppendLine("<td>" + symbol.symbol.ToUpper() + "</td>");
                    output.AppendLine("<td>" + ord.TypeStr.ToLower() + "</td>");
                    // This cell spans 8 columns but is hidden, so the visible cells (4 before it,
                    // 8 after it and the 2-wide profit cell) still fill the 14 displayed columns.
                    output.AppendLine("<td class=\"hidden\" colspan=\"8\"></td>");
                    // Volume reads "closed / total" only while some part is still open. Once every
                    // part is closed, closeLots equals ordLots and only the total is shown.
                    output.AppendLine("<td class=\"\">" + (closeLots < ordLots ? (Utils.LotsToStr(closeLots) + " / ") : "") + Utils.LotsToStr(ordLots) + "</td>");
                    output.AppendLine("<td class=\"\">" + symbol.PriceAsString(ord.openPrice) + "</td>");
                    output.AppendLine("<td class=\"\">" + (sl == 0 ? "" : symbol.PriceAsString(sl)) + "</td>");
                    output.AppendLine("<td class=\"\">" + (tp == 0 ? "" : symbol.PriceAsString(tp)) + "</td>");
                    output.AppendLine("<td class=\"\">" + DateToShortStr(closeTime) + "</td>");
                    output.AppendLine("<td class=\"\">" + symbol.PriceAsString(closePrice) + "</td>");
                    // The summed commission is printed with its sign flipped and rounded to cents,
                    // e.g. a total of 1.40 shows as -1.40.
                    output.AppendLine("<td class=\"\">" + MoneyToStr(Math.Round(-commission, 2)) + "</td>");
                    // Swap is written as 0.00 for every position.
                    output.AppendLine("<td class=\"\">" + MoneyToStr(Math.Round(0.0, 2)) + "</td>");
                    output.AppendLine("<td colspan=\"2\">" + MoneyToStr(Math.Round(profit, 2)) + "</td>");
                    output.AppendLine("</tr>");

                    nOrder++;
                }
            }
        }

        /// <summary>
        /// Writes one row per operation except PLACE_PENDING, in operation-list order. The order
        /// number is the operation's 1-based index in sim.operations, so numbers skip where
        /// placements are left out. A pending order appears once, on the row of its execute or
        /// cancel operation, with its open time and type taken from the matching placement.
        /// </summary>
        private void WriteOrders()
        {
            output.AppendLine("<tr align=\"center\">");
            output.AppendLine("<th colspan=\"14\" style=\"height: 25px\"><div style=\"font: 10pt Tahoma\"><b>Orders</b></div></th>");
            output.AppendLine("</tr>");
            output.AppendLine("<tr align=\"center\" bgcolor=\"#E5F0FC\">");
            output.AppendLine("<td nowrap style=\"height: 30px\"><b>Open Time</b></td>");
            output.AppendLine("<td nowrap><b>Order</b></td>");
            output.AppendLine("<td nowrap><b>Symbol</b></td>");
            output.AppendLine("<td nowrap><b>Type</b></td>");
            output.AppendLine("<td nowrap><b>Volume</b></td>");
            output.AppendLine("<td nowrap><b>Price</b></td>");
            output.AppendLine("<td nowrap><b>S / L</b></td>");
            output.AppendLine("<td nowrap><b>T / P</b></td>");
            output.AppendLine("<td nowrap><b>Time</b></td>");
            output.AppendLine("<td nowrap colspan=\"2\"><b>State</b></td>");
            output.AppendLine("<td nowrap colspan=\"3\"><b>Comment</b></td>");
            output.AppendLine("</tr>");

            int nOrder = 1;
            for (int opNum = 0; opNum < sim.operations.Count; opNum++)
            {
                Operation op = sim.operations[opNum];
                // Placements get no row here. Their data is pulled in when the matching execute or
                // cancel operation comes up, and orders still pending are listed under Working
                // Orders.
                if (op.opType != OperationType.PLACE_PENDING)
                {
                    String orderColor = (nOrder % 2 == 1) ? "#FFFFFF" : "#F7F7F7";
                    Symbol symbol = op.GetSymbol();

                    // Append rather than AppendLine keeps each row on one line of HTML. The
                    // branches below fill the cells, and an operation type that matches none of
                    // them produces a row with no cells.
                    output.Append("<tr bgcolor=\"" + orderColor + "\" align=\"right\">");
                    if (op.opType == OperationType.OPEN_MARKET)
                    {
                        output.Append("<td>" + DateToShortStr(op.time) + "</td>");
                        // This 1-based operation index is the same number the Deals section puts
                        // in its Order column for this operation.
                        output.Append("<td>" + (opNum + 1).ToString() + "</td>");
                        output.Append("<td>" + symbol.symbol.ToUpper() + "</td>");
                        output.Append("<td>" + op.OrderTypeStr.ToLower() + "</td>");
                        // Volume is shown as requested / filled. A market open shows the same lots
                        // on both sides.
                        output.Append("<td>" + op.LotsStr + " / " + op.LotsStr + "</td>");
                        output.Append("<td>" + op.PriceStr + "</td>");
                        output.Append("<td>" + (op.stopLoss == 0 ? "" : op.StopLossStr) + "</td>");
                        output.Append("<td>" + (op.takeProfit == 0 ? "" : op.TakeProfitStr) + "</td>");
                        output.Append("<td>" + DateToShortStr(op.time) + "</td>");
                        output.Append("<td colspan=\"2\">" + "filled" + "</td>");
                        output.Append("<td colspan=\"3\">" + (op.comment == null ? "" : op.comment) + "</td>");
                    }
                    if (Operation.IsExecuteOrCancelOperation(op.opType))
                    {
                        // The placement with the same ticket supplies the open time and order
                        // type. The time, price, SL, TP and comment come from the execute or
                        // cancel operation itself.
                        Operation openOp = FindMatchingPlacePendingOperation(op);
                        // Any operation in this branch other than EXECUTE_PENDING is treated as a
                        // cancellation.
                        bool executed = op.opType == OperationType.EXECUTE_PENDING;

                        output.Append("<td>" + DateToShortStr(openOp.time) + "</td>");
                        output.Append("<td>" + (opNum + 1).ToString() + "</td>");
                        output.Append("<td>" + symbol.symbol.ToUpper() + "</td>");
                        output.Append("<td>" + openOp.OrderTypeStr.ToLower() + "</td>");
                        // A cancelled order shows its lots over "0" filled, and an executed one
                        // shows its lots on both sides.
                        output.Append("<td>" + op.LotsStr + " / " + (executed ? op.LotsStr : "0") + "</td>");
                        output.Append("<td>" + op.PriceStr + "</td>");
                        output.Append("<td>" + (op.stopLoss == 0 ? "" : op.StopLossStr) + "</td>");
                        output.Append("<td>" + (op.takeProfit == 0 ? "" : op.TakeProfitStr) + "</td>");
                        output.Append("<td>" + DateToShortStr(op.time) + "</td>");
                        output.Append("<td colspan=\"2\">" + (executed ? "filled" : "canceled") + "</td>");
                        output.Append("<td colspan=\"3\">" + (op.comment == null ? "" : op.comment) + "</td>");
                    }

                    // A closing row shows the opposite side of the order being closed, so closing
                    // a BUY reads "sell". SL and TP hits write their trigger price as "[sl price]"
                    // or "[tp price]". Any other closing operation gets an empty comment, because
                    // the operation's own comment is not used here.
                    if (Operation.IsClosingMarketOrderOperation(op.opType))
                    {
                        String slTpComment = "";
                        if (op.opType == OperationType.SL)
                        {
                            slTpComment = "[sl " + op.PriceStr + "]";
                        }
                        if (op.opType == OperationType.TP)
                        {
                            slTpComment = "[tp " + op.PriceStr + "]";
                        }
                        output.Append("<td>" + DateToShortStr(op.time) + "</td>");
                        output.Append("<td>" + (opNum + 1).ToString() + "</td>");
                        output.Append("<td>" + symbol.symbol.ToUpper() + "</td>");
                        output.Append("<td>" + (op.orderType == OrderType.BUY ? "sell" : "buy") + "</td>");
                        output.Append("<td>" + op.LotsStr + " / " + op.LotsStr + "</td>");
                        output.Append("<td>" + op.PriceStr + "</td>");
                        // S/L and T/P stay empty on closing rows.
                        output.Append("<td></td>");
                        output.Append("<td></td>");
                        output.Append("<td>" + DateToShortStr(op.time) + "</td>");
                        output.Append("<td colspan=\"2\">" + "filled" + "</td>");
                        output.Append("<td colspan=\"3\">" + slTpComment + "</td>");
                    }
                    output.AppendLine("</tr>");

                    nOrder++;
                }
            }
        }

        /// <summary>
        /// Writes the deal ledger. An opening "balance" deal numbered 1 carries the starting
        /// balance, then each operation that is neither a placement nor a cancellation becomes a
        /// deal. The deal number is the operation index plus 2 and the Order column is the index
        /// plus 1, matching the Orders section. A running balance follows each row, and a bold
        /// totals row ends the section.
        /// </summary>
        private void WriteDeals()
        {
            output.AppendLine("<tr align=\"center\">");
            output.AppendLine("<th colspan=\"14\" style=\"height: 25px\"><div style=\"font: 10pt Tahoma\"><b>Deals</b></div></th>");
            output.AppendLine("</tr>");
            output.AppendLine("<tr align=\"center\" bgcolor=\"#E5F0FC\">");
            output.AppendLine("<td nowrap style=\"height: 30px\"><b>Time</b></td>");
            output.AppendLine("<td nowrap><b>Deal</b></td>");
            output.AppendLine("<td nowrap><b>Symbol</b></td>");
            output.AppendLine("<td nowrap><b>Type</b></td>");
            output.AppendLine("<td nowrap><b>Direction</b></td>");
            output.AppendLine("<td nowrap><b>Volume</b></td>");
            output.AppendLine("<td nowrap><b>Price</b></td>");
            output.AppendLine("<td nowrap><b>Order</b></td>");
            // The Cost heading is hidden, leaving 14 visible columns. Every deal row writes a
            // hidden cell in the same position so the later values stay under their headings.
            output.AppendLine("<td nowrap class=\"hidden\"><b>Cost</b></td>");
            output.AppendLine("<td nowrap><b>Commission</b></td>");
            output.AppendLine("<td nowrap><b>Fee</b></td>");
            output.AppendLine("<td nowrap><b>Swap</b></td>");
            output.AppendLine("<td nowrap><b>Profit</b></td>");
            output.AppendLine("<td nowrap><b>Balance</b></td>");
            output.AppendLine("<td nowrap><b>Comment</b></td>");
            output.AppendLine("</tr>");

            int nOrder = 1;
            // nOrder is 1 at this point, so the balance row is always white.
            String orderColor = (nOrder % 2 == 1) ? "#FFFFFF" : "#F7F7F7";

            output.Append("<tr align=\"right\" bgcolor=\"" + orderColor + "\">");
            output.Append("<td nowrap>" + DateToShortStr(sim.settings.startingTime) + "</td>");
            // Deal number 1 is taken by this row, which is why operation deals below start at
            // opNum + 2.
            output.Append("<td nowrap>" + 1.ToString() + "</td>");
            output.Append("<td nowrap>" + "" + "</td>");
            output.Append("<td nowrap>" + "balance" + "</td>");
            output.Append("<td nowrap>" + "" + "</td>");
            output.Append("<td nowrap>" + "" + "</td>");
            output.Append("<td nowrap>" + "" + "</td>");
            output.Append("<td nowrap>" + "" + "</td>");
            output.Append("<td nowrap class=\"hidden\">" + "" + "</td>");
            output.Append("<td nowrap>" + "0.00" + "</td>");
            output.Append("<td nowrap>" + "0.00" + "</td>");
            output.Append("<td nowrap>" + "0.00" + "</td>");
            // The starting balance is shown both as this deal's profit and as the balance after
            // it.
            output.Append("<td nowrap>" + MoneyToStr(sim.settings.startingBalance) + "</td>");
            output.Append("<td nowrap>" + MoneyToStr(sim.settings.startingBalance) + "</td>");
            output.Append("<td nowrap>" + "" + "</td>");
            output.AppendLine("</tr>");

            nOrder++;

            // Two balances are kept, both starting from the starting balance. totalBalance adds
            // only profits, while balance also subtracts commission on closing deals.
            double totalCommission = 0.0;
            double totalFee = 0.0;
            double totalProfit = 0.0;
            double totalBalance = sim.settings.startingBalance;
            double balance = sim.settings.startingBalance;

            for (int opNum = 0; opNum < sim.operations.Count; opNum++)
            {
                Operation op = sim.operations[opNum];
                // Placements and cancellations move no money and get no deal. Market opens and
                // executed pending orders become "in" deals, and closing operations become "out"
                // deals.
                if (op.opType != OperationType.PLACE_PENDING && !Operation.IsCancelPendingOperation(op.opType))
                {
                    orderColor = (nOrder % 2 == 1) ? "#FFFFFF" : "#F7F7F7";
                    Symbol symbol = op.GetSymbol();

                    bool isClosingOp = Operation.IsClosingMarketOrderOperation(op.opType);
                    // An out deal trades against the position it closes, so a closed BUY is
                    // recorded as a sell deal.
                    OrderType orderType = isClosingOp ? OppositeType(op.orderType) : op.orderType;
                    // Closing deals drop the operation's comment. SL and TP hits then replace it
                    // with the bracketed trigger price.
                    String comment = ((op.comment == null) || isClosingOp) ? "" : op.comment;
                    if (op.opType == OperationType.SL)
                    {
                        comment = "[sl " + op.PriceStr + "]";
                    }
                    if (op.opType == OperationType.TP)
                    {
                        comment = "[tp " + op.PriceStr + "]";
                    }

                    // Commission is charged only on closing deals, and entries show 0.00. Example:
                    // starting at 1000, a close with profit 25 and commission 2 leaves balance at
                    // 1023, totalBalance at 1025 and totalCommission at -2.
                    totalBalance += op.profit;
                    balance += op.profit;
                    if (isClosingOp)
                    {
                        totalCommission -= op.commission;
                        balance -= op.commission;
                    }

                    output.Append("<tr align=\"right\" bgcolor=\"" + orderColor + "\">");
                    output.Append("<td nowrap>" + DateToShortStr(op.time) + "</td>");
                    output.Append("<td nowrap>" + (opNum + 2).ToString() + "</td>");
                    output.Append("<td nowrap>" + symbol.symbol.ToUpper() + "</td>");
                    output.Append("<td nowrap>" + Order.TypeToString(orderType).ToLower() + "</td>");
                    output.Append("<td nowrap>" + (isClosingOp ? "out" : "in") + "</td>");
                    output.Append("<td nowrap>" + op.LotsStr + "</td>");
                    output.Append("<td nowrap>" + op.PriceStr + "</td>");
                    output.Append("<td nowrap>" + (opNum + 1).ToString() + "</td>");
                    output.Append("<td nowrap class=\"hidden\">" + "" + "</td>");
                    // The commission cell shows the negated commission for out deals and 0.00 for
                    // in deals, in line with the balance arithmetic above.
                    output.Append("<td nowrap>" + MoneyToStr(Math.Round(isClosingOp ? -op.commission : 0, 2)) + "</td>");
                    output.Append("<td nowrap>" + "0.00" + "</td>");
                    output.Append("<td nowrap>" + "0.00" + "</td>");
                    output.Append("<td nowrap>" + MoneyToStr(Math.Round(op.profit, 2)) + "</td>");
                    // This is the running balance after this deal, rounded to cents.
                    output.Append("<td nowrap>" + MoneyToStr(Math.Round(balance, 2)) + "</td>");
                    output.Append("<td nowrap>" + comment + "</td>");
                    output.AppendLine("</tr>");

                    nOrder++;
                }
            }

            // The closing row prints the accumulated totals in bold, each rounded to cents, and
            // ends with the final running balance.
            output.AppendLine("<tr align=\"right\">");
            output.AppendLine("<td nowrap colspan=\"8\" style=\"height: 30px\"></td>");
            output.AppendLine("<td nowrap><b>" + MoneyToStr(Math.Round(totalCommission, 2)) + "</b></td>");
            output.AppendLine("<td nowrap><b>" + MoneyToStr(Math.Round(totalFee, 2)) + "</b></td>");
            output.AppendLine("<td nowrap><b>" + MoneyToStr(Math.Round(totalProfit, 2)) + "</b></td>");
            output.AppendLine("<td nowrap><b>" + MoneyToStr(Math.Round(totalBalance, 2)) + "</b></td>");
            output.AppendLine("<td nowrap><b>" + MoneyToStr(Math.Round(balance, 2)) + "</b></td>");
            output.AppendLine("<td nowrap>" + "" + "</td>");
            output.AppendLine("</tr>");
        }

        /// <summary>
        /// A single-cell row that adds 10px of vertical space. One cell is enough because column
        /// widths come from the spacer row.
        /// </summary>
        private void WriteDivider()
        {
            output.AppendLine("<tr>");
            output.AppendLine("<td nowrap style=\"height: 10px\"></td>");
            output.AppendLine("</tr>");
        }

        /// <summary>
        /// Lists open market orders as positions, and only when any exist. Each row keeps the open
        /// order's own lots, profit, SL, TP and comment, but the walk back along fromTicket swaps
        /// in the ticket, open time and open price of the earliest part. An open remainder of a
        /// partly closed position therefore carries the same ticket as the head row in Positions.
        /// </summary>
        private void WriteOpenPositions()
        {
            if (sim.marketOrders.Count > 0)
            {
                output.AppendLine("<tr align=\"center\">");
                output.AppendLine("<th colspan=\"14\" style=\"height: 25px\"><div style=\"font: 10pt Tahoma\"><b>Open Positions</b></div></th>");
                output.AppendLine("</tr>");
                output.AppendLine("<tr align=\"center\" bgcolor=\"#E5F0FC\">");
                output.AppendLine("<td nowrap style=\"height: 30px\"><b>Time</b></td>");
                output.AppendLine("<td nowrap><b>Position</b></td>");
                output.AppendLine("<td nowrap><b>Symbol</b></td>");
                output.AppendLine("<td nowrap><b>Type</b></td>");
                output.AppendLine("<td nowrap><b>Volume</b></td>");
                output.AppendLine("<td nowrap><b>Price</b></td>");
                output.AppendLine("<td nowrap><b>S / L</b></td>");
                output.AppendLine("<td nowrap><b>T / P</b></td>");
                output.AppendLine("<td nowrap><b>Market Price</b></td>");
                output.AppendLine("<td nowrap><b>Swap</b></td>");
                output.AppendLine("<td nowrap><b>Profit</b></td>");
                output.AppendLine("<td nowrap colspan=\"3\"><b>Comment</b></td>");
                output.AppendLine("</tr>");

                List<OpenPosition> positions = new List<OpenPosition>();
                foreach (Order ord in sim.marketOrders)
                {
                    // The market price is taken from the symbol's last tick: Bid for long orders
                    // and Ask for short ones. Swap is set to 0.0 for every position.
                    OpenPosition pos = new OpenPosition
                    {
                        comment = ord.comment == null ? "" : ord.comment,
                        lots = ord.lots,
                        marketPrice = ord.IsLong ? ord.GetSymbol().lastTick.Bid : ord.GetSymbol().lastTick.Ask,
                        openPrice = ord.openPrice,
                        openTime = ord.openTime,
                        profit = ord.profitLoss,
                        sl = ord.stopLoss,
                        tp = ord.takeProfit,
                        swap = 0.0,
                        symbolId = ord.symbolId,
                        ticket = ord.ticket,
                        type = ord.TypeStr
                    };

                    // Walks backwards until it reaches the part whose fromTicket is 0. Each step
                    // overwrites the three fields, so the earliest part's values are what remain.
                    int nextTicket = ord.fromTicket;
                    while (nextTicket != 0)
                    { // follow chain
                        Order part = FindByTicket(nextTicket);
                        nextTicket = part.fromTicket;

                        pos.ticket = part.ticket;
                        pos.openTime = part.openTime;
                        pos.openPrice = part.openPrice;
                    }
                    positions.Add(pos);
                }

                // Sorting happens after the chain walk, so rows are ordered by the first part's
                // ticket.
                positions.Sort(CompareByTickets);

                int nOrder = 1;
                double totalProfit = 0;
                double totalSwap = 0.0;
                foreach (OpenPosition pos in positions)
                {
                    // The symbol is looked up by id from the simulation, not taken from the order.
                    Symbol symbol = sim.GetSymbol(pos.symbolId);
                    totalProfit += pos.profit;
                    totalSwap += pos.swap;
                    String orderColor = (nOrder % 2 == 1) ? "#FFFFFF" : "#F7F7F7";

                    output.AppendLine("<tr bgcolor=\"" + orderColor + "\" align=\"right\">"
                       + "<td>" + DateToShortStr(pos.openTime) + "</td>"
                       + "<td>" + pos.ticket.ToString() + "</td>"
                       + "<td>" + symbol.symbol.ToUpper() + "</td>"
                       + "<td>" + pos.type.ToLower() + "</td>"
                       + "<td>" + Utils.LotsToStr(pos.lots) + "</td>"
                       + "<td>" + symbol.PriceAsString(pos.openPrice) + "</td>"
                       + "<td>" + (pos.sl == 0 ? "" : symbol.PriceAsString(pos.sl)) + "</td>"
                       + "<td>" + (pos.tp == 0 ? "" : symbol.PriceAsString(pos.tp)) + "</td>"
                       + "<td>" + symbol.PriceAsString(pos.marketPrice) + "</td>"
                       + "<td>" + MoneyToStr(pos.swap) + "</td>"
                       + "<td>" + MoneyToStr(pos.profit) + "</td>"
                       + "<td colspan=\"3\">" + pos.comment + "</td>"
                       + "</tr>");
                    nOrder++;
                }

                // The 9 spanned cells put the swap and profit totals under the Swap and Profit
                // headings.
                output.AppendLine("<tr align=\"right\">");
                output.AppendLine("<td colspan=\"9\" style=\"height: 30px\"></td>");
                output.AppendLine("<td nowrap><b>" + MoneyToStr(totalSwap) + "</b></td>");
                output.AppendLine("<td nowrap><b>" + MoneyToStr(totalProfit) + "</b></td>");
                output.AppendLine("<td></td>");
                output.AppendLine("</tr>");
            }
        }

        /// <summary>
        /// Lists orders that are still pending, and only when sim.pendingOrders is not empty. It
        /// scans the operations for placements and keeps those whose ticket is still among the
        /// pending orders, so executed or cancelled ones drop out. The order number is the
        /// placement's 1-based operation index, matching the numbering in Orders.
        /// </summary>
        private void WriteWorkingOrders()
        {
            if (sim.pendingOrders.Count > 0)
            {
                output.AppendLine("<tr align=\"center\">");
                output.AppendLine("<th colspan=\"14\" style=\"height: 25px\"><div style=\"font: 10pt Tahoma\"><b>Working Orders</b></div></th>");
                output.AppendLine("</tr>");
                output.AppendLine("<tr align=\"center\" bgcolor=\"#E5F0FC\">");
                output.AppendLine("<td nowrap style=\"height: 30px\"><b>Open Time</b></td>");
                output.AppendLine("<td nowrap><b>Order</b></td>");
                output.AppendLine("<td nowrap><b>Symbol</b></td>");
                output.AppendLine("<td nowrap><b>Type</b></td>");
                output.AppendLine("<td nowrap><b>Volume</b></td>");
                output.AppendLine("<td nowrap><b>Price</b></td>");
                output.AppendLine("<td nowrap><b>S / L</b></td>");
                output.AppendLine("<td nowrap><b>T / P</b></td>");
                output.AppendLine("<td nowrap><b>Market Price</b></td>");
                output.AppendLine("<td nowrap colspan=\"2\"><b>State</b></td>");
                output.AppendLine("<td nowrap colspan=\"3\"><b>Comment</b></td>");
                output.AppendLine("</tr>");

                int nOrder = 1;

                for (int opNum = 0; opNum < sim.operations.Count; opNum++)
                {
                    Operation op = sim.operations[opNum];
                    if (op.opType == OperationType.PLACE_PENDING)
                    {
                        // A null result means the order is no longer pending, and the placement is
                        // skipped.
                        Order ord = FindPending(op.ticket);
                        if (ord != null)
                        {
                            // Volume in these rows always shows the lots over "0" filled, and
                            // State is always "placed". The market price uses Bid for long orders
                            // and Ask for short ones.
                            Symbol symbol = sim.GetSymbol(op.symbolId);
                            String orderColor = (nOrder % 2 == 1) ? "#FFFFFF" : "#F7F7F7";

                            output.AppendLine("<tr bgcolor=\"" + orderColor + "\" align=\"right\">"
                               + "<td>" + DateToShortStr(ord.openTime) + "</td>"
                               + "<td>" + (opNum + 1) + "</td>"
                               + "<td>" + symbol.symbol.ToUpper() + "</td>"
                               + "<td>" + ord.TypeStr.ToLower() + "</td>"
                               + "<td>" + ord.LotsStr + " / 0" + "</td>"
                               + "<td>" + symbol.PriceAsString(ord.openPrice) + "</td>"
                               + "<td>" + ((ord.stopLoss == 0) ? "" : symbol.PriceAsString(ord.stopLoss)) + "</td>"
                               + "<td>" + ((ord.takeProfit == 0) ? "" : symbol.PriceAsString(ord.takeProfit)) + "</td>"
                               + "<td>" + symbol.PriceAsString(ord.IsLong ? (symbol.lastTick.Bid) : (symbol.lastTick.Ask))
                               + "</td>"
                               + "<td colspan=\"2\">" + "placed" + "</td>"
                               + "<td colspan=\"3\">" + ((ord.comment == null) ? "" : ord.comment) + "</td>" + "</tr>");

                            nOrder++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the account figures read directly from sim.account, in two label/value columns.
        /// Credit Facility is always 0.
        /// </summary>
        private void WriteSummary()
        {
            output.AppendLine("<tr align=\"right\">");
            output.AppendLine("<td colspan=\"13\" style=\"height: 10px\"></td>");
            output.AppendLine("</tr>");
            output.AppendLine("<tr align=\"right\">");
            output.AppendLine("<td colspan=\"3\" style=\"height: 20px\">Balance:</td>");
            output.AppendLine("<td colspan=\"2\"><b>" + MoneyToStr(sim.account.balance) + "</b></td>");
            output.AppendLine("<td></td>");
            output.AppendLine("<td colspan=\"3\">Free Margin:</td>");
            output.AppendLine("<td colspan=\"2\"><b>" + MoneyToStr(sim.account.freeMargin) + "</b></td>");
            output.AppendLine("</tr>");
            output.AppendLine("<tr align=\"right\">");
            output.AppendLine("<td colspan=\"3\" style=\"height: 20px\">Credit Facility:</td>");
            output.AppendLine("<td colspan=\"2\"><b>" + MoneyToStr(0) + "</b></td>");
            output.AppendLine("<td></td>");
            output.AppendLine("<td colspan=\"3\">Margin:</td>");
            output.AppendLine("<td colspan=\"2\"><b>" + MoneyToStr(sim.account.usedMargin) + "</b></td>");
            output.AppendLine("</tr>");
            output.AppendLine("<tr align=\"right\">");
            output.AppendLine("<td colspan=\"3\" style=\"height: 20px\">Floating P/L:</td>");
            output.AppendLine("<td colspan=\"2\"><b>" + MoneyToStr(sim.account.profit) + "</b></td>");
            output.AppendLine("<td></td>");
            output.AppendLine("<td colspan=\"3\">Margin Level:</td>");
            // Margin Level uses the account's own string rather than MoneyToStr, so its format is
            // set by the account class.
            output.AppendLine("<td colspan=\"2\"><b>" + sim.account.MarginRatioStr + "</b></td>");
            output.AppendLine("</tr>");
            output.AppendLine("<tr align=\"right\">");
            output.AppendLine("<td colspan=\"3\" style=\"height: 20px\">Equity:</td>");
            output.AppendLine("<td colspan=\"2\"><b>" + MoneyToStr(sim.account.equity) + "</b></td>");
            output.AppendLine("</tr>");
        }

        /// <summary>
        /// Path.GetFileName drops the directory, so the img tag resolves only if the image sits
        /// next to the HTML file. This method does not create the image. Width and height are
        /// written without quotes.
        /// </summary>
        private void WriteBalanceGraph(string imgFile, int imgW, int imgH)
        {
            output.AppendLine("<tr align=\"right\">");
            output.AppendLine("<td colspan=\"13\" style=\"height: 10px\"></td>");
            output.AppendLine("</tr>");
            output.AppendLine("<tr align=\"center\">");
            output.AppendLine("<th colspan=\"13\"><img src=\"" + Path.GetFileName(imgFile) + "\" title=\"Balance graph\" width=" +
                imgW.ToString() + " height=" + imgH.ToString() + " border=0 alt=\"Graph\"></th>");
            output.AppendLine("</tr>");
        }

        /// <summary>
        /// Writes the statistics block from sim.statistics. Most values go through MoneyToStr, so
        /// ratios and percentages are also shown with two decimals and space-grouped thousands.
        /// Counts are concatenated as plain numbers.
        /// </summary>
        private void WriteResults()
        {
            output.AppendLine("<tr>");
            output.AppendLine("<td colspan=\"13\" align=\"center\"><div style=\"font: 10pt Tahoma\"><b>Results</b></div></td>");
            output.AppendLine("</tr>");

            // Total net profit
            output.AppendLine("<tr align=\"right\">");
            output.AppendLine("<td nowrap colspan=\"3\">Total Net Profit:</td>");
            // Net profit is gross profit plus gross loss, so with grossLoss stored as -200 and
            // grossProfit as 500 it prints 300.00.
            output.AppendLine("<td nowrap><b>" + MoneyToStr(sim.statistics.grossProfit + sim.statistics.grossLoss) + "</b></td>");
            output.AppendLine("<td nowrap colspan=\"3\">Gross Profit:</td>");
            output.AppendLine("<td nowrap><b>" + MoneyToStr(sim.statistics.grossProfit) + "</b></td>");
            output.AppendLine("<td nowrap colspan=\"3\">Gross Loss:</td>");
            output.AppendLine("<td nowrap colspan=\"2\"><b>" + MoneyToStr(sim.statistics.grossLoss) + "</b></td>");
            output.AppendLine("</tr>");

            // Performance
            output.AppendLine("<tr align=\"right\">");
            output.AppendLine("<td nowrap colspan=\"3\">Profit Factor:</td>");
            output.AppendLine("<td nowrap><b>" + MoneyToStr(sim.statistics.profitFactor) + "</b></td>");
            output.AppendLine("<td nowrap colspan=\"3\">Expected Payoff:</td>");
            output.AppendLine("<td nowrap><b>" + MoneyToStr(sim.statistics.expectedPayoff) + "</b></td>");
            output.AppendLine("</tr>");
            output.AppendLine("<tr align=\"right\">");
            output.AppendLine("<td nowrap colspan=\"3\">Recovery Factor:</td>");
            output.AppendLine("<td nowrap><b>" + MoneyToStr(sim.statistics.recoveryFactor) + "</b></td>");
            output.AppendLine("</tr>");

            // drawdown
            WriteDivider();

            // This row holds only a label and acts as a sub-heading for the drawdown values below.
            output.AppendLine("<tr align=\"right\">");
            output.AppendLine("<td nowrap colspan=\"3\">Balance Drawdown:</td>");
            output.AppendLine("</tr>");
            output.AppendLine("<tr align=\"right\">");
            output.AppendLine("<td nowrap colspan=\"3\">Balance Drawdown Absolute:</td>");
            // Drawdowns pass through Math.Abs, so they print positive whatever sign the statistics
            // hold.
            output.AppendLine("<td nowrap><b>" + MoneyToStr(Math.Abs(sim.statistics.absoluteDrawdown)) + "</b></td>");
            output.AppendLine("<td nowrap colspan=\"3\">Balance Drawdown Maximal:</td>");
            // Maximal drawdown puts money first with the percentage in brackets. The relative line
            // below reverses that order.
            output.AppendLine("<td nowrap><b>" + MoneyToStr(Math.Abs(sim.statistics.maxMoneyDrawdown)) + " (" +
                MoneyToStr(Math.Abs(sim.statistics.maxMoneyDrawdownPercent)) + "%)</b></td>");
            output.AppendLine("<td nowrap colspan=\"3\">Balance Drawdown Relative:</td>");
            output.AppendLine("<td nowrap colspan=\"2\"><b>" + MoneyToStr(Math.Abs(sim.statistics.maxRelativeDrawdown)) + "% (" +
                MoneyToStr(Math.Abs(sim.statistics.maxRelativeDrawdownMoney)) + ")</b></td>");
            output.AppendLine("</tr>");

            // trades
            WriteDivider();

            // longWinning holds the long-trade win rate. Each rate falls back to 0 when there
            // were no trades of that side, and 3 of 4 longs won prints "75.00".
            double longWinning = sim.statistics.longTrades > 0 ? ((double)sim.statistics.longTradesWon
                / sim.statistics.longTrades * 100.0) : 0;
            // Casting before the division avoids integer division, which would turn 1 of 3 into 0
            // instead of 33.33.
            double shortWinning = sim.statistics.shortTrades > 0 ? ((double)sim.statistics.shortTradesWon
                / sim.statistics.shortTrades * 100.0) : 0;

            output.AppendLine("<tr align=\"right\">");
            output.AppendLine("<td nowrap colspan=\"3\">Total Trades:</td>");
            output.AppendLine("<td nowrap><b>" + sim.statistics.nClosedTrades + "</b></td>");
            output.AppendLine("<td nowrap colspan=\"3\">Short Trades (won %):</td>");
            output.AppendLine("<td nowrap><b>" + sim.statistics.shortTrades + " (" + MoneyToStr(shortWinning) + "%)</b></td>");
            output.AppendLine("<td nowrap colspan=\"3\">Long Trades (won %):</td>");
            output.AppendLine("<td nowrap colspan=\"2\"><b>" + sim.statistics.longTrades + " (" +
                MoneyToStr(longWinning) + "%)</b></td>");
            output.AppendLine("</tr>");

            // This is the winning share of all closed trades, e.g. 6 of 8 gives 75.00. It is 0
            // when profitTrades is 0.
            double profitTradesPercent = sim.statistics.profitTrades > 0 ? ((double)sim.statistics.profitTrades
                / sim.statistics.nClosedTrades * 100.0) : 0;
            double lossTradesPercent = sim.statistics.lossTrades > 0 ? ((double)sim.statistics.lossTrades
                / sim.statistics.nClosedTrades * 100.0) : 0;

            output.AppendLine("<tr align=\"right\">");
            output.AppendLine("<td nowrap colspan=\"4\"></td>");
            output.AppendLine("<td nowrap colspan=\"3\">Profit Trades (% of total):</td>");
            output.AppendLine("<td nowrap><b>" + sim.statistics.profitTrades + " (" + MoneyToStr(profitTradesPercent) + "%)</b></td>");
            output.AppendLine("<td nowrap colspan=\"3\">Loss Trades (% of total):</td>");
            output.AppendLine("<td nowrap colspan=\"2\"><b>" + sim.statistics.lossTrades + " (" +
                MoneyToStr(lossTradesPercent) + "%)</b></td>");
            output.AppendLine("</tr>");
            output.AppendLine("<tr align=\"right\">");
            output.AppendLine("<td nowrap colspan=\"4\"></td>");
            output.AppendLine("<td nowrap colspan=\"3\">Largest profit trade:</td>");
            output.AppendLine("<td nowrap><b>" + MoneyToStr(sim.statistics.largestProfitTrade) + "</b></td>");
            output.AppendLine("<td nowrap colspan=\"3\">Largest loss trade:</td>");
            output.AppendLine("<td nowrap colspan=\"2\"><b>" + MoneyToStr(sim.statistics.largestLossTrade) + "</b></td>");
            output.AppendLine("</tr>");
            output.AppendLine("<tr align=\"right\">");
            output.AppendLine("<td nowrap colspan=\"4\"></td>");
            output.AppendLine("<td nowrap colspan=\"3\">Average profit trade:</td>");
            output.AppendLine("<td nowrap><b>" + MoneyToStr(sim.statistics.avgProfitTrade) + "</b></td>");
            output.AppendLine("<td nowrap colspan=\"3\">Average loss trade:</td>");
            output.AppendLine("<td nowrap colspan=\"2\"><b>" + MoneyToStr(sim.statistics.avgLossTrade) + "</b></td>");
            output.AppendLine("</tr>");

            // consecutive
            output.AppendLine("<tr align=\"right\">");
            output.AppendLine("<td nowrap colspan=\"4\"></td>");
            output.AppendLine("<td nowrap colspan=\"3\">Maximum consecutive wins ($):</td>");
            // Count comes first with the money amount in brackets. The next row puts money first
            // and the count in brackets.
            output.AppendLine("<td nowrap><b>" + sim.statistics.maxConsecutiveNumberOfWins + " (" + MoneyToStr(sim.statistics.maxConsecutiveNumberOfWins_Amount) + ")</b></td>");
            output.AppendLine("<td nowrap colspan=\"3\">Maximum consecutive losses ($):</td>");
            output.AppendLine("<td nowrap colspan=\"2\"><b>" + sim.statistics.maxConsecutiveNumberOfLosses + " (" +
                MoneyToStr(sim.statistics.maxConsecutiveNumberOfLosses_Amount) + ")</b></td>");
            output.AppendLine("</tr>");

            output.AppendLine("<tr align=\"right\">");
            output.AppendLine("<td nowrap colspan=\"4\"></td>");
            output.AppendLine("<td nowrap colspan=\"3\">Maximal consecutive profit (count):</td>");
            output.AppendLine("<td nowrap><b>" + MoneyToStr(sim.statistics.maxConsecutiveProfit) + " (" + sim.statistics.maxConsecutiveProfit_Count + ")</b></td>");
            output.AppendLine("<td nowrap colspan=\"3\">Maximal consecutive loss (count):</td>");
            output.AppendLine("<td nowrap colspan=\"2\"><b>" + MoneyToStr(sim.statistics.maxConsecutiveLoss) + " (" +
                sim.statistics.maxConsecutiveLoss_Count + ")</b></td>");
            output.AppendLine("</tr>");

            output.AppendLine("<tr align=\"right\">");
            output.AppendLine("<td nowrap colspan=\"4\"></td>");
            output.AppendLine("<td nowrap colspan=\"3\">Average consecutive wins:</td>");
            // Averages are appended with default formatting, not MoneyToStr, so they get no fixed
            // two decimals or digit grouping.
            output.AppendLine("<td nowrap><b>" + sim.statistics.averageConsecutiveWins + "</b></td>");
            output.AppendLine("<td nowrap colspan=\"3\">Average consecutive losses:</td>");
            output.AppendLine("<td nowrap colspan=\"2\"><b>" + sim.statistics.averageConsecutiveLosses + "</b></td>");
            output.AppendLine("</tr>");

            // This final spacer is the last row before Save closes the table.
            WriteDivider();
        }

        /// <summary>
        /// Linear search of closed and then open market orders, returning the first order with the
        /// ticket, or null. Pending orders are not searched. Each chain step scans the lists again,
        /// so long chains cost proportionally more.
        /// </summary>
        private Order FindByTicket(int ticket)
        {
            foreach (Order closedOrder in sim.closedMarketOrders)
            {
                if (closedOrder.ticket == ticket)
                {
                    return closedOrder;
                }
            }
            foreach (Order marketOrder in sim.marketOrders)
            {
                if (marketOrder.ticket == ticket)
                {
                    return marketOrder;
                }
            }
            return null;
        }

        /// <summary>
        /// Linear search of pending orders only. null means the ticket is no longer pending.
        /// </summary>
        private Order FindPending(int ticket)
        {
            foreach (Order order in sim.pendingOrders)
            {
                if (order.ticket == ticket)
                {
                    return order;
                }
            }
            return null;
        }

        /// <summary>
        /// Scans from the start of the operation list and returns the first placement with the same
        /// ticket, or null when there is none.
        /// </summary>
        private Operation FindMatchingPlacePendingOperation(Operation myOp)
        {
            foreach (Operation op in sim.operations)
            {
                if (op.ticket == myOp.ticket && op.opType == OperationType.PLACE_PENDING)
                {
                    return op;
                }
            }
            return null;
        }

        /// <summary>
        /// Ascending ticket order for List.Sort. List.Sort is not stable, so equal tickets keep no
        /// guaranteed order.
        /// </summary>
        private int CompareByTickets(Order ord1, Order ord2)
        {
            return ord1.ticket.CompareTo(ord2.ticket);
        }

        /// <summary>
        /// The same ascending rule for positions, which carry the ticket of their chain's first
        /// part.
        /// </summary>
        private int CompareByTickets(OpenPosition pos1, OpenPosition pos2)
        {
            return pos1.ticket.CompareTo(pos2.ticket);
        }

        /// <summary>
        /// Formats the simulation's current Unix time as year.month.day hours:minutes on a 24-hour
        /// clock. The invariant culture keeps the separators the same on every machine.
        /// </summary>
        private string SimulationDateStr()
        {
            return Utils.FromUnixTime(sim.CurrentTime).ToString("yyyy.MM.dd HH:mm", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The same pattern as SimulationDateStr plus seconds, used for every per-row time in the
        /// tables.
        /// </summary>
        private string DateToShortStr(long time)
        {
            return Utils.FromUnixTime(time).ToString("yyyy.MM.dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Always two decimals and at least one integer digit, with a space between thousands. A
        /// negative value keeps a leading minus, so -1234.5 prints as "-1 234.50".
        /// </summary>
        private String MoneyToStr(double amount)
        {
            return amount.ToString("#,0.00", moneyCulture);
        }

        /// <summary>
        /// Any value other than BUY maps to BUY, so only BUY and SELL get a true opposite.
        /// </summary>
        private OrderType OppositeType(OrderType type)
        {
            return type == OrderType.BUY ? OrderType.SELL : OrderType.BUY;
        }
    }
}
