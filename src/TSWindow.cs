using System;
using System.Windows.Forms;
using ForexSimulatorMT5.model;
using ForexSimulatorMT5.userActions;

namespace ForexSimulatorMT5;

/// <summary>
/// Sets the trailing stop of an order (ModTrailingStopAction): once the profit reaches "start"
/// pips, the SL follows the price at "stop" pips. Remove sets both to zero, which the order reads
/// as no trailing stop.
/// </summary>
public partial class TSWindow : MyFormBase
{
    private Order order;
    private Simulation sim;

    public TSWindow(Order order)
    {
        this.order = order;
        sim = Simulation.Instance;

        InitializeComponent();

        orderLbl.Text = "#" + order.ticket + "  " + order.TypeStr + " " + order.LotsStr + " " + order.GetSymbol().symbol;
        if (order.trailingStop > 0)
        {
            stopBox.Value = order.trailingStop;
            startBox.Value = order.trailingStart;
        }
        else
            removeBtn.Enabled = false;
    }

    private void okBtn_Click(object sender, EventArgs e)
    {
        new ModTrailingStopAction(sim.CurrentTime, order.ticket, (int)stopBox.Value, (int)startBox.Value).Execute(sim);
        DialogResult = DialogResult.OK;
        Close();
    }

    private void removeBtn_Click(object sender, EventArgs e)
    {
        new ModTrailingStopAction(sim.CurrentTime, order.ticket, 0, 0).Execute(sim);
        DialogResult = DialogResult.OK;
        Close();
    }

    private void cancelBtn_Click(object sender, EventArgs e)
    {
        Close();
    }
}
