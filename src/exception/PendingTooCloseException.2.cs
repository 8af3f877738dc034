using System;

namespace ForexSimulatorMT5.exception {
    /// <summary>
    /// One message covers both an invalid price and a price too close to the market.
    /// </summary>
    public class PendingTooCloseException : Exception {
        private const string msg = "Pending order entry price is invalid or too close to current market price.";
        public PendingTooCloseException () : base ( msg ) { }
    }
}
