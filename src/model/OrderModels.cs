using ForexSimulatorMT5.io;
using System.ComponentModel;

namespace ForexSimulatorMT5.model
{
    public enum HOTKEY_MODIFIER
    {
        Ctrl, Alt
    }

    public enum MODIFY_BUTTON_LOCATION
    {
        [Description("Right side")]
        RIGHT_SIDE,
        [Description("Left side")]
        LEFT_SIDE,
        [Description("Hidden")]
        HIDDEN
    }

    /// <summary>
    /// REAL and FIXED pick between two ways of setting the spread.
    /// </summary>
    public enum SPREAD_TYPE { REAL, FIXED }

    /// <summary>
    /// OTHER stands for any zone besides the two named ones.
    /// </summary>
    public enum TIME_ZONE { GMT, NEW_YORK, OTHER }

    /// <summary>
    /// FROM_ARRAY is kept apart from the direct and reverse rate types.
    /// </summary>
    public enum EXCHANGE_RATE_TYPE { DIRECT, REVERSE, FROM_ARRAY }

    /// <summary>
    /// Numbering starts at 1, and a lower value means a higher impact, so sorting ascending puts
    /// HIGH first.
    /// </summary>
    public enum IMPACT
    {
        HIGH = 1,
        MEDIUM = 2,
        LOW = 3,
        NON_ECONOMIC = 4
    }

    /// <summary>
    /// BUY and SELL come first (the market orders), followed by the four pending kinds.
    /// </summary>
    public enum OrderType
    {
        BUY,
        SELL,
        BUYLIMIT,
        SELLLIMIT,
        BUYSTOP,
        SELLSTOP
    }

    /// <summary>
    /// Values follow position, so new operations belong at the end to keep stored values stable.
    /// </summary>
    public enum OperationType
    {
        OPEN_MARKET,
        PLACE_PENDING,
        EXECUTE_PENDING,
        CLOSE_MARKET,
        DEL_PENDING,
        DEL_PENDING_NO_MARGIN,
        SL,
        TP,
        STOPOUT,
        PARTIAL_CLOSE,
        DEL_PENDING_OCO,
        PARTIAL_TP,
        CLOSE_AT_END,
        DEL_AT_END,
        DEL_PENDING_NO_EQ_FOR_COMMISSION
    }
}
