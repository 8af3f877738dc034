using System;

namespace ForexSimulatorMT5.exception {
    /// <summary>
    /// Carries only a fixed message and no amounts, so callers cannot read the shortfall from it.
    /// </summary>
    public class NotEnoughMarginException : Exception {       
        public NotEnoughMarginException () : base ( "Not enough free margin to complete this operation." ) { }
    }

}
