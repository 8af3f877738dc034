using System;

namespace ForexSimulatorMT5.exception
{
    /// <summary>
    /// Internal, so only this assembly can throw or catch this type by name.
    /// </summary>
    internal class TpRatioNoSlException : Exception {
        public TpRatioNoSlException () : base ( "SL must be non-zero zero when using TP ratio." ) { }
    }
}
