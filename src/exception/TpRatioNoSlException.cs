/*
 * Internal exception with a fixed message for a TP ratio used with a zero stop loss.
 */
using System;

namespace ForexSimulatorMT5.exception
{
    class TpRatioNoSlException : Exception
    {
        public TpRatioNoSlException() : base("SL must be non-zero zero when using TP ratio.") { }
    }
}
