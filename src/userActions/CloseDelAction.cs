/*
 * Replays a close or delete by ticket. A market order closes fully when lotsToClose is 0 and
 * partially otherwise; a pending order is deleted. Unknown tickets do nothing.
 */
using System.Text.Json.Serialization;
using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.userActions;

public class CloseDelAction : UserAction
{
    /// <summary>
    /// 0, the constructor default, means close the whole position; the value is passed as is to
    /// ClosePartiallyMarketOrder.
    /// </summary>
    [JsonInclude] public int lotsToClose;

    public CloseDelAction(long time, int ticket, int lotsToClose = 0) : base(time, ticket)
    {
        this.lotsToClose = lotsToClose;
    }

    public CloseDelAction()
    {
    }


    public override void Execute(Simulation sim)
    {
        var order = sim.FindOrder(ticket);

        if (order != null)
        {
            if (order.IsMarket)
            {
                if (lotsToClose == 0)
                    sim.CloseMarketOrder(order, OperationType.CLOSE_MARKET);
                else
                    sim.ClosePartiallyMarketOrder(order, lotsToClose, OperationType.PARTIAL_CLOSE);
            }
            else
                sim.DeletePendingOrder(order, OperationType.DEL_PENDING);
        }
    }
}
