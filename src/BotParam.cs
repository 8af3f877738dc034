using System.ComponentModel;

namespace ForexSimulatorMT5
{
    /// <summary>
    /// Description attributes hold the display text. Values follow member order, so reordering
    /// changes the stored ints.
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

    public enum PENDING_MODE
    {
        [Description("Pips:")]
        PENDING_PIPS,
        [Description("Price:")]
        PENDING_PRICE
    }

    public enum NEW_SIM_WIN2_RESULT
    {
        BACK,
        START
    }
}
