using System;

namespace ForexSimulatorMT5.exception
{
    /// <summary>
    /// One message covers both an invalid take profit and one too close to the market.
    /// </summary>
    public class TpTooCloseException : Exception {
        public TpTooCloseException () : base ( "Take Profit is invalid or too close to current market price." ) { }
    }
}
