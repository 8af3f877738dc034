using System;

namespace ForexSimulatorMT5.exception {
    /// <summary>
    /// Thrown with a fixed message, so every rejected entry price reads the same to the user.
    /// </summary>
    public class InvalidEntryPriceException : Exception {
        private const string msg = "Invalid entry price.";
        public InvalidEntryPriceException () : base ( msg ) { }
    }

}
