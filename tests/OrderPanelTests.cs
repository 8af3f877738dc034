/*
 * Calls MainWindow.OpenOrdersFromPanel directly with an OrderTemplate, as the order panel would,
 * and checks the orders it places on one fixed EURUSD tick. Lots are held in hundredths, so 0.5
 * lots are stored as 50. Prices are held in points, so 1.103 is 110300, and one pip is ten points.
 * xUnit builds a new instance for each test, so every test starts from its own simulation and
 * tick.
 */
using System;
using System.Collections.Generic;
using ForexSimulatorMT5.exception;
using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.Tests
{
    /// <summary>
    /// Order entry of the main window's order panel: MainWindow.OpenOrdersFromPanel with
    /// the panel's values as an OrderTemplate, on EURUSD at Bid 1.10000 / Ask 1.10010, balance 10000 USD.
    /// </summary>
    public class OrderPanelTests
    {
        private readonly Simulation sim;
        private readonly Symbol eurusd;

        public OrderPanelTests()
        {
            // TestData names the terminal's pipe, which the ATR request uses; no terminal is connected.
            sim = TestData.Preset(null, "EURUSD");
            eurusd = sim.symbols[0];
            // The fixed tick gives every test a 10-point spread: buys open at the ask, 110010, and
            // sells at the bid, 110000.
            eurusd.lastTick = new Tick(110000, 110010, TestData.Monday, TestData.Monday, 0);
        }

        /// <summary>
        /// The defaults describe a fixed 0.5-lot order with no SL or TP in pip mode, so each test
        /// sets only the values it checks.
        /// </summary>
        private static OrderTemplate Values(decimal lots = 0.5M, SL_MODE slMode = SL_MODE.SL_PIPS, decimal sl = 0, TP_MODE tpMode = TP_MODE.TP_PIPS, decimal tp = 0,
            TRADE_SIZE_MODE sizeMode = TRADE_SIZE_MODE.FIXED_LOTS)
        {
            return new OrderTemplate { tradeSizeMode = sizeMode, lots = lots, slMode = slMode, sl = sl, tpMode = tpMode, tp = tp };
        }

        private Order OpenOne(OrderTemplate values, OrderType? marketType)
        {
            // Assert.Single also checks that a call for one market order placed exactly one order.
            return Assert.Single(MainWindow.OpenOrdersFromPanel(values, eurusd, TIMEFRAME.H1, marketType));
        }

        [Fact]
        public void MarketOrders_SlTpInPipsAndInPrice_WithTrailingStopBreakEvenAndComment()
        {
            OrderTemplate pips = Values(sl: 20, tp: 40);
            pips.tsStop = 15; pips.tsStart = 25; pips.beAt = 20; pips.beTo = 2; pips.comment = "panel";
            Order buy = OpenOne(pips, OrderType.BUY);
            // An SL of 20 pips is 200 points below the ask, 110010 − 200 = 109810. A TP of 40 pips
            // is 400 points above it, 110410. The trailing and break-even values are copied as
            // given.
            Assert.Equal((OrderType.BUY, 110010, 50, 109810, 110410), (buy.type, buy.openPrice, buy.lots, buy.stopLoss, buy.takeProfit));
            Assert.Equal((15, 25, 20, 2, "panel"), (buy.trailingStop, buy.trailingStart, buy.breakEvenAt, buy.breakEvenMoveTo, buy.comment));

            Order sell = OpenOne(Values(lots: 0.25M, slMode: SL_MODE.SL_PRICE, sl: 1.103M, tpMode: TP_MODE.TP_PRICE, tp: 1.095M), OrderType.SELL);
            // Price mode takes the prices as entered: 1.103 becomes an SL at 110300 above the
            // sell, and 1.095 becomes a TP at 109500 below it.
            Assert.Equal((OrderType.SELL, 110000, 25, 110300, 109500), (sell.type, sell.openPrice, sell.lots, sell.stopLoss, sell.takeProfit));
            Assert.Equal(2, sim.marketOrders.Count);
        }

        [Fact]
        public void RiskSizingAndTpRatio()
        {
            // One point of one lot is worth 1 USD: risking 100 USD over 20 pips (200 points) gives 0.50 lots.
            Order money = OpenOne(Values(lots: 100, sl: 20, tpMode: TP_MODE.TP_RATIO, tp: 2, sizeMode: TRADE_SIZE_MODE.MONEY_RISK), OrderType.BUY);
            // The ratio TP is 2 × the 20-pip SL, which is 40 pips, so it lands at 110410 as in the
            // pips case.
            Assert.Equal((50, 109810, 110410), (money.lots, money.stopLoss, money.takeProfit));

            // 2% of 10000 over 40 pips: 200 / 400 = 0.50 lots.
            Order percent = OpenOne(Values(lots: 2, sl: 40, sizeMode: TRADE_SIZE_MODE.PERCENT_RISK), OrderType.SELL);
            // The sell's SL is 40 pips above the bid, 110000 + 400 = 110400, and a TP of 0 leaves
            // none.
            Assert.Equal((50, 110400, 0), (percent.lots, percent.stopLoss, percent.takeProfit));
        }

        [Fact]
        public void PairedPendingStops_PlaceBuyAndSellWithOco()
        {
            OrderTemplate values = Values(sl: 10);
            values.pendingType = PENDING_TYPE.BUY_SELL_STOP;
            values.pendingMode = PENDING_MODE.PENDING_PIPS;
            values.pending = 10;
            values.oco = true;
            List<Order> orders = MainWindow.OpenOrdersFromPanel(values, eurusd, TIMEFRAME.H1, null);

            Assert.Equal(2, orders.Count);
            // Each stop is 10 pips from the market. The buy stop sits at ask + 100 = 110110 with
            // its SL 100 points lower, at 110010. The sell stop sits at bid − 100 = 109900 with
            // its SL at 110000. Both carry the OCO flag.
            Assert.Equal((OrderType.BUYSTOP, 110110, 110010, true), (orders[0].type, orders[0].openPrice, orders[0].stopLoss, orders[0].isOCO));
            Assert.Equal((OrderType.SELLSTOP, 109900, 110000, true), (orders[1].type, orders[1].openPrice, orders[1].stopLoss, orders[1].isOCO));
            Assert.Equal(2, sim.pendingOrders.Count);
        }

        public static IEnumerable<object[]> Refusals()
        {
            yield return new object[] { Values(lots: 1, sizeMode: TRADE_SIZE_MODE.MONEY_RISK), typeof(RiskBasedNoSlException) };
            // The TpRatioNoSlException type is looked up by name in the assembly that holds
            // RiskBasedNoSlException, not named through typeof.
            yield return new object[] { Values(tpMode: TP_MODE.TP_RATIO, tp: 2), typeof(RiskBasedNoSlException).Assembly.GetType("ForexSimulatorMT5.exception.TpRatioNoSlException") };
            // No H1 bars are loaded in this simulation, so a stop measured in ATR cannot be
            // computed.
            yield return new object[] { Values(slMode: SL_MODE.SL_ATR, sl: 1.5M), typeof(TooFewBarsForAtrException) };
            yield return new object[] { Values(lots: 0), typeof(RiskException) };
        }

        [Theory]
        [MemberData(nameof(Refusals))]
        public void RefusedMarketOrder_ThrowsAndOpensNothing(OrderTemplate values, Type exceptionType)
        {
            Exception ex = Assert.ThrowsAny<Exception>(() => MainWindow.OpenOrdersFromPanel(values, eurusd, TIMEFRAME.H1, OrderType.BUY));
            // Comparing the exact type means a different exception, even a derived one, fails the
            // test.
            Assert.Equal(exceptionType, ex.GetType());
            Assert.Empty(sim.marketOrders);
        }

        [Fact]
        public void PairedPendingAtOnePrice_SecondRefused_PlacesNeither()
        {
            // Above the Ask a buy stop is valid but a sell stop is not: neither may be placed.
            OrderTemplate values = Values();
            values.pendingType = PENDING_TYPE.BUY_SELL_STOP;
            values.pendingMode = PENDING_MODE.PENDING_PRICE;
            values.pending = 1.102M;
            // 1.102 is 110200, above both the bid and the ask. The sell stop's refusal must also
            // keep the already valid buy stop from being placed.
            Assert.Throws<PendingTooCloseException>(() => MainWindow.OpenOrdersFromPanel(values, eurusd, TIMEFRAME.H1, null));
            Assert.Empty(sim.pendingOrders);
        }
    }
}
