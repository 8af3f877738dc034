namespace ForexSimulatorMT5.model
{
    /// <summary>
    /// NORMAL is zero, so a default-initialised state reads NORMAL. Every state but NORMAL marks
    /// a reason the run stopped.
    /// </summary>
    public enum SIMULATION_STATE { NORMAL, END_TIME_REACHED, BANKRUPT, NO_MORE_TICKS, DEMO_EXPIRED }
}
