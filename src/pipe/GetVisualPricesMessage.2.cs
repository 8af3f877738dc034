using ForexSimulatorMT5.model;
namespace ForexSimulatorMT5.pipe {
   /// <summary>
   /// Asks the terminal for the visual prices currently set on charts of this symbol.
   /// </summary>
   public class GetVisualPricesMessage : PipeMessage {

      public GetVisualPricesMessage(Symbol symbol) {
         Add((int)typeofMessage.GETVISUALPRICES);
         Add(symbol.symbol);
      }
   }
}
