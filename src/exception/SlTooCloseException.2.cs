using System;

namespace ForexSimulatorMT5.exception {
    /// <summary>
    /// One message covers both an invalid stop loss and one too close to the market.
    /// </summary>
    public class SlTooCloseException : Exception {
        public SlTooCloseException () : base ( "Stop Loss is invalid or too close to current market price." ) { }
    }
}
