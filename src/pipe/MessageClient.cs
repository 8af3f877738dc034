namespace ForexSimulatorMT5.pipe
{
    /// <summary>
    /// IDs take their position as value, so inserting one shifts all later IDs.
    /// </summary>
    public enum PIPE_MESSAGE_ID { EVENTS, LOAD, PING, QUIT, REFRESH_RATES, SYMBOLS, REWIND, SAVE, UPDATE_CHARTS, UPDATE_ORDERS,
        OPEN_CHART, SET_VISUAL_MODE, GET_VISUAL_PRICES, GET_ATR, NAVIGATE_TO_TRADE, CHANGE_SETTINGS, REVIEW_MODE }

    public delegate void ConnectedDelegate(bool connected);

    public delegate void PipeBrokenDelegate();
}
