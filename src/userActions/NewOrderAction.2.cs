using System.Text.Json.Serialization;
using ForexSimulatorMT5.model;
using ForexSimulatorMT5.pipe;

namespace ForexSimulatorMT5.userActions {
   /// <summary>
   /// Records a user's order entry so it can be replayed against a simulation.
   /// </summary>
   public class NewOrderAction : UserAction {

      /// <summary>
      /// Prices are integers in points of the symbol, not doubles.
      /// </summary>
      [JsonInclude]
      public OrderType type;
      [JsonInclude]
      public int openPrice;
      [JsonInclude]
      public int stopLoss;
      [JsonInclude]
      public int takeProfit;
      [JsonInclude]
      public int lots;
      [JsonInclude]
      public int symbolId;

      public NewOrderAction(long time, OrderType type, int openPrice, int sl, int tp, int lots, int symbolId) : base(time, 0) {
         this.type = type;
         this.openPrice = openPrice;
         this.stopLoss = sl;
         this.takeProfit = tp;
         this.lots = lots;
         this.symbolId = symbolId;
      }

      public NewOrderAction() { }

      /// <summary>
      /// Market types ignore openPrice and fill at the current price; every other type goes through
      /// the pending path with openPrice as its trigger.
      /// </summary>
      public override void Execute(Simulation sim) {
         if (type == OrderType.BUY || type == OrderType.SELL) {
            sim.OpenMarketOrder(type, lots, stopLoss, takeProfit, symbolId);
         } else {
            sim.PlacePendingOrder(type, openPrice, lots, stopLoss, takeProfit, symbolId);
         }
      }
   }
}
