using System.ComponentModel;

namespace ForexSimulatorMT5
{
    /// <summary>
    /// Description attributes hold the display text. Values follow member order, so reordering
    /// changes the stored ints. Both risk modes size from the stop distance, so each needs a
    /// non-zero SL.
    /// </summary>
    public enum TRADE_SIZE_MODE
    {
        [Description("Lots:")]
        FIXED_LOTS,
        [Description("Risk %:")]
        PERCENT_RISK,
        [Description("Risk $:")]
        MONEY_RISK
    }

    public enum SL_MODE
    {
        [Description("SL pips:")]
        SL_PIPS,
        [Description("SL price:")]
        SL_PRICE,
        [Description("SL ATR:")]
        SL_ATR
    }

    /// <summary>
    /// TP_RATIO and TP_ATR follow TP_PRICE; inserting members shifts the values that follow.
    /// TP_RATIO takes its distance from the stop loss, so it needs a non-zero SL.
    /// </summary>
    public enum TP_MODE
    {
        [Description("TP pips:")]
        TP_PIPS,
        [Description("TP price:")]
        TP_PRICE,
        [Description("TP ratio:")]
        TP_RATIO,
        [Description("TP ATR:")]
        TP_ATR
    }

    public enum PENDING_TYPE
    {
        [Description("Buy Stop")]
        BUY_STOP,
        [Description("Sell Stop")]
        SELL_STOP,
        [Description("Buy Limit")]
        BUY_LIMIT,
        [Description("Sell Limit")]
        SELL_LIMIT,
        /// <summary>
        /// Combined types pair a buy and a sell order, per their descriptions.
        /// </summary>
        [Description("Buy Stop + Sell Stop")]
        BUY_SELL_STOP,
        [Description("Buy Limit + Sell Limit")]
        BUY_SELL_LIMIT
    }

    /// <summary>
    /// Description texts serve as input labels, so renaming them changes what the user sees.
    /// </summary>
    public enum PENDING_MODE
    {
        [Description("Pips:")]
        PENDING_PIPS,
        [Description("Price:")]
        PENDING_PRICE
    }

    /// <summary>
    /// Result of the second new-simulation window: go back a step or start.
    /// </summary>
    public enum NEW_SIM_WIN2_RESULT
    {
        BACK,
        START
    }
}
