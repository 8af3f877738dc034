namespace ForexSimulatorMT5.pipe;
/// <summary>
/// ADD_DONT_MOVE stays a separate value from ADD.
/// </summary>
public enum VISUAL_MODE { NONE, ADD, MODIFY, NEW_ORDER, ADD_DONT_MOVE}
