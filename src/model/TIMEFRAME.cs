namespace ForexSimulatorMT5.model
{
    /// <summary>
    /// The timeframes implemented in the simulator. They correspond to timeframes in MT5.
    /// Each value is minutes per bar: H4 = 4 × 60 = 240. Monthly counts 30 days, so 30 × 1440 =
    /// 43200.
    /// </summary>
    public enum TIMEFRAME
    {
        UNKNOWN = 0,
        M1 = 1,
        M2 = 2,
        M3 = 3,
        M4 = 4,
        M5 = 5,
        M6 = 6,
        M10 = 10,
        M12 = 12,
        M15 = 15,
        M20 = 20,
        M30 = 30,
        H1 = 60,
        H2 = 120,
        H3 = 180,
        H4 = 240,
        H6 = 360,
        H8 = 480,
        H12 = 720,
        Daily = 1440,
        Weekly = 10080,
        Monthly = 43200
    }
}
