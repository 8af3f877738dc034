/*
 * Replays a change to an order's automatic break-even settings and records it again with its
 * original time. Both fields are copied onto the order as given, and unknown tickets do nothing.
 */
using System.Text.Json.Serialization;
using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.userActions;

public class ModAutoBEAction : UserAction
{
    [JsonInclude] public int breakEvenAt;
    [JsonInclude] public int breakEvenMoveTo;

    public ModAutoBEAction(long time, int ticket, int beAt, int beMoveTo) : base(time, ticket)
    {
        breakEvenAt = beAt;
        breakEvenMoveTo = beMoveTo;
    }

    public ModAutoBEAction()
    {
    }


    public override void Execute(Simulation sim)
    {
        var order = sim.FindOrder(ticket);

        if (order != null)
        {
            order.breakEvenAt = breakEvenAt;
            order.breakEvenMoveTo = breakEvenMoveTo;
            sim.AddUserAction(new ModAutoBEAction(time, ticket, breakEvenAt, breakEvenMoveTo));
        }
    }
}
