namespace ForexSimulatorMT5.model;
/// <summary>
/// Members are numbered by position, so adding one in the middle shifts every later value.
/// </summary>
public enum OperationType { OPEN_MARKET, PLACE_PENDING, EXECUTE_PENDING, CLOSE_MARKET, DEL_PENDING, DEL_PENDING_NO_MARGIN, SL, TP, STOPOUT, PARTIAL_CLOSE, DEL_PENDING_OCO, PARTIAL_TP, CLOSE_AT_END, DEL_AT_END, DEL_PENDING_NO_EQ_FOR_COMMISSION }
