namespace ForexSimulatorMT5.io
{
    /// <summary>
    /// Dukascopy is zero, the value of an unset TICK_PROVIDER.
    /// </summary>
    public enum TICK_PROVIDER
    {
        Dukascopy,
        TrueFX,
        HistDataCom
    }

    public enum DOWNLOAD_RESULT
    {
        OK,
        NO_NEW_DATA
    }
}
