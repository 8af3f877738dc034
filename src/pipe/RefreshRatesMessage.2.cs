using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.pipe {
   public class RefreshRatesMessage : PipeMessage {

      /// <summary>
      /// Symbols without a tick send 0 for ask and bid.
      /// </summary>
      public RefreshRatesMessage(long curTime, List<Symbol> symbols) {
         Add((int)typeofMessage.REFRESH_RATES);
         Add(curTime);
         Add(symbols.Count);
         foreach (Symbol s in symbols) {
            Add(s.symbol);
            if (s.lastTick != null) {
               Add(s.lastTick.Ask);
               Add(s.lastTick.Bid);
            } else {
               Add(0);
               Add(0);
            }
         }
      }
   }
}
