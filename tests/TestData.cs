using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Net;
using System.Reflection;
using ForexSimulatorMT5.io;
using ForexSimulatorMT5.model;
using ForexSimulatorMT5.pipe;
using ForexSimulatorMT5.WebServer;

namespace ForexSimulatorMT5.Tests;

/// <summary>
/// Shared test data: tick files written with the program's TickFileBuilder into a temporary data
/// folder (GlobalSettings.DataFolder points there), and a Simulation preset with them.
/// Simulation and GlobalSettings are singletons, so tests run serially and each starts with Preset.
/// </summary>
public static class TestData
{
    /// <summary>Monday 2024-01-08 00:00 UTC: the day the test ticks start on.</summary>
    public static readonly long Monday = Utils.ToUnixTime(new DateTime(2024, 1, 8));

    /// <summary>Temporary folder holding the tick files; it is GlobalSettings' DataFolder.</summary>
    public static readonly string Folder = Path.Combine(Path.GetTempPath(), "simtests_" + System.Diagnostics.Process.GetCurrentProcess().Id);

    /// <summary>
    /// The web-server stand-in (stubs/WebServer) on the tests' address (WebsiteAddress in
    /// tests/App.config), started once and kept, as the program's shared HTTP client keeps its
    /// connections.
    /// </summary>
    public static readonly Lazy<HttpListener> WebServerStandIn = new(() => StandInServer.Start(Links.BASE_WEBSITE_ADDRESS, Path.Combine(Folder, "server")));

    static TestData()
    {
        Directory.CreateDirectory(Folder);
        GlobalSettings.Instance.DataFolder = Folder;
        // MT5Server opens its pipe under this name the first time it is touched (Simulation sends
        // chart updates through it; nothing is sent while no terminal is connected).
        GlobalSettings.Instance.pipeName ??= "simtests_" + System.Diagnostics.Process.GetCurrentProcess().Id;
    }

    /// <summary>One tick: Unix time (UTC seconds), bid and ask in points.</summary>
    public static (long time, int bid, int ask) T(long time, int bid, int ask) => (time, bid, ask);

    /// <summary>Ticks every stepSeconds from start with the given bids; ask = bid + 10 points.</summary>
    public static (long time, int bid, int ask)[] Series(long start, int stepSeconds, params int[] bids)
    {
        var ticks = new (long time, int bid, int ask)[bids.Length];
        for (int i = 0; i < bids.Length; i++)
            ticks[i] = (start + (long)i * stepSeconds, bids[i], bids[i] + 10);
        return ticks;
    }

    /// <summary>
    /// Writes the Dukascopy tick file of symbol (e.g. EURUSD_Dukascopy.ctf) with the given ticks,
    /// which must be in time order; returns its path.
    /// </summary>
    public static string WriteTicks(string symbol, params (long time, int bid, int ask)[] ticks)
    {
        string path = TickFileUtils.FullCtfFilePath(symbol, TICK_PROVIDER.Dukascopy);
        var builder = new TickFileBuilder(path, new DukascopyInfo().NumberOfDigits(symbol));
        builder.Create();
        for (int i = 0; i < ticks.Length;)
        {
            int day = Utils.TimeToDayNumber(ticks[i].time);
            int n = 0;
            while (i + n < ticks.Length && Utils.TimeToDayNumber(ticks[i + n].time) == day)
                n++;
            builder.AddDay(DayBytes(new ArraySegment<(long, int, int)>(ticks, i, n)), day);
            i += n;
        }
        builder.Close();
        return path;
    }

    /// <summary>One day's data as TickFileBuilder.AddDay takes it; the ticks must lie in one day.</summary>
    public static byte[] DayBytes(IList<(long time, int bid, int ask)> ticks)
    {
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        w.Write(ticks.Count);
        foreach (var t in ticks)
        {
            w.Write((int)(t.time % Utils.DAY_SECONDS) * 1000);
            w.Write(t.bid);
            w.Write(t.ask);
        }
        return ms.ToArray();
    }

    /// <summary>
    /// Settings of a GMT Dukascopy simulation in USD with 10000 balance, leverage 100, no
    /// commission, starting at startingTime, charts from one day before.
    /// </summary>
    public static SimulationSettings Settings(long startingTime) => new SimulationSettings
    {
        provider = TICK_PROVIDER.Dukascopy,
        timeZone = TIME_ZONE.GMT,
        startingTime = startingTime,
        lookbackDays = 1,
    };

    /// <summary>Symbols built from DukascopyInfo, with symbolId = position in the list.</summary>
    public static List<Symbol> Symbols(params string[] names)
    {
        var list = new List<Symbol>();
        foreach (string name in names)
            list.Add(new Symbol(name, new DukascopyInfo()) { symbolId = list.Count });
        return list;
    }

    /// <summary>
    /// Presets the simulation (not a demo) with settings (default: Settings(Monday)) and the
    /// symbols, whose tick files must exist. Returns Simulation.Instance.
    /// </summary>
    public static Simulation Preset(SimulationSettings? settings, params string[] symbols)
    {
        GlobalSettings.Instance.isDemo = false;
        var sim = Simulation.Instance;
        sim.Preset(settings ?? Settings(Monday), Symbols(symbols));
        return sim;
    }

    /// <summary>Preset, then PrepareCharts up to the starting time: ready for RunForward and orders.</summary>
    public static Simulation Start(SimulationSettings? settings, params string[] symbols)
    {
        var sim = Preset(settings, symbols);
        sim.PrepareCharts(sim.settings.startingTime, new NoProgress());
        return sim;
    }

    /// <summary>A private field of o or of one of its base types.</summary>
    public static T Field<T>(object o, string name)
    {
        var type = o.GetType();
        while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
            type = type.BaseType;     // e.g. the save dialog's parts are FileDialog's
        return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    /// <summary>Calls a private method (an event handler) of o, as a click would.</summary>
    public static void Call(object o, string handler, params object[] args) =>
        o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

    /// <summary>
    /// Mono's WindowsFormsSynchronizationContext posts to the thread that first made one, which
    /// need not be this test's thread. From here on, what the windows' async handlers post after an
    /// await runs in the calling thread's message loop instead (AutoInstall off keeps the controls
    /// from putting the other context back).
    /// </summary>
    public static void PostToThisThread()
    {
        WindowsFormsSynchronizationContext.AutoInstall = false;
        var control = new Control();
        _ = control.Handle;
        SynchronizationContext.SetSynchronizationContext(new ThreadContext(control));
    }

    private sealed class ThreadContext : SynchronizationContext
    {
        private readonly Control control;
        public ThreadContext(Control control) => this.control = control;
        public override void Post(SendOrPostCallback d, object state) => control.BeginInvoke(d, state);
    }

    /// <summary>Runs the calling thread's message loop until done() or the seconds are up.</summary>
    public static void PumpUntil(Func<bool> done, int seconds)
    {
        var until = DateTime.Now.AddSeconds(seconds);
        while (!done() && DateTime.Now < until)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>
    /// Connects a client to MT5Server's pipe as the terminal's add-on does; the server reports the
    /// connection through the window's thread and a broken pipe to onBroken.
    /// </summary>
    public static NamedPipeClientStream ConnectTerminal(Form window, PipeBrokenDelegate onBroken)
    {
        _ = window.Handle;
        bool? connected = null;
        MT5Server.Instance.SetDelegates(window, ok => connected = ok, onBroken);
        MT5Server.Instance.AsyncConnect();
        var client = new NamedPipeClientStream(".", GlobalSettings.Instance.pipeName, PipeDirection.InOut);
        client.Connect(5000);
        PumpUntil(() => connected != null, 5);
        Assert.True(connected);
        return client;
    }

    /// <summary>
    /// The main window of the preset simulation, shown as the starting window shows it, once it
    /// has prepared the charts. No terminal is connected, so its messages go nowhere.
    /// </summary>
    public static MainWindow OpenMainWindow()
    {
        PostToThisThread();
        var win = new MainWindow(null);
        win.Show();
        PumpUntil(() => Field<bool>(win, "prepared"), 10);
        Assert.True(Field<bool>(win, "prepared"));
        return win;
    }

    /// <summary>
    /// While a handler runs its modal dialogs, types the file name into the (Mono) save dialog, if
    /// any, and presses Save, and closes each message box; returns each box's title and text as
    /// "title: text".
    /// </summary>
    public static List<string> AnswerModals(SaveFileDialog? dialog = null, string? file = null)
    {
        var titles = new List<string>();
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            if (dialog != null && Field<Form>(dialog, "form") is { Visible: true })
            {
                Field<ComboBox>(dialog, "fileNameComboBox").Text = file;
                Field<Button>(dialog, "openSaveButton").PerformClick();
                return;
            }
            foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().Name == "MessageBoxForm").ToList())
            {
                titles.Add(box.Text + ": " + Field<string>(box, "msgbox_text"));
                box.Close();
            }
            if (titles.Count > 0)
                timer.Dispose();
        };
        timer.Start();
        return titles;
    }

    private class NoProgress : IProgress<ProgressItem>
    {
        public void Report(ProgressItem value) { }
    }
}
