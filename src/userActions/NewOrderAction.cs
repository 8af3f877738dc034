/*
 * Holds a user's request to open a market order or place a pending one, with its fields kept for
 * JSON serialization and run against a Simulation through Execute.
 */
using ForexSimulatorMT5.model;
using System.Text.Json.Serialization;

/*
 * IMPORTANT: New UserActions must be registered in UserAction.cs.
 */
namespace ForexSimulatorMT5.userActions
{
    public class NewOrderAction : UserAction
    {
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

        // Initalize new NewOrderAction with given variables
        public NewOrderAction(long time, OrderType type, int openPrice, int sl, int tp, int lots, int symbolId) : base(time, 0)
        {
            // The base receives ticket 0; only the order's parameters and the time are stored
            // here.
            this.type = type;
            this.openPrice = openPrice;
            this.stopLoss = sl;
            this.takeProfit = tp;
            this.lots = lots;
            this.symbolId = symbolId;
        }

        // Default constructor used by JSON deserialization
        public NewOrderAction() : base()
        { }

        // Execute this action
        public override void Execute(Simulation sim)
        {
            // BUY and SELL open at market, so openPrice is ignored for them; every other type
            // becomes a pending order at openPrice.
            if (type == OrderType.BUY || type == OrderType.SELL)
                sim.OpenMarketOrder(type, lots, stopLoss, takeProfit, symbolId);
            else
                sim.PlacePendingOrder(type, openPrice, lots, stopLoss, takeProfit, symbolId);
        }
    }
}
