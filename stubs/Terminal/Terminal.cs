// Stand-in for the trading terminal (MetaTrader 5) and the simulator's add-on running in it.
// Like the add-on it starts the simulator with its arguments, connects to the simulator's pipe,
// reads every message (the pipe keeps no message boundaries, so each one is parsed by its layout),
// answers those that wait for a reply and prints one short line per message. Its standard input
// takes what a chart user would do (type `help`).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading;

namespace TerminalStandIn
{
    static class Terminal
    {
        static readonly TerminalState state = new TerminalState();
        static BinaryReader reader;
        static Stream pipe;
        static Process program;
        static string templatesFolder;
        static bool quiet, printedRefresh;
        static long lastRefreshTime = -1;
        static int pings, refreshes, chartUpdates;

        static int Main(string[] args)
        {
            if (args.Length < 1 || args[0] == "-h" || args[0] == "--help")
            {
                Console.WriteLine("usage: Terminal.exe <path to Simulator.exe> [accountNumber] [commonDataFolder]");
                return 2;
            }
            string simulator = Path.GetFullPath(args[0]);
            string account = args.Length > 1 ? args[1] : "12345678";
            string common = Path.GetFullPath(args.Length > 2 ? args[2] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CommonData"));
            templatesFolder = Path.Combine(common, "Files");
            Directory.CreateDirectory(templatesFolder);
            string pipeName = "Simulator_" + Process.GetCurrentProcess().Id;

            // The simulator's own argument order: pipe name, account number, terminal window handle
            // (none here), common data folder.
            string simArgs = Quote(pipeName) + " " + account + " 0 " + Quote(common);
            var psi = Type.GetType("Mono.Runtime") != null
                ? new ProcessStartInfo("mono", Quote(simulator) + " " + simArgs)
                : new ProcessStartInfo(simulator, simArgs);
            psi.UseShellExecute = false;
            psi.WorkingDirectory = Path.GetDirectoryName(simulator);
            Say("starting " + Path.GetFileName(simulator) + " " + simArgs);
            program = Process.Start(psi);

            var client = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut);
            // The simulator opens its pipe only after its login window, so keep trying.
            while (!client.IsConnected)
            {
                if (program.HasExited)
                {
                    Say("the program exited (code " + program.ExitCode + ") before connecting");
                    return 1;
                }
                try { client.Connect(500); }
                catch (TimeoutException) { }
                catch (IOException) { Thread.Sleep(500); }
            }
            pipe = client;
            reader = new BinaryReader(pipe, Encoding.Unicode);
            Say("connected to the program on pipe " + pipeName + " as account #" + account);

            new Thread(ReadCommands) { IsBackground = true }.Start();

            return ReadMessages();
        }

        static string Quote(string s) => "\"" + s + "\"";

        static void Say(string text)
        {
            Console.WriteLine("[terminal] " + text);
        }

        // ---------------------------------------------------------------- messages from the program

        static int ReadMessages()
        {
            try
            {
                while (true)
                {
                    int id = reader.ReadInt32();
                    lock (state.sync)
                    {
                        if (!Handle(id)) break;
                    }
                }
            }
            catch (EndOfStreamException) { Say("the program closed the pipe"); }
            catch (IOException e) { Say("the pipe broke: " + e.Message); }
            catch (ObjectDisposedException) { Say("the pipe was closed"); }

            if (!program.WaitForExit(15000))
            {
                Say("the program is still running");
                return 1;
            }
            Say("the program exited (code " + program.ExitCode + "); terminal stand-in ends");
            return 0;
        }

        /// <summary>
        /// Reads the body of message id, replies where the program waits, prints a line. Returns
        /// false when the program said it quits.
        /// </summary>
        static bool Handle(int id)
        {
            switch (id)
            {
                case 0: // EVENTS
                {
                    int count = reader.ReadInt32();
                    state.events.Clear();
                    for (int i = 0; i < count; i++)
                        state.events.Add(new EventInfo { time = reader.ReadInt64(), impact = reader.ReadInt32(), name = ReadString() });
                    Say("EVENTS " + count + " economic events");
                    break;
                }
                case 1: // LOAD
                {
                    int count = reader.ReadInt32();
                    state.charts.Clear();
                    state.activeChart = -1;
                    for (int i = 0; i < count; i++)
                    {
                        string symbol = ReadString();
                        int tf = reader.ReadInt32();
                        string file = ReadString();
                        bool[] buttons = Enumerable.Range(0, 6).Select(_ => reader.ReadInt32() != 0).ToArray();
                        state.OpenChart(symbol, tf, buttons);
                    }
                    if (state.charts.Count > 0) state.activeChart = 0;
                    Say("LOAD " + count + " chart templates; open charts: " + ChartList());
                    break;
                }
                case 2: // PING
                    pings++;
                    if (pings == 1) Say("PING (further pings are counted, one line every 60)");
                    else if (pings % 60 == 0) Say("PING x" + pings);
                    break;
                case 3: // QUIT
                {
                    bool exitProgram = reader.ReadInt32() != 0;
                    Reply(w => w.Write(0));
                    state.visual = new VisualLines();
                    if (exitProgram)
                    {
                        Say("QUIT: the program quits (replied)");
                        return false;
                    }
                    Say("QUIT: simulation closed, visual objects removed (replied)");
                    break;
                }
                case 4: // REFRESH_RATES
                {
                    state.curTime = reader.ReadInt64();
                    int count = reader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        string name = ReadString();
                        int ask = reader.ReadInt32(), bid = reader.ReadInt32();
                        SymbolInfo s = state.FindSymbol(name);
                        if (s != null) { s.ask = ask; s.bid = bid; }
                    }
                    ChartInfo active = state.ActiveChart;
                    int open = state.clickedOpenTicket, closed = state.clickedClosedTicket;
                    Reply(w =>
                    {
                        WriteString(w, active?.symbol ?? "");
                        w.Write(active?.timeframe ?? 0);
                        w.Write(open);
                        w.Write(closed);
                    });
                    state.clickedOpenTicket = state.clickedClosedTicket = -1;
                    refreshes++;
                    // while the program is paused it asks twice a second: only a moved time or a click is news
                    printedRefresh = (!quiet && state.curTime != lastRefreshTime) || open >= 0 || closed >= 0;
                    lastRefreshTime = state.curTime;
                    if (printedRefresh)
                        Say("REFRESH_RATES " + Time(state.curTime) + " " + count + " symbols; replied " +
                            (active == null ? "no chart" : active.symbol + " " + TerminalState.TfName(active.timeframe)) +
                            (open >= 0 ? ", clicked open #" + open : "") + (closed >= 0 ? ", clicked closed #" + closed : ""));
                    break;
                }
                case 5: // SYMBOLS
                {
                    int count = reader.ReadInt32();
                    state.rewindingEnabled = reader.ReadInt32() != 0;
                    state.accountCurrency = ReadString();
                    var old = state.symbols;
                    state.symbols = new List<SymbolInfo>();
                    for (int i = 0; i < count; i++)
                    {
                        var s = new SymbolInfo
                        {
                            name = ReadString(), baseCur = ReadString(), quoteCur = ReadString(),
                            digits = reader.ReadInt32(), pipSizePts = reader.ReadInt32(), lotSize = reader.ReadInt32()
                        };
                        SymbolInfo before = old.FirstOrDefault(o => o.name == s.name);
                        if (before != null) s.candles = before.candles;
                        state.symbols.Add(s);
                    }
                    Say("SYMBOLS " + string.Join(" ", state.symbols.Select(s => s.name)) + " (" + state.accountCurrency +
                        ", rewinding " + (state.rewindingEnabled ? "on" : "off") + ")");
                    break;
                }
                case 6: // REWIND
                {
                    long time = reader.ReadInt64();
                    int removed = 0;
                    foreach (SymbolInfo s in state.symbols)
                        foreach (long t in s.candles.Keys.Where(t => t > time).ToList()) { s.candles.Remove(t); removed++; }
                    Say("REWIND to " + Time(time) + " (" + removed + " M1 candles dropped)");
                    break;
                }
                case 7: // SAVE
                {
                    var charts = state.charts.ToList();
                    var names = new List<string>();
                    for (int i = 0; i < charts.Count; i++)
                    {
                        string file = "simulator_" + charts[i].symbol + "_" + TerminalState.TfName(charts[i].timeframe) + "_" + i + ".tpl";
                        // The template written here holds only the symbol and period, whereas a
                        // template that MetaTrader 5 saves from a chart also stores its colours,
                        // indicators, objects and other chart settings.
                        File.WriteAllText(Path.Combine(templatesFolder, file),
                            "<chart>\nsymbol=" + charts[i].symbol + "\nperiod=" + charts[i].timeframe + "\n</chart>\n");
                        names.Add(file);
                    }
                    Reply(w =>
                    {
                        w.Write(charts.Count);
                        WriteString(w, templatesFolder);
                        for (int i = 0; i < charts.Count; i++)
                        {
                            WriteString(w, charts[i].symbol);
                            w.Write(charts[i].timeframe);
                            WriteString(w, names[i]);
                            foreach (bool b in charts[i].buttons) w.Write(b ? 1 : 0);
                        }
                    });
                    Say("SAVE: wrote " + charts.Count + " chart templates into " + templatesFolder + " (replied)");
                    break;
                }
                case 8: // UPDATE_CHARTS
                {
                    bool display = reader.ReadInt32() != 0;
                    int[] counts = state.symbols.Select(_ => reader.ReadInt32()).ToArray();
                    for (int i = 0; i < counts.Length; i++)
                    {
                        for (int j = 0; j < counts[i]; j++)
                        {
                            var c = new Candle { open = reader.ReadInt32(), high = reader.ReadInt32(), low = reader.ReadInt32(), close = reader.ReadInt32() };
                            c.time = reader.ReadInt64();
                            c.volume = reader.ReadInt32();
                            state.symbols[i].candles[c.time] = c;
                        }
                    }
                    chartUpdates++;
                    if (!quiet && counts.Sum() > 0) // a paused program sends empty updates twice a second
                        Say("UPDATE_CHARTS " + counts.Sum() + " M1 candles" + (display ? "" : " (not displayed)") + ": " +
                            string.Join(", ", state.symbols.Select((s, i) => s.name + " +" + counts[i] + "=" + s.candles.Count)));
                    break;
                }
                case 9: // UPDATE_ORDERS
                {
                    int count = reader.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        var o = new Order
                        {
                            ticket = reader.ReadInt32(), openPrice = reader.ReadInt32(), closePrice = reader.ReadInt32(),
                            openTime = reader.ReadInt64(), closeTime = reader.ReadInt64(), lots = reader.ReadInt32(),
                            stopLoss = reader.ReadInt32(), takeProfit = reader.ReadInt32(), type = reader.ReadInt32(),
                            profitLoss = reader.ReadDouble(), symbol = ReadString(), digits = reader.ReadInt32()
                        };
                        state.orders[o.ticket] = o;
                    }
                    if (count > 0 || printedRefresh)
                        Say("UPDATE_ORDERS " + count + " orders changed; " + state.orders.Values.Count(o => !o.IsClosed) + " open/pending, " +
                            state.orders.Values.Count(o => o.IsClosed) + " closed");
                    break;
                }
                case 10: // OPEN_CHART
                {
                    string symbol = ReadString();
                    int tf = reader.ReadInt32();
                    state.OpenChart(symbol, tf);
                    Say("OPEN_CHART " + symbol + " " + TerminalState.TfName(tf) + " (now active)");
                    break;
                }
                case 11: // SET_VISUAL_MODE
                {
                    var v = new VisualLines
                    {
                        symbol = ReadString(), slMode = reader.ReadInt32(), tpMode = reader.ReadInt32(), apMode = reader.ReadInt32(),
                        slPrice = reader.ReadInt32(), tpPrice = reader.ReadInt32(), apPrice = reader.ReadInt32()
                    };
                    state.visual = v;
                    Say("SET_VISUAL_MODE " + (v.symbol == "" ? "disabled" : v.symbol + " " + Lines(v)));
                    break;
                }
                case 12: // GET_VISUAL_PRICES
                {
                    string symbol = ReadString();
                    int charts = state.charts.Count(c => c.symbol == symbol);
                    VisualLines v = state.visual;
                    Reply(w => { w.Write(charts); w.Write(v.slPrice); w.Write(v.tpPrice); w.Write(v.apPrice); });
                    Say("GET_VISUAL_PRICES " + symbol + ": replied " + charts + " charts, SL " + v.slPrice + " TP " + v.tpPrice + " AP " + v.apPrice);
                    break;
                }
                case 13: // GET_ATR
                {
                    string symbol = ReadString();
                    int tf = reader.ReadInt32(), period = reader.ReadInt32();
                    double atr = state.Atr(symbol, tf, period);
                    Reply(w => w.Write(atr));
                    Say("GET_ATR " + symbol + " " + TerminalState.TfName(tf) + " ATR(" + period + "): replied " + atr.ToString("0.#######", CultureInfo.InvariantCulture));
                    break;
                }
                case 14: // NAVIGATE_TO_TRADE
                    state.navigatedTicket = reader.ReadInt32();
                    Say("NAVIGATE_TO_TRADE " + (state.navigatedTicket < 0 ? "none" : "#" + state.navigatedTicket));
                    break;
                case 15: // CHANGE_SETTINGS
                    state.modifyButtonLocation = reader.ReadInt32();
                    state.lookbackDays = reader.ReadInt32();
                    Say("CHANGE_SETTINGS modify buttons at " + state.modifyButtonLocation + ", lookback " + state.lookbackDays + " days");
                    break;
                case 16: // REVIEW_MODE
                    state.reviewMode = reader.ReadInt32() != 0;
                    Say("REVIEW_MODE " + (state.reviewMode ? "on" : "off"));
                    break;
                default:
                    throw new IOException("unknown message id " + id + "; the stream can't be followed any more");
            }
            return true;
        }

        static string ReadString()
        {
            int count = reader.ReadInt32();
            if (count == 0) return "";
            byte[] bytes = reader.ReadBytes(2 * count);
            if (bytes.Length < 2 * count) throw new EndOfStreamException();
            return Encoding.Unicode.GetString(bytes);
        }

        static void WriteString(BinaryWriter w, string s)
        {
            w.Write(s.Length);
            w.Write(Encoding.Unicode.GetBytes(s));
        }

        /// <summary>
        /// A reply goes out in one write, as the add-on sends it.
        /// </summary>
        static void Reply(Action<BinaryWriter> fill)
        {
            var buffer = new MemoryStream();
            using (var w = new BinaryWriter(buffer)) fill(w);
            byte[] bytes = buffer.ToArray();
            pipe.Write(bytes, 0, bytes.Length);
            pipe.Flush();
        }

        static string Time(long t) => DateTimeOffset.FromUnixTimeSeconds(t).UtcDateTime.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);

        static string Lines(VisualLines v) =>
            "SL " + v.slPrice + " (mode " + v.slMode + "), TP " + v.tpPrice + " (mode " + v.tpMode + "), AP " + v.apPrice + " (mode " + v.apMode + ")";

        static string ChartList() =>
            state.charts.Count == 0 ? "none" : string.Join(", ", state.charts.Select((c, i) => (i == state.activeChart ? "*" : "") + i + ":" + c.symbol + " " + TerminalState.TfName(c.timeframe)));

        // ---------------------------------------------------------------- what a chart user does

        const string Help =
@"commands (what a chart user does):
  charts                 list the open charts (* = active)
  open SYMBOL TF         open a chart (TF: M1 M5 M15 M30 H1 H4 D1 W1 MN1 or minutes); it becomes active
  close [N]              close chart N (default: the active one)
  active N               make chart N active
  click TICKET           click a trade on the chart (open or closed, as the orders say)
  sl|tp|ap PRICE         move the visual stop-loss / take-profit / entry line (points, or a price with a dot)
  lines                  show the visual-mode lines
  symbols | orders | events | state   show what the program has sent
  quiet                  toggle printing of the frequent REFRESH_RATES / UPDATE_CHARTS / UPDATE_ORDERS lines
  disconnect             close the terminal's end of the pipe (as closing the terminal)
  help                   this list";

        static void ReadCommands()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] p = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (p.Length == 0) continue;
                try
                {
                    lock (state.sync) Command(p[0].ToLowerInvariant(), p);
                }
                catch (Exception e) { Say("error: " + e.Message); }
            }
        }

        static void Command(string cmd, string[] p)
        {
            switch (cmd)
            {
                case "help": Console.WriteLine(Help); break;
                case "charts": Say("open charts: " + ChartList()); break;
                case "open":
                {
                    if (p.Length < 3) { Say("usage: open SYMBOL TF"); break; }
                    int tf = TerminalState.ParseTf(p[2]);
                    if (tf <= 0) { Say("unknown timeframe " + p[2]); break; }
                    string symbol = state.FindSymbol(p[1])?.name ?? state.symbols.FirstOrDefault(s => string.Equals(s.name, p[1], StringComparison.OrdinalIgnoreCase))?.name ?? p[1];
                    // An unknown name falls back to the text as typed and is still passed to
                    // OpenChart, while MetaTrader 5 opens charts only for symbols it has.
                    state.OpenChart(symbol, tf);
                    Say("open charts: " + ChartList());
                    break;
                }
                case "close":
                {
                    int i = p.Length > 1 ? int.Parse(p[1]) : state.activeChart;
                    if (i < 0 || i >= state.charts.Count) { Say("no chart " + i); break; }
                    state.CloseChart(i);
                    Say("open charts: " + ChartList());
                    break;
                }
                case "active":
                {
                    int i = p.Length > 1 ? int.Parse(p[1]) : -1;
                    if (i < 0 || i >= state.charts.Count) { Say("no chart " + i); break; }
                    state.activeChart = i;
                    Say("open charts: " + ChartList());
                    break;
                }
                case "click":
                {
                    if (p.Length < 2 || !int.TryParse(p[1].TrimStart('#'), out int ticket)) { Say("usage: click TICKET"); break; }
                    if (!state.orders.TryGetValue(ticket, out Order o)) { Say("no trade #" + ticket + " on the charts"); break; }
                    if (o.IsClosed) state.clickedClosedTicket = ticket; else state.clickedOpenTicket = ticket;
                    Say("clicked " + (o.IsClosed ? "closed" : "open") + " trade #" + ticket + "; the program learns it with the next REFRESH_RATES");
                    break;
                }
                case "sl":
                case "tp":
                case "ap":
                {
                    if (p.Length < 2) { Say("usage: " + cmd + " PRICE"); break; }
                    int digits = state.FindSymbol(state.visual.symbol)?.digits ?? 5;
                    int price = p[1].Contains(".")
                        ? (int)Math.Round(double.Parse(p[1], CultureInfo.InvariantCulture) * Math.Pow(10, digits))
                        : int.Parse(p[1]);
                    if (cmd == "sl") state.visual.slPrice = price;
                    else if (cmd == "tp") state.visual.tpPrice = price;
                    else state.visual.apPrice = price;
                    Say("visual lines " + (state.visual.symbol == "" ? "(visual mode off) " : state.visual.symbol + " ") + Lines(state.visual));
                    break;
                }
                case "lines": Say("visual lines " + (state.visual.symbol == "" ? "(visual mode off) " : state.visual.symbol + " ") + Lines(state.visual)); break;
                case "symbols":
                    foreach (SymbolInfo s in state.symbols)
                        Say(s.name + " " + s.baseCur + "/" + s.quoteCur + " digits " + s.digits + " bid " + s.bid + " ask " + s.ask + ", " + s.candles.Count + " M1 candles");
                    if (state.symbols.Count == 0) Say("no symbols yet");
                    break;
                case "orders":
                    foreach (Order o in state.orders.Values.OrderBy(o => o.ticket))
                        Say("#" + o.ticket + " " + o.symbol + " type " + o.type + " lots " + o.lots + " open " + o.openPrice + " close " + o.closePrice +
                            " SL " + o.stopLoss + " TP " + o.takeProfit + " P/L " + o.profitLoss.ToString("0.00", CultureInfo.InvariantCulture) + (o.IsClosed ? " closed" : ""));
                    if (state.orders.Count == 0) Say("no orders yet");
                    break;
                case "events":
                    Say(state.events.Count + " events" + (state.events.Count > 0 ? ", first: " + Time(state.events[0].time) + " " + state.events[0].name : ""));
                    break;
                case "state":
                    Say("time " + Time(state.curTime) + ", " + state.symbols.Count + " symbols, " + state.orders.Count + " orders, " + state.events.Count +
                        " events, charts: " + ChartList() + ", review mode " + (state.reviewMode ? "on" : "off") + ", pings " + pings +
                        ", rate refreshes " + refreshes + ", chart updates " + chartUpdates);
                    break;
                case "quiet": quiet = !quiet; Say("frequent messages " + (quiet ? "hidden" : "shown")); break;
                case "disconnect": Say("closing the terminal's end of the pipe"); pipe.Dispose(); break;
                default: Say("unknown command " + cmd + "; type help"); break;
            }
        }
    }
}
