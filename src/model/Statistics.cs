/*
 * Accumulates trading report figures from the simulation singleton's account and closed orders.
 * Each Update call refreshes the balance peak and three drawdown measures from the current equity.
 * Update then processes only the closed orders appended since the last call, using nClosedTrades
 * as a cursor into closedMarketOrders, so that list must only grow by appending. All running
 * totals and streak state are JSON fields, so a restored instance resumes counting where it
 * stopped.
 */
using ForexSimulatorMT5.io;
using System.Text.Json.Serialization;

namespace ForexSimulatorMT5.model
{
    public class Statistics
    {
        [JsonInclude] public double sumProfits;
        [JsonInclude] public double sumLosses;
        /// <summary>
        /// The sign of curConsecutivePL decides whether the next trade extends the current streak.
        /// A break-even trade resets both of these fields to zero.
        /// </summary>
        [JsonInclude] public int curConsecutiveTrades;
        [JsonInclude] public double curConsecutivePL;
        [JsonInclude] public int nWinningSeries;   // number of winning streaks started so far
        [JsonInclude] public int nLosingSeries;    // number of losing streaks started so far

        /// <summary>
        /// Starts at 0 on a new instance, so the first Update raises it to the current balance.
        /// </summary>
        [JsonInclude] public double maxBalance;
        /// <summary>
        /// Stored as zero or a negative number. For example, an initial balance of 10000 with
        /// equity at 9500 gives -500, which is -5%.
        /// </summary>
        [JsonInclude] public double absoluteDrawdown;
        [JsonInclude] public double absoluteDrawdownPercent;
        /// <summary>
        /// Equity measured against the peak closed balance, also stored as zero or negative.
        /// </summary>
        [JsonInclude] public double maxMoneyDrawdown;
        [JsonInclude] public double maxMoneyDrawdownPercent;
        /// <summary>
        /// Tracked separately from the money drawdown, so the worst percent and the worst money
        /// amount can come from different moments. maxRelativeDrawdownMoney records the money
        /// drawdown at the moment the worst percent was reached.
        /// </summary>
        [JsonInclude] public double maxRelativeDrawdown;
        [JsonInclude] public double maxRelativeDrawdownMoney;
        [JsonInclude] public double grossProfit;
        /// <summary>
        /// Sum of losing trades, kept negative.
        /// </summary>
        [JsonInclude] public double grossLoss;
        [JsonInclude] public double profitFactor;
        [JsonInclude] public double recoveryFactor;
        [JsonInclude] public double expectedPayoff;
        /// <summary>
        /// Number of closed orders already processed, and the index where the next Update resumes.
        /// </summary>
        [JsonInclude] public int nClosedTrades;
        [JsonInclude] public int longTrades;
        [JsonInclude] public int shortTrades;
        [JsonInclude] public int longTradesWon;
        [JsonInclude] public int shortTradesWon;
        [JsonInclude] public int profitTrades; // SUCCESS / FAIL
        [JsonInclude] public int lossTrades; // not including zero profitLoss trades
        [JsonInclude] public double largestProfitTrade;
        /// <summary>
        /// Kept negative, and only lowered by a loss trade.
        /// </summary>
        [JsonInclude] public double largestLossTrade;
        [JsonInclude] public double avgProfitTrade;
        [JsonInclude] public double avgLossTrade;
        [JsonInclude] public int maxConsecutiveNumberOfWins;
        [JsonInclude] public double maxConsecutiveNumberOfWins_Amount;     // profit of the longest winning streak
        [JsonInclude] public int maxConsecutiveNumberOfLosses;
        [JsonInclude] public double maxConsecutiveNumberOfLosses_Amount;   // loss of the longest losing streak
        [JsonInclude] public double maxConsecutiveProfit;
        [JsonInclude] public int maxConsecutiveProfit_Count;               // trades in the most profitable streak
        [JsonInclude] public double maxConsecutiveLoss;
        [JsonInclude] public int maxConsecutiveLoss_Count;                 // trades in the most losing streak
        [JsonInclude] public double averageConsecutiveWins;                // average length of a winning streak
        [JsonInclude] public double averageConsecutiveLosses;              // average length of a losing streak

        // https://www.mql5.com/en/articles/217#!tab=article

        public Statistics() { }

        /// <summary>
        /// each trade appended to closedMarketOrders is updated in Simulation class
        /// </summary>
        public void Update()
        {
            Simulation sim = Simulation.Instance;
            Account account = sim.account;

            if (account.balance > maxBalance)
                maxBalance = account.balance;

            double curABSDrawdown = Utils.FastRoundToTwoDigits(account.equity - account.initialBalance);
            if (curABSDrawdown < absoluteDrawdown)
            {
                absoluteDrawdown = curABSDrawdown;
                absoluteDrawdownPercent = (absoluteDrawdown / account.initialBalance) * 100.0;
            }
            // For example, with maxBalance 12000 and equity 11400, the result is -600 and -5%.
            double curMoneyDrawdown = Utils.FastRoundToTwoDigits(account.equity - maxBalance);
            if (curMoneyDrawdown < maxMoneyDrawdown)
            {
                maxMoneyDrawdown = curMoneyDrawdown;
                maxMoneyDrawdownPercent = (maxMoneyDrawdown / maxBalance) * 100.0;
            }
            // Not rounded, unlike the money values above.
            double curRelDrawdown = ((account.equity - maxBalance) / maxBalance) * 100.0;
            if (curRelDrawdown < maxRelativeDrawdown)
            {
                maxRelativeDrawdown = curRelDrawdown;
                maxRelativeDrawdownMoney = curMoneyDrawdown;
            }
         
            // Skipped entirely when no trades have closed since the last call.
            if (sim.closedMarketOrders.Count > nClosedTrades)
            {
                int closedTradesCount = sim.closedMarketOrders.Count;

                for (int i = nClosedTrades;i < closedTradesCount; i++)
                {
                    Order order = sim.closedMarketOrders[i];
                    // Net of commission. For example, profitLoss 25.40 with commission 3.00 gives
                    // 22.40.
                    double realTradeProfit = Utils.FastRoundToTwoDigits(order.profitLoss - order.commission);

                    // Long and short counts include break-even trades, but a trade counts as won
                    // only when its net result is above zero.
                    if (order.IsLong)
                    {
                        longTrades++;
                        if (realTradeProfit > 0.0)
                            longTradesWon++;
                    }
                    else
                    {
                        shortTrades++;
                        if (realTradeProfit > 0.0)
                            shortTradesWon++;
                    }

                    // Results within ±0.0001 are treated as break-even and count toward neither
                    // the profit nor the loss totals.
                    if (realTradeProfit > 0.0001)
                    {
                        // profit trade
                        grossProfit = Math.Round(grossProfit + realTradeProfit, 2);
                        sumProfits = Math.Round(sumProfits + realTradeProfit, 2);
                        profitTrades += 1;
                        avgProfitTrade = Math.Round(sumProfits / profitTrades, 2);

                        if (realTradeProfit > largestProfitTrade)
                            largestProfitTrade = realTradeProfit;

                        // A winning streak continues only while the running P/L is positive. After
                        // a loss or a break-even trade, a new winning series begins.
                        if (curConsecutivePL > 0.0001)
                        {
                            curConsecutivePL = Math.Round(curConsecutivePL + realTradeProfit, 2);
                            curConsecutiveTrades += 1;
                        }
                        else
                        {
                            curConsecutivePL = realTradeProfit;
                            curConsecutiveTrades = 1;
                            nWinningSeries += 1;
                        }

                        // For example, a loss followed by wins of 10 and 20 leaves the streak at 2
                        // trades and 30.00.
                        if (curConsecutiveTrades > maxConsecutiveNumberOfWins)
                        {
                            maxConsecutiveNumberOfWins = curConsecutiveTrades;
                            maxConsecutiveNumberOfWins_Amount = curConsecutivePL;
                        }
                        if (curConsecutivePL > maxConsecutiveProfit)
                        {
                            maxConsecutiveProfit = curConsecutivePL;
                            maxConsecutiveProfit_Count = curConsecutiveTrades;
                        }
                        // Average length of a winning streak. For example, 6 profit trades over 3
                        // winning series gives 2.00.
                        averageConsecutiveWins = Math.Round((double)profitTrades / nWinningSeries, 2);
                    }
                    else if(realTradeProfit < -0.0001)
                    {
                        // loss trade
                        grossLoss = Math.Round(grossLoss + realTradeProfit, 2);
                        sumLosses = Math.Round(sumLosses + realTradeProfit, 2);
                        lossTrades += 1;
                        avgLossTrade = Math.Round(sumLosses / lossTrades, 2);

                        if (realTradeProfit < largestLossTrade)
                            largestLossTrade = realTradeProfit;

                        // Mirrors the winning branch: the streak continues only while the running
                        // P/L is negative.
                        if (curConsecutivePL < -0.0001)
                        {
                            curConsecutivePL = Math.Round(curConsecutivePL + realTradeProfit, 2);
                            curConsecutiveTrades += 1;
                        }
                        else
                        {
                            curConsecutivePL = realTradeProfit;
                            curConsecutiveTrades = 1;
                            nLosingSeries += 1;
                        }

                        if (curConsecutiveTrades > maxConsecutiveNumberOfLosses)
                        {
                            maxConsecutiveNumberOfLosses = curConsecutiveTrades;
                            maxConsecutiveNumberOfLosses_Amount = curConsecutivePL;
                        }
                        // maxConsecutiveLoss is kept negative, so "less than" means a larger loss.
                        if (curConsecutivePL < maxConsecutiveLoss)
                        {
                            maxConsecutiveLoss = curConsecutivePL;
                            maxConsecutiveLoss_Count = curConsecutiveTrades;
                        }
                        // For example, 4 loss trades over 2 losing series gives 2.00.
                        averageConsecutiveLosses = Math.Round((double)lossTrades / nLosingSeries, 2);

                    }
                    else
                    {
                        // break even trade
                        
                        curConsecutivePL = 0.0;
                        // After this reset, the next trade of either sign starts a new series.
                        curConsecutiveTrades = 0;
                       
                    }

                    // update results
                    profitFactor = grossLoss > -0.01 ? 0.0 : Math.Abs(grossProfit / grossLoss);
                    // Divides by all closed trades, including break-evens. For example, sums of
                    // 300 and -150 over 10 trades give 15.00.
                    expectedPayoff = Math.Round((sumProfits + sumLosses) / closedTradesCount, 2);
                }

                // Advancing the cursor prevents these trades from being counted again on the next
                // call.
                nClosedTrades = closedTradesCount;
            }

            // Net profit of closed trades over the largest money drawdown (stored negative).
            recoveryFactor = maxMoneyDrawdown > -0.01 ? 0.0 : Math.Round((grossProfit + grossLoss) / -maxMoneyDrawdown, 2);
        }


    }
}
