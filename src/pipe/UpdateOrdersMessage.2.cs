using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.pipe {
   public class UpdateOrdersMessage : PipeMessage {

      /// <summary>
      /// testSymbol overrides each order's own symbol, so orders need not belong to loaded symbols.
      /// </summary>
      public UpdateOrdersMessage(List<Order> orders, Symbol? testSymbol = null) {
         Add((int)typeofMessage.UPDATE_ORDERS);
         Add(orders.Count);
         foreach (Order o in orders) {
            Add(o.ticket);
            Add(o.openPrice);
            Add(o.closePrice);
            Add(o.openTime);
            Add(o.closeTime);
            Add(o.lots);
            Add(o.stopLoss);
            Add(o.takeProfit);
            Add((int)o.type);
            Add(o.profitLoss);
            if (testSymbol != null) {
               Add(testSymbol.symbol);
               Add(testSymbol.digits);
            } else {
               Add(o.GetSymbol().symbol);
               Add(o.GetSymbol().digits);
            }
         }
      }
   }
}
