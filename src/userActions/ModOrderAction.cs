/*
 * Replays an SL/TP change, plus an entry change for pending orders, through the simulation's
 * modify methods. newAP is ignored for market orders, and unknown tickets do nothing.
 */
using System.Text.Json.Serialization;
using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.userActions;

public class ModOrderAction : UserAction
{
    [JsonInclude] public int newAP;
    [JsonInclude] public int newSL;
    [JsonInclude] public int newTP;

    public ModOrderAction(long time, int ticket, int ap, int sl, int tp) : base(time, ticket)
    {
        newAP = ap;
        newSL = sl;
        newTP = tp;
    }

    public ModOrderAction()
    {
    }


    public override void Execute(Simulation sim)
    {
        var order = sim.FindOrder(ticket);

        if (order != null)
        {
            if (order.IsMarket)
                sim.ModifyMarketOrder(order, newSL, newTP);
            else
                sim.ModifyPendingOrder(order, newAP, newSL, newTP);
        }
    }
}
