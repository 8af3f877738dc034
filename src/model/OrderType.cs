namespace ForexSimulatorMT5.model;

/// <summary>
/// The first two are market orders; the other four are pending kinds.
/// </summary>
public enum OrderType { BUY, SELL, BUYLIMIT, SELLLIMIT, BUYSTOP, SELLSTOP }
