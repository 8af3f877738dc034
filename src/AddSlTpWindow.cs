using System;
using System.Windows.Forms;
using ForexSimulatorMT5.model;
using ForexSimulatorMT5.pipe;

namespace ForexSimulatorMT5;

/// <summary>
/// Adds a stop loss (isSL) or a take profit to an order that has none. The price is typed in or,
/// while a chart of the symbol is open, set by moving the line the terminal shows in ADD mode.
/// Accept keeps the other level (and a pending order's entry) as they are; a price Simulation
/// refuses keeps the dialog open with the reason.
/// </summary>
public partial class AddSlTpWindow : MyFormBase
{
    private MainWindow mainWindow;
    private Order order;
    private bool isSL;
    private Simulation sim;
    private Symbol sym;

    /// <summary>
    /// True while the lines are shown on the terminal's charts.
    /// </summary>
    private bool visual;
    private int linePrice;

    public AddSlTpWindow(MainWindow mainWin, Order order, bool isSL)
    {
        mainWindow = mainWin;
        this.order = order;
        this.isSL = isSL;
        sim = Simulation.Instance;
        sym = order.GetSymbol();

        InitializeComponent();

        Text = isSL ? "Add Stop Loss" : "Add Take Profit";
        priceLbl.Text = isSL ? "Stop Loss:" : "Take Profit:";
        orderLbl.Text = "#" + order.ticket + "  " + order.TypeStr + " " + order.LotsStr + " " + sym.symbol + " at " + sym.PriceAsString(order.openPrice);

        priceBox.DecimalPlaces = sym.digits;
        priceBox.Increment = sym.ToDecimal(1);
        linePrice = DefaultPrice();
        priceBox.Value = sym.ToDecimal(linePrice);
        UpdateLabels();
    }

    /// <summary>
    /// The default level lies the default SL or TP distance away from the price the order would
    /// close at now (market) or from its entry (pending), on the side the level belongs.
    /// </summary>
    private int DefaultPrice()
    {
        int basePrice = order.IsMarket ? order.closePrice : order.openPrice;
        int pips = isSL ? -GlobalSettings.Instance.DefaultSlDistance : GlobalSettings.Instance.DefaultTpDistance;
        return basePrice + (order.IsLong ? 1 : -1) * pips * sym.pipSizePts;
    }

    private int Price => sym.PriceToInt(priceBox.Value);

    private void AddSlTpWindow_Load(object sender, EventArgs e)
    {
        // Without a chart of the symbol the price can only be typed in.
        visual = mainWindow.CheckIfAnyChartOpen(sym);
        if (visual)
        {
            SendVisualMode();
            timer1.Start();
        }
        else
            label1.Text = "(Type the price)";
    }

    private void AddSlTpWindow_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (visual)
        {
            timer1.Stop();
            MT5Server.Instance.Send(new SetVisualModeMessage(VisualModeState.DISABLED));
        }
    }

    private void SendVisualMode()
    {
        MT5Server.Instance.Send(new SetVisualModeMessage(new VisualModeState(
            sym.symbol,
            isSL ? VISUAL_MODE.ADD : VISUAL_MODE.NONE,
            isSL ? VISUAL_MODE.NONE : VISUAL_MODE.ADD,
            VISUAL_MODE.NONE,
            isSL ? linePrice : 0,
            isSL ? 0 : linePrice,
            0)));
    }

    /// <summary>
    /// Reads the line's price every 50 ms until the dialog closes; once no chart remains, the
    /// dialog closes as the line can no longer be moved.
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

        int price = isSL ? resp.slPrice : resp.tpPrice;
        if (price > 0 && price != linePrice)
        {
            linePrice = price;
            priceBox.Value = Math.Min(priceBox.Maximum, sym.ToDecimal(price));
        }
    }

    private void priceBox_ValueChanged(object sender, EventArgs e)
    {
        // A typed price moves the line too.
        if (visual && Price != linePrice)
        {
            linePrice = Price;
            SendVisualMode();
        }
        UpdateLabels();
    }

    private void UpdateLabels()
    {
        int price = Price;
        // Distance from the entry, positive on the profit side: -20.0 pips is an SL 20 pips away.
        int dist = order.IsLong ? price - order.openPrice : order.openPrice - price;
        infoLbl.ForeColor = System.Drawing.Color.Black;
        infoLbl.Text = sym.PointsToPipsString(dist) + " pips from entry,  " + Utils.MoneyToStr(order.PointDistanceMoneyValue(dist)) + " " + sim.settings.accountCurrency;

        try
        {
            Check(price);
        }
        catch (Exception ex)
        {
            infoLbl.ForeColor = System.Drawing.Color.Red;
            infoLbl.Text = ex.Message;
        }
    }

    private void Check(int price)
    {
        int sl = isSL ? price : order.stopLoss, tp = isSL ? order.takeProfit : price;
        if (order.IsMarket)
            sim.CheckMarket(order.type, sl, tp, 0, order.symbolId, order);
        else
            sim.CheckPending(order.type, order.openPrice, sl, tp, order.symbolId, order);
    }

    private void acceptBtn_Click(object sender, EventArgs e)
    {
        int sl = isSL ? Price : order.stopLoss, tp = isSL ? order.takeProfit : Price;
        try
        {
            if (order.IsMarket)
                sim.ModifyMarketOrder(order, sl, tp);
            else
                sim.ModifyPendingOrder(order, order.openPrice, sl, tp);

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
