/*
 * Replays a toggle of the OCO flag on a pending order and records the toggle again in the
 * simulation's action list. Market orders and unknown tickets are left unchanged.
 */
using System.Text.Json.Serialization;
using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.userActions;

public class AddRemoveOCOAction : UserAction
{
    public AddRemoveOCOAction(long time, int ticket) : base(time, ticket)
    {
    }

    public AddRemoveOCOAction()
    {
    }

    public override void Execute(Simulation sim)
    {
        var order = sim.FindOrder(ticket);

        if (order != null && !order.IsMarket)
        {
            order.isOCO = !order.isOCO;
            // The recorded action is stamped with the simulation's current time, not with this
            // action's own time.
            sim.AddUserAction(new AddRemoveOCOAction(sim.CurrentTime, ticket));
        }
    }
}
