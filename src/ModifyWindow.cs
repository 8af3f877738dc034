using System;
using System.Windows.Forms;
using ForexSimulatorMT5.model;
using ForexSimulatorMT5.pipe;

namespace ForexSimulatorMT5;

/// <summary>
/// Moves an order's SL, TP and (pending orders) entry with the lines the terminal shows on the
/// symbol's charts in MODIFY mode. Only the levels the order has get a line. A change Simulation
/// refuses keeps the dialog open with the reason.
/// </summary>
public partial class ModifyWindow : MyFormBase
{
    private Order order;
    private Simulation sim;
    private Symbol sym;

    private int apLine;
    private int slLine;
    private int tpLine;

    public ModifyWindow(Order order)
    {
        this.order = order;
        sim = Simulation.Instance;
        sym = order.GetSymbol();

        apLine = order.openPrice;
        slLine = order.stopLoss;
        tpLine = order.takeProfit;

        InitializeComponent();

        Text = "Modify #" + order.ticket;
        orderLbl.Text = "#" + order.ticket + "  " + order.TypeStr + " " + order.LotsStr + " " + sym.symbol + " at " + sym.PriceAsString(order.openPrice);
        acceptBtn.Enabled = false;
        UpdateLabels();
    }

    private void ModifyWindow_Load(object sender, EventArgs e)
    {
        MT5Server.Instance.Send(new SetVisualModeMessage(new VisualModeState(
            sym.symbol,
            order.stopLoss > 0 ? VISUAL_MODE.MODIFY : VISUAL_MODE.NONE,
            order.takeProfit > 0 ? VISUAL_MODE.MODIFY : VISUAL_MODE.NONE,
            order.IsMarket ? VISUAL_MODE.NONE : VISUAL_MODE.MODIFY,
            slLine,
            tpLine,
            order.IsMarket ? 0 : apLine)));

        timer1.Start();
    }

    private void ModifyWindow_FormClosing(object sender, FormClosingEventArgs e)
    {
        timer1.Stop();
        MT5Server.Instance.Send(new SetVisualModeMessage(VisualModeState.DISABLED));
    }

    /// <summary>
    /// Reads the lines every 50 ms until the dialog closes; once no chart remains, the dialog
    /// closes as the lines can no longer be moved.
    /// </summary>
    private void timer1_Tick(object sender, EventArgs e)
    {
        MT5Server.Instance.Send(new GetVisualPricesMessage(sym));
        GetVisualPricesResponse resp = new GetVisualPricesResponse().Receive();

        if (resp.numOfCharts == 0)
        {
            Close();
            return;
        }

        LinesMoved(resp.apPrice, resp.slPrice, resp.tpPrice);
    }

    /// <summary>
    /// The first report from the charts enables Accept; a level the order does not have keeps its
    /// value.
    /// </summary>
    public void LinesMoved(int ap, int sl, int tp)
    {
        acceptBtn.Enabled = true;

        if (!order.IsMarket && ap > 0)
            apLine = ap;
        if (order.stopLoss > 0 && sl > 0)
            slLine = sl;
        if (order.takeProfit > 0 && tp > 0)
            tpLine = tp;

        UpdateLabels();
    }

    private void UpdateLabels()
    {
        apInfoLbl.Text = order.IsMarket ? "" : "Entry:  " + sym.PriceAsString(apLine);
        slInfoLbl.Text = slLine > 0 ? "SL:  " + LevelString(slLine) : "";
        tpInfoLbl.Text = tpLine > 0 ? "TP:  " + LevelString(tpLine) : "";
        errorLbl.Text = "";

        try
        {
            if (order.IsMarket)
                sim.CheckMarket(order.type, slLine, tpLine, 0, order.symbolId, order);
            else
                sim.CheckPending(order.type, apLine, slLine, tpLine, order.symbolId, order);
        }
        catch (Exception ex)
        {
            errorLbl.Text = ex.Message;
        }
    }

    /// <summary>
    /// Price with its distance from the entry, positive on the profit side, in pips and money.
    /// </summary>
    private string LevelString(int price)
    {
        int dist = order.IsLong ? price - apLine : apLine - price;
        return sym.PriceAsString(price) + "  (" + sym.PointsToPipsString(dist) + " pips,  " + Utils.MoneyToStr(order.PointDistanceMoneyValue(dist)) + " " + sim.settings.accountCurrency + ")";
    }

    private void acceptBtn_Click(object sender, EventArgs e)
    {
        try
        {
            if (order.IsMarket)
                sim.ModifyMarketOrder(order, slLine, tpLine);
            else
                sim.ModifyPendingOrder(order, apLine, slLine, tpLine);

            DialogResult = DialogResult.OK;
            Close();
        }
        catch (Exception ex)
        {
            Utils.ShowWarningMessage(this, ex.Message);
        }
    }

    private void cancelBtn_Click(object sender, EventArgs e)
    {
        Close();
    }
}
