namespace ForexSimulatorMT5.io;
/// <summary>
/// Member names are used as written; renaming them changes their string form.
/// </summary>
public enum TICK_PROVIDER { Dukascopy, TrueFX, HistDataCom}
