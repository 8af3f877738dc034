using System;
using System.Windows.Forms;
using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5;

/// <summary>
/// Closes part of a market order (Simulation.ClosePartiallyMarketOrder with PARTIAL_CLOSE); the
/// rest stays open under a new ticket, and closing all the lots closes the whole order.
/// </summary>
public partial class PartialCloseWindow : MyFormBase
{
    private Order order;
    private Simulation sim;

    public PartialCloseWindow(Order order)
    {
        this.order = order;
        sim = Simulation.Instance;

        InitializeComponent();

        orderLbl.Text = "#" + order.ticket + "  " + order.TypeStr + " " + order.LotsStr + " " + order.GetSymbol().symbol;
        // Lots are counted in hundredths: 150 is 1.50 lots.
        lotsBox.Maximum = order.lots / 100m;
        lotsBox.Value = Math.Max(0.01m, Math.Round(order.lots / 200m, 2));
    }

    private int Lots => (int)Math.Round(lotsBox.Value * 100m);

    private void closeBtn_Click(object sender, EventArgs e)
    {
        sim.ClosePartiallyMarketOrder(order, Lots, OperationType.PARTIAL_CLOSE);
        DialogResult = DialogResult.OK;
        Close();
    }

    private void cancelBtn_Click(object sender, EventArgs e)
    {
        Close();
    }
}
