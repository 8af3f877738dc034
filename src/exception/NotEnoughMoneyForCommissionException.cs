using System;

namespace ForexSimulatorMT5.exception
{
    /// <summary>
    /// Message is fixed; the constructor takes no details or inner exception.
    /// </summary>
    public class NotEnoughMoneyForCommissionException : Exception
    {
        public NotEnoughMoneyForCommissionException() : base("Not enough equity to cover the commission cost.")
        {
        }
    }
}
