namespace ForexSimulatorMT5.model;
/// <summary>
/// FROM_ARRAY is kept apart from the direct and reverse rate types.
/// </summary>
public enum EXCHANGE_RATE_TYPE { DIRECT, REVERSE, FROM_ARRAY }
