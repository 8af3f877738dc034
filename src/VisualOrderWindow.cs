/*
 * Lets the user place a market or pending order by dragging price lines on the MT5 charts. Load
 * sends a visual-mode message over the pipe naming which lines (entry, SL, TP) to show and their
 * start prices. A 50 ms timer then polls the line prices and passes them to LinesMoved, which
 * stores them and calls UpdateLabels to recompute lots, validate and show pips, money and ratios.
 * Accept opens or places the order through the simulation and keeps the SL/TP checkbox states as
 * static defaults for the next window. FormClosing stops the timer and turns visual mode off.
 */
using System;
using System.Windows.Forms;

namespace ForexSimulatorMT5;

public partial class VisualOrderWindow : MyFormBase
{
    /// <summary>
    /// Static, so the checkbox states from the last accepted order carry over to the next window;
    /// LoadUserSettings and SaveUserSettings persist them.
    /// </summary>
    public static bool DEFAULT_SL_CHECKED = true;
    public static bool DEFAULT_TP_CHECKED = true;

    private model.OrderType orderType;
    private TRADE_SIZE_MODE sizeMode;
    private decimal sizeValue;

    private model.Simulation sim;
    private model.Symbol sym;

    /// <summary>
    /// Prices in integer points, the same unit as the symbol's ticks. slLine and tpLine keep their
    /// last value while their box is unchecked, so re-checking a box restores the earlier line
    /// position.
    /// </summary>
    private int apLine;
    private int slLine;
    private int tpLine;

    /// <summary>
    /// Stays null after Cancel or a failed Accept; NewOrder exposes it.
    /// </summary>
    private model.Order newOrder;

    public VisualOrderWindow(model.OrderType ordType, model.Symbol sym, TRADE_SIZE_MODE szMode, decimal szValue)
    {
        this.sym = sym;
        orderType = ordType;
        sizeMode = szMode;
        sizeValue = szValue;

        sim = model.Simulation.Instance;

        // InitializeComponent must come first, because Initialize writes to the labels and
        // checkboxes it creates.
        InitializeComponent();
        Initialize();
    }

    private void Initialize()
    {
        // Defaults come from the last tick plus the global pip distances; a market order's entry
        // is the current Ask for BUY and the current Bid for SELL.
        apLine = DefaultApPrice();
        slLine = DefaultSlPrice();
        tpLine = DefaultTpPrice();

        this.Text = "Visual " + model.Order.TypeToString(orderType);
        // For PERCENT_RISK, a balance of 10000 with sizeValue 2 shows "2% (200.00 ...)". For
        // FIXED_LOTS, sizeValue is in lots and is passed to LotsToStr as hundredths, so 0.5
        // becomes 50.
        switch (sizeMode)
        {
            case TRADE_SIZE_MODE.FIXED_LOTS:
                orderLbl.Text = "Size: " + Utils.LotsToStr((int)(100M * sizeValue)) + " lots";
                break;
            case TRADE_SIZE_MODE.PERCENT_RISK:
                var riskMoney = Math.Round(sim.account.balance * (double)sizeValue * 0.01, 2);
                orderLbl.Text = "Max. Risk: " + Utils.MoneyToStr((double)sizeValue) + "% (" + Utils.MoneyToStr(riskMoney) + " " + sim.settings.accountCurrency + ")";
                break;
            case TRADE_SIZE_MODE.MONEY_RISK:
                orderLbl.Text = "Max. Risk: " + Utils.MoneyToStr((double)sizeValue) + " " + sim.settings.accountCurrency;
                break;
        }

        // Changing Checked raises CheckedChanged, whose handlers send the visual mode to the
        // charts and start the timer.
        slBox.Checked = DEFAULT_SL_CHECKED;
        tpBox.Checked = DEFAULT_TP_CHECKED;
        // Accept stays disabled until the first poll reaches LinesMoved, so an order is never
        // built from the defaults alone.
        acceptBtn.Enabled = false;
        this.ActiveControl = acceptBtn;

        // Risk-based sizing needs an SL distance to compute lots, so SL is forced on and locked.
        if (sizeMode == TRADE_SIZE_MODE.MONEY_RISK || sizeMode == TRADE_SIZE_MODE.PERCENT_RISK)
        {
            slBox.Enabled = false;
            slBox.Checked = true;
        }

        UpdateLabels();
    }


    public model.Order NewOrder { get { return newOrder; } }

    private void timer1_Tick(object sender, EventArgs e)
    {
        pipe.MT5Server.Instance.Send(new pipe.GetVisualPricesMessage(sym));
        pipe.GetVisualPricesResponse resp = new pipe.GetVisualPricesResponse();
        resp.Receive();

        // No chart answered, so there are no lines to follow and the window closes itself;
        // FormClosing then disables visual mode.
        if (resp.numOfCharts == 0)
        {
            this.Close();
            return;
        }

        // Unchecked SL/TP values from the response are ignored inside LinesMoved.
        LinesMoved(resp.apPrice, resp.slPrice, resp.tpPrice);
    }


    private void VisualOrderWindow_Load(object sender, EventArgs e)
    {
        this.FormBorderStyle = FormBorderStyle.FixedSingle;

        StartVisualModeOnCharts();
    }

    private void VisualOrderWindow_FormClosing(object sender, FormClosingEventArgs e)
    {
        StopVisualModeOnCharts();
    }

    /// <summary>
    /// Called again on every checkbox change, so the charts show or hide the SL and TP lines; it
    /// also (re)starts the polling timer.
    /// </summary>
    private void StartVisualModeOnCharts()
    {
        // A zero price goes with a line that is NONE; market orders have no entry line.
        pipe.MT5Server.Instance.Send(new pipe.SetVisualModeMessage(
            new pipe.VisualModeState(
                sym.symbol,
                slBox.Checked ? pipe.VISUAL_MODE.NEW_ORDER : pipe.VISUAL_MODE.NONE,
                tpBox.Checked ? pipe.VISUAL_MODE.NEW_ORDER : pipe.VISUAL_MODE.NONE,
                IsMarket() ? pipe.VISUAL_MODE.NONE : pipe.VISUAL_MODE.NEW_ORDER,
                slBox.Checked ? slLine : 0,
                tpBox.Checked ? tpLine : 0,
                IsMarket() ? 0 : apLine)));

        timer1.Start();
    }

    private void StopVisualModeOnCharts()
    {
        // The timer is stopped first so that no poll runs after visual mode is disabled.
        timer1.Stop();

        pipe.MT5Server.Instance.Send(new pipe.SetVisualModeMessage(pipe.VisualModeState.DISABLED));
    }


    /// <summary>
    /// Pending orders are set a fixed number of pips from the current price on the side their type
    /// needs. For example, BUYLIMIT with Ask 110000, pipSizePts 10 and distance 20 gives 109800.
    /// </summary>
    private int DefaultApPrice()
    {
        if (IsMarket())
            return orderType == model.OrderType.BUY ? sym.LastTick.Ask : sym.LastTick.Bid;
        else
        {
            var pip = sym.pipSizePts;
            var distance = model.GlobalSettings.Instance.DefaultPendingDistance;
            switch (orderType)
            {
                case model.OrderType.BUYLIMIT: return sym.LastTick.Ask - distance * pip;
                case model.OrderType.BUYSTOP: return sym.LastTick.Ask + distance * pip;
                case model.OrderType.SELLLIMIT: return sym.LastTick.Bid + distance * pip;
                case model.OrderType.SELLSTOP: return sym.LastTick.Bid - distance * pip;
                default: return sym.LastTick.Bid;
            }
        }
    }

    private int DefaultSlPrice()
    {
        // SL is placed below the entry for long orders and above it for short orders;
        // DefaultTpPrice mirrors this.
        return DefaultApPrice() + (IsLong() ? -1 : 1) * model.GlobalSettings.Instance.DefaultSlDistance * sym.pipSizePts;
    }

    private int DefaultTpPrice()
    {
        return DefaultApPrice() + (IsLong() ? 1 : -1) * model.GlobalSettings.Instance.DefaultTpDistance * sym.pipSizePts;
    }


    private void acceptBtn_Click(object sender, EventArgs e)
    {
        try
        {
            // A zero SL or TP means the order gets none.
            int sl = slBox.Checked ? slLine : 0, tp = tpBox.Checked ? tpLine : 0;
            int lots;


            if (IsMarket())
            {
                // Market lots are sized against the live Ask/Bid instead of apLine. slLine is used
                // whether or not its box is checked; the risk modes, where it matters, always keep
                // SL checked.
                lots = GetLots(slLine, orderType == model.OrderType.BUY ? sym.LastTick.Ask : sym.LastTick.Bid);
                newOrder = sim.OpenMarketOrder(orderType, lots, sl, tp, sym.symbolId);
            }
            else
            {
                lots = GetLots(slLine, apLine);
                newOrder = sim.PlacePendingOrder(orderType, apLine, lots, sl, tp, sym.symbolId);
            }

            // The defaults are saved only after the order succeeds; a simulation exception shows a
            // warning and leaves the window open.
            DEFAULT_SL_CHECKED = slBox.Checked;
            DEFAULT_TP_CHECKED = tpBox.Checked;

            this.Close();
        }
        catch (Exception ex)
        {
            Utils.ShowWarningMessage(this, ex.Message);
        }
    }

    private void cancelBtn_Click(object sender, EventArgs e)
    {
        newOrder = null;
        this.Close();
    }

    private void slBox_CheckedChanged(object sender, EventArgs e)
    {
        StartVisualModeOnCharts();
        UpdateLabels();
    }

    private void tpBox_CheckedChanged(object sender, EventArgs e)
    {
        StartVisualModeOnCharts();
        UpdateLabels();
    }



    /// <summary>
    /// Runs on every timer tick. The entry line is always taken; SL and TP are taken only while
    /// their box is checked.
    /// </summary>
    public void LinesMoved(int ap, int sl, int tp)
    {
        acceptBtn.Enabled = true;

        apLine = ap;
        if (slBox.Checked)
            slLine = sl;
        if (tpBox.Checked)
            tpLine = tp;

        UpdateLabels();
    }

    /// <summary>
    /// Redraws all info labels from the current lines. A market order is priced at the live
    /// Ask/Bid. A non-positive lot count stops here with an error. The Check calls throw the
    /// exceptions caught at the end; ShowErrorInfo then blanks the other labels.
    /// </summary>
    private void UpdateLabels()
    {
        int apPrice = apLine;
        int slPrice = slBox.Checked ? slLine : 0, tpPrice = tpBox.Checked ? tpLine : 0;

        if (IsMarket())
        {
            apPrice = orderType == model.OrderType.BUY ? sym.LastTick.Ask : sym.LastTick.Bid;
        }

        var lots = GetLots(slPrice, apPrice);
        if (lots <= 0)
        {
            ShowErrorInfo("Risk too low or SL too far.");
            return;
        }

        try
        {
            if (IsMarket())
                sim.CheckMarket(orderType, slPrice, tpPrice, 0, sym.symbolId);
            else
                sim.CheckPending(orderType, apPrice, slPrice, tpPrice, sym.symbolId);


            if (!IsMarket())
            {
                // The distance in pips from the current Ask (long) or Bid (short) to the pending
                // entry.
                apInfoLbl.Text = "Entry:      " + sym.PriceAsString(apPrice) + "  (" + sym.PointsToPipsString(Math.Abs(apPrice - (IsLong() ? sym.LastTick.Ask : sym.LastTick.Bid))) + " pips)";
            }
            else apInfoLbl.Text = "";


            if (slBox.Checked)
                slInfoLbl.Text = sym.PriceAsString(slPrice) + "  (" + sym.PointsToPipsString(Dist(slPrice, apPrice)) + " pips,  " + Utils.MoneyToStr(PointDistanceMoneyValueForSlTp(Dist(slPrice, apPrice), lots)) + " " + sim.settings.accountCurrency + ")";
            else
                slInfoLbl.Text = "";


            if (tpBox.Checked)
                tpInfoLbl.Text = sym.PriceAsString(tpPrice) + "  (" + sym.PointsToPipsString(Dist(tpPrice, apPrice)) + " pips,  " + Utils.MoneyToStr(PointDistanceMoneyValueForSlTp(Dist(tpPrice, apPrice), lots)) + " " + sim.settings.accountCurrency + ")";
            else
                tpInfoLbl.Text = "";


            // Ratios are shown only when TP lies on the profit side and SL on the loss side. For
            // example, a TP 300 points away and an SL 100 points away give reward 3.00 and risk
            // 0.33.
            if (slBox.Checked && tpBox.Checked && Dist(tpPrice, apPrice) > 0 && Dist(slPrice, apPrice) < 0)
            {
                rewardLbl.Text = ((double)Dist(tpPrice, apPrice) / -Dist(slPrice, apPrice)).ToString("N2", model.GlobalSettings.Instance.cultureInfo);
                riskLbl.Text = ((double)(-Dist(slPrice, apPrice)) / Dist(tpPrice, apPrice)).ToString("N2", model.GlobalSettings.Instance.cultureInfo);
            }
            else
            {
                riskLbl.Text = "";
                rewardLbl.Text = "";
            }
        }
        catch (exception.PendingTooCloseException)
        {
            ShowErrorInfo("Invalid entry price.");
        }
        catch (exception.TpTooCloseException)
        {
            ShowErrorInfo("Invalid TP");
        }
        catch (exception.SlTooCloseException)
        {
            ShowErrorInfo("Invalid SL");
        }
    }


    /// <summary>
    /// lots are in hundredths, so 50 (0.50 lots) times 0.01 gives 0.5 × PointValue × points,
    /// rounded to cents. The sign follows points, so an SL distance yields a negative amount.
    /// </summary>
    private double PointDistanceMoneyValueForSlTp(int points, int lots)
    {
        return Math.Round(lots * 0.01 * sym.PointValue() * points, 2);
    }

    /// <summary>
    /// Returns a signed distance that is positive in the order's profit direction: up for long
    /// orders, down for short ones.
    /// </summary>
    private int Dist(int ln, int open)
    {
        if (IsLong())
            return ln - open;
        else
            return open - ln;
    }

    private void ShowErrorInfo(string txt)
    {
        slInfoLbl.Text = "";
        tpInfoLbl.Text = "";
        riskLbl.Text = "";
        rewardLbl.Text = "";
        apInfoLbl.Text = txt;
    }


    private bool IsMarket()
    {
        return orderType == model.OrderType.BUY || orderType == model.OrderType.SELL;
    }

    private bool IsLong()
    {
        return orderType == model.OrderType.BUY || orderType == model.OrderType.BUYLIMIT || orderType == model.OrderType.BUYSTOP;
    }

    /// <summary>
    /// Returns lots in hundredths. The risk modes size the position from the absolute distance
    /// between the SL and the base price. An unmatched mode gives 0, which UpdateLabels reports as
    /// an error.
    /// </summary>
    private int GetLots(int slPrice, int basePrice)
    {
        switch (sizeMode)
        {
            case TRADE_SIZE_MODE.FIXED_LOTS:
                return (int)(sizeValue * 100M);
            case TRADE_SIZE_MODE.PERCENT_RISK:
                return sym.CalcLotsForRiskedMoney(Math.Abs(slPrice - basePrice), Math.Round(sim.account.balance * (double)sizeValue * 0.01, 2));
            case TRADE_SIZE_MODE.MONEY_RISK:
                return sym.CalcLotsForRiskedMoney(Math.Abs(slPrice - basePrice), (double)sizeValue);
        }

        return 0;
    }


    public static void LoadUserSettings(model.VisualOrderWinUserSettings userSettings)
    {
        DEFAULT_SL_CHECKED = userSettings.defaultSlChecked;
        DEFAULT_TP_CHECKED = userSettings.defaultTpChecked;
    }

    public static model.VisualOrderWinUserSettings SaveUserSettings()
    {
        return new model.VisualOrderWinUserSettings()
        {
            defaultSlChecked = DEFAULT_SL_CHECKED,
            defaultTpChecked = DEFAULT_TP_CHECKED
        };
    }
}
