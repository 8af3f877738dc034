namespace ForexSimulatorMT5.pipe
{
    /// <summary>
    /// IDs take their position as value, so inserting one shifts all later IDs. Both pipe ends
    /// must agree on these positions; reordering breaks the protocol.
    /// </summary>
    public enum PIPE_MESSAGE_ID { EVENTS, LOAD, PING, QUIT, REFRESH_RATES, SYMBOLS, REWIND, SAVE, UPDATE_CHARTS, UPDATE_ORDERS,
        OPEN_CHART, SET_VISUAL_MODE, GET_VISUAL_PRICES, GET_ATR, NAVIGATE_TO_TRADE, CHANGE_SETTINGS, REVIEW_MODE }

    /// <summary>
    /// The flag tells handlers whether the pipe connection now exists.
    /// </summary>
    public delegate void ConnectedDelegate(bool connected);

    /// <summary>
    /// Takes no arguments, so handlers learn only that the pipe broke.
    /// </summary>
    public delegate void PipeBrokenDelegate();
}
