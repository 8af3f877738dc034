namespace ForexSimulatorMT5.io;
/// <summary>
/// Member names are used as written; renaming them changes their string form. Dukascopy is zero,
/// the value of an unset TICK_PROVIDER.
/// </summary>
public enum TICK_PROVIDER { Dukascopy, TrueFX, HistDataCom}
