using System;
using System.Linq;
using System.Text.Json.Serialization;
using System.Windows.Forms;

namespace ForexSimulatorMT5.model
{
	public class MainWinUserSettings : UserSettings
	{
		// *** user preferences ***

		[JsonInclude] public int speedSliderValue;
		[JsonInclude] public int selectedSymbolIndex;
		[JsonInclude] public int selectedTfIndex;
		[JsonInclude] public bool syncSymbolBtnChecked;
		[JsonInclude] public bool syncBtnChecked;
		[JsonInclude] public bool countDownDirection;

		// *** Trade size ***

		[JsonInclude] public int lotsBtnSelectedIndex;
		[JsonInclude] public decimal lotsBoxValue; // last value entered in lotsBox, if previously selected button is setLots
		[JsonInclude] public decimal[] lastLotsValues; // last lots values selected per symbol, for the different modes

		[JsonInclude] public bool visualModeBtnChecked;

		// *** SL ***

		[JsonInclude] public int slTypeBoxSelectedIndex;
		[JsonInclude] public decimal slBoxValue; // last value entered in slBox, if previously selected sl combobox value is SL_MODE.PIPS or SL_MODE.FIXED_PRICE
		[JsonInclude] public decimal[] lastSlValues; // last sl values selected per symbol, for the different modes

		// *** TP ***

		[JsonInclude] public int tpTypeBoxSelectedIndex;
		[JsonInclude] public decimal tpBoxValue; // last value entered in tpBox, if previously selected tp combobox value is TP_MODE.PIPS or TP_MODE.FIXED_PRICE
		[JsonInclude] public decimal[] lastTpValues; // last tp values selected per symbol, for the different modes

		// *** Pending orders ***

		[JsonInclude] public int pendingTypeBoxSelectedIndex;
		[JsonInclude] public int pendingModeBoxSelectedIndex;
		[JsonInclude] public decimal pendingBoxValue; // last value entered in pendingBox, if previously selected value is PENDING_MODE.PIPS or PENDING_MODE.FIXED_PRICE
		[JsonInclude] public decimal[] lastPendingValues; // last pending values selected per symbol, for the different modes
		[JsonInclude] public bool ocoChecked;

		// *** Edit links for comments/tsr/be ***

		[JsonInclude] public string commentLinkText;
		[JsonInclude] public string beLinkText;
		[JsonInclude] public string tsLinkText;

		// *** Collapser ***
		[JsonInclude] public bool collapsed;

		public MainWinUserSettings()
		{
		}
	}

	public static class TimeframeMethods
	{
		public static int ToSeconds(this TIMEFRAME tf)
		{
			// The enum's numeric value is taken as the bar length in minutes. For example, a value
			// of 60 gives 3600 seconds. Weekly and Monthly never reach here from BarStart or
			// NextBarStart.
			return (int)tf * 60;
		}
	}

	public class Navigation
	{
		private static readonly long DAY_SECONDS = Utils.DAY_SECONDS;
		private static readonly long WEEK_SECONDS = DAY_SECONDS * 7;
		/// <summary>
		/// Unix time 0 is a Thursday, so adding four days makes multiples of WEEK_SECONDS land on
		/// Mondays. Example: time 0 becomes 345600, which rounds down to 0, and subtracting the
		/// shift gives -345600, the Monday before the epoch.
		/// </summary>
		private static readonly long EPOCH_SHIFT = DAY_SECONDS * 4; // epoch began in Thursday and weeks are conventionally started on Monday

		public static long BarStart(long time, TIMEFRAME tf)
		{
			switch (tf)
			{
				case TIMEFRAME.Monthly:
					return MonthlyBarStart(time);
				case TIMEFRAME.Weekly:
					return WeeklyBarStart(time);
				default: // M1 - D1
					return BarStart(time, tf.ToSeconds());
			}
		}

		public static long NextBarStart(long time, TIMEFRAME tf)
		{
			switch (tf)
			{
				case TIMEFRAME.Monthly:
					return NextMonthlyBarStart(time);
				case TIMEFRAME.Weekly:
					return NextWeeklyBarStart(time);
				default: // M1 - D1
					return NextBarStart(time, tf.ToSeconds());
			}
		}

		private static long BarStart(long time, long barPeriodinSeconds)
		{
			// Rounds down to a multiple of the period counted from the epoch. Example: time 5000
			// with a period of 3600 gives 3600. This only holds for times at or after the epoch,
			// because C# % keeps the sign of the dividend.
			return time - (time % barPeriodinSeconds);
		}

		private static long NextBarStart(long time, long barPeriodinSeconds)
		{
			// Jumps one full period ahead and then rounds down. A time that is already on a
			// boundary therefore moves on to the following bar and is not returned unchanged.
			return BarStart(time + barPeriodinSeconds, barPeriodinSeconds);
		}

		private static long WeeklyBarStart(long time)
		{
			var realTime = time + EPOCH_SHIFT;

			// The shift is added before the modulo and taken away after it, so the result is in
			// plain Unix seconds again. It is always a Monday at 00:00.
			return realTime - (realTime % WEEK_SECONDS) - EPOCH_SHIFT;
		}

		private static long NextWeeklyBarStart(long time)
		{
			// Adding a full week and rounding down always gives the following Monday, even when
			// time is itself a Monday at 00:00.
			return WeeklyBarStart(time + WEEK_SECONDS);
		}

		private static long MonthlyBarStart(long time)
		{
			DateTime date = Utils.FromUnixTime(time);

			// Day, hour, minute and second are dropped, so the result is the first of the month at
			// midnight.
			return Utils.ToUnixTime(new DateTime(date.Year, date.Month, 1));
		}

		private static long NextMonthlyBarStart(long time)
		{
			DateTime date = Utils.FromUnixTime(time);

			// AddMonths rolls December over into January of the next year.
			return Utils.ToUnixTime(new DateTime(date.Year, date.Month, 1).AddMonths(1));
		}
	}

	// An operation performed by the user, from opening an order to closing an order or modifying pending orders
	public class Operation
	{
		[JsonInclude] public long time; // open time for order open, close time for order close
		[JsonInclude] public int symbolId; // this is needed for buy/sell close operations (for the rest of operations, use Order.symbolId but it's not valid for buy/sell operations)
		[JsonInclude] public OperationType opType;
		[JsonInclude] public OrderType orderType;
		[JsonInclude] public int price; // open price for order open, close price for order close
		[JsonInclude] public int stopLoss;

		[JsonInclude] public int takeProfit;

		// order open:
		[JsonInclude] public int lots;
		[JsonInclude] public int ticket;
		// order close:
		[JsonInclude] public double balance;
		[JsonInclude] public double profit;
		[JsonInclude] public int pointProfit;
		[JsonInclude] public double commission;
		[JsonInclude] public string comment;

		public Operation()
		{
		}

		/// <summary>
		/// Opening operations copy the open time and open price. Every other operation copies the
		/// close time and close price, together with the balance and the profit at that moment. The
		/// remaining fields are copied in both cases.
		/// </summary>
		public Operation(Order ord, OperationType operationType)
		{
			if (IsOpeningOperation(operationType))
			{
				time = ord.openTime;
				price = ord.openPrice;
			}
			else
			{
				time = ord.closeTime;
				price = ord.closePrice;

				balance = ord.balance;
				profit = ord.profitLoss;
				pointProfit = ord.pointProfitLoss;
			}

			symbolId = ord.symbolId;
			opType = operationType;
			orderType = ord.type;

			lots = ord.lots;
			ticket = ord.ticket;
			stopLoss = ord.stopLoss;
			takeProfit = ord.takeProfit;
			commission = ord.commission;
			comment = ord.comment;
		}

		[JsonIgnore]
		public string OrderTypeStr => Order.TypeToString(orderType);

		[JsonIgnore]
		public string OperationTypeStr => OperationTypeToString(opType);

		[JsonIgnore]
		public string ShortOpTypeStr
		{
			get
			{
				// Opening and placing a pending order are both shown as just the order type. All
				// closing kinds share the "Close " prefix, and anything left over is treated as a
				// deletion.
				if (opType == OperationType.OPEN_MARKET || opType == OperationType.EXECUTE_PENDING)
				{
					return OrderTypeStr;
				}

				if (opType == OperationType.PLACE_PENDING)
				{
					return OrderTypeStr;
				}

				if (IsClosingMarketOrderOperation(opType))
				{
					return "Close " + OrderTypeStr;
				}

				// DEL_xxx
				return "Delete " + OrderTypeStr;
			}
		}

		[JsonIgnore]
		public string TimeStr => time == 0 ? "" : Utils.FromUnixTime(time).ToString("dd/MM/yyyy HH:mm:ss", GlobalSettings.Instance.cultureInfo);

		[JsonIgnore]
		public DateTime TimeAsDateTime => Utils.FromUnixTime(time);

		[JsonIgnore]
		public string LotsStr => Utils.LotsToStr(lots);

		// Executed price or target price for SL, TP, drawdown, profit
		[JsonIgnore]
		public string PriceStr => Utils.PriceAsString(price, Simulation.Instance.GetSymbol(symbolId).digits);

		[JsonIgnore]
		public string StopLossStr => Utils.PriceAsString(stopLoss, Simulation.Instance.GetSymbol(symbolId).digits);

		[JsonIgnore]
		public string TakeProfitStr => Utils.PriceAsString(takeProfit, Simulation.Instance.GetSymbol(symbolId).digits);

		[JsonIgnore]
		public string ProfitStr => string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}", profit);

		[JsonIgnore]
		public string PipsStr => Utils.PointsToPipsString(pointProfit, Simulation.Instance.GetSymbol(symbolId).pipSizePts);

		[JsonIgnore]
		public string CommissionStr => string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}", -commission);

		public static bool IsOpeningOperation(OperationType type)
		{
			return type == OperationType.OPEN_MARKET || type == OperationType.PLACE_PENDING || type == OperationType.EXECUTE_PENDING;
		}

		public static bool IsOpeningMarketOperation(OperationType type)
		{
			return type == OperationType.OPEN_MARKET || type == OperationType.EXECUTE_PENDING;
		}

		public static bool IsClosingMarketOrderOperation(OperationType type)
		{
			// Partial closes, stop outs and the end-of-simulation close all count as closing a
			// market order. That decides the "Close " label in ShortOpTypeStr.
			return type == OperationType.CLOSE_MARKET || type == OperationType.PARTIAL_CLOSE || type == OperationType.SL || type == OperationType.STOPOUT || type == OperationType.TP || type == OperationType.PARTIAL_TP || type == OperationType.CLOSE_AT_END;
		}

		public static bool IsCancelPendingOperation(OperationType type)
		{
			return type == OperationType.DEL_PENDING || type == OperationType.DEL_PENDING_NO_MARGIN || type == OperationType.DEL_PENDING_OCO || type == OperationType.DEL_AT_END || type == OperationType.DEL_PENDING_NO_EQ_FOR_COMMISSION;
		}

		public static bool IsExecuteOrCancelOperation(OperationType type)
		{
			return type == OperationType.EXECUTE_PENDING || IsCancelPendingOperation(type);
		}

		public static string OperationTypeToString(OperationType type)
		{
			switch (type)
			{
				case OperationType.CLOSE_MARKET:
					return "Closed by user";
				case OperationType.DEL_PENDING:
					return "Deleted by user";
				case OperationType.CLOSE_AT_END:
					return "Closed automatically [end of simulation]";
				case OperationType.DEL_AT_END:
					return "Deleted automatically [end of simulation]";
				case OperationType.EXECUTE_PENDING:
					return "Executed pending order";
				case OperationType.DEL_PENDING_NO_MARGIN:
					return "Deleted automatically [not enough free margin to execute]";
				case OperationType.DEL_PENDING_OCO:
					return "Deleted by OCO";
				case OperationType.OPEN_MARKET:
					return "Opened by user";
				case OperationType.PARTIAL_CLOSE:
					return "Closed partially by user";
				case OperationType.PLACE_PENDING:
					return "Placed by user";
				case OperationType.SL:
					return "Closed by SL";
				case OperationType.STOPOUT:
					return "Closed by Stop Out";
				case OperationType.TP:
					return "Closed by TP";
				case OperationType.PARTIAL_TP:
					return "Closed by partial TP";
				case OperationType.DEL_PENDING_NO_EQ_FOR_COMMISSION:
					return "Deleted automatically [not enough equity to cover commission]";
				// Operation types not listed here get an empty description.
				default:
					return "";
			}
		}

		public Symbol GetSymbol()
		{
			return Simulation.Instance.GetSymbol(symbolId);
		}
	}

	// Market order (open or closed, including SL/TP) or pending order
	// Open orders are moved to Simulation.closedMarketOrders when they're closed
	public class Order
	{
		// These values are public for easy JSON serialization
		[JsonInclude] public OrderType type;
		[JsonInclude] public int symbolId;
		[JsonInclude] public long openTime; // open = 0 for pending orders
		[JsonInclude] public long closeTime; // close = 0 for open orders. For pending orders, open == 0, for market orders open > 0.
		[JsonInclude] public int openPrice; // open = 0 for pending orders
		[JsonInclude] public int closePrice;    // for open orders, keeps updating with tick
		[JsonInclude] public int stopLoss;
		[JsonInclude] public int takeProfit;
		[JsonInclude] public int lots;
		[JsonInclude] public double profitLoss; // for open orders, keeps updating with tick
		[JsonInclude] public int pointProfitLoss; // for open orders, keeps updating with tick
		[JsonInclude] public int ticket;
		[JsonInclude] public string comment = "";
		[JsonInclude] public int trailingStop;
		[JsonInclude] public int trailingStart;
		[JsonInclude] public int breakEvenAt;
		[JsonInclude] public int breakEvenMoveTo;
		[JsonInclude] public double balance; // account balance AFTER closing order
		[JsonInclude] public double equity; // account equity AFTER closing order
		[JsonInclude] public double commission; // commission AMOUNT
		[JsonInclude] public bool isOCO; // if false, this order may have pendings with OCO == true

		[JsonInclude] public OperationType closeOperationType;   // why did this order close (SL, TP, manual, etc)? Set to OPEN operation type for open orders.

		// auxiliary values
		[JsonInclude] public int fromTicket; // pending: 0, market: pending's ticket (if executed from a pending), 0 (if executed from an open tick with lowest ask/highest bid)

		[JsonInclude] public int toTicket; // pending: 0 (if not executed), market order's ticket (if executed), market: 0
		[JsonInclude] public int initialSL; // pending: 0, market: 0 (no SL) or initial def. of SL (not updated with trailing or BE, only with manual updates to the SL)
		[JsonInclude] public int maxPointDrawdown;
		[JsonInclude] public double maxDrawdown;
		[JsonInclude] public int pointMFE;
		[JsonInclude] public double MFE;

		public Order()
		{
		}

		[JsonIgnore] public bool IsMarket => type == OrderType.BUY || type == OrderType.SELL;
		[JsonIgnore] public bool IsLong => type == OrderType.BUY || type == OrderType.BUYLIMIT || type == OrderType.BUYSTOP;
		[JsonIgnore] public bool IsClosed => closeTime > 0;

		public bool CanInstantlyMoveToBE() // are the conditions ok to instantly move to BE? (applicable to market orders only)
		{
			// The order must be a market order, and its current profit in points must be at least
			// the symbol's stop level.
			return IsMarket && pointProfitLoss >= Simulation.Instance.GetSymbol(symbolId).stopLevelPts;
		}

		// True if SL or TP is defined, or if the order is pending
		public bool CanModify()
		{
			return stopLoss > 0 || takeProfit > 0 || !IsMarket;
		}

		public bool IsSecuredAtBE()
		{
			if (!IsMarket)
			{
				return false;
			}

			if (stopLoss == 0)
			{
				return false;
			}

			if (type == OrderType.BUY)
			{
				// For a buy, a stop at or above the open price locks in at least break-even. For a
				// sell, the comparison is reversed.
				return stopLoss >= openPrice;
			}

			return stopLoss <= openPrice;
		}

		// Returns true if SL was updated by break-even or trailing stop
		public bool Update(Tick tick)
		{
			// Update for profit/loss display
			if (type == OrderType.BUY)
			{
				// A buy is valued at the bid, which is the price it would close at. A sell is
				// valued at the ask.
				closePrice = tick.Bid;
			}
			else
			{
				closePrice = tick.Ask;
			}

			UpdateProfitLoss();

			bool slUpdated = false;

			// First BE (if we set SL to another value but it's the same as open price, instantly TS would not update it)
			if (breakEvenAt > breakEvenMoveTo)
			{
				if (UpdateBreakEven(tick))
				{
					slUpdated = true;
				}
			}

			//  Then trailing stop
			if (trailingStop > 0)
			{
				if (UpdateTrailingStop(tick))
				{
					slUpdated = true;
				}
			}

			return slUpdated;
		}

		public void UpdateProfitLoss()
		{
			// Only BUY is tested directly, so every other type, pending ones included, is measured
			// the way a sell is.
			pointProfitLoss = (type == OrderType.BUY) ? closePrice - openPrice : openPrice - closePrice;

			Symbol symb = Simulation.Instance.GetSymbol(symbolId);

			// One lot is stored as 100, so the factor 0.01 turns lots into whole lots. Example:
			// 150 points × 1.0 point value × 50 lots × 0.01 = 75.00.
			profitLoss = Utils.FastRoundToTwoDigits(pointProfitLoss * symb.PointValue() * lots * 0.01); // in account's currency

			// Update min and max values for the open order

			if (pointProfitLoss < maxPointDrawdown)
			{
				maxPointDrawdown = pointProfitLoss;
			}

			if (profitLoss < maxDrawdown)
			{
				maxDrawdown = profitLoss;
			}

			if (pointProfitLoss > pointMFE)
			{
				pointMFE = pointProfitLoss;
			}

			if (profitLoss > MFE)
			{
				MFE = profitLoss;
			}
		}

		// Returns true if the BE setting is valid and the SL was updated
		public bool UpdateBreakEven(Tick tick)
		{
			int pipSizePts = Simulation.Instance.GetSymbol(symbolId).pipSizePts;

			// Buy
			if (type == OrderType.BUY)
			{
				// Example: open 1.10000 as 110000, pipSizePts 10, breakEvenAt 20 and
				// breakEvenMoveTo 2. A bid at or above 110200 moves the stop to 110020.
				if (tick.Bid >= openPrice + breakEvenAt * pipSizePts)
				{
					// The stop is moved only when it is unset or tighter than the break-even
					// level. A stop already past that level is never pulled back.
					if (stopLoss == 0 || stopLoss < openPrice + breakEvenMoveTo * pipSizePts)
					{
						stopLoss = openPrice + breakEvenMoveTo * pipSizePts;
						return true;
					}
				}
				// Sell
			}
			else if (type == OrderType.SELL)
			{
				if (tick.Ask <= openPrice - breakEvenAt * pipSizePts)
				{
					if (stopLoss == 0 || stopLoss > openPrice - breakEvenMoveTo * pipSizePts)
					{
						stopLoss = openPrice - breakEvenMoveTo * pipSizePts;
						return true;
					}
				}
			}

			return false;
		}

		// Returns true if the TS setting is valid and the SL was updated
		public bool UpdateTrailingStop(Tick tick)
		{
			int pipSizePts = Simulation.Instance.GetSymbol(symbolId).pipSizePts;

			// Buy
			if (type == OrderType.BUY)
			{
				if (tick.Bid >= openPrice + trailingStart * pipSizePts)
				{
					// Example: trailingStop 15 with pipSizePts 10 and bid 110500. The stop goes to
					// 110350, and only if that is higher than the current stop.
					if (stopLoss == 0 || stopLoss < tick.Bid - trailingStop * pipSizePts)
					{
						stopLoss = tick.Bid - trailingStop * pipSizePts;
						return true;
					}
				}
				// Sell
			}
			else if (type == OrderType.SELL)
			{
				if (tick.Ask <= openPrice - trailingStart * pipSizePts)
				{
					// For a sell the stop trails above the ask and may only move downward.
					if (stopLoss == 0 || stopLoss > tick.Ask + trailingStop * pipSizePts)
					{
						stopLoss = tick.Ask + trailingStop * pipSizePts;
						return true;
					}
				}
			}

			return false;
		}

		[JsonIgnore] public string TypeStr => TypeToString(type);

		public static string TypeToString(OrderType type)
		{
			switch (type)
			{
				case OrderType.BUY:
					return "Buy";
				case OrderType.SELL:
					return "Sell";
				case OrderType.BUYLIMIT:
					return "Buy Limit";
				case OrderType.BUYSTOP:
					return "Buy Stop";
				case OrderType.SELLLIMIT:
					return "Sell Limit";
				case OrderType.SELLSTOP:
					return "Sell Stop";
				default:
					return "";
			}
		}

		[JsonIgnore] public string LotsStr => Utils.LotsToStr(lots);

		[JsonIgnore] public string ProfitStr => string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}", profitLoss);

		[JsonIgnore] public string PipsStr => Utils.PointsToPipsString(pointProfitLoss, Simulation.Instance.GetSymbol(symbolId).pipSizePts);

		[JsonIgnore]
		public string DrawdownStr => string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}", maxDrawdown);

		[JsonIgnore]
		public string MFEStr => string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}", MFE);

		[JsonIgnore]
		public string DrawdownPipsStr => Utils.PointsToPipsString(maxPointDrawdown, Simulation.Instance.GetSymbol(symbolId).pipSizePts);

		[JsonIgnore]
		public string MFEPipsStr => Utils.PointsToPipsString(pointMFE, Simulation.Instance.GetSymbol(symbolId).pipSizePts);

		[JsonIgnore]
		public string OpenTimeStr => openTime == 0 ? "" : Utils.FromUnixTime(openTime).ToString("dd/MM/yyyy HH:mm:ss", GlobalSettings.Instance.cultureInfo);

		[JsonIgnore]
		public string CloseTimeStr => closeTime == 0 ? "" : Utils.FromUnixTime(closeTime).ToString("dd/MM/yyyy HH:mm:ss", GlobalSettings.Instance.cultureInfo);

		[JsonIgnore]
		public string OpenPriceStr => Utils.PriceAsString(openPrice, Simulation.Instance.GetSymbol(symbolId).digits);

		[JsonIgnore]
		public string ClosePriceStr => Utils.PriceAsString(closePrice, Simulation.Instance.GetSymbol(symbolId).digits);

		public double PointDistanceMoneyValue(int points)
		{
			// One lot is again stored as 100 here. The result is rounded to cents in the account's
			// currency.
			return Math.Round(lots * 0.01 * Simulation.Instance.GetSymbol(symbolId).PointValue() * points, 2);
		}

		//
		// Stats
		//
		[JsonIgnore] public long Duration => closeTime - openTime;

		public string DurationAsString()
		{
			long seconds = Duration;

			long days = seconds / Utils.DAY_SECONDS;
			seconds %= Utils.DAY_SECONDS;

			long hours = seconds / 3600;
			seconds %= 3600;

			long minutes = seconds / 60;
			seconds %= 60;

			// The days part is shown only when at least one day has passed. Hours, minutes and
			// seconds are padded to two digits.
			return (days > 0 ? days.ToString() + "d " : "") + ZeroStr(hours) + ":" + ZeroStr(minutes) + ":" + ZeroStr(seconds);
		}

		private string ZeroStr(long x)
		{
			return x > 9 ? x.ToString() : "0" + x.ToString();
		}

		public static bool IsCommentAccepted(string comm, ref string message)
		{
			// The check ignores case, so "SET" and "Set" are refused as well.
			if (comm.ToLower() == "set") // simulator commands
			{
				message = "You cannot use 'set' word as comment.";
				return false;
			}

			return true;
		}

		public double GetCommission()
		{
			// Pending orders never report a commission, whatever is stored in the field.
			if (!IsMarket)
			{
				return 0;
			}

			return commission;
		}

		public string GetCommissionStr()
		{
			return string.Format(GlobalSettings.Instance.cultureInfo, "{0:0.00}", -GetCommission());
		}

		public Symbol GetSymbol()
		{
			return Simulation.Instance.GetSymbol(symbolId);
		}
	}
}
