/*
 * Builds the UPDATE_ORDERS message: the id, the order count, then for each order its ticket, open
 * and close prices and times, lots, stop loss, take profit, type, profit/loss, and a symbol name
 * and digits.
 */
using ForexSimulatorMT5.model;
using System.Collections.Generic;

namespace ForexSimulatorMT5.pipe
{
    // Message containing a list of orders. Includes record type.
    public class UpdateOrdersMessage : PipeMessage
    {
        public UpdateOrdersMessage(List<Order> orders, Symbol? testSymbol = null)
        {
            Add((int)PIPE_MESSAGE_ID.UPDATE_ORDERS);     // record type

            Add(orders.Count);

            foreach (var order in orders)
            {
                Add(order.ticket);
                Add(order.openPrice);
                Add(order.closePrice);
                Add(order.openTime);
                Add(order.closeTime);
                Add(order.lots);
                Add(order.stopLoss);
                Add(order.takeProfit);
                Add((int)order.type);
                Add(order.profitLoss);
                // When a test symbol is given, every order is tagged with its name and digits
                // instead of the symbol the order itself resolves to.
                if (testSymbol != null)
                {
                    Add(testSymbol.symbol);
                    Add(testSymbol.digits);
                }
                else
                {
                    Add(order.GetSymbol().symbol);
                    Add(order.GetSymbol().digits);
                }
            }
        }
    }
}
