using System;

namespace ForexSimulatorMT5.exception
{
    /// <summary>
    /// Message is fixed; it covers both low risk and a far SL.
    /// Marks sizing that would round to 0.00 lots, from low risk or a distant stop.
    /// </summary>
    public class RiskException : Exception
    {
        public RiskException() : base("Risk is set too low or SL is set too far. Trade size would have to be 0.00 lots.")
        {
        }
    }
}
