/*
 * Exception whose message names the chart symbol, timeframe and ATR period.
 */
using ForexSimulatorMT5.model;
using System;

namespace ForexSimulatorMT5.exception
{
    public class TooFewBarsForAtrException : Exception
    {
        /// <summary>
        /// With atrPeriod 14, the message asks for at least 15 bars.
        /// </summary>
        public TooFewBarsForAtrException(string symbol, TIMEFRAME tf, int atrPeriod) :
            base($"There are too few bars on {symbol} {tf} chart to calculate ATR({atrPeriod}) value. At least {atrPeriod + 1} bars are required.") { }
    }
}
