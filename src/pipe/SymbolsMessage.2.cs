using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.pipe {
   public class SymbolsMessage : PipeMessage {

      /// <summary>
      /// Header is id, count, rewind flag and account currency, then six fields per symbol.
      /// </summary>
      public SymbolsMessage(List<Symbol> symbols, bool rewindingEnabled) {
         Add((int)typeofMessage.AVAILABLE_SYMBOLS);
         Add(symbols.Count);
         Add(rewindingEnabled);
         Add(Simulation.Instance.settings.accountCurrency);
         foreach (Symbol s in symbols) {
            Add(s.symbol);
            Add(s.baseCur != null ? s.baseCur : ""); // index does not have base cur
            Add(s.quoteCur);
            Add(s.digits);
            Add(s.pipSizePts);
            Add(s.lotSize);
         }
      }
   }
}
