using System.Collections.Generic;

namespace ForexSimulatorMT5.model
{
    // Class containing a chart data (list of candles). Inactive charts are stored inside it's source Symbol
    public class Chart
    {
        /// <summary>
        /// Times are in seconds, so 60 is one minute.
        /// </summary>
        private static readonly int PERIOD_M1 = 60;

        // List of candles and whether this chart is "dirty" (params have been changed, needs to be redrawn)
        //just M1
        private List<Candle> candles = new List<Candle>();
        /// <summary>
        /// Starts dirty, so the first UpdateChartsMessage sends this chart's count even when it is
        /// empty.
        /// </summary>
        private bool dirty = true;

        public Chart() { }

        public List<Candle> Candles { get { return candles; } }
        public bool Dirty { get { return dirty; } }


        // Update the last candle or create a new one according to tick. Will set dirty = true to mark unsaved changes.
        public bool Update(Tick tick, Symbol symbol)
        {
            this.dirty = true;

            if (candles.Count == 0)     // open new candle
            {
                // The start is floored to the minute: a tick at 125 opens a candle at 120.
                candles.Add(new Candle(tick.Bid, tick.Bid, tick.Bid, tick.Bid, tick.Time - tick.Time % PERIOD_M1, 1));
                return true;
            }

            Candle prev = candles[candles.Count - 1];
            // A gap opens just one candle and leaves no empty ones between. With prev at 120, a
            // tick at 305 opens a candle at 300.
            if (tick.Time - prev.time >= PERIOD_M1)     // open new candle
            {
                candles.Add(new Candle(tick.Bid, tick.Bid, tick.Bid, tick.Bid, tick.Time - tick.Time % PERIOD_M1, 1));
                return true;
            }

            // update last candle
            prev.close = tick.Bid;
            ++prev.volume;
            if (tick.Bid > prev.high)
                prev.high = tick.Bid;
            if (tick.Bid < prev.low)
                prev.low = tick.Bid;
            // Returns true only when a new candle was opened.
            return false;
        }

        // Completely clear the candles and mark this chart as not dirty
        public void Rewind()
        {
            // Not dirty afterwards, so nothing is sent until the next Update.
            this.dirty = false;
            candles.Clear();
        }

        // Remove all candles except the last one. Called after sending an UpdateChartsMessage to EA
        /// <summary>
        /// Called after candles are sent, so only the open candle remains for further updates.
        /// </summary>
        public void ClearExceptLast()
        {
            this.dirty = false;
            // With zero or one candles nothing is removed, but the chart is still marked clean.
            if (candles.Count > 1)
            {
                Candle c = candles[candles.Count - 1];
                candles.Clear();    // this is faster than TrimExcess, since we need only the last element anyway
                candles.Add(c);
            }
        }
    }
}
