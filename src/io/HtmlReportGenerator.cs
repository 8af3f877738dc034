/*
 * Builds an HTML account statement for the current simulation and writes it to a file. Save resets
 * the shared state (simulation reference, output buffer and money culture), then calls the section
 * writers in a fixed order. Each writer appends rows to one 14-column table in the buffer, and the
 * buffer reaches the disk only at the end. The closed, open and pending tables each sort a copy of
 * the simulation's order list by ticket. Every money value goes through one formatter, so amounts
 * use a space as the thousands separator and a dot with two decimals.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Collections.Generic;
using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.io;

/// <summary>
/// Keeps per-call state in fields, so the private writers give meaningful output only while Save is
/// running on this instance.
/// </summary>
public class HtmlReportGenerator
{
	/// <summary>
	/// Buffer that every section writer appends to; Save replaces it on each call, so a second
	/// report never carries rows from the first.
	/// </summary>
	private StringBuilder                          output;
	/// <summary>
	/// Taken from Simulation.Instance at the start of each Save; the writers read account,
	/// settings, orders and statistics through it.
	/// </summary>
	private Simulation                             sim;

	// Money needs to be formatted as #,0.00 une rule for all languages!
	private CultureInfo moneyCulture;

	/// <summary>Save a report in a html file, like the MT5 to make visually comparison easier.</summary>
	public void Save(string file, string imgFile, bool saveDetails, int imgW, int imgH)
	{
		// Must be set before any writer runs, because SimulationName, the tables and the summary
		// all dereference sim.
		sim = Simulation.Instance;
		output = new StringBuilder();

		// InvariantCulture itself is read-only, so it is cloned before the group settings change;
		// the clone keeps the dot as decimal separator. With a space separator and groups of
		// three, 1234567.891 formats as "1 234 567.89".
		moneyCulture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		moneyCulture.NumberFormat.NumberGroupSeparator = " ";
		moneyCulture.NumberFormat.NumberGroupSizes = [3];

		// Order matters: the header opens html, body and the centred div, and the closing tags
		// written at the end assume exactly this nesting around the table.
		WriteHeader();
		output.AppendLine("<table cellspacing=1 cellpadding=3 border=0>");

		WriteAccountInfo();
		WriteClosedOrders();
		WriteOpenOrders();
		WriteWorkingOrders();
		// One-point-high spacer row separating the order tables from the summary.
		output.AppendLine("<tr><td colspan=14 style=\"font: 1pt arial\">&nbsp;</td></tr>");
		WriteSummary();

		// The details section (graph image and trade statistics) is added only when requested;
		// otherwise imgFile, imgW and imgH are not used.
		if (saveDetails)
		{
			output.AppendLine("<tr><td colspan=14 style=\"font: 1pt arial\">&nbsp;</td></tr>");
			WriteStatistics(imgFile, imgW, imgH);
		}

		output.AppendLine("</table>");
		// Closes the centred div opened in WriteHeader, then body and html.
		output.AppendLine("</div></body></html>");

		// Encoding.UTF8 makes WriteAllText emit a byte-order mark; an existing file at this path
		// is overwritten.
		File.WriteAllText(file, output.ToString(), Encoding.UTF8);
	}


	/// <summary>Write html header</summary>
	private void WriteHeader()
	{
		output.AppendLine("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01//EN\" \"http://www.w3.org/TR/html4/strict.dtd\">");
		output.AppendLine("<html>");
		output.AppendLine("<head>");
		// The title takes the account number from the global settings, not from the simulation.
		output.AppendLine("<title>Statement: " + GlobalSettings.Instance.accountNumber + " - simulation</title>");
		output.AppendLine("<meta name=\"generator\" content=\"MetaQuotes Software Corp.\">");
		output.AppendLine("<link rel=\"help\" href=\"http://www.metaquotes.net\">");

		// Styles
		output.AppendLine("<style type=\"text/css\" media=\"screen\">");
		// HTML comment markers around the CSS hide it from browsers that do not understand style
		// blocks.
		output.AppendLine("<!--");
		output.AppendLine("td { font: 8pt Tahoma, Arial; }");
		output.AppendLine("//-->");
		output.AppendLine("</style>");

		output.AppendLine("<style type=\"text/css\" media=\"print\">");
		output.AppendLine("<!--");
		output.AppendLine("td { font: 7pt Tahoma, Arial; }");
		output.AppendLine("//-->");
		output.AppendLine("</style>");

		output.AppendLine("<style type=\"text/css\">");
		output.AppendLine("<!--");
		// The msdate and mspt classes are attached to date and money cells below. The
		// mso-number-format hints tell spreadsheet programs importing the page to keep dates as
		// dates and money as grouped numbers with two decimals, with a backslash escaping each
		// format character.
		output.AppendLine(".msdate { mso-number-format:\"General Date\"; }");
		output.AppendLine(".mspt  {");
		output.AppendLine("mso-number-format:\\#\\,\\#\\#0\\.00; }");
		output.AppendLine("//-->");
		output.AppendLine("</style>");
		output.AppendLine("</head>");

		output.AppendLine("<body topmargin=1 marginheight=1>");
		output.AppendLine("<div align=center>");
		// SimulationName adds " - " and the loaded file name, or nothing.
		output.AppendLine("<div style=\"font: 20pt Times New Roman\"><b>Forex Simulator" + SimulationName() + "</b></div><br>");
	}
	/// <summary>A name of loaded simulation if any</summary>
	private string SimulationName()
	{
		// Null means no simulation name is stored, so the title stays plain; otherwise the stored
		// name is appended as it is, e.g. "Forex Simulator - run1".
		if (sim.saveLoadFileName == null)
			return "";

		return " - " + sim.saveLoadFileName;
	}
	/// <summary>Write account information</summary>
	private void WriteAccountInfo()
	{
		// Column spans 2+5+2+2+3 add up to the 14 columns used by every table row.
		output.AppendLine("<tr align=left>");
		output.AppendLine("<td colspan=2><b>Account: " + GlobalSettings.Instance.accountNumber + "</b></td>");
		output.AppendLine("<td colspan=5><b>Name: simulation</b></td>");
		output.AppendLine("<td colspan=2><b>Currency: " + sim.settings.accountCurrency + "</b></td>");
		output.AppendLine("<td colspan=2><b>Leverage: 1:" + sim.settings.leverage + "</b></td>");
		// The right-hand cell shows the simulated current time, not the time the report is
		// written.
		output.AppendLine("<td colspan=3 align=right><b>" + DateToLongStr(sim.CurrentTime) + "</b></td></tr>");
	}
	/// <summary>Write table of all closed transactions</summary>
	private void WriteClosedOrders()
	{
		output.AppendLine("<tr align=left><td colspan=14><b>Closed Transactions:</b></td></tr>");
		output.AppendLine("<tr align=center bgcolor=\"#C0C0C0\">");
		output.AppendLine("<td>Ticket</td><td nowrap>Open Time</td><td>Type</td><td>Size</td><td>Item</td>");
		output.AppendLine("<td>Price</td><td>S / L</td><td>T / P</td><td nowrap>Close Time</td>");
		output.AppendLine("<td>Price</td><td>Commission</td><td>Taxes</td><td>Swap</td><td>Profit</td></tr>");
		// Synthetic first row for the starting balance, with ticket 0 and the simulation start
		// time; it takes the unshaded first slot of the row shading.
		output.AppendLine("<tr align=right><td title=\"" + "Initial deposit" + "\">0</td><td class=msdate nowrap>" +
		                  DateToShortStr(sim.settings.startingTime) + "</td><td>balance</td><td colspan=10 align=left>" +
		                  "Initial deposit" + "</td><td class=mspt>" +
		                  MoneyToStr(sim.settings.startingBalance) + "</td></tr>");

		// Sorting a new list leaves the simulation's own closed-order collection in its original
		// order.
		var ordersSorted = new List<Order>();
		ordersSorted.AddRange(sim.closedMarketOrders);
		ordersSorted.Sort(CompareByTickets);

		// Starts at 1 because the deposit row above is unshaded; the first order therefore gets
		// the grey background, and the shading keeps alternating.
		var rowNum = 1;
		var sumProfit = 0.0;

		foreach (var order in ordersSorted)
		{
			var symbol = sim.GetSymbol(order.symbolId);
			// One zero per symbol digit, e.g. 5 digits gives "00000", so price cells get the
			// spreadsheet format 0.00000.
			var priceFormat = new string('0', symbol.digits);
			// Null comments become empty, so the Length checks below can decide whether to add a
			// tooltip and a comment row.
			var comment = order.comment == null ? "" : order.comment;
			var oddRow = (rowNum % 2 == 1);

			// A link to another ticket replaces the stored comment, and toTicket wins over
			// fromTicket. The close reason is then appended, so an order with toTicket 42 closed
			// by its stop loss reads "to #42[sl]".
			if (order.toTicket > 0)
				comment = "to #" + order.toTicket;
			else if (order.fromTicket > 0)
				comment = "from #" + order.fromTicket;

			if (order.closeOperationType == OperationType.SL)
				comment += "[sl]";
			else if (order.closeOperationType == OperationType.TP)
				comment += "[tp]";

			// Fourteen cells matching the header. Commission is shown with its sign flipped, and
			// taxes and swap are always written as 0.00.
			output.AppendLine((oddRow ? "<tr bgcolor=#E0E0E0 align=right>" : "<tr align=right>") +
			                  (comment.Length > 0 ? "<td title=\"" + comment + "\">" : "<td>") +
			                  order.ticket +
			                  "</td><td class=msdate nowrap>" + DateToShortStr(order.openTime) +
			                  "</td><td>" + order.TypeStr.ToLower() +
			                  "</td><td class=mspt>" + Utils.LotsToStr(order.lots) +
			                  "</td><td>" + symbol.symbol.ToLower() +
			                  "</td><td style=\"mso-number-format:0\\." + priceFormat + ";\">" + symbol.PriceAsString(order.openPrice)  + "</td>" +
			                  "<td style=\"mso-number-format:0\\." + priceFormat + ";\">" + symbol.PriceAsString(order.stopLoss)   + "</td>" +
			                  "<td style=\"mso-number-format:0\\." + priceFormat + ";\">" + symbol.PriceAsString(order.takeProfit)  + "</td>" +
			                  "<td class=msdate nowrap>" + DateToShortStr(order.closeTime) + "</td>" +
			                  "<td style=\"mso-number-format:0\\." + priceFormat + ";\">" + symbol.PriceAsString(order.closePrice) + "</td>" +
			                  "<td class=mspt>" + MoneyToStr(-order.GetCommission()) + "</td>" +
			                  "<td class=mspt>0.00</td>" +
			                  "<td class=mspt>0.00</td>" +
			                  "<td class=mspt>" + MoneyToStr(order.profitLoss) + "</td></tr>");

			// A non-empty comment also gets its own row with the same shading, placed under the
			// commission, taxes and swap columns.
			if (comment.Length > 0)
				output.AppendLine((oddRow ? "<tr bgcolor=#E0E0E0 align=right>" : "<tr align=right>") +
				                  "<td colspan=9>&nbsp;</td><td>&nbsp;</td><td colspan=3>" + comment + "</td></tr>");

			rowNum++;
			// Only per-order profit is summed here; the commission total in the sum row comes from
			// the account instead.
			sumProfit += order.profitLoss;
		}

		// Sum
		output.AppendLine("<tr align=right>");
		output.AppendLine("<td colspan=10>&nbsp;</td>");
		// Uses the account's paid-commission total, negated to match the per-row sign.
		output.AppendLine("<td class=mspt>" + MoneyToStr(Utils.FastRoundToTwoDigits(-sim.account.paidCommissions)) + "</td>");
		output.AppendLine("<td class=mspt>0.00</td>");
		output.AppendLine("<td class=mspt>0.00</td>");
		output.AppendLine("<td class=mspt>" + MoneyToStr(Utils.FastRoundToTwoDigits(sumProfit)) + "</td>");
		output.AppendLine("</tr>");

		// Closed P/L
		var profit = MoneyToStr(sim.account.balance - sim.account.initialBalance);
		output.AppendLine("<tr align=right>");
		output.AppendLine("<td colspan=12 align=right><b>Closed P/L:</b></td>");
		output.AppendLine("<td colspan=2 align=right title=\"" + "Commission + Swap + Profit + Taxes" +
		                  "\" class=mspt><b>" + profit + "</b></td>");
		output.AppendLine("</tr>");
	}
	/// <summary>Write table of open transactions</summary>
	private void WriteOpenOrders()
	{
		output.AppendLine("<tr align=left><td colspan=14><b>Open Trades:</b></td></tr>");
		output.AppendLine("<tr align=center bgcolor=\"#C0C0C0\">");
		output.AppendLine("<td>Ticket</td><td nowrap>Open Time</td><td>Type</td><td>Size</td><td>Item</td>");
		output.AppendLine("<td>Price</td><td>S / L</td><td>T / P</td><td>&nbsp;</td>");
		output.AppendLine("<td>Price</td><td>Commission</td><td>Taxes</td><td>Swap</td><td>Profit</td></tr>");

		var ordersSorted = new List<Order>();
		ordersSorted.AddRange(sim.marketOrders);
		ordersSorted.Sort(CompareByTickets);
		// Open trades start at 0, so their first row is unshaded.
		var rowNum = 0;
		var sumCommission = 0.0;
		var sumProfit = 0.0;

		foreach (var order in ordersSorted)
		{
			var symbol = sim.GetSymbol(order.symbolId);
			var priceFormat = new string('0', symbol.digits);
			// Open orders show only the source-ticket link and get no close-reason suffix.
			var comment = order.comment == null ? "" : order.comment;
			var oddRow = (rowNum % 2 == 1);

			if (order.fromTicket > 0)
				comment = "from #" + order.fromTicket;

			// Same layout as closed orders except that the close-time cell is blank; closePrice
			// fills the second Price column.
			output.AppendLine((oddRow ? "<tr bgcolor=#E0E0E0 align=right>" : "<tr align=right>") +
			                  (comment.Length > 0 ? "<td title=\"" + comment + "\">" : "<td>") +
			                  order.ticket +
			                  "</td><td class=msdate nowrap>" + DateToShortStr(order.openTime) +
			                  "</td><td>" + order.TypeStr.ToLower() +
			                  "</td><td class=mspt>" + Utils.LotsToStr(order.lots) +
			                  "</td><td>" + symbol.symbol.ToLower() +
			                  "</td><td style=\"mso-number-format:0\\." + priceFormat + ";\">" + symbol.PriceAsString(order.openPrice)  + "</td>" +
			                  "<td style=\"mso-number-format:0\\." + priceFormat + ";\">" + symbol.PriceAsString(order.stopLoss)   + "</td>" +
			                  "<td style=\"mso-number-format:0\\." + priceFormat + ";\">" + symbol.PriceAsString(order.takeProfit)  + "</td>" +
			                  "<td class=msdate nowrap>&nbsp;" + "</td>" +
			                  "<td style=\"mso-number-format:0\\." + priceFormat + ";\">" + symbol.PriceAsString(order.closePrice) + "</td>" +
			                  "<td class=mspt>" + MoneyToStr(-order.GetCommission()) + "</td>" +
			                  "<td class=mspt>0.00</td>" +
			                  "<td class=mspt>0.00</td>" +
			                  "<td class=mspt>" + MoneyToStr(order.profitLoss) + "</td></tr>");

			if (comment.Length > 0)
				output.AppendLine((oddRow ? "<tr bgcolor=#E0E0E0 align=right>" : "<tr align=right>") +
				                  "<td colspan=9>&nbsp;</td><td>&nbsp;</td><td colspan=3>" + comment + "</td></tr>");

			rowNum++;
			// Unlike the closed table, the commission total here is summed from the listed orders.
			sumCommission += order.GetCommission();
			sumProfit += order.profitLoss;
		}

		// Placeholder row when nothing is open, so the table keeps its header and totals.
		if (ordersSorted.Count == 0)
			output.AppendLine("<tr align=right><td colspan=13 align=center>" + "No transactions" +
			                  "</td></tr>");

		output.AppendLine("<tr align=right>");
		output.AppendLine("<td colspan=10>&nbsp;</td>");
		output.AppendLine("<td class=mspt>" + MoneyToStr(Utils.FastRoundToTwoDigits(-sumCommission)) + "</td>");
		output.AppendLine("<td class=mspt>0.00</td>");
		output.AppendLine("<td class=mspt>0.00</td>");
		output.AppendLine("<td class=mspt>" + MoneyToStr(Utils.FastRoundToTwoDigits(sumProfit)) + "</td>");
		output.AppendLine("</tr>");

		// Floating P/L is read from the account's profit figure rather than from sumProfit.
		var profit = MoneyToStr(sim.account.profit);
		output.AppendLine("<tr><td colspan=10>&nbsp;</td><td colspan=2 align=right><b>"
		                  + "Floating P/L:" + "</b></td><td colspan=2 align=right title=\""
		                  + "Commission + Swap + Profit + Taxes" +
		                  "\" class=mspt><b>" + profit + "</b></td></tr>");
	}
	/// <summary>Write table of today working orders - pending</summary>
	private void WriteWorkingOrders()
	{
		output.AppendLine("<tr align=left><td colspan=14><b>"
		                  + "Working Orders:" + "</b></td></tr>");
		output.AppendLine("<tr align=center bgcolor=\"#C0C0C0\">");
		output.AppendLine("<td>Ticket</td><td nowrap>Open Time</td><td>Type</td><td>Size</td><td>Item</td>");
		// The "Market Price" header spans the blank cell and the closePrice cell written in each
		// row below.
		output.AppendLine("<td>Price</td><td>S / L</td><td>T / P</td><td colspan=2 nowrap>Market Price</td><td colspan=4>&nbsp;</td></tr>");

		var ordersSorted = new List<Order>();
		ordersSorted.AddRange(sim.pendingOrders);
		ordersSorted.Sort(CompareByTickets);
		var rowNum = 0;

		foreach (var order in ordersSorted)
		{
			var symbol = sim.GetSymbol(order.symbolId);
			var priceFormat = new string('0', symbol.digits);
			var oddRow = (rowNum % 2 == 1);

			// Pending orders carry no title attribute. Their comment goes in the last four
			// columns, with &nbsp; when it is null or empty.
			output.AppendLine((oddRow ? "<tr bgcolor=#E0E0E0 align=right>" : "<tr align=right>") +
			                  "<td>" +            order.ticket +
			                  "</td><td class=msdate nowrap>" + DateToShortStr(order.openTime) +
			                  "</td><td>" + order.TypeStr.ToLower() +
			                  "</td><td class=mspt>" + Utils.LotsToStr(order.lots) +
			                  "</td><td>" + symbol.symbol.ToLower() +
			                  "</td><td style=\"mso-number-format:0\\." + priceFormat + ";\">" + symbol.PriceAsString(order.openPrice)  + "</td>" +
			                  "<td style=\"mso-number-format:0\\." + priceFormat + ";\">" + symbol.PriceAsString(order.stopLoss)   + "</td>" +
			                  "<td style=\"mso-number-format:0\\." + priceFormat + ";\">" + symbol.PriceAsString(order.takeProfit)  + "</td>" +
				                  "<td class=msdate nowrap>&nbsp;" + "</td>" +
			                  "<td style=\"mso-number-format:0\\." + priceFormat + ";\">" + symbol.PriceAsString(order.closePrice) + "</td>" +
			                  "<td colspan=4>" +  (order.comment == null || order.comment == "" ? "&nbsp;" : order.comment) + "</td></tr>");

			rowNum++;
		}

		// Same placeholder as for open trades when there are no pending orders.
		if (ordersSorted.Count == 0)
			output.AppendLine("<tr align=right><td colspan=13 align=center>" + "No transactions" + "</td></tr>");
	}
	/// <summary>Write summary, counts of open positions, floating P/L etc.</summary>
	private void WriteSummary()
	{
		// Three rows follow, each spanning 14 columns (2+2+4+1+5 or 2+2+4+1+3+2).
		output.AppendLine("<tr align=left><td colspan=14><b>Summary:</b></td></tr>");

		output.AppendLine("<tr align=right>");
		output.AppendLine("<td colspan=2><b>" + "Deposit/Withdrawal" + ":</b></td>");
		// Deposit/Withdrawal shows only the starting balance, and Credit Facility is fixed at
		// 0.00.
		output.AppendLine("<td colspan=2 class=mspt><b>" + MoneyToStr(sim.settings.startingBalance) + "</b></td>");
		output.AppendLine("<td colspan=4><b>" + "Credit Facility" + "" + ":</b></td>");
		output.AppendLine("<td class=mspt><b>0.00</b></td>");
		output.AppendLine("<td colspan=5>&nbsp;</td></tr>");

		output.AppendLine("<tr align=right>");
		output.AppendLine("<td colspan=2><b>" + "Closed Trade P/L" + ":</b></td>");
		// Same balance difference as the Closed P/L line in the closed-transactions table.
		output.AppendLine("<td colspan=2 class=mspt><b>" + MoneyToStr(sim.account.balance - sim.account.initialBalance) + "</b></td>");
		output.AppendLine("<td colspan=4><b>" + "Floating P/L" + ":</b></td>");
		output.AppendLine("<td class=mspt><b>" + MoneyToStr(sim.account.profit) + "</b></td>");
		output.AppendLine("<td colspan=3><b>" + "Margin" + ":</b></td>");
		output.AppendLine("<td colspan=2 class=mspt><b>" + MoneyToStr(sim.account.usedMargin) + "</b></td></tr>");

		output.AppendLine("<tr align=right>");
		output.AppendLine("<td colspan=2><b>" + "Balance" + ":</b></td>");
		output.AppendLine("<td colspan=2 class=mspt><b>" + MoneyToStr(sim.account.balance) + "</b></td>");
		output.AppendLine("<td colspan=4><b>" + "Equity" + ":</b></td>");
		output.AppendLine("<td class=mspt><b>" + MoneyToStr(sim.account.equity) + "</b></td>");
		output.AppendLine("<td colspan=3><b>" + "Free Margin" + ":</b></td>");
		output.AppendLine("<td colspan=2 class=mspt><b>" + MoneyToStr(sim.account.freeMargin) + "</b></td></tr>");
	}
	/// <summary>Write information about trading history</summary>
	private void WriteStatistics(string imgFile, int w, int h)
	{
		output.AppendLine("<tr align=left><td colspan=14><b>" + "Details" + ":</b></td></tr>");
		// Only the image's file name goes into src, so the picture shows only if it sits in the
		// same directory as the HTML file.
		output.AppendLine("<tr align=center><td colspan=14><img src=\"" + Path.GetFileName(imgFile) +
		                  "\" width=" + w + " height=" + h + " border=0 alt=\"Graph\"></td></tr>");

		output.AppendLine("<tr align=right>");
		output.AppendLine("<td colspan=2><b>" + "Gross Profit" + ":</b></td>");
		output.AppendLine("<td colspan=2 class=mspt><b>" + MoneyToStr(sim.statistics.grossProfit) + "</b></td>");
		output.AppendLine("<td colspan=4><b> " + "Gross Loss" + "" + ":</b></td>");
		output.AppendLine("<td class=mspt><b>" + MoneyToStr(sim.statistics.grossLoss) + "</b></td>");
		output.AppendLine("<td colspan=3><b>" + "Total Net Profit" + ":</b></td>");
		// Total Net Profit is computed here as the sum of gross profit and gross loss.
		output.AppendLine("<td colspan=2 class=mspt><b>" + MoneyToStr(sim.statistics.grossProfit + sim.statistics.grossLoss) + "</b></td></tr>");

		output.AppendLine("<tr align=right>");
		output.AppendLine("<td colspan=2><b>" + "Profit Factor" + ":</b></td>");
		// Ratios such as profit factor also go through MoneyToStr, which gives them two decimals
		// and grouping.
		output.AppendLine("<td colspan=2 class=mspt><b>" + MoneyToStr(sim.statistics.profitFactor) + "</b></td>");
		output.AppendLine("<td colspan=4><b>" + "Expected Payoff" + ":</b></td>");
		output.AppendLine("<td class=mspt><b>" + MoneyToStr(sim.statistics.expectedPayoff) + "</b></td>");
		output.AppendLine("<td colspan=5>&nbsp;</td></tr>");

		output.AppendLine("<tr align=right>");
		output.AppendLine("<td colspan=2><b>" + "Absolute Drawdown" + ":</b></td>");
		output.AppendLine("<td colspan=2 class=mspt><b>" + MoneyToStr(sim.statistics.absoluteDrawdown) + "</b></td>");
		output.AppendLine("<td colspan=4><b>" + "Maximal Drawdown" + ":</b></td>");
		// Maximal drawdown prints money first and then the percent; relative drawdown below prints
		// the percent first and then money.
		output.AppendLine("<td class=mspt><b>" + MoneyToStr(sim.statistics.maxMoneyDrawdown) + " (" + MoneyToStr(sim.statistics.maxMoneyDrawdownPercent) + "%)</b></td>");
		output.AppendLine("<td colspan=3><b>" + "Relative Drawdown" + ":</b></td>");
		output.AppendLine("<td colspan=2 class=mspt><b>" + MoneyToStr(sim.statistics.maxRelativeDrawdown) + "% (" + MoneyToStr(sim.statistics.maxRelativeDrawdownMoney) + ")</b></td></tr>");

		output.AppendLine("<tr><td colspan=14 style=\"font: 1pt arial\">&nbsp;</td></tr>");

		// Zero trades on a side gives 0 instead of a division by zero; e.g. 4 long trades with 3
		// won gives 75.00%.
		var longPerc = sim.statistics.longTrades > 0 ? (double)sim.statistics.longTradesWon / sim.statistics.longTrades * 100.0 : 0;
		var shortPerc = sim.statistics.shortTrades > 0 ? (double)sim.statistics.shortTradesWon / sim.statistics.shortTrades * 100.0 : 0;

		output.AppendLine("<tr align=right>");
		output.AppendLine("<td colspan=2><b>" + "Total Trades" + ":</b></td>");
		output.AppendLine("<td colspan=2 class=mspt><b>" + sim.statistics.nClosedTrades + "</b></td>");
		output.AppendLine("<td colspan=4><b>" + "Short Positions(won %)" + ":</b></td>");
		output.AppendLine("<td class=mspt><b>" + sim.statistics.shortTrades + "(" + MoneyToStr(shortPerc) + "%)</b></td>");
		output.AppendLine("<td colspan=3><b>" + "Long Positions(won %)" + ":</b></td>");
		output.AppendLine("<td colspan=2 class=mspt><b>" + sim.statistics.longTrades + "(" + MoneyToStr(longPerc) + "%)</b></td></tr>");

		// Shares of all closed trades, e.g. 10 closed with 6 profitable gives 60.00%; the guard
		// checks the profit or loss count.
		var profitPerc = sim.statistics.profitTrades > 0 ? (double)sim.statistics.profitTrades / sim.statistics.nClosedTrades * 100.0 : 0;
		var lossPerc = sim.statistics.lossTrades > 0 ? (double)sim.statistics.lossTrades / sim.statistics.nClosedTrades * 100.0 : 0;

		output.AppendLine("<tr align=right>");
		output.AppendLine("<td colspan=8><b>" + "Profit Trades(% of total)" + ":</b></td>");
		output.AppendLine("<td class=mspt><b>" + sim.statistics.profitTrades + "(" + MoneyToStr(profitPerc) + "%)</b></td>");
		output.AppendLine("<td colspan=3><b>" + "Loss trades(% of total)" + ":</b></td>");
		output.AppendLine("<td colspan=2 class=mspt><b>" + sim.statistics.lossTrades + "(" + MoneyToStr(lossPerc) + "%)</b></td></tr>");

		output.AppendLine("<tr align=right>");
		output.AppendLine("<td colspan=2><b>" + "Largest" + "</b></td>");
		output.AppendLine("<td colspan=6><b>" + "profit trade" + ":</b></td>");
		output.AppendLine("<td class=mspt><b>" + MoneyToStr(sim.statistics.largestProfitTrade) + "</b></td>");
		output.AppendLine("<td colspan=3><b>" + "loss trade" + ":</b></td>");
		output.AppendLine("<td colspan=2 class=mspt><b>" + MoneyToStr(sim.statistics.largestLossTrade) + "</b></td></tr>");

		output.AppendLine("<tr align=right>");
		output.AppendLine("<td colspan=2><b>" + "Average" + "</b></td>");
		output.AppendLine("<td colspan=6><b>" + "profit trade" + ":</b></td>");
		output.AppendLine("<td class=mspt><b>" + MoneyToStr(sim.statistics.avgProfitTrade) + "</b></td>");
		output.AppendLine("<td colspan=3><b>" + "loss trade" + ":</b></td>");
		output.AppendLine("<td colspan=2 class=mspt><b>" + MoneyToStr(sim.statistics.avgLossTrade) + "</b></td></tr>");

		output.AppendLine("<tr align=right>");
		output.AppendLine("<td colspan=2><b>" + "Maximum" + "</b></td>");
		output.AppendLine("<td colspan=6><b>" + "consecutive wins" + ":</b></td>");
		// Streak counts are written with default integer formatting, not through MoneyToStr.
		output.AppendLine("<td class=mspt><b>" + sim.statistics.maxConsecutiveNumberOfWins + "</b></td>");
		output.AppendLine("<td colspan=3><b>" + "consecutive losses" + ":</b></td>");
		output.AppendLine("<td colspan=2 class=mspt><b>" + sim.statistics.maxConsecutiveNumberOfLosses + "</b></td></tr>");

		output.AppendLine("<tr align=right>");
		output.AppendLine("<td colspan=2><b>" + "Maximal" + "</b></td>");
		output.AppendLine("<td colspan=6><b>" + "consecutive profit" + ":</b></td>");
		output.AppendLine("<td class=mspt><b>" + MoneyToStr(sim.statistics.maxConsecutiveProfit) + "</b></td>");
		output.AppendLine("<td colspan=3><b>" + "consecutive loss" + ":</b></td>");
		output.AppendLine("<td colspan=2 class=mspt><b>" + MoneyToStr(sim.statistics.maxConsecutiveLoss) + "</b></td></tr>");
	}

	/// <summary>
	/// Ascending ticket order; all three order tables sort with it.
	/// </summary>
	private int CompareByTickets(Order ord1, Order ord2)
	{
		return ord1.ticket.CompareTo(ord2.ticket);
	}

	/// <summary>Time as "2014 May 3, 14:59"</summary>
	private string DateToLongStr(long time)
	{
		// Invariant culture keeps English month names whatever the machine's language.
		return Utils.FromUnixTime(time).ToString("yyyy MMMM d, HH:mm", CultureInfo.InvariantCulture);
	}
	/// <summary>Time as "2014.05.03 14:59:05"</summary>
	private string DateToShortStr(long time)
	{
		// Dotted date with seconds, used for every table date and for the deposit row.
		return Utils.FromUnixTime(time).ToString("yyyy.MM.dd HH:mm:ss", CultureInfo.InvariantCulture);
	}
	/// <summary>Format with #,0.00 rule</summary>
	private string MoneyToStr(double amount)
	{
		// Rounds to two decimals and keeps a leading minus, e.g. -1234.5 gives "-1 234.50".
		return amount.ToString("#,0.00", moneyCulture);
	}
}
