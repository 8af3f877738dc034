using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.pipe {
   public class UpdateChartsMessage : PipeMessage {
      /// <summary>
      /// All per-symbol counts come first, one per symbol with 0 for clean charts, then candle
      /// data, so the list order must match the terminal's symbol order.
      /// </summary>
      public UpdateChartsMessage(List<Symbol> symbols) {
         Add((int)typeofMessage.UPDATE_CHARTS);

         foreach (Symbol s in symbols) {
            if (s.Chart.Dirty) {
               Add(s.Chart.Candles.Count);
            } else {
               Add(0);
            }
         }

         foreach (Symbol s in symbols) {
            if (s.Chart.Dirty) {
               foreach (Candle c in s.Chart.Candles) {
                  Add(c.time);
                  Add(s.PriceAsDouble(c.open));
                  Add(s.PriceAsDouble(c.high));
                  Add(s.PriceAsDouble(c.low));
                  Add(s.PriceAsDouble(c.close));
                  Add((long)c.volume);
                  // Spread and real volume are sent as zero placeholders, 4 and 8 bytes.
                  Add(0); //spread 
                  Add(0L); //real volume
               }
               // Keeps the still-forming last candle so later ticks extend it, and clears the
               // dirty flag.
               s.Chart.ClearExceptLast();
            }
         }
      }
   }
}
