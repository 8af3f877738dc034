/*
 * Replays a comment change on an order found by ticket and records it again, keeping the original
 * time.
 */
using System.Text.Json.Serialization;
using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.userActions;

public class ChangeCommentAction : UserAction
{
    [JsonInclude] public string comment;

    public ChangeCommentAction(long time, int ticket, string comment) : base(time, ticket)
    {
        this.comment = comment;
    }

    public ChangeCommentAction()
    {
    }


    public override void Execute(Simulation sim)
    {
        // Open and pending orders are searched first, then closed market orders, so a comment can
        // change after a trade has closed.
        var order = sim.FindOrder(ticket) ?? sim.FindClosedMarketOrder(ticket);

        if (order != null)
        {
            order.comment = comment;
            sim.AddUserAction(new ChangeCommentAction(time, ticket, comment));
        }
    }
}
