using System;

namespace ForexSimulatorMT5.exception
{
    /// <summary>
    /// Message is fixed; the constructor takes no details or inner exception.
    /// Risk-based sizing needs a non-zero stop distance to turn the risk into a lot size.
    /// </summary>
    public class RiskBasedNoSlException : Exception
    {
        public RiskBasedNoSlException() : base("SL must be non-zero zero when using risk-based position sizing.") { }
    }
}
