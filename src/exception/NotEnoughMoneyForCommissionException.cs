using System;

namespace ForexSimulatorMT5.exception
{
    /// <summary>
    /// Message is fixed; the constructor takes no details or inner exception.
    /// The message names equity, not free margin, which keeps it apart from the margin error.
    /// </summary>
    public class NotEnoughMoneyForCommissionException : Exception
    {
        public NotEnoughMoneyForCommissionException() : base("Not enough equity to cover the commission cost.")
        {
        }
    }
}
