using System.Collections.Generic;

namespace ForexSimulatorMT5.model {
   public class Chart {

      /// <summary>
      /// One minute in seconds.
      /// </summary>
      private static readonly int PERIOD_M1 = 60;

      //just M1
      private List<Candle> candles = new List<Candle>();

      private bool dirty = true;

      public List<Candle> Candles {
         get {
            return candles;
         }
      }

      public Chart() { }

      public bool Dirty {
         get {
            return dirty;
         }
      }

      public void Update(Tick tick, Symbol symbol) {
         dirty = true;
         if (candles.Count == 0) {
            // Candle time is aligned to the minute start, e.g. 125 becomes 120.
            candles.Add(new Candle(tick.Bid, tick.Bid, tick.Bid, tick.Bid, tick.Time - tick.Time % PERIOD_M1, 1));
         } else {
            Candle cur = candles[candles.Count - 1];
            // A gap of a full minute or more from the open time starts a new candle; skipped
            // minutes get no candle.
            if (tick.Time - cur.time >= PERIOD_M1) {
               candles.Add(new Candle(tick.Bid, tick.Bid, tick.Bid, tick.Bid, tick.Time - tick.Time % PERIOD_M1, 1));
            } else {
               cur.close = tick.Bid;
               cur.volume++;
               if (tick.Bid > cur.high) {
                  cur.high = tick.Bid;
               }
               if (tick.Bid < cur.low) {
                  cur.low = tick.Bid;
               }
            }
         }
      }

      public void Rewind() {
         candles.Clear();
      }

      /// <summary>
      /// Called after candles are sent, so only the open candle remains for further updates.
      /// </summary>
      public void ClearExceptLast() {
         dirty = false;
         if (candles.Count > 1) {
            Candle last = candles[candles.Count - 1];
            candles.Clear();
            candles.Add(last);
         }
      }
   }
}
