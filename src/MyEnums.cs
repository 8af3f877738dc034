using System.ComponentModel;

namespace ForexSimulatorMT5;
/// <summary>
/// Result of the second new-simulation window: go back a step or start.
/// </summary>
public enum NEW_SIM_WIN2_RESULT { BACK, START }
/// <summary>
/// Description texts serve as input labels, so renaming them changes what the user sees.
/// </summary>
public enum PENDING_MODE { [Description("Pips:")] PENDING_PIPS, [Description("Price:")] PENDING_PRICE }
/// <summary>
/// The two combined kinds describe a pair of opposite pending orders.
/// </summary>
public enum PENDING_TYPE { [Description("Buy Stop")] BUY_STOP, [Description("Sell Stop")] SELL_STOP, [Description("Buy Limit")] BUY_LIMIT, [Description("Sell Limit")] SELL_LIMIT, [Description("Buy Stop + Sell Stop")] BUY_SELL_STOP, [Description("Buy Limit + Sell Limit")] BUY_SELL_LIMIT }
public enum SL_MODE { [Description("SL pips:")] SL_PIPS, [Description("SL price:")] SL_PRICE }
/// <summary>
/// TP_RATIO takes its distance from the stop loss, so it needs a non-zero SL.
/// </summary>
public enum TP_MODE { [Description("TP pips:")] TP_PIPS, [Description("TP price:")] TP_PRICE, [Description("TP ratio:")] TP_RATIO }
/// <summary>
/// Both risk modes size from the stop distance, so each needs a non-zero SL.
/// </summary>
public enum TRADE_SIZE_MODE { [Description("Lots:")] FIXED_LOTS, [Description("Risk %:")] PERCENT_RISK, [Description("Risk $:")] MONEY_RISK }
