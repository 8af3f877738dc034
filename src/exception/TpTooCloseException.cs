/*
 * Exception with a fixed message for a take profit that is invalid or too near the market price.
 */
using System;

namespace ForexSimulatorMT5.exception
{
    public class TpTooCloseException : Exception
    {
        public TpTooCloseException() : base("Take Profit is invalid or too close to current market price.")
        {
        }
    }
}
