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
        UpdateProfitLabel();
    }

    private int Lots => (int)Math.Round(lotsBox.Value * 100m);

    private void lotsBox_ValueChanged(object sender, EventArgs e)
    {
        UpdateProfitLabel();
    }

    private void UpdateProfitLabel()
    {
        // The closed part takes its share of the current P/L.
        profitLbl.Text = "P/L of the closed part: " + Utils.MoneyToStr(Math.Round(order.profitLoss * Lots / order.lots, 2)) + " " + sim.settings.accountCurrency;
    }

    private void closeBtn_Click(object sender, EventArgs e)
    {
        if (!order.IsMarket || order.IsClosed)
        {
            Utils.ShowWarningMessage(this, "Only an open market order can be closed partially.");
            return;
        }
        if (Lots <= 0 || Lots > order.lots)
        {
            Utils.ShowWarningMessage(this, "Size to close must be between 0.01 and " + order.LotsStr + " lots.");
            return;
        }

        sim.ClosePartiallyMarketOrder(order, Lots, OperationType.PARTIAL_CLOSE);
        DialogResult = DialogResult.OK;
        Close();
    }

    private void cancelBtn_Click(object sender, EventArgs e)
    {
        Close();
    }
}
