/*
 * Exception with a fixed message for a pending order's entry price that is invalid or too near the
 * market.
 */
using System;

namespace ForexSimulatorMT5.exception
{
    public class PendingTooCloseException : Exception
    {
        public PendingTooCloseException() : base("Pending order entry price is invalid or too close to current market price.")
        {
        }
    }
}
