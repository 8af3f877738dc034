using System;
using System.Windows.Forms;
using ForexSimulatorMT5.model;
using ForexSimulatorMT5.userActions;

namespace ForexSimulatorMT5;

/// <summary>
/// Sets the automatic break-even of an order (ModAutoBEAction): once the profit reaches "at" pips,
/// the SL moves to "move to" pips from the open price. Remove sets both to zero, which the order
/// reads as no break-even.
/// </summary>
public partial class BEWindow : MyFormBase
{
    private Order order;
    private Simulation sim;

    public BEWindow(Order order)
    {
        this.order = order;
        sim = Simulation.Instance;

        InitializeComponent();

        orderLbl.Text = "#" + order.ticket + "  " + order.TypeStr + " " + order.LotsStr + " " + order.GetSymbol().symbol;
        // Order.Update only applies a trigger above its target; anything else counts as not set.
        if (order.breakEvenAt > order.breakEvenMoveTo)
        {
            atBox.Value = order.breakEvenAt;
            moveToBox.Value = order.breakEvenMoveTo;
        }
        else
            removeBtn.Enabled = false;
    }

    private void okBtn_Click(object sender, EventArgs e)
    {
        new ModAutoBEAction(sim.CurrentTime, order.ticket, (int)atBox.Value, (int)moveToBox.Value).Execute(sim);
        DialogResult = DialogResult.OK;
        Close();
    }

    private void removeBtn_Click(object sender, EventArgs e)
    {
        new ModAutoBEAction(sim.CurrentTime, order.ticket, 0, 0).Execute(sim);
        DialogResult = DialogResult.OK;
        Close();
    }

    private void cancelBtn_Click(object sender, EventArgs e)
    {
        Close();
    }
}
