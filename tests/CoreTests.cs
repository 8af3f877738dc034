/*
 * Exercises the simulator core end to end through its real classes. Shared TestData helpers write
 * tick files, and each test starts a fresh Simulation from them. Most tests build a short EURUSD
 * series with Run, step through it tick by tick with To, and check orders, account figures and
 * statistics against hand-worked point arithmetic. The last tests rebuild expected wire bytes with
 * a BinaryWriter, compare them with chart and rate messages, and exchange data with a terminal
 * over the pipe. GlobalSettings and MT5Server are shared instances, so tests that change them
 * restore them in finally blocks.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ForexSimulatorMT5.exception;
using ForexSimulatorMT5.io;
using ForexSimulatorMT5.model;
using ForexSimulatorMT5.pipe;
using ForexSimulatorMT5.userActions;
using static ForexSimulatorMT5.Tests.TestData;

namespace ForexSimulatorMT5.Tests;

/// <summary>
/// The core through its real classes: tick files, replay, orders, statistics, rewind, save/load.
/// EURUSD prices are points of 0.00001; one lot (100) moves 1.0 USD per point.
/// </summary>
public class CoreTests
{
    /// <summary>
    /// Short alias for the Monday 00:00 timestamp from TestData; every time in these tests is an
    /// offset from it.
    /// </summary>
    private static readonly long M = Monday;

    /// <summary>EURUSD ticks every 120 s from Monday 00:00 with the given bids (ask = bid + 10),
    /// started at 00:01, so the first tick is the current price.</summary>
    private static Simulation Run(SimulationSettings? settings, params int[] bids)
    {
        // Tick n of the series sits at M + 120·n, so three bids give ticks at M, M + 120 and M +
        // 240.
        WriteTicks("EURUSD", Series(M, 120, bids));
        // Callers that pass their own settings also build them with Settings(M + 60), so the start
        // time and the current tick stay the same.
        return Start(settings ?? Settings(M + 60), "EURUSD");
    }

    /// <summary>Runs forward through tick number n of Run's series.</summary>
    private static void To(Simulation sim, int n) => sim.RunForward(M + 120 * n + 1);

    [Fact]
    public void TickFile_WrittenByBuilder_ReadBackByDayInTimeZoneWithFixedSpread()
    {
        // Wednesday is two days on, which leaves Tuesday without ticks for the reader to step
        // over.
        long wed = M + 2 * Utils.DAY_SECONDS;
        int day = Utils.TimeToDayNumber(M);
        string path = WriteTicks("EURUSD", T(M + 10, 110000, 110013), T(M + 20, 110005, 110020), T(wed + 30, 110100, 110111));
        var h = TickFileHeader.ReadHeader(path);
        // The expected data end counts 24 bytes for the two Monday ticks and 12 for the Wednesday
        // one, plus 4 bytes for each of the two days.
        Assert.Equal((day, day + 2, TickFileHeader.HEADER_SIZE + 4 + 24 + 4 + 12L), (h.firstDay, h.lastDay, h.dataEnd));
        Assert.Equal(h.dataEnd, new FileInfo(path).Length);

        // a day at or before the last one replaces it (and what follows)
        var builder = new TickFileBuilder(path, 5);
        builder.OpenForUpdate();
        // Adding Wednesday again drops the tick at wed + 30, so the reader later finds only the
        // one at wed + 40.
        builder.AddDay(DayBytes(new[] { T(wed + 40, 110200, 110210) }), day + 2);
        builder.Close();

        var settings = Settings(M);
        settings.timeZone = TIME_ZONE.NEW_YORK; // UTC+2 in January
        var sym = Preset(settings, "EURUSD").symbols[0];
        // With a fixed spread the reader sets ask = bid + 5 points and ignores the stored ask: bid
        // 110000 gives ask 110005, not 110013.
        sym.spreadType = SPREAD_TYPE.FIXED;
        sym.fixedSpreadPoints = 5;
        var reader = new TickFileReader(sym);
        var t = reader.GetNext();
        // Utc keeps the stored second, while Time is shifted by the zone's 7200 s.
        Assert.Equal((M + 10, M + 10 + 7200, 110000, 110005, 0), (t.Utc, t.Time, t.Bid, t.Ask, t.SymbolId));
        // M + 7215 lies between the shifted times of the Monday ticks (M + 7210 and M + 7220) but
        // after both of them in UTC. The next tick being the second one shows that MoveToTime
        // works on the shifted time.
        reader.MoveToTime(M + 7215);
        Assert.Equal(110005, reader.GetNext().Bid);
        t = reader.GetNext(); // over the empty Tuesday
        Assert.Equal((wed + 40, 110200), (t.Utc, t.Bid));
        // Past the last tick of the file, GetNext returns null.
        Assert.Null(reader.GetNext());
    }

    [Fact]
    public void Replay_FeederMergesSymbolsInTimeOrder_SimulationRunsToTheEnd()
    {
        // EURUSD ticks fall at M, M + 120 and M + 240, and USDJPY ticks at M + 60, M + 180 and M +
        // 300, so a time-ordered merge alternates between the symbols.
        WriteTicks("EURUSD", Series(M, 120, 110000, 110100, 110200));
        WriteTicks("USDJPY", Series(M + 60, 120, 140000, 140100, 140200));
        var feeder = new TickFeeder(Preset(null, "EURUSD", "USDJPY").symbols);
        var got = new List<(int, long)>();
        Tick t;
        while ((t = feeder.NextTick()) != null)
            got.Add((t.SymbolId, t.Time));
        // the replay ends with the shorter file: USDJPY's tick after EURUSD's last never comes
        Assert.Equal(new[] { (0, M), (1, M + 60), (0, M + 120), (1, M + 180), (0, M + 240) }, got);

        // Starting at M + 100 makes the latest tick at or before the start current for each
        // symbol: EURUSD's at M and USDJPY's at M + 60.
        var sim = Start(Settings(M + 100), "EURUSD", "USDJPY");
        Assert.Equal((110000, 140000), (sim.symbols[0].LastTick.Bid, sim.symbols[1].LastTick.Bid));
        sim.RunForward(M + 200);
        Assert.Equal((M + 200, 110100, 140100), (sim.CurrentTime, sim.symbols[0].LastTick.Bid, sim.symbols[1].LastTick.Bid));
        sim.RunForward(long.MaxValue);
        // Running to the end leaves the state NO_MORE_TICKS, with the clock one second past the
        // last EURUSD tick.
        Assert.Equal((SIMULATION_STATE.NO_MORE_TICKS, M + 240 + 1), (sim.State, sim.CurrentTime));
    }

    [Fact]
    public void MarketOrders_OpenAtAskOrBid_CloseAtTheOther_PayCommission()
    {
        var settings = Settings(M + 60);
        settings.commissionPerLot = 7;
        var sim = Run(settings, 110000, 110100);
        // Volume is in hundredths of a lot: 100 is one lot and 50 half a lot. The zero SL and TP
        // leave both levels unset.
        var buy = sim.OpenMarketOrder(OrderType.BUY, 100, 0, 0, 0);
        var sell = sim.OpenMarketOrder(OrderType.SELL, 50, 0, 0, 0);
        Assert.Equal((1, 110010, 110000, 7.0), (buy.ticket, buy.openPrice, buy.closePrice, buy.commission));
        Assert.Equal((2, 110000, 110010, 3.5), (sell.ticket, sell.openPrice, sell.closePrice, sell.commission));
        // Right after opening, the buy's 10-point spread costs 10 USD and the half-lot sell's
        // costs 5 USD. Both commissions, 10.5 in total, are already deducted.
        Assert.Equal(10000 - 10 - 5 - 10.5, sim.account.equity);
        To(sim, 1);
        // At tick 1 (bid 110100, ask 110110) the buy is worth 110100 − 110010 = 90 and the sell
        // (110000 − 110110) · 0.5 = −55.
        Assert.Equal((90.0, -55.0), (buy.profitLoss, sell.profitLoss));
        sim.CloseMarketOrder(buy);
        sim.CloseMarketOrder(sell);
        // Closing moves both results into the balance; the commission is counted once, 10.5.
        Assert.Equal((10000 + 90 - 55 - 10.5, 10.5), (sim.account.balance, sim.account.paidCommissions));
        Assert.Equal(new[] { OperationType.OPEN_MARKET, OperationType.OPEN_MARKET, OperationType.CLOSE_MARKET, OperationType.CLOSE_MARKET },
            sim.operations.Select(o => o.opType).ToArray());
        Assert.Empty(sim.marketOrders);
        Assert.Throws<RiskException>(() => sim.OpenMarketOrder(OrderType.BUY, 0, 0, 0, 0));
    }

    [Fact]
    public void SlTp_CloseAtTheirOwnLevel_AndMustKeepTheStopLevel()
    {
        var sim = Run(null, 110000, 109950, 110200);
        // At the start bid is 110000 and ask 110010. A buy SL at the bid or a sell SL at the ask
        // is inside the stop level and refused, and so are take profits at those prices.
        Assert.Throws<SlTooCloseException>(() => sim.OpenMarketOrder(OrderType.BUY, 100, 110000, 0, 0));
        Assert.Throws<TpTooCloseException>(() => sim.OpenMarketOrder(OrderType.BUY, 100, 0, 110000, 0));
        Assert.Throws<SlTooCloseException>(() => sim.OpenMarketOrder(OrderType.SELL, 100, 110010, 0, 0));
        Assert.Throws<TpTooCloseException>(() => sim.OpenMarketOrder(OrderType.SELL, 100, 0, 110010, 0));
        // The buy opens at 110010 with SL 109960, the sell at 110000 with TP 109980, and the
        // second buy at 110010 with TP 110100.
        var buySl = sim.OpenMarketOrder(OrderType.BUY, 100, 109960, 0, 0);
        var sellTp = sim.OpenMarketOrder(OrderType.SELL, 100, 0, 109980, 0);
        var buyTp = sim.OpenMarketOrder(OrderType.BUY, 100, 0, 110100, 0);
        To(sim, 1); // bid 109950, ask 109960
        // Tick 1's bid of 109950 passes the buy SL, which closes at 109960 for −50. Its ask of
        // 109960 passes the sell TP, which closes at 109980 for +20.
        Assert.Equal((OperationType.SL, 109960, -50.0, M + 120), (buySl.closeOperationType, buySl.closePrice, buySl.profitLoss, buySl.closeTime));
        Assert.Equal((OperationType.TP, 109980, 20.0), (sellTp.closeOperationType, sellTp.closePrice, sellTp.profitLoss));
        // both carry the balance after all closes of their tick
        Assert.Equal((9970.0, 9970.0), (buySl.balance, sellTp.balance));
        To(sim, 2); // bid 110200: TP at 110100, not at the tick's price
        Assert.Equal((110100, 90.0), (buyTp.closePrice, buyTp.profitLoss));
        // 9970 + 90 from buyTp gives 10060, since the default settings charge no commission.
        Assert.Equal(10060, sim.account.balance);
        Assert.Empty(sim.marketOrders);
    }

    [Fact]
    public void PendingOrders_BuysTriggerOnAsk_SellsOnBid_AtTheirPrice()
    {
        var sim = Run(null, 110000, 109900, 110300);
        // Against bid 110000 and ask 110010, buy orders at the ask and sell orders at the bid are
        // too close, and a zero entry price is invalid.
        Assert.Throws<PendingTooCloseException>(() => sim.PlacePendingOrder(OrderType.BUYLIMIT, 110010, 100, 0, 0, 0));
        Assert.Throws<PendingTooCloseException>(() => sim.PlacePendingOrder(OrderType.BUYSTOP, 110010, 100, 0, 0, 0));
        Assert.Throws<PendingTooCloseException>(() => sim.PlacePendingOrder(OrderType.SELLLIMIT, 110000, 100, 0, 0, 0));
        Assert.Throws<PendingTooCloseException>(() => sim.PlacePendingOrder(OrderType.SELLSTOP, 110000, 100, 0, 0, 0));
        Assert.Throws<InvalidEntryPriceException>(() => sim.PlacePendingOrder(OrderType.BUYSTOP, 0, 100, 0, 0, 0));
        Assert.Throws<SlTooCloseException>(() => sim.PlacePendingOrder(OrderType.BUYSTOP, 110200, 100, 110200, 0, 0));
        var buyLimit = sim.PlacePendingOrder(OrderType.BUYLIMIT, 109920, 100, 109800, 0, 0);
        var sellStop = sim.PlacePendingOrder(OrderType.SELLSTOP, 109905, 100, 0, 0, 0);
        var buyStop = sim.PlacePendingOrder(OrderType.BUYSTOP, 110200, 100, 0, 0, 0);
        var sellLimit = sim.PlacePendingOrder(OrderType.SELLLIMIT, 110400, 100, 0, 0, 0);
        To(sim, 1); // bid 109900, ask 109910
        // Ask 109910 reaches the buy limit at 109920. The order becomes a BUY at its own price,
        // takes the tick's time and keeps its SL as initialSL.
        Assert.Equal((OrderType.BUY, 109920, M + 120, 109800), (buyLimit.type, buyLimit.openPrice, buyLimit.openTime, buyLimit.initialSL));
        // valued at the bid from the fill on
        Assert.Equal((109900, -20.0, 0.0), (buyLimit.closePrice, buyLimit.profitLoss, buyLimit.MFE));
        // The sell stop at 109905 fills because bid 109900 is at or below it, while the buy stop
        // at 110200 waits.
        Assert.Equal((OrderType.SELL, 109905), (sellStop.type, sellStop.openPrice));
        Assert.Equal(OrderType.BUYSTOP, buyStop.type);
        To(sim, 2); // bid 110300, ask 110310
        Assert.Equal(OrderType.BUY, buyStop.type);
        // Ask 110310 fills the buy stop. The sell limit at 110400 stays, because bid 110300 is
        // below it, while its closePrice follows that bid.
        Assert.Equal(new[] { sellLimit }, sim.pendingOrders);
        Assert.Equal(110300, sellLimit.closePrice);
        Assert.Equal(3, sim.operations.Count(o => o.opType == OperationType.EXECUTE_PENDING));
    }

    [Fact]
    public void Oco_FilledOrderDeletesTheOtherOcoOrdersOfItsSymbol()
    {
        var sim = Run(null, 110000, 110100);
        var buyStop = sim.PlacePendingOrder(OrderType.BUYSTOP, 110100, 100, 0, 0, 0);
        var sellStop = sim.PlacePendingOrder(OrderType.SELLSTOP, 109900, 100, 0, 0, 0);
        var sellLimit = sim.PlacePendingOrder(OrderType.SELLLIMIT, 110500, 100, 0, 0, 0);
        // Executing the action with the current time and a ticket marks each stop as OCO; the sell
        // limit stays unmarked.
        new AddRemoveOCOAction(sim.CurrentTime, buyStop.ticket).Execute(sim);
        new AddRemoveOCOAction(sim.CurrentTime, sellStop.ticket).Execute(sim);
        To(sim, 1); // ask 110110
        // Ask 110110 fills the buy stop at 110100, the linked sell stop is deleted, and the
        // unmarked sell limit survives.
        Assert.Equal(new[] { buyStop }, sim.marketOrders);
        Assert.Equal(new[] { sellLimit }, sim.pendingOrders);
        Assert.Equal(OperationType.DEL_PENDING_OCO, sellStop.closeOperationType);
    }

    [Fact]
    public void Refusals_MarginOnNetExposure_CommissionBeyondEquity()
    {
        var sim = Run(null, 110000, 110100);
        // 10 lots at 1.1 and leverage 100 need 11000
        Assert.Throws<NotEnoughMarginException>(() => sim.OpenMarketOrder(OrderType.BUY, 1000, 0, 0, 0));
        // 8 lots need 8800 of margin.
        sim.OpenMarketOrder(OrderType.BUY, 800, 0, 0, 0);
        sim.OpenMarketOrder(OrderType.SELL, 800, 0, 0, 0); // hedge: no extra margin
        // Selling 200 more makes the short side 1000 and needs 11000, like the refused buy above.
        Assert.Throws<NotEnoughMarginException>(() => sim.OpenMarketOrder(OrderType.SELL, 200, 0, 0, 0));
        sim.OpenMarketOrder(OrderType.BUY, 50, 0, 0, 0);
        // The margin check runs again at the fill. At tick 1 the stop would raise the long side to
        // 1850, so it is deleted as DEL_PENDING_NO_MARGIN.
        var pending = sim.PlacePendingOrder(OrderType.BUYSTOP, 110100, 1000, 0, 0, 0);
        To(sim, 1);
        Assert.Equal(OperationType.DEL_PENDING_NO_MARGIN, sim.operations.Last().opType);
        Assert.DoesNotContain(pending, sim.marketOrders.Concat(sim.pendingOrders));

        var settings = Settings(M + 60);
        // At 10000 per lot, one lot's commission exceeds the equity left after the spread.
        settings.commissionPerLot = 10000;
        sim = Run(settings, 110000, 110100);
        // the commission must stay below the equity
        Assert.Throws<NotEnoughMoneyForCommissionException>(() => sim.OpenMarketOrder(OrderType.BUY, 100, 0, 0, 0));
        // 99 hundredths of a lot cost 9900 in commission, which is below the equity, so
        // CheckMarket raises nothing.
        sim.CheckMarket(OrderType.BUY, 0, 0, 99, 0);
        sim.PlacePendingOrder(OrderType.BUYSTOP, 110100, 100, 0, 0, 0);
        To(sim, 1);
        Assert.Equal(OperationType.DEL_PENDING_NO_EQ_FOR_COMMISSION, sim.operations.Last().opType);
        Assert.Empty(sim.marketOrders);
    }

    [Fact]
    public void Bankruptcy_StopsTheRunAtTheTickThatTakesTheEquity()
    {
        var sim = Run(null, 110000, 100000, 90000);
        // Nine lots are bought at 110010; at tick 1 the bid of 100000 loses 10010 points on each
        // lot, far beyond the 10000 equity.
        sim.OpenMarketOrder(OrderType.BUY, 900, 0, 0, 0);
        sim.RunForward(long.MaxValue);
        // The run stops at that tick and never reaches M + 240.
        Assert.Equal((SIMULATION_STATE.BANKRUPT, M + 120), (sim.State, sim.CurrentTime));
        Assert.True(sim.account.equity < 0 && sim.account.IsMarginWarning());
    }

    [Fact]
    public void DemoLimit_EndsTheSimulationAtItsLastTicket()
    {
        var sim = Run(null, 110000, 110100);
        // isDemo lives on the shared GlobalSettings instance, so the finally block resets it for
        // the other tests.
        GlobalSettings.Instance.isDemo = true;
        try
        {
            // Tickets 1 to MAX_DEMO_TRADES − 1 open while the state stays NORMAL.
            for (int i = 1; i < GlobalSettings.MAX_DEMO_TRADES; i++)
                sim.OpenMarketOrder(OrderType.BUY, 1, 0, 0, 0);
            Assert.Equal(SIMULATION_STATE.NORMAL, sim.State);
            // The pending order takes the last allowed ticket, counts like a trade and ends the
            // simulation.
            var last = sim.PlacePendingOrder(OrderType.BUYLIMIT, 109000, 1, 0, 0, 0);
            Assert.Equal(GlobalSettings.MAX_DEMO_TRADES, last.ticket);
            Assert.Equal(SIMULATION_STATE.DEMO_EXPIRED, sim.State);
            Assert.True(sim.IsEnded());
        }
        finally
        {
            GlobalSettings.Instance.isDemo = false;
        }
    }

    [Fact]
    public void Statistics_CountTradesStreaksAndDrawdownOfTheCurrentSimulation()
    {
        var sim = Run(null, 110000, 110100, 110000, 109900);
        // This trade closes in a first simulation, which the next one must not count.
        sim.CloseMarketOrder(sim.OpenMarketOrder(OrderType.BUY, 100, 0, 0, 0));
        sim = Run(null, 110000, 110100, 110000, 109900); // a new simulation starts with fresh statistics
        // a buys at ask 110010 and b sells at bid 110000.
        var a = sim.OpenMarketOrder(OrderType.BUY, 100, 0, 0, 0);
        var b = sim.OpenMarketOrder(OrderType.SELL, 100, 0, 0, 0);
        To(sim, 1);
        sim.CloseMarketOrder(a); // +90
        // c sells at tick 1's bid of 110100 and closes at tick 2's ask of 110010, while b closes
        // there at 110000 − 110010.
        var c = sim.OpenMarketOrder(OrderType.SELL, 100, 0, 0, 0);
        To(sim, 2);
        sim.CloseMarketOrder(c); // +90
        sim.CloseMarketOrder(b); // -10
        var d = sim.OpenMarketOrder(OrderType.BUY, 100, 0, 0, 0);
        To(sim, 3);
        sim.CloseMarketOrder(d); // -110

        // The recovery factor of 0.5 is the net profit of 60 over the 120 drawdown.
        var s = sim.statistics;
        // a and d are long, b and c short; one trade on each side wins.
        Assert.Equal((4, 2, 2, 2, 1, 2, 1), (s.nClosedTrades, s.profitTrades, s.lossTrades, s.longTrades, s.longTradesWon, s.shortTrades, s.shortTradesWon));
        // Profit factor = 180 / 120 = 1.5; expected payoff = (180 − 120) / 4 = 15.
        Assert.Equal((180.0, -120.0, 1.5, 15.0, 90.0, -110.0), (s.grossProfit, s.grossLoss, s.profitFactor, s.expectedPayoff, s.largestProfitTrade, s.largestLossTrade));
        // Wins come in one run of two (a, c), and so do losses (b, d).
        Assert.Equal((2, 180.0, 180.0, 2, 2.0), (s.maxConsecutiveNumberOfWins, s.maxConsecutiveNumberOfWins_Amount, s.maxConsecutiveProfit, s.maxConsecutiveProfit_Count, s.averageConsecutiveWins));
        Assert.Equal((2, -120.0, -120.0, 2, 2.0), (s.maxConsecutiveNumberOfLosses, s.maxConsecutiveNumberOfLosses_Amount, s.maxConsecutiveLoss, s.maxConsecutiveLoss_Count, s.averageConsecutiveLosses));
        // equity fell 120 below the highest balance (twice) and 30 below the initial one
        Assert.Equal((10180.0, -120.0, -30.0, 0.5), (s.maxBalance, s.maxMoneyDrawdown, s.absoluteDrawdown, s.recoveryFactor));
    }

    [Fact]
    public void Rewind_ReplaysTheUserActionsBeforeTheTargetAtTheirOwnPrices()
    {
        const int H = 3600;
        // Ticks every 12 hours: M at 110000, M + 12h at 110100, M + 24h at 110200, M + 36h at
        // 110300 and M + 48h at 110400.
        WriteTicks("EURUSD", Series(M, 12 * H, 110000, 110100, 110200, 110300, 110400));
        var sim = Start(Settings(M + H), "EURUSD");
        // Ticket 1 opens at ask 110010; the later sell opens at M + 13h at bid 110100 as ticket 2.
        sim.OpenMarketOrder(OrderType.BUY, 100, 0, 0, 0);
        sim.RunForward(M + 13 * H);
        sim.OpenMarketOrder(OrderType.SELL, 100, 0, 0, 0);
        sim.RunForward(M + 37 * H); // Tuesday 13:00
        sim.CloseMarketOrder(sim.FindOrder(1));

        // M + 40h lies past the current M + 37h, so Rewind returns false.
        Assert.False(sim.Rewind(M + 40 * H)); // not into the future
        // The rewind replays both opens at their recorded prices and drops the close made at M +
        // 37h, together with its operation.
        Assert.True(sim.Rewind(M + 14 * H));
        Assert.Equal(M + 14 * H, sim.CurrentTime);
        Assert.Equal(new[] { (1, 110010), (2, 110100) }, sim.marketOrders.Select(o => (o.ticket, o.openPrice)));
        Assert.Empty(sim.closedMarketOrders);
        Assert.Equal(2, sim.operations.Count);
        Assert.Equal(110100, sim.symbols[0].LastTick.Bid);

        sim.RunForward(M + 37 * H); // the close was dropped with the rewind
        Assert.Equal(2, sim.marketOrders.Count);
        Assert.True(sim.Rewind(M)); // before the start: to the start, without the action made there
        // The clock goes back to the start, M + 1h, not to M.
        Assert.Equal(M + H, sim.CurrentTime);
        Assert.Empty(sim.marketOrders);
        // After a rewind to the start, ticket numbering begins again at 1.
        Assert.Equal(1, sim.OpenMarketOrder(OrderType.BUY, 100, 0, 0, 0).ticket);

        // an order closed where the fill paused the run is replayed as filled, then closed
        sim.autoPause.onPendingExecution = true;
        // The buy stop at 110150 fills at the M + 24h tick (ask 110210), and onPendingExecution
        // halts the run there.
        var stop = sim.PlacePendingOrder(OrderType.BUYSTOP, 110150, 100, 0, 0, 0);
        sim.RunForward(M + 37 * H); // paused by the fill on Tuesday 00:00
        // Closing at that paused tick uses bid 110200.
        sim.CloseMarketOrder(stop);
        sim.RunForward(M + 37 * H);
        Assert.True(sim.Rewind(M + 30 * H));
        // Rewinding to M + 30h, after the fill, shows the order closed at 110200, so the close
        // made while paused is replayed as well.
        Assert.Equal((stop.ticket, 110200), sim.closedMarketOrders.Select(o => (o.ticket, o.closePrice)).Single());
    }

    [Fact]
    public void SaveLoad_RoundTripRestoresTheSimulation()
    {
        // Tickets are closed = 1, the sell = 2 with SL 111000 and TP 109000, and the buy stop = 3
        // at 110150.
        var sim = Run(null, 110000, 110100, 110200, 110300);
        var closed = sim.OpenMarketOrder(OrderType.BUY, 100, 0, 0, 0);
        sim.OpenMarketOrder(OrderType.SELL, 200, 111000, 109000, 0).comment = "kept";
        sim.PlacePendingOrder(OrderType.BUYSTOP, 110150, 100, 0, 0, 0);
        To(sim, 1);
        sim.CloseMarketOrder(closed);
        string file = Path.Combine(Folder, "roundtrip.sim");
        // The save passes no chart templates and no user settings; only the simulation state is
        // compared.
        sim.Save(file, new SaveChartsResponse { templates = new List<ChartTemplate>(), path = Folder }, new List<UserSettings>());
        var before = (sim.CurrentTime, sim.account.balance, sim.account.equity, sim.statistics.nClosedTrades, sim.operations.Count);

        sim = Run(null, 110000, 110100, 110200, 110300); // wipes the state
        sim.Load(file);
        Assert.Equal(before, (sim.CurrentTime, sim.account.balance, sim.account.equity, sim.statistics.nClosedTrades, sim.operations.Count));
        // Only the sell remains open, with its levels and its comment.
        Assert.Equal((OrderType.SELL, 111000, 109000, "kept"), sim.marketOrders.Select(o => (o.type, o.stopLoss, o.takeProfit, o.comment)).Single());
        Assert.Equal(110150, sim.pendingOrders.Single().openPrice);
        Assert.Equal((1, "EURUSD", 110100), (sim.symbols.Count, sim.symbols[0].symbol, sim.symbols[0].LastTick.Bid));

        // it goes on from there, and its user actions rewind as before
        sim.PrepareCharts(sim.CurrentTime, new Progress<ProgressItem>());
        // Tick 2's ask of 110210 fills the buy stop, ticket 3.
        To(sim, 2);
        Assert.Equal(OrderType.BUY, sim.FindOrder(3).type);
        // M + 61 is one second past the start, so the actions made at the start are replayed:
        // tickets 1 and 2 as market orders, 3 as pending. The fill at tick 2 is dropped.
        Assert.True(sim.Rewind(M + 61));
        Assert.Equal(new[] { 1, 2 }, sim.marketOrders.Select(o => o.ticket));
    }
    /// <summary>
    /// Integers go out as little-endian 4- or 8-byte values; Encoding.Unicode only affects
    /// character writes.
    /// </summary>
    private static byte[] Bytes(Action<BinaryWriter> write)
    {
        var ms = new MemoryStream();
        write(new BinaryWriter(ms, Encoding.Unicode));
        return ms.ToArray();
    }

    /// <summary>
    /// Writes the character count as an int, then the UTF-16 bytes, rather than BinaryWriter's own
    /// length-prefixed format.
    /// </summary>
    private static void Str(BinaryWriter w, string s)
    {
        w.Write(s.Length);
        w.Write(Encoding.Unicode.GetBytes(s));
    }

    /// <summary>
    /// A candle is four int prices, a long open time and an int volume, in that order.
    /// </summary>
    private static void Candle(BinaryWriter w, int open, int high, int low, int close, long time, int volume)
    {
        w.Write(open); w.Write(high); w.Write(low); w.Write(close); w.Write(time); w.Write(volume);
    }

    [Fact]
    public void UpdateChartsMessage_SendsDirtyChartsOnly_AndTheLastCandleAgain()
    {
        var sim = Preset(null, "EURUSD", "USDJPY");
        var eur = sim.symbols[0];
        // The ticks at M + 5 and M + 30 fall into the candle that opens at M, and M + 70 into the
        // one at M + 60; candles use the bid.
        eur.Update(new Tick(110000, 110010, M + 5, M + 5, 0));
        eur.Update(new Tick(110020, 110030, M + 30, M + 30, 0));
        eur.Update(new Tick(109990, 110000, M + 70, M + 70, 0));
        var msg = new UpdateChartsMessage(sim.symbols, false);
        // Only the first Length bytes of the message buffer are compared. USDJPY received no
        // ticks, and none of its candles appear.
        Assert.Equal(Bytes(w =>
        {
            w.Write(8); w.Write(0); w.Write(2); w.Write(0);
            Candle(w, 110000, 110020, 110000, 110020, M, 2);
            Candle(w, 109990, 109990, 109990, 109990, M + 60, 1);
        }), msg.Bytes.Take(msg.Length).ToArray());

        // A tick at M + 80 changes only the second candle.
        eur.Update(new Tick(110005, 110015, M + 80, M + 80, 0));
        // Only the candle changed since the previous message goes out again: the M + 60 candle,
        // now closing at 110005 with two ticks.
        msg = new UpdateChartsMessage(sim.symbols);
        Assert.Equal(Bytes(w =>
        {
            w.Write(8); w.Write(1); w.Write(1); w.Write(0);
            Candle(w, 109990, 110005, 109990, 110005, M + 60, 2);
        }), msg.Bytes.Take(msg.Length).ToArray());
    }

    [Fact]
    public void Pipe_MessageGoesOutAsItsBytes_ReplyArrivingInPiecesIsReadByValueSizes()
    {
        var sim = Preset(null, "EURUSD", "USDJPY");
        // The first Tick argument is the bid, 110000, and the ask is 110012.
        sim.symbols[0].Update(new Tick(110000, 110012, M, M, 0));
        var server = MT5Server.Instance;
        using var form = new Form();
        using var client = ConnectTerminal(form, () => { });
        try
        {
            server.Send(new RefreshRatesMessage(M + 7, sim.symbols));
            var expected = Bytes(w =>
            {
                // After the time and the symbol count, each symbol gives its name, then its ask,
                // then its bid.
                w.Write(4); w.Write(M + 7); w.Write(2);
                Str(w, "EURUSD"); w.Write(110012); w.Write(110000);
                Str(w, "USDJPY"); w.Write(0); w.Write(0); // no tick yet
            });
            var got = new byte[expected.Length];
            // A pipe read can return fewer bytes than asked, so the loop reads until the buffer is
            // full or the stream ends.
            for (int n = 0, r; n < got.Length && (r = client.Read(got, n, got.Length - n)) > 0; n += r) { }
            Assert.Equal(expected, got);

            var reply = Bytes(w => { Str(w, "GBPUSD"); w.Write(60); w.Write(12); w.Write(-1); });
            var writer = Task.Run(() =>
            {
                // Three-byte writes with a flush and a pause split the string and the ints across
                // writes, so Receive must assemble each value by its size.
                for (int i = 0; i < reply.Length; i += 3)
                {
                    client.Write(reply, i, Math.Min(3, reply.Length - i));
                    client.Flush();
                    Thread.Sleep(5);
                }
            });
            // Receive runs on the test thread while the task writes, and writer.Wait rethrows any
            // write failure. The 60 arrives as TIMEFRAME.H1.
            var resp = new RefreshRatesResponse().Receive();
            writer.Wait();
            Assert.Equal(("GBPUSD", TIMEFRAME.H1, 12, -1), (resp.activeSymbol, resp.activeTf, resp.clickedOpenOrderTicket, resp.clickedClosedOrderTicket));
        }
        finally
        {
            // The shared server is disconnected even when an assertion fails.
            server.Disconnect();
        }
    }
}
