using System.Text.Json.Serialization;

namespace ForexSimulatorMT5.model {
   /// <summary>
   /// Prices are integer points; time is Unix seconds.
   /// </summary>
   public class Candle {

      public int open;
      public int high;
      public int low;
      public int close;
      public long time;
      public int volume;

      public Candle() { }

      public Candle(int open, int high, int low, int close, long time, int volume) {
         this.open = open;
         this.high = high;
         this.low = low;
         this.close = close;
         this.time = time;
         this.volume = volume;
      }
   }
}
