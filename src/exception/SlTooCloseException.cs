/*
 * Exception with a fixed message for a stop loss that is invalid or too near the market price.
 */
using System;

namespace ForexSimulatorMT5.exception
{
    public class SlTooCloseException : Exception
    {
        public SlTooCloseException() : base("Stop Loss is invalid or too close to current market price.")
        {
        }
    }
}
