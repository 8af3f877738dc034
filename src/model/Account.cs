using System.Text.Json.Serialization;

namespace ForexSimulatorMT5.model
{
    /*
	 * Class representing a trading simulation trading account
	 */
    public class Account
    {
        /// <summary>
        /// These defaults of 10000 apply when a field is missing from JSON, since deserialization
        /// uses the parameterless constructor.
        /// </summary>
        [JsonInclude]
        public double initialBalance = 10000.0;     // initial account balance
        [JsonInclude]
        public double balance = 10000.0;            // current account balance
        [JsonInclude]
        public double equity = 10000.0;             // suppose that all open positions are closed at market
        [JsonInclude]
        public double freeMargin = 10000.0;         // equity - used margin
        [JsonInclude]
        public double profit;                       // current profit/loss on all open positions
        [JsonInclude]
        public double usedMargin;                   // sum of all lot size * symbol.BASECUR_RATE_FOR_ACC_CUR * symbol.marginRequirement
        [JsonInclude]
        public double paidCommissions;              // all commissions paid on all closed and open positions combined
                                                    // not needed to compute anything


        // Initialize zero account for JSON deserialization purposes
        public Account()
        { }

        // Initialize all balance, equity etc. equal to given value
        public Account(double startingBalance)
        {
            this.initialBalance = startingBalance;
            this.balance = startingBalance;
            this.equity = startingBalance;
            this.freeMargin = startingBalance;
            this.profit = 0.0;
            this.usedMargin = 0.0;
            this.paidCommissions = 0.0;   // sum of all symbol.commission
        }

        // Add profitLoss and remove commission from balance. This happens after closing a position.
        /// <summary>
        /// Commission is subtracted from balance and accumulated; both results are rounded to cents.
        /// </summary>
        public void UpdateBalance(double profitLoss, double commission)
        {
            // Rounded to cents after every change so errors don't accumulate. For example, 10000 +
            // 25.5 − 3.2 gives 10022.3.
            paidCommissions = Utils.FastRoundToTwoDigits(paidCommissions + commission);
            balance = Utils.FastRoundToTwoDigits(balance + profitLoss - commission);
        }


        // Gets equity to used margin ratio or max value if unavailable
        public double MarginRatio()
        {
            // Used margin below 0.001 counts as no open margin. Returning MaxValue avoids dividing
            // by zero and keeps the margin warning off.
            if (usedMargin < 0.001)
                return double.MaxValue;
            else
                return equity / usedMargin;
        }

        // Have we entered margin call state? (according to setting)
        public bool IsMarginWarning()
        {
            // The setting is a percent. 100 becomes 1.0, so the warning starts once equity is no
            // more than used margin.
            return MarginRatio() <= Simulation.Instance.settings.marginWarningLevel * 0.01;
        }

        // Have we ran out of money?
        public bool IsBankrupt()
        {
            // Zero equity already counts as bankrupt.
            return equity <= 0.0;
        }

        // Recalculate equity with respect to open positions. Should be called before each tick or order.
        public void Update()
        {
            double totalPl = 0.0;
            double totalComm = 0.0;
            Simulation sim = Simulation.Instance;

            // Calculate the margin required
            int[] buyLots = new int[sim.symbols.Count];
            // Indexed by symbolId, so each order's symbolId must be a valid index into
            // sim.symbols.
            int[] sellLots = new int[sim.symbols.Count];
            double finalMargin = 0.0;

            // Recalculate open position P/L and lots in each symbol
            foreach (Order order in sim.marketOrders)
            {
                // Open commissions are summed separately and subtracted from profit below.
                totalPl += order.profitLoss;
                totalComm += order.commission;

                // Just implement naive netting, regardless of how MT5 actually does it
                if (order.IsLong)
                    buyLots[order.symbolId] += order.lots;
                else
                    sellLots[order.symbolId] += order.lots;
            }

            // Take into account possibly different margin required to use for each symbol
            for (int i = 0; i < buyLots.Length; ++i)
            {
                // Only the larger side needs margin. 3 lots bought and 2 sold on one symbol need
                // margin for 3.
                int maxLots = (buyLots[i] > sellLots[i]) ? buyLots[i] : sellLots[i];
                finalMargin += sim.symbols[i].CalcMarginRequirement(maxLots);
            }

            // Recalculate equity based on calculated sum of current open positions P/L
            profit = Utils.FastRoundToTwoDigits(totalPl - totalComm);
            // Equity includes open profit net of commissions, while balance changes only when
            // positions close.
            equity = Utils.FastRoundToTwoDigits(balance + profit);
            usedMargin = Utils.FastRoundToTwoDigits(finalMargin);       // used margin
            // This can go negative when used margin exceeds equity.
            freeMargin = Utils.FastRoundToTwoDigits(equity - usedMargin);   // available margin for new trades
        }

        // Return the margin ratio as string (formatted with respect to current language)
        [JsonIgnore]
        public string MarginRatioStr
        {
            get
            {
                // No open margin shows as 0.00%, not the MaxValue that MarginRatio returns.
                if (usedMargin < 0.001)
                    return "0.00" + "%";
                else
                    return (equity / usedMargin * 100.0).ToString("0.00", GlobalSettings.Instance.cultureInfo) + "%";
            }
        }
    }
}
