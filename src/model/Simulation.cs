/*
 * Runs a tick-by-tick trading simulation held in one shared instance: ticks pulled from a feeder
 * advance the clock, update the symbols and trigger stop-loss, take-profit and pending entries,
 * after which account and statistics are recomputed. User trade requests open, close, modify and
 * delete orders after margin, commission and stop-level checks, and each is logged both as an
 * operation and as a replayable user action. On entering each new day a compressed snapshot of
 * account, orders and last ticks is stored; Rewind restores the snapshot of the target day, trims
 * later history and replays ticks and the surviving user actions up to the target time. Preset
 * resets everything, PrepareCharts or Load creates the feeder that RunForward, NextBar and Rewind
 * read from, and Save and Load move a whole session to and from a gzip-compressed JSON file.
 */
using ForexSimulatorMT5.exception;
using ForexSimulatorMT5.userActions;
using ForexSimulatorMT5.io;
using ForexSimulatorMT5.pipe;
using System;
using System.Text.Json;
using System.IO.Compression;
using System.Collections.Generic;
using System.Linq;
using static System.Math;
using System.IO;
using System.Threading;

namespace ForexSimulatorMT5.model;

public sealed class Simulation
{
    /// <summary>
    /// Built once by the static initializer, and the private constructor blocks any other instance,
    /// so every caller that goes through Instance reads and changes the same simulation state.
    /// </summary>
    private static readonly Simulation instance = new();
    private Simulation() { }
    public static Simulation Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// Preset, Load and LoadDailySave assign new objects to these fields instead of clearing them,
    /// so a reference taken earlier keeps pointing to the old account, statistics or list.
    /// </summary>
    public Account account = new();
    public Statistics statistics = new();
    public AutoPause autoPause = new();
    public SimulationSettings settings = new();
    public List<Operation> operations = new();
    public List<Order> closedMarketOrders = new();
    public List<Order> marketOrders = new();
    public List<Order> pendingOrders = new();
    public List<Symbol> symbols = new();
    /// <summary>
    /// Source of ticket numbers through NextTicket. It is restored from a daily snapshot on rewind,
    /// so numbering carries on from the value it had at the start of the target day.
    /// </summary>
    private int lastTicket;
    /// <summary>
    /// Simulated clock, in the same seconds as tick times and DAY_SECONDS. RunForward,
    /// PrepareCharts and RunAfterRewinding move it forward, and a daily snapshot moves it back.
    /// </summary>
    private long currentTime;
    /// <summary>
    /// NORMAL while the run can continue. Any other value makes IsEnded true, and only
    /// NO_MORE_TICKS can be turned back by CheckIfCanBeExtended.
    /// </summary>
    private SIMULATION_STATE state;
    /// <summary>
    /// Stays null until PrepareCharts or Load creates it, and every tick-driven method dereferences
    /// it.
    /// </summary>
    private TickFeeder feeder;

    /// <summary>
    /// Kept in append order, which follows the clock. ShortenUserActionsList depends on that order
    /// when it scans backward from the end.
    /// </summary>
    private List<UserAction> userActions = new();
    /// <summary>
    /// Indexed by day number. A null slot means that day has no snapshot yet, and Preset fills all
    /// MAX_DAYS slots so the code can index any day directly.
    /// </summary>
    private List<byte[]> dailySaves = new List<byte[]>(Utils.MAX_DAYS);

    /// <summary>
    /// Orders and operations closed by stop-loss or take-profit during the current tick. They are
    /// buffered because the account is updated only after all orders for the tick are processed,
    /// and UpdateLastNTradesClosedBySlTp then stamps them and empties both lists.
    /// </summary>
    private List<Order> ordersClosedBySlTp = new();
    private List<Operation> operationsSlTp = new();
    /// <summary>
    /// Holds only the file name, without its directory, of the last successful Save or Load. Preset
    /// clears it.
    /// </summary>
    public string? saveLoadFileName = null;

    /// <summary>
    /// Being a set, an order marked several times within one step appears once.
    /// MarkAllOrdersForUpdate is the only method here that clears it.
    /// </summary>
    public HashSet<Order> ordersToUpdate = new(); // the orders that need to be updated in the user interface

    public long CurrentTime { get { return currentTime; } }
    public SIMULATION_STATE State { get { return state; } }

    /// <summary>
    /// The id is a position in symbols, so an id outside the list throws instead of returning null.
    /// </summary>
    public Symbol GetSymbol(int id)
    {
        return symbols[id];
    }

    /// <summary>
    /// Runs after every ticket increment. It only changes state: the ticket is still returned and
    /// the order still created, and the run stops at the next point that tests IsEnded.
    /// </summary>
    private void CheckDemoExpired()
    {
        if (!GlobalSettings.Instance.isDemo)
            return;
        if (lastTicket >= GlobalSettings.MAX_DEMO_TRADES)
            state = SIMULATION_STATE.DEMO_EXPIRED;
    }

    /// <summary>
    /// Returns true for every state except NORMAL, which includes NO_MORE_TICKS, the one state that
    /// CheckIfCanBeExtended can undo.
    /// </summary>
    public bool IsEnded()
    {
        return state != SIMULATION_STATE.NORMAL;
    }

    /// <summary>
    /// Returns the run to NORMAL only when it stopped for lack of ticks and the feeder no longer
    /// reports that it is exhausted. The end-time, bankrupt and demo states are never reopened
    /// here.
    /// </summary>
    public void CheckIfCanBeExtended()
    {
        if (state == SIMULATION_STATE.NO_MORE_TICKS && feeder != null && !feeder.NoMoreTicks())
        {
            state = SIMULATION_STATE.NORMAL;
        }

    }

    /// <summary>
    /// Starts a new run from scratch: it rewinds the given symbols, builds a fresh account from the
    /// starting balance and empties all history, actions and snapshots. It does not create a
    /// feeder, so PrepareCharts has to run before any forward step.
    /// </summary>
    public void Preset(SimulationSettings settings, List<Symbol> symbols)
    {
        this.settings = settings;
        this.symbols = symbols;
        foreach (var symbol in symbols)
        {
            symbol.Rewind();
        }
        account = new Account(settings.startingBalance);
        statistics = new Statistics();
        operations.Clear();
        closedMarketOrders.Clear();
        marketOrders.Clear();
        pendingOrders.Clear();
        userActions.Clear();
        dailySaves.Clear();
        // Grows the list to MAX_DAYS null entries so that dailySaves[day] can be read and assigned
        // without bounds checks or growth. The null-forgiving cast only quiets the nullable
        // analysis.
        dailySaves.AddRange(Enumerable.Repeat((byte[])null!, Utils.MAX_DAYS));
        lastTicket = 0;
        currentTime = 0;
        state = SIMULATION_STATE.NORMAL;
        saveLoadFileName = null;
        Utils.PrepareTimeZoneShifts();
        PrepareRatesForAllSymbols();
    }

    /// <summary>
    /// Because Preset sets lastTicket to 0, the first ticket of a run is 1, and each call raises
    /// the number by one.
    /// </summary>
    private int NextTicket()
    {
        lastTicket++;
        CheckDemoExpired();
        return lastTicket;
    }

    /// <summary>
    /// Builds chart history by feeding the symbols every tick from the charts' starting time up to
    /// untilTime, with no order or account processing. Every 10000 ticks it reports elapsed time
    /// over total span as a percentage: for a start of 1000, an untilTime of 5000 and a tick at
    /// 2000, it reports (2000-1000)/4000*100 = 25.
    /// </summary>
    public void PrepareCharts(long untilTime, IProgress<ProgressItem> progress)
    {
        Tick tick;
        progress.Report(new ProgressItem { percent = 0 });
        long startingPoint = settings.ChartsStartingTime();
        double chartsDuration = Abs(untilTime - startingPoint);
        int counter = 0;

        // A new feeder is made on every call and positioned at the charts' start, which replaces
        // any feeder left by an earlier run.
        feeder = new TickFeeder(symbols);
        feeder.MoveToTime(startingPoint);
        while ((tick = feeder.NextTick(untilTime)) != null)
        {
            Symbol symbol = symbols[tick.SymbolId];
            symbol.Update(tick);
            // Sends accumulated chart updates from inside the loop on any tick where that tick's
            // symbol holds more than 50000 candles, instead of waiting for the final send.
            if (symbol.Chart.Candles.Count > 50000)
            {
                ApplyUpdatesToAllSymbols();
            }
            counter++;
            if (counter >= 10000)
            {
                progress.Report(new ProgressItem { percent = (int)((tick.Time - startingPoint) / chartsDuration * 100) });
                counter = 0;
            }
        }
        // The clock jumps to untilTime even when the last tick came earlier. The daily snapshot is
        // then taken for that day, so a later rewind can start from it.
        currentTime = untilTime;
        CheckAndMakeDailySave();
        ApplyUpdatesToAllSymbols();
        progress.Report(new ProgressItem { percent = 100 });
    }

    /// <summary>
    /// Moves forward one bar of the given timeframe at a time until the chosen symbol receives at
    /// least one tick or the run ends. For an hourly bar where that symbol has no ticks in the next
    /// hour, the loop simply runs on to the bar after that.
    /// </summary>
    public void NextBar(int symbolId, TIMEFRAME tf)
    {
        do
        {
            long barStart = Navigation.NextBarStart(currentTime, tf);
            // Clearing the flag before each step makes AnyUpdate reflect only the ticks of this
            // step.
            symbols[symbolId].ResetAnyUpdateState();
            RunForward(barStart);
        }
        while (!IsEnded() && !symbols[symbolId].AnyUpdate);
    }

    /// <summary>
    /// Goes back one bar. It first rewinds to the start of the bar that holds the symbol's last
    /// tick, which removes that bar. It then rewinds again to the end of the bar that now holds the
    /// last tick, so the display stops at the close of the previous bar that had ticks, skipping
    /// any empty gap. A symbol with no tick at all falls back to a full restart.
    /// </summary>
    public void PrevBar(int symbolId, TIMEFRAME tf)
    {
        if (symbols[symbolId].lastTick == null)
        {
            RestartSimulation();
            return;
        }
        if (Rewind(Navigation.BarStart(symbols[symbolId].lastTick.Time, tf)))
        {
            if (symbols[symbolId].lastTick == null)
            {
                RestartSimulation();
                return;
            }
            Rewind(Navigation.NextBarStart(symbols[symbolId].lastTick.Time, tf));
            // Only the first rewind's result decides whether the server is told, and the message
            // carries the clock as it stands after the second rewind.
            MT5Server.Instance.Send(new RewindMessage(currentTime));
        }

    }

    /// <summary>
    /// Notifies the server only when Rewind reports that it actually moved back.
    /// </summary>
    public void RestartSimulation()
    {
        if (Rewind(settings.startingTime))
        {
            MT5Server.Instance.Send(new RewindMessage(currentTime));
        }
    }

    /// <summary>
    /// Processes ticks up to untilTime, capped at one DAY_SECONDS past settings.endingTime. It
    /// returns with state NORMAL after reaching untilTime, or with NO_MORE_TICKS, END_TIME_REACHED
    /// or BANKRUPT when the run has to stop.
    /// </summary>
    public void RunForward(long untilTime)
    {
        // The long.MaxValue check keeps the addition of DAY_SECONDS from overflowing when no
        // ending time is set.
        long endingTime = settings.endingTime == long.MaxValue ? long.MaxValue : settings.endingTime + Utils.DAY_SECONDS;
        untilTime = Min(untilTime, endingTime);
        Tick tick;
        // Once a pause fires, the rest of that second's ticks still run and the clock stops one
        // second on, so an action taken at the pause comes after all of them, as a rewind replays it.
        bool paused = false;
        while (true)
        {
            tick = feeder.NextTick(untilTime);
            if (tick == null)
            {
                // A null tick means either that the feed is exhausted or, as the else branch
                // treats it, that untilTime has been reached with no further ticks before it.
                if (feeder.NoMoreTicks())
                {
                    // Moves the clock one second past the last tick processed, so it stands after
                    // every processed tick, as it does after a pause.
                    currentTime++;
                    CheckAndMakeDailySave();
                    state = SIMULATION_STATE.NO_MORE_TICKS;
                    return;
                }
                else
                {
                    // The clock lands exactly on untilTime. If that time equals the capped ending
                    // time, for example endingTime plus DAY_SECONDS, the run is marked
                    // END_TIME_REACHED rather than left NORMAL.
                    currentTime = untilTime;
                    CheckAndMakeDailySave();
                    if (currentTime < endingTime)
                    {
                        break;
                    }
                    else
                    {
                        state = SIMULATION_STATE.END_TIME_REACHED;
                        return;
                    }
                }
            }
            // The daily snapshot is taken before this tick changes any symbol, order or account. A
            // day's snapshot therefore holds the state from before its first tick, which is what
            // Rewind expects when it replays from that day's start.
            currentTime = tick.Time;
            CheckAndMakeDailySave();
            symbols[tick.SymbolId].Update(tick);
            // The fired flag is cleared on every tick until a pause fires. After that it is left
            // set, so IsFired stays true for the rest of this call.
            if (!paused)
                autoPause.ResetFiredState();
            bool anyTradeAffected = false;
            UpdateMarketOrders(tick, ref anyTradeAffected);
            UpdatePendingOrders(tick, ref anyTradeAffected);
            // Set when any market or pending order exists on the tick's symbol, even if nothing
            // closed. Account and statistics are then recomputed, and a bankrupt account stops the
            // run immediately.
            if (anyTradeAffected)
            {
                account.Update();
                // Called after account.Update so that orders closed by stop-loss or take-profit on
                // this tick record the balance and equity after their close.
                UpdateLastNTradesClosedBySlTp();
                statistics.Update();
                if (account.IsBankrupt())
                {
                    state = SIMULATION_STATE.BANKRUPT;
                    return;
                }
            }
            // For example, if a pause fires on a tick at time 1000, untilTime becomes 1001, any
            // remaining ticks at 1000 are still processed, and the clock then settles at 1001.
            if (autoPause.IsFired() && !paused)
            {
                paused = true;
                untilTime = tick.Time + 1;
            }

        }

    }

    /// <summary>
    /// Sends one UpdateChartsMessage that covers the whole symbol list.
    /// </summary>
    public void ApplyUpdatesToAllSymbols()
    {
        MT5Server.Instance.Send(new UpdateChartsMessage(symbols));
    }

    /// <summary>
    /// Run by Preset and Load right after the symbol list is set.
    /// </summary>
    private void PrepareRatesForAllSymbols()
    {
        foreach (var symbol in symbols)
        {
            symbol.PrepareRatesArray();
        }
    }

    /// <summary>
    /// Deletes every OCO pending order on the symbol, including ones that did not trigger, and logs
    /// them as DEL_PENDING_OCO. The loop runs backward because DeletePendingOrder removes entries
    /// from the same list.
    /// </summary>
    private void DeleteGroupOCO(int symbolId)
    {
        for (int i = pendingOrders.Count - 1; i >= 0; i--)
        {
            if (pendingOrders[i].symbolId == symbolId && pendingOrders[i].isOCO)
            {
                DeletePendingOrder(pendingOrders[i], OperationType.DEL_PENDING_OCO);
            }
        }
    }



    /// <summary>
    /// Copies the account's balance and equity, now updated, into the orders and operations closed
    /// by stop-loss or take-profit on this tick. Operations receive only the balance.
    /// </summary>
    private void UpdateLastNTradesClosedBySlTp()
    {
        foreach (var ord in ordersClosedBySlTp)
        {
            ord.balance = account.balance;
            ord.equity = account.equity;
        }
        foreach (var op in operationsSlTp)
        {
            op.balance = account.balance;
        }

        ordersClosedBySlTp.Clear();
        operationsSlTp.Clear();
    }

    /// <summary>
    /// Checks each open order on the tick's symbol: stop-loss first, then take-profit, and
    /// otherwise lets the order update itself. Buys are tested against the bid and sells against
    /// the ask, the side each would close on. The loop runs backward because closed orders are
    /// removed by index.
    /// </summary>
    private void UpdateMarketOrders(Tick tick, ref bool anyTradeAffected)
    {
        int countSlTp = 0;
        for (int i = marketOrders.Count - 1; i >= 0; i--)
        {
            var ord = marketOrders[i];
            if (ord.symbolId == tick.SymbolId)
            {
                anyTradeAffected = true;
                // check the stop-loss or take-profit first
                if (ord.stopLoss > 0)
                {
                    // For example, a buy with stop-loss 11000 closes once the bid is 11000 or
                    // lower. It closes at 11000 even if the bid gapped lower, because
                    // CloseOrderBySL uses the stop-loss price.
                    if (ord.type == OrderType.BUY && tick.Bid <= ord.stopLoss)
                    {
                        // The order is removed from the open list before the close routine runs,
                        // and that routine relies on the caller to do so.
                        marketOrders.RemoveAt(i);
                        CloseOrderBySL(ord, tick);
                        autoPause.FireOnSlTp();
                        countSlTp++;
                        continue;
                    }
                    else if (ord.type == OrderType.SELL && tick.Ask >= ord.stopLoss)
                    {
                        marketOrders.RemoveAt(i);
                        CloseOrderBySL(ord, tick);
                        autoPause.FireOnSlTp();
                        countSlTp++;
                        continue;
                    }
                }
                if (ord.takeProfit > 0)
                {
                    if (ord.type == OrderType.BUY && tick.Bid >= ord.takeProfit)
                    {
                        marketOrders.RemoveAt(i);
                        CloseOrderByTP(ord, tick);
                        autoPause.FireOnSlTp();
                        countSlTp++;
                        continue;
                    }
                    else if (ord.type == OrderType.SELL && tick.Ask <= ord.takeProfit)
                    {
                        marketOrders.RemoveAt(i);
                        CloseOrderByTP(ord, tick);
                        autoPause.FireOnSlTp();
                        countSlTp++;
                        continue;
                    }
                }
                // The order is marked for the interface only when its own Update returns true.
                if (ord.Update(tick))
                {
                    MarkOrderForUpdate(ord);
                }
            }
        }
    }

    /// <summary>
    /// Triggers pending orders on the tick's symbol: a buy limit when ask &lt;= price, a buy stop
    /// when ask &gt;= price, a sell limit when bid &gt;= price, and a sell stop when bid &lt;=
    /// price. For example, a buy stop at 11050 executes on an ask of 11052. A triggered order
    /// leaves the pending list even when execution is refused for margin or commission.
    /// </summary>
    private void UpdatePendingOrders(Tick tick, ref bool anyTradeAffected)
    {
        bool deleteGroupOCO = false;
        for (int i = pendingOrders.Count - 1; i >= 0; i--)
        {
            var ord = pendingOrders[i];
            if (ord.symbolId == tick.SymbolId)
            {
                anyTradeAffected = true;
                if (ord.type == OrderType.BUYLIMIT && tick.Ask <= ord.openPrice)
                {
                    if (ord.isOCO)
                        deleteGroupOCO = true;
                    // ExecutePending adds to marketOrders and never to pendingOrders, so index i
                    // still points at this order for the RemoveAt that follows.
                    ExecutePending(ord, tick);
                    pendingOrders.RemoveAt(i);
                    autoPause.FireOnPendingExecution();
                }
                else if (ord.type == OrderType.BUYSTOP && tick.Ask >= ord.openPrice)
                {
                    if (ord.isOCO)
                        deleteGroupOCO = true;
                    ExecutePending(ord, tick);
                    pendingOrders.RemoveAt(i);
                    autoPause.FireOnPendingExecution();
                }
                else if (ord.type == OrderType.SELLLIMIT && tick.Bid >= ord.openPrice)
                {
                    if (ord.isOCO)
                        deleteGroupOCO = true;
                    ExecutePending(ord, tick);
                    pendingOrders.RemoveAt(i);
                    autoPause.FireOnPendingExecution();
                }
                else if (ord.type == OrderType.SELLSTOP && tick.Bid <= ord.openPrice)
                {
                    if (ord.isOCO)
                        deleteGroupOCO = true;
                    ExecutePending(ord, tick);
                    pendingOrders.RemoveAt(i);
                    autoPause.FireOnPendingExecution();
                }
                else
                {
                    // An untriggered pending order keeps the current entry-side price in
                    // closePrice: the ask for longs and the bid for shorts.
                    if (ord.IsLong)
                        ord.closePrice = tick.Ask;
                    else
                        ord.closePrice = tick.Bid;
                }
            }
        }
        // Deleting the OCO group waits until the loop has finished, so the removals cannot shift
        // indexes still being scanned. It then deletes every other OCO order on the symbol.
        if (deleteGroupOCO)
            DeleteGroupOCO(tick.SymbolId);
    }

    /// <summary>
    /// Turns a triggered pending order into an open trade, or records it as deleted when there is
    /// not enough free margin or equity to cover the commission. The margin test uses the plain BUY
    /// or SELL type so that it nets against open orders of the same kind.
    /// </summary>
    private void ExecutePending(Order ord, Tick tick)
    {
        OrderType type = ord.type == OrderType.BUYLIMIT || ord.type == OrderType.BUYSTOP ? OrderType.BUY : OrderType.SELL;
        if (!CheckMarginForNewTrade(type, ord.lots, tick))
        {
            ord.closeTime = tick.Time;
            Operation op = new(ord, OperationType.DEL_PENDING_NO_MARGIN);
            operations.Add(op);
        }
        else if (!CheckCommissionForNewTrade(ord.lots))
        {
            ord.closeTime = tick.Time;
            Operation op = new(ord, OperationType.DEL_PENDING_NO_EQ_FOR_COMMISSION);
            operations.Add(op);
        }
        else
        {
            // The fill keeps the order's own openPrice, not the tick's price. The commission is
            // charged from this point, since placing the order charged none.
            ord.openTime = tick.Time;
            ord.type = (ord.IsLong ? OrderType.BUY : OrderType.SELL);
            ord.initialSL = ord.stopLoss; // it is possible that the user changes the original SL/TP
            ord.commission = settings.CalcCommission(ord.lots);
            ord.closePrice = ord.IsLong ? tick.Bid : tick.Ask; // a pending order tracked its entry side
            ord.UpdateProfitLoss();
            marketOrders.Add(ord);
            Operation op = new(ord, OperationType.EXECUTE_PENDING);
            operations.Add(op);
        }
        MarkOrderForUpdate(ord);
    }

    /// <summary>
    /// Closes an order whose stop-loss was hit, at the stop-loss price. It books profit and
    /// commission into the balance and queues the order and its operation for the balance stamp. It
    /// neither removes the order from marketOrders nor calls account.Update, because
    /// UpdateMarketOrders and RunForward handle both.
    /// </summary>
    private void CloseOrderBySL(Order ord, Tick tick)
    {
        ord.closePrice = ord.stopLoss;
        ord.UpdateProfitLoss();

        account.UpdateBalance(ord.profitLoss, ord.GetCommission());

        ord.closeTime = tick.Time;
        ord.closeOperationType = OperationType.SL;
        closedMarketOrders.Add(ord);

        ordersClosedBySlTp.Add(ord);
        Operation op = new(ord, OperationType.SL);
        operations.Add(op);
        operationsSlTp.Add(op);
        MarkOrderForUpdate(ord);
    }

    /// <summary>
    /// Mirrors CloseOrderBySL, closing at the take-profit price and logging TP.
    /// </summary>
    private void CloseOrderByTP(Order ord, Tick tick)
    {
        ord.closePrice = ord.takeProfit;
        ord.UpdateProfitLoss();

        account.UpdateBalance(ord.profitLoss, ord.GetCommission());

        ord.closeTime = tick.Time;
        ord.closeOperationType = OperationType.TP;
        closedMarketOrders.Add(ord);
        ordersClosedBySlTp.Add(ord);
        Operation op = new(ord, OperationType.TP);
        operations.Add(op);
        operationsSlTp.Add(op);
        MarkOrderForUpdate(ord);
    }


    /// <summary>
    /// Validates first, so an exception leaves the state untouched. A buy opens at the ask and is
    /// valued at the bid, and a sell the reverse, so a new order starts down by the spread: with
    /// bid 11000 and ask 11002, a buy has open 11002 and close 11000. The NewOrderAction logged
    /// here is what Rewind replays.
    /// </summary>
    public Order OpenMarketOrder(OrderType type, int lots, int sl, int tp, int symbolId)
    {
        if (lots <= 0)
        {
            throw new ForexSimulatorMT5.exception.RiskException();
        }

        CheckMarket(type, sl, tp, lots, symbolId);
        Tick tick = symbols[symbolId].LastTick;

        Order ord = new();
        ord.lots = lots;
        ord.symbolId = symbolId;
        ord.openPrice = type == OrderType.BUY ? tick.Ask : tick.Bid;
        ord.closePrice = type == OrderType.BUY ? tick.Bid : tick.Ask;
        ord.openTime = currentTime;
        ord.stopLoss = sl;
        ord.initialSL = sl;
        ord.takeProfit = tp;
        // NextTicket can move the run into DEMO_EXPIRED, but this order is still opened.
        ord.ticket = NextTicket();
        ord.type = type;
        ord.commission = settings.CalcCommission(ord.lots);
        ord.UpdateProfitLoss();
        marketOrders.Add(ord);

        Operation op = new(ord, OperationType.OPEN_MARKET);
        operations.Add(op);
        UserAction act = new NewOrderAction(currentTime, type, ord.openPrice, sl, tp, lots, symbolId);
        userActions.Add(act);
        account.Update();
        MarkOrderForUpdate(ord);
        statistics.Update();
        return ord;
    }

    /// <summary>
    /// Margin and commission are checked only when lots &gt; 0, so that a modify with lots 0 skips
    /// them. A stop-loss or take-profit of 0 means none is set. For example, with bid 11000 and
    /// stop level 10, a buy stop-loss must be at or below 10990. When an existing order is passed,
    /// a value equal to its current one is accepted even if the market has since moved too close.
    /// </summary>
    public void CheckMarket(OrderType type, int sl, int tp, int lots, int symbolId, Order? ord = null)
    {
        Symbol symbol = symbols[symbolId];
        Tick tick = symbol.LastTick;
        if (lots > 0)
        {
            if (!CheckMarginForNewTrade(type, lots, tick))
            {
                throw new ForexSimulatorMT5.exception.NotEnoughMarginException();
            }

            if (!CheckCommissionForNewTrade(lots))
            {
                throw new ForexSimulatorMT5.exception.NotEnoughMoneyForCommissionException();
            }

        }
        if (type == OrderType.BUY)
        {
            if (sl > 0 && sl > tick.Bid - symbol.stopLevelPts)
                if (ord == null || sl != ord.stopLoss)
                    throw new ForexSimulatorMT5.exception.SlTooCloseException();
            if (tp > 0 && tp < tick.Bid + symbol.stopLevelPts)
                if (ord == null || tp != ord.takeProfit)
                    throw new ForexSimulatorMT5.exception.TpTooCloseException();
        }
        if (type == OrderType.SELL)
        {
            if (sl > 0 && sl < tick.Ask + symbol.stopLevelPts)
                if (ord == null || sl != ord.stopLoss)
                    throw new ForexSimulatorMT5.exception.SlTooCloseException();
            if (tp > 0 && tp > tick.Ask - symbol.stopLevelPts)
                if (ord == null || tp != ord.takeProfit)
                    throw new ForexSimulatorMT5.exception.TpTooCloseException();
        }
    }

    /// <summary>
    /// Places a pending order with only a distance check. Margin and commission are left until
    /// execution, and initialSL is set only when the order executes.
    /// </summary>
    public Order PlacePendingOrder(OrderType type, int price, int lots, int sl, int tp, int symbolId)
    {
        if (lots <= 0)
        {
            throw new ForexSimulatorMT5.exception.RiskException(); // do not confuse with margin requirement (required when executed)
        }

        CheckPending(type, price, sl, tp, symbolId);

        Order ord = new();
        Tick tick = symbols[symbolId].LastTick;

        ord.lots = lots;
        ord.symbolId = symbolId;
        ord.openPrice = price;
        ord.type = type;
        ord.closePrice = ord.IsLong ? tick.Ask : tick.Bid;
        ord.openTime = currentTime;
        ord.stopLoss = sl;
        ord.takeProfit = tp;
        ord.ticket = NextTicket();

        pendingOrders.Add(ord);

        Operation op = new(ord, OperationType.PLACE_PENDING);
        UserAction act = new NewOrderAction(currentTime, type, ord.openPrice, sl, tp, lots, symbolId);
        userActions.Add(act);
        operations.Add(op);
        MarkOrderForUpdate(ord);
        statistics.Update();

        return ord;
    }
    /// <summary>
    /// Checks a pending entry against the current entry-side price. For example, with ask 11002 and
    /// stop level 10, a buy limit must be at or below 10992 and a buy stop at or above 11012. The
    /// entry price of an existing order may stay unchanged, but its stop-loss and take-profit are
    /// always measured from the entry price, with no such exemption.
    /// </summary>
    public void CheckPending(OrderType type, int price, int sl, int tp, int symbolId, Order? ord = null)
    {
        if (price <= 0)
        {
            throw new InvalidEntryPriceException();
        }

        Symbol symbol = symbols[symbolId];
        if (type == OrderType.BUYLIMIT && price > symbol.LastTick.Ask - symbol.stopLevelPts)
            if (ord == null || price != ord.openPrice)
                throw new ForexSimulatorMT5.exception.PendingTooCloseException();
        if (type == OrderType.BUYSTOP && price < symbol.LastTick.Ask + symbol.stopLevelPts)
            if (ord == null || price != ord.openPrice)
                throw new ForexSimulatorMT5.exception.PendingTooCloseException();
        if (type == OrderType.SELLLIMIT && price < symbol.LastTick.Bid + symbol.stopLevelPts)
            if (ord == null || price != ord.openPrice)
                throw new ForexSimulatorMT5.exception.PendingTooCloseException();
        if (type == OrderType.SELLSTOP && price > symbol.LastTick.Bid - symbol.stopLevelPts)
            if (ord == null || price != ord.openPrice)
                throw new ForexSimulatorMT5.exception.PendingTooCloseException();
        if (type == OrderType.BUYLIMIT || type == OrderType.BUYSTOP)
        {
            if (sl > 0 && sl > price - symbol.stopLevelPts)
                throw new ForexSimulatorMT5.exception.SlTooCloseException();
            if (tp > 0 && tp < price + symbol.stopLevelPts)
                throw new ForexSimulatorMT5.exception.TpTooCloseException();
        }
        if (type == OrderType.SELLLIMIT || type == OrderType.SELLSTOP)
        {
            if (sl > 0 && sl < price + symbol.stopLevelPts)
                throw new ForexSimulatorMT5.exception.SlTooCloseException();
            if (tp > 0 && tp > price - symbol.stopLevelPts)
                throw new ForexSimulatorMT5.exception.TpTooCloseException();
        }
    }

    /// <summary>
    /// Closes at the symbol's last bid for buys or last ask for sells and stamps balance and equity
    /// after account.Update. Only the CLOSE_MARKET type adds a user action, so closes made with
    /// other types, such as CLOSE_AT_END, are not replayed by Rewind.
    /// </summary>
    public void CloseMarketOrder(Order ord, OperationType operationType = OperationType.CLOSE_MARKET)
    {
        Tick tick = symbols[ord.symbolId].LastTick;
        ord.closePrice = ord.type == OrderType.BUY ? tick.Bid : tick.Ask;
        ord.UpdateProfitLoss();

        account.UpdateBalance(ord.profitLoss, ord.GetCommission());

        ord.closeTime = currentTime;
        marketOrders.Remove(ord);
        account.Update();
        ord.balance = account.balance;
        ord.equity = account.equity;
        ord.closeOperationType = operationType;
        closedMarketOrders.Add(ord);
        Operation op = new(ord, operationType);
        operations.Add(op);
        if (operationType == OperationType.CLOSE_MARKET)
        {
            UserAction act = new CloseDelAction(currentTime, ord.ticket, 0);
            userActions.Add(act);
        }
        MarkOrderForUpdate(ord);
        statistics.Update();
    }
    /// <summary>
    /// The lots argument is the amount to close. If it is all or more of the order, the whole order
    /// is closed instead. Otherwise the order keeps the closed part and a new order with a new
    /// ticket carries the rest: closing 2 of 5 lots leaves the old ticket closed with 2 and a new
    /// open ticket with 3. The two are linked by fromTicket and toTicket. It returns the remaining
    /// order, or null after a full close.
    /// </summary>
    public Order? ClosePartiallyMarketOrder(Order ord, int lots, OperationType operationType)
    {
        Tick tick = symbols[ord.symbolId].LastTick;
        int restLots = ord.lots - lots;
        if (restLots <= 0)
        {
            // A full close triggered by a partial-close request is logged as CLOSE_MARKET, so it
            // still adds a replayable user action.
            CloseMarketOrder(ord, operationType == OperationType.PARTIAL_CLOSE ? OperationType.CLOSE_MARKET : operationType);
            return null;
        }
        ord.closePrice = ord.type == OrderType.BUY ? tick.Bid : tick.Ask;

        // The original object becomes the closed part, so anyone holding a reference to it now
        // sees a closed order with the reduced size.
        ord.lots = lots;
        ord.commission = settings.CalcCommission(ord.lots);
        ord.UpdateProfitLoss();
        account.UpdateBalance(ord.profitLoss, ord.commission);

        ord.closeTime = currentTime;
        marketOrders.Remove(ord);
        Order ord2 = new();
        ord2.lots = restLots;
        ord2.openPrice = ord.openPrice;
        ord2.type = ord.type;
        ord2.symbolId = ord.symbolId;
        ord2.closePrice = ord2.type == OrderType.BUY ? tick.Bid : tick.Ask;
        ord2.openTime = ord.openTime;
        ord2.stopLoss = ord.stopLoss;
        ord2.initialSL = ord.initialSL;
        ord2.takeProfit = ord.takeProfit;
        ord2.ticket = NextTicket();
        ord2.trailingStop = ord.trailingStop;
        ord2.trailingStart = ord.trailingStart;
        ord2.breakEvenAt = ord.breakEvenAt;
        ord2.breakEvenMoveTo = ord.breakEvenMoveTo;
        ord2.comment = ord.comment;
        // The drawdown and excursion statistics carry over, so the remaining order keeps the
        // history gathered since its original opening.
        ord2.maxDrawdown = ord.maxDrawdown;
        ord2.maxPointDrawdown = ord.maxPointDrawdown;
        ord2.MFE = ord.MFE;
        ord2.pointMFE = ord.pointMFE;
        ord2.commission = settings.CalcCommission(ord2.lots);
        ord2.fromTicket = ord.ticket;
        ord.toTicket = ord2.ticket;
        ord2.UpdateProfitLoss();
        marketOrders.Add(ord2);
        account.Update();
        ord.balance = account.balance;
        ord.equity = account.equity;
        ord.closeOperationType = operationType;
        closedMarketOrders.Add(ord);
        Operation op = new(ord, operationType);
        operations.Add(op);
        if (operationType == OperationType.PARTIAL_CLOSE)
        {
            UserAction act = new CloseDelAction(currentTime, ord.ticket, lots);
            userActions.Add(act);
        }
        MarkOrderForUpdate(ord);
        MarkOrderForUpdate(ord2);
        statistics.Update();

        return ord2;
    }

    /// <summary>
    /// Only the DEL_PENDING type adds a user action. OCO, end-of-run and other deletion types come
    /// from the simulation itself and are not logged for replay.
    /// </summary>
    public void DeletePendingOrder(Order ord, OperationType operationType = OperationType.DEL_PENDING)
    {
        ord.closeTime = currentTime;
        ord.closeOperationType = operationType;
        pendingOrders.Remove(ord);
        Operation op = new(ord, operationType);
        operations.Add(op);
        if (operationType == OperationType.DEL_PENDING)
        {
            UserAction act = new CloseDelAction(currentTime, ord.ticket, 0);
            userActions.Add(act);
        }

        MarkOrderForUpdate(ord);
        statistics.Update();
    }

    /// <summary>
    /// Passes lots 0 to skip the margin and commission checks, and passes the order so that
    /// unchanged stop-loss or take-profit values are accepted. The logged action carries price 0
    /// because a market order's entry does not change.
    /// </summary>
    public void ModifyMarketOrder(Order ord, int sl, int tp)
    {
        CheckMarket(ord.type, sl, tp, 0, ord.symbolId, ord);
        ord.stopLoss = sl;
        ord.takeProfit = tp;
        UserAction act = new ModOrderAction(currentTime, ord.ticket, 0, sl, tp);
        userActions.Add(act);
        MarkOrderForUpdate(ord);
        statistics.Update();
    }

    public void ModifyPendingOrder(Order ord, int price, int sl, int tp)
    { // the price must be a valid number
        // Passing the order lets an unchanged entry price pass even if the market has moved near
        // it.
        CheckPending(ord.type, price, sl, tp, ord.symbolId, ord);
        ord.openPrice = price;
        ord.stopLoss = sl;
        ord.takeProfit = tp;
        UserAction act = new ModOrderAction(currentTime, ord.ticket, price, sl, tp);
        userActions.Add(act);
        MarkOrderForUpdate(ord);
        statistics.Update();
    }

    /// <summary>
    /// Looks only through open market orders and then pending ones, so it returns null for a
    /// closed, deleted or unknown ticket.
    /// </summary>
    public Order? FindOrder(int ticket)
    {
        foreach (var ord in marketOrders)
        {
            if (ord.ticket == ticket)
                return ord;
        }
        foreach (var ord in pendingOrders)
        {
            if (ord.ticket == ticket)
                return ord;
        }
        return null;
    }
    /// <summary>
    /// Deleted pending orders never enter closedMarketOrders, so they are not found here.
    /// </summary>
    public Order? FindClosedMarketOrder(int ticket)
    {
        foreach (var ord in closedMarketOrders)
        {
            if (ord.ticket == ticket)
                return ord;
        }
        return null;
    }

    /// <summary>
    /// Requires margin only for the net position the new trade would create on the symbol.
    /// Same-direction open lots add to the new size and opposite ones offset it. With 3 sell lots
    /// open, a 2-lot buy needs no margin, while a 5-lot buy needs the requirement for 5 - 3 = 2
    /// lots against free margin.
    /// </summary>
    private bool CheckMarginForNewTrade(OrderType type, int lots, Tick tick)
    {
        int newLotsSum = lots;
        int oppositeLotsSum = 0;

        for (int i = marketOrders.Count - 1; i >= 0; i--)
        {
            var ord = marketOrders[i];
            if (ord.symbolId == tick.SymbolId)
            {
                if (ord.type == type)
                {
                    newLotsSum += ord.lots;
                }
                else
                {
                    oppositeLotsSum += ord.lots;
                }
            }
        }
        if (newLotsSum > oppositeLotsSum)
        {
            if (symbols[tick.SymbolId].CalcMarginRequirement(newLotsSum - oppositeLotsSum) > account.freeMargin)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// The comparison is strict, so a commission exactly equal to equity fails the check.
    /// </summary>
    private bool CheckCommissionForNewTrade(int lots)
    {
        // to make sure that there is enough money to pay even the commission
        return settings.CalcCommission(lots) < account.equity;
    }

    /// <summary>
    /// A negative symbolId selects every symbol. The loop runs backward because CloseMarketOrder
    /// removes the order, and each close is logged as its own replayable action.
    /// </summary>
    public void CloseAllMarketOrders(int symbolId = -1)
    {
        for (int i = marketOrders.Count - 1; i >= 0; i--)
        {
            if (symbolId < 0 || symbolId == marketOrders[i].symbolId)
            {
                CloseMarketOrder(marketOrders[i]);
            }
        }
    }

    /// <summary>
    /// Closes every symbol's orders under CLOSE_AT_END, which adds no user action.
    /// </summary>
    public void CloseAllMarketOrdersAtEnd()
    {
        for (int i = marketOrders.Count - 1; i >= 0; i--)
        {
            CloseMarketOrder(marketOrders[i], OperationType.CLOSE_AT_END);
        }
    }

    public void CloseWinners(int symbolId = -1)
    {
        for (int i = marketOrders.Count - 1; i >= 0; i--)
        {
            if(symbolId < 0 || symbolId == marketOrders[i].symbolId)
            {
                // A profit/loss of exactly 0.001 counts as neither winner nor loser, while
                // anything below it, breakeven included, is closed by CloseLosers.
                if(marketOrders[i].profitLoss > 0.001)
                    CloseMarketOrder(marketOrders[i]);
            }
        }
    }

    public void CloseLosers(int symbolId = -1)
    {
        for (int i = marketOrders.Count - 1; i >= 0; i--)
        {
            if (symbolId < 0 || symbolId == marketOrders[i].symbolId)
            {
                if (marketOrders[i].profitLoss < 0.001)
                    CloseMarketOrder(marketOrders[i]);
            }
        }
    }

    /// <summary>
    /// Each deletion uses DEL_PENDING, so each is logged as a replayable action.
    /// </summary>
    public void DeleteAllPendingOrders(int symbolId = -1)
    {
        for (int i = pendingOrders.Count - 1; i >= 0; i--)
        {
            if (symbolId < 0 || symbolId == pendingOrders[i].symbolId)
            {
                DeletePendingOrder(pendingOrders[i], OperationType.DEL_PENDING);
            }
        }
    }

    /// <summary>
    /// Uses DEL_AT_END, so none of these deletions is logged as a user action.
    /// </summary>
    public void DeleteAllPendingOrdersAtEnd()
    {
        for (int i = pendingOrders.Count - 1; i >= 0; i--)
        {
            DeletePendingOrder(pendingOrders[i], OperationType.DEL_AT_END);
        }
    }

    /// <summary>
    /// Picks the order with the latest openTime. Because the scan runs from the end and a later
    /// match needs a strictly greater time, a tie goes to the order added last.
    /// </summary>
    public void CloseLastMarketOrder(int symbolId = -1)
    {
        Order? lastOrder = null;
        for (int i = marketOrders.Count - 1; i >= 0; i--)
        {
            if (symbolId < 0 || symbolId == marketOrders[i].symbolId)
            {
                if (lastOrder == null || marketOrders[i].openTime > lastOrder.openTime)
                {
                    lastOrder = marketOrders[i];
                }
            }
        }
        if (lastOrder != null)
        {
            CloseMarketOrder(lastOrder);
        }
    }

    /// <summary>
    /// Same selection as CloseLastMarketOrder, where a pending order's openTime is its placement
    /// time.
    /// </summary>
    public void DeleteLastPendingOrder(int symbolId = -1)
    {
        Order? lastOrder = null;
        for (int i = pendingOrders.Count - 1; i >= 0; i--)
        {
            if (symbolId < 0 || symbolId == pendingOrders[i].symbolId)
            {
                if (lastOrder == null || pendingOrders[i].openTime > lastOrder.openTime)
                {
                    lastOrder = pendingOrders[i];
                }
            }
        }
        if (lastOrder != null)
        {
            DeletePendingOrder(lastOrder); 
        }
    }

    private void MarkOrderForUpdate(Order ord)
    {
        ordersToUpdate.Add(ord);
    }

    /// <summary>
    /// Rebuilds the set from the three order lists, used after a rewind has replaced them. Clearing
    /// first drops orders that no longer exist, and deleted pending orders are not included because
    /// no list holds them.
    /// </summary>
    public void MarkAllOrdersForUpdate()
    {
        ordersToUpdate.Clear();
        foreach (var ord in closedMarketOrders)
            ordersToUpdate.Add(ord);
        foreach (var ord in marketOrders)
            ordersToUpdate.Add(ord);
        foreach (var ord in pendingOrders)
            ordersToUpdate.Add(ord);
    }

    /// <summary>
    /// Collects the chart template files named in resp, then writes the full session, daily
    /// snapshots and user actions included, as gzip-compressed JSON. Any template that cannot be
    /// read keeps the data it already had, and read or delete failures are ignored. The file name
    /// is stored only after the write finishes.
    /// </summary>
    public void Save(string file, SaveChartsResponse resp, List<UserSettings> userSettingsList)
    {
        List<string> filepaths = new();
        for (int i = 0; i < resp.templates.Count; i++)
        {
            filepaths.Add(Path.Combine(resp.path, resp.templates[i].tempFileName));
        }
        // Polls up to 10 times, 200 ms apart, about 2 seconds in all, for the template files to
        // appear. It goes on even if some never do.
        for (int i = 0; i < 10; i++)
        {
            if (AllFilesExist(filepaths))
                break;
            Thread.Sleep(200);
        }
        for (int i = 0; i < resp.templates.Count; i++)
        {
            string filepath = filepaths[i];
            if (File.Exists(filepath))
            {
                try
                {
                    resp.templates[i].data = File.ReadAllBytes(filepath);
                }
                catch { }
                try
                {
                    File.Delete(filepath);
                }
                catch { }
            }
        }

        // FileMode.Create replaces an existing file, and FileShare.None keeps other handles out
        // while it is written.
        using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.None))
        {
            using (GZipStream gz = new GZipStream(fs, CompressionLevel.Fastest))
            {
                JsonSerializer.Serialize(gz, new SaveLoad
                {
                    Account = account,
                    Statistics = statistics,
                    CurrentTime = currentTime,
                    LastTicket = lastTicket,
                    Symbols = symbols,
                    MarketOrders = marketOrders,
                    PendingOrders = pendingOrders,
                    State = state,
                    ClosedMarketOrders = closedMarketOrders,
                    Operations = operations,
                    DailySaves = dailySaves,
                    UserActions = userActions,
                    AutoPause = autoPause,
                    SimulationSettings = settings,
                    UserSettingsList = userSettingsList,
                    ChartTemplates = resp.templates
                });
            }
        }
        saveLoadFileName = Path.GetFileName(file);
    }

    /// <summary>
    /// An empty list counts as all present, so Save does not wait when there are no templates.
    /// </summary>
    bool AllFilesExist(List<string> files)
    {
        foreach (var file in files)
        {
            if (!File.Exists(file))
                return false;
        }
        return true;
    }

    /// <summary>
    /// Replaces the simulation state with the saved one and builds a new feeder over the loaded
    /// symbols. The returned object also carries the user settings and chart templates, which are
    /// not kept here.
    /// </summary>
    public SaveLoad Load(string file)
    {
        SaveLoad res;
        using (FileStream fs = File.OpenRead(file))
        {
            using (GZipStream gzs = new GZipStream(fs, CompressionMode.Decompress))
            {
                res = JsonSerializer.Deserialize<SaveLoad>(gzs)!;
                account = res.Account;
                statistics = res.Statistics;
                currentTime = res.CurrentTime;
                lastTicket = res.LastTicket;
                symbols = res.Symbols;
                marketOrders = res.MarketOrders;
                pendingOrders = res.PendingOrders;
                state = res.State;
                closedMarketOrders = res.ClosedMarketOrders;
                operations = res.Operations;
                dailySaves = res.DailySaves;
                userActions = res.UserActions;
                autoPause = res.AutoPause;
                settings = res.SimulationSettings;
            }
        }

        feeder = new TickFeeder(symbols);
        saveLoadFileName = Path.GetFileName(file);
        Utils.PrepareTimeZoneShifts();
        PrepareRatesForAllSymbols();
        return res;
    }

    /// <summary>
    /// Makes sure every day up to the current one has a snapshot. It walks backward from today and
    /// stops at the first day that already has one, so days skipped without ticks also get one,
    /// stamped with their own start time but holding the same state. If day 5 has a snapshot and
    /// the clock jumps into day 8, it writes days 8, 7 and 6. Day 0 never gets one.
    /// </summary>
    private void CheckAndMakeDailySave()
    {
        int day = Utils.TimeToDayNumber(currentTime);
        while (day > 0 && dailySaves[day] == null) // note that on day 0 there are no saves
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream gzs = new GZipStream(ms, CompressionLevel.Fastest))
                {
                    // Each snapshot is serialized at once, so later changes to the live orders and
                    // account cannot alter it.
                    JsonSerializer.Serialize(gzs, new DailySaveLoad(symbols)
                    {
                        Account = account,
                        Statistics = statistics,
                        CurrentTime = Utils.DayStartingTime(day),
                        LastTicket = lastTicket,
                        MarketOrders = marketOrders,
                        PendingOrders = pendingOrders,
                        State = state
                    });
                }

                // Runs after the gzip stream is disposed, which writes the end of the compressed
                // data. ToArray still works on the closed MemoryStream.
                dailySaves[day] = ms.ToArray();
            }
            day--;
        }
    }

    /// <summary>
    /// Restores account, orders, clock and state from a day's snapshot as new deserialized objects.
    /// Symbols keep their objects and get back only their last tick, matched by position in the
    /// list. Operation and closed-order history are not in the snapshot; ShortenTradeHistory trims
    /// them instead.
    /// </summary>
    private void LoadDailySave(int day)
    {
        using (MemoryStream ms = new MemoryStream(dailySaves[day], false))
        {
            using (GZipStream gz = new GZipStream(ms, CompressionMode.Decompress))
            {
                DailySaveLoad dsl = JsonSerializer.Deserialize<DailySaveLoad>(gz);
                account = dsl.Account;
                statistics = dsl.Statistics;
                currentTime = dsl.CurrentTime;
                lastTicket = dsl.LastTicket;
                marketOrders = dsl.MarketOrders;
                pendingOrders = dsl.PendingOrders;
                state = dsl.State;
                for (int i = 0; i < dsl.LastTicksForSymbols.Count; i++)
                {
                    symbols[i].lastTick = dsl.LastTicksForSymbols[i];
                }
            }
        }
    }

    public void AddUserAction(UserAction act)
    {
        userActions.Add(act);
    }

    /// <summary>
    /// Removes every action at or after shortenTime and returns those earlier than targetTime for
    /// replay. They are pushed newest first, so popping yields the oldest first. With actions at
    /// 100, 200 and 300, shortenTime 150 and targetTime 250, the actions at 200 and 300 are removed
    /// and only the one at 200 is returned.
    /// </summary>
    private Stack<UserAction> ShortenUserActionsList(long shortenTime, long targetTime)
    {
        Stack<UserAction> actionsInBetween = new();
        int i = userActions.Count - 1;
        while (i >= 0 && userActions[i].time >= shortenTime)
        {
            if (userActions[i].time < targetTime)
            {
                actionsInBetween.Push(userActions[i]);
            }
            i--;
        }
        userActions.RemoveRange(i + 1, userActions.Count - i - 1);
        return actionsInBetween;
    }

    /// <summary>
    /// Both bounds are inclusive. Rewind passes the day after the target day, so the target day's
    /// own snapshot survives.
    /// </summary>
    private void ShortenDailySavesList(int fromDay, int toDay)
    {
        for (int i = fromDay; i <= toDay; i++)
        {
            dailySaves[i] = null;
        }
    }

    /// <summary>
    /// Cuts the tail of operations and closed orders from shortenTime on. This works because both
    /// lists are appended in time order. Entries between the day start and the target time are
    /// recreated by the replay.
    /// </summary>
    private void ShortenTradeHistory(long shortenTime)
    {
        int i = operations.Count - 1;
        while (i >= 0 && operations[i].time >= shortenTime)
        {
            i--;
        }
        operations.RemoveRange(i + 1, operations.Count - i - 1);
        i = closedMarketOrders.Count - 1;
        while (i >= 0 && closedMarketOrders[i].closeTime >= shortenTime)
        {
            i--;
        }
        closedMarketOrders.RemoveRange(i + 1, closedMarketOrders.Count - i - 1);
    }

    /// <summary>
    /// Rewinds to an earlier time and returns false if the time lies ahead of the clock. For a
    /// rewind from day 7 to 10:00 on day 5, it removes the history and actions from the start of
    /// day 5 onward, drops the snapshots for days 6 and 7, restores day 5's snapshot, and replays
    /// ticks up to each action kept from before 10:00 before running it again. It then replays
    /// ticks up to 10:00.
    /// </summary>
    public bool Rewind(long time)
    {
        if (time < settings.startingTime)
            time = settings.startingTime;
        if (time > currentTime)
            return false;
        int targetDay = Utils.TimeToDayNumber(time);
        int todayDay = Utils.TimeToDayNumber(currentTime);
        long targetDayTime = Utils.DayStartingTime(targetDay);
        ShortenTradeHistory(targetDayTime);
        ShortenDailySavesList(targetDay + 1, todayDay);
        Stack<UserAction> acts = ShortenUserActionsList(targetDayTime, time);

        foreach (var symbol in symbols)
        {
            symbol.Rewind();
        }
        // The feed restarts at the day start, which matches the clock in the snapshot loaded next.
        feeder.MoveToTime(targetDayTime);
        LoadDailySave(targetDay);
        while (acts.Count > 0)
        {
            RunAfterRewinding(acts.Peek().time);
            // Ticks are replayed up to each action's time before it runs, so it sees the same
            // prices and orders it met originally.
            acts.Pop().Execute(this);
        }
        RunAfterRewinding(time);

        ApplyUpdatesToAllSymbols();
        MarkAllOrdersForUpdate();
        return true;
    }

    /// <summary>
    /// Replays ticks in the same order as RunForward, but takes no daily snapshots and does no
    /// auto-pause, end-time or bankruptcy checks. Rewind only calls it for times inside the target
    /// day, which already has a snapshot.
    /// </summary>
    private void RunAfterRewinding(long untilTime)
    {
        Tick tick;
        while ((tick = feeder.NextTick(untilTime)) != null)
        {
            currentTime = tick.Time;
            bool anyTradeAffected = false;
            symbols[tick.SymbolId].UpdateAfterRewinding(tick);
            UpdateMarketOrders(tick, ref anyTradeAffected);
            UpdatePendingOrders(tick, ref anyTradeAffected);
            if (anyTradeAffected)
            {
                account.Update();
                UpdateLastNTradesClosedBySlTp();
                statistics.Update();
            }
        }
        currentTime = untilTime;
    }
}
