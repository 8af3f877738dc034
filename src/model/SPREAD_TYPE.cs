namespace ForexSimulatorMT5.model;
/// <summary>
/// REAL and FIXED pick between two ways of setting the spread.
/// </summary>
public enum SPREAD_TYPE { REAL, FIXED }
