using System;

namespace ForexSimulatorMT5.exception
{
    /// <summary>
    /// Message is fixed; the constructor takes no details or inner exception. Callers cannot read the
    /// shortfall from it.
    /// </summary>
    public class NotEnoughMarginException : Exception
    {
        public NotEnoughMarginException() : base("Not enough free margin to complete this operation.")
        {
        }
    }
}
