namespace ForexSimulatorMT5.pipe;
/// <summary>
/// Both pipe ends must agree on these positions; reordering breaks the protocol.
/// </summary>
public enum PIPE_MESSAGE_ID { EVENTS, LOAD, PING, QUIT, REFRESH_RATES, SYMBOLS, REWIND, SAVE, UPDATE_CHARTS, UPDATE_ORDERS, OPEN_CHART, SET_VISUAL_MODE, GET_VISUAL_PRICES }
