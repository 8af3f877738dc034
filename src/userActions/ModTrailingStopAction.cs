/*
 * Replays a change to an order's trailing-stop settings and records it again with the original
 * time. Unknown tickets do nothing.
 */
using System.Text.Json.Serialization;
using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.userActions;

public class ModTrailingStopAction : UserAction
{
    [JsonInclude] public int trailingStop;
    [JsonInclude] public int trailingStart;

    /// <summary>
    /// The constructor takes stop before start, and the re-recorded action at the end of Execute
    /// passes them in that order.
    /// </summary>
    public ModTrailingStopAction(long time, int ticket, int stop, int start) : base(time, ticket)
    {
        this.trailingStart = start;
        this.trailingStop = stop;
    }

    /// <summary>
    /// The parameterless constructor lets System.Text.Json create the action before it fills the
    /// JsonInclude fields.
    /// </summary>
    public ModTrailingStopAction()
    {
    }


    public override void Execute(Simulation sim)
    {
        var order = sim.FindOrder(ticket);

        if (order != null)
        {
            order.trailingStart = trailingStart;
            order.trailingStop = trailingStop;
            sim.AddUserAction(new ModTrailingStopAction(time, ticket, trailingStop, trailingStart));
        }
    }
}
