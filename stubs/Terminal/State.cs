// Stand-in for the trading terminal (MetaTrader 5) and the simulator's add-on running in it.
// This file holds what the messages from the simulator build up: symbols, M1 candles, orders,
// events, the visual-mode lines, the open charts and the review mode, and computes the ATR.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TerminalStandIn
{
    class Candle
    {
        public int open, high, low, close, volume;
        public long time;
    }

    class SymbolInfo
    {
        public string name, baseCur, quoteCur;
        public int digits, pipSizePts, lotSize, ask, bid;
        public SortedDictionary<long, Candle> candles = new SortedDictionary<long, Candle>();
    }

    class Order
    {
        public int ticket, openPrice, closePrice, lots, stopLoss, takeProfit, type, digits;
        public long openTime, closeTime;
        public double profitLoss;
        public string symbol;
        public bool IsClosed => closeTime > 0;
    }

    class EventInfo
    {
        public long time;
        public int impact;
        public string name;
    }

    class ChartInfo
    {
        public string symbol;
        public int timeframe;
        // The six chart buttons a template carries: trades, hist, avg, news, sync, minMax.
        public bool[] buttons = { true, true, true, true, true, true };
    }

    class VisualLines
    {
        public string symbol = "";
        public int slMode, tpMode, apMode, slPrice, tpPrice, apPrice;
    }

    class TerminalState
    {
        public readonly object sync = new object();
        public List<SymbolInfo> symbols = new List<SymbolInfo>();
        public bool rewindingEnabled;
        public string accountCurrency = "";
        public long curTime;
        public Dictionary<int, Order> orders = new Dictionary<int, Order>();
        public List<EventInfo> events = new List<EventInfo>();
        public List<ChartInfo> charts = new List<ChartInfo>();
        public int activeChart = -1;
        public VisualLines visual = new VisualLines();
        public bool reviewMode;
        public int navigatedTicket = -1;
        public int modifyButtonLocation, lookbackDays;
        // A click is reported once, in the next REFRESH_RATES reply; -1 means none.
        public int clickedOpenTicket = -1, clickedClosedTicket = -1;

        public SymbolInfo FindSymbol(string name) => symbols.FirstOrDefault(s => s.name == name);

        public ChartInfo ActiveChart => activeChart >= 0 && activeChart < charts.Count ? charts[activeChart] : null;

        public void OpenChart(string symbol, int timeframe, bool[] buttons = null)
        {
            int i = charts.FindIndex(c => c.symbol == symbol && c.timeframe == timeframe);
            if (i < 0)
            {
                charts.Add(new ChartInfo { symbol = symbol, timeframe = timeframe, buttons = buttons ?? new[] { true, true, true, true, true, true } });
                i = charts.Count - 1;
            }
            activeChart = i;
        }

        public void CloseChart(int index)
        {
            charts.RemoveAt(index);
            if (activeChart >= charts.Count || activeChart > index) activeChart--;
            if (activeChart < 0 && charts.Count > 0) activeChart = 0;
        }

        /// <summary>
        /// Start of the bar of the given timeframe (minutes) that holds time. Weeks start on Sunday
        /// and months on the 1st, as in the terminal.
        /// </summary>
        public static long BarStart(long time, int timeframe)
        {
            if (timeframe == 43200)
            {
                DateTime d = DateTimeOffset.FromUnixTimeSeconds(time).UtcDateTime;
                return new DateTimeOffset(d.Year, d.Month, 1, 0, 0, 0, TimeSpan.Zero).ToUnixTimeSeconds();
            }
            if (timeframe == 10080)
            {
                const long firstSunday = 3 * 86400;     // 1970-01-04
                return time - (((time - firstSunday) % 604800) + 604800) % 604800;
            }
            long secs = timeframe * 60L;
            return time - (time % secs + secs) % secs;
        }

        /// <summary>
        /// The symbol's M1 candles gathered into bars of the timeframe, oldest first.
        /// </summary>
        public static List<Candle> Aggregate(SymbolInfo symbol, int timeframe)
        {
            var bars = new List<Candle>();
            foreach (Candle m1 in symbol.candles.Values)
            {
                long start = BarStart(m1.time, timeframe);
                Candle last = bars.Count > 0 ? bars[bars.Count - 1] : null;
                if (last == null || last.time != start)
                {
                    bars.Add(new Candle { time = start, open = m1.open, high = m1.high, low = m1.low, close = m1.close, volume = m1.volume });
                }
                else
                {
                    last.high = Math.Max(last.high, m1.high);
                    last.low = Math.Min(last.low, m1.low);
                    last.close = m1.close;
                    last.volume += m1.volume;
                }
            }
            return bars;
        }

        /// <summary>
        /// ATR as the terminal's indicator gives it on the newest bar: the simple average of the
        /// true ranges of the last period bars, in price units. It needs period + 1 bars; with
        /// fewer it gives 0.
        /// </summary>
        public double Atr(string symbolName, int timeframe, int period)
        {
            SymbolInfo symbol = FindSymbol(symbolName);
            if (symbol == null || period <= 0) return 0;
            List<Candle> bars = Aggregate(symbol, timeframe);
            if (bars.Count < period + 1) return 0;
            double sum = 0;
            for (int i = bars.Count - period; i < bars.Count; i++)
            {
                int prevClose = bars[i - 1].close;
                sum += Math.Max(bars[i].high, prevClose) - Math.Min(bars[i].low, prevClose);
            }
            return sum / period / Math.Pow(10, symbol.digits);
        }

        public static string TfName(int tf)
        {
            switch (tf)
            {
                case 1440: return "D1";
                case 10080: return "W1";
                case 43200: return "MN1";
                default: return tf >= 60 && tf % 60 == 0 ? "H" + tf / 60 : "M" + tf;
            }
        }

        public static int ParseTf(string text)
        {
            text = text.ToUpperInvariant();
            if (int.TryParse(text, out int minutes)) return minutes;
            if (text == "D1" || text == "D") return 1440;
            if (text == "W1" || text == "W") return 10080;
            if (text == "MN1" || text == "MN") return 43200;
            if (text.Length > 1 && int.TryParse(text.Substring(1), out int n))
            {
                if (text[0] == 'M') return n;
                if (text[0] == 'H') return n * 60;
            }
            return 0;
        }
    }
}
