using System.Collections.Generic;
using System.IO;
using System.Linq;
using ForexSimulatorMT5.io;
using ForexSimulatorMT5.model;
using ForexSimulatorMT5.pipe;
using static ForexSimulatorMT5.Tests.TestData;

namespace ForexSimulatorMT5.Tests;

/// <summary>
/// The main window's run and its save and load, through the program's own classes in the order
/// MainWindow calls them. EURUSD ticks every 10 minutes from Monday, bid 110000 + tick number,
/// ask = bid + 10; one lot moves 1.0 USD per point.
/// </summary>
public class Issue5Tests
{
    private const int H = 3600, DAY = Utils.DAY_SECONDS;

    private static void WriteDays(int days) =>
        WriteTicks("EURUSD", Series(Monday, 600, Enumerable.Range(110000, days * 144).ToArray()));

    [Fact]
    public void NewSimulation_PlaysToTheEndTime_ClosesOrdersAtTheEndAndWritesTheReport()
    {
        WriteDays(3);
        var settings = Settings(Monday + DAY);   // Tuesday, charts from Monday
        settings.endingTime = Monday + DAY;      // Tuesday is the last day
        var sim = Start(settings, "EURUSD");
        Assert.Equal((Monday + DAY, 110143), (sim.CurrentTime, sim.symbols[0].LastTick.Bid));

        sim.OpenMarketOrder(OrderType.BUY, 100, 0, 0, 0);           // at 110153
        sim.PlacePendingOrder(OrderType.BUYSTOP, 120000, 100, 0, 0, 0);
        int steps = 0;
        while (!sim.IsEnded())
        {
            sim.RunForward(sim.CurrentTime + H);                     // play steps of one hour
            steps++;
        }
        Assert.Equal((SIMULATION_STATE.END_TIME_REACHED, Monday + 2 * DAY, 24), (sim.State, sim.CurrentTime, steps));

        sim.CloseAllMarketOrdersAtEnd();
        sim.DeleteAllPendingOrdersAtEnd();
        Assert.Empty(sim.marketOrders);
        Assert.Empty(sim.pendingOrders);
        var closed = sim.closedMarketOrders.Single();
        Assert.Equal((OperationType.CLOSE_AT_END, 110287), (closed.closeOperationType, closed.closePrice));
        Assert.Equal(OperationType.DEL_AT_END, sim.operations.Last().opType);
        Assert.Equal(10000 + 110287 - 110153, sim.account.balance, 2);

        string report = Path.Combine(Folder, "report.html");
        new MT5HtmlReportGenerator().Save(report, Path.Combine(Folder, "report.png"), 900, 400);
        string html = File.ReadAllText(report);
        Assert.Contains("1.10287", html);
        Assert.Contains("report.png", html);
    }

    [Fact]
    public void SavedWhenTheTicksRanOut_LoadsWithTheWindowsSettings_AndGoesOnWithNewerData()
    {
        WriteDays(1);
        var sim = Start(Settings(Monday + 6 * H), "EURUSD");
        sim.OpenMarketOrder(OrderType.BUY, 100, 0, 0, 0);           // at 110045
        sim.RunForward(long.MaxValue);
        Assert.Equal(SIMULATION_STATE.NO_MORE_TICKS, sim.State);
        var saved = (sim.CurrentTime, sim.account.balance, sim.account.equity);

        File.WriteAllText(Path.Combine(Folder, "chart.tpl"), "template");
        var templates = new List<ChartTemplate> { new ChartTemplate { symbol = "EURUSD", timeframe = 60, tempFileName = "chart.tpl" } };
        var userSettings = new List<UserSettings>
        {
            new MainWinUserSettings { speedSliderValue = 7, selectedTfIndex = 3, syncBtnChecked = true, collapsed = true },
            new TradesWinUserSettings { pendingBoxChecked = true },
            new CalWinUserSettings { currFilterCheckedItems = new List<string> { "USD" } },
            new VisualOrderWinUserSettings { defaultSlChecked = true }
        };
        string file = Path.Combine(Folder, "ranout.sim");
        sim.Save(file, new SaveChartsResponse { templates = templates, path = Folder }, userSettings);

        WriteDays(2);                                               // Tuesday downloaded since
        var saveLoad = sim.Load(file);
        sim.PrepareCharts(saveLoad.CurrentTime, new Progress<ProgressItem>());
        Assert.Equal(saved, (sim.CurrentTime, sim.account.balance, sim.account.equity));
        Assert.Equal("template", System.Text.Encoding.UTF8.GetString(saveLoad.ChartTemplates.Single().data));
        var main = (MainWinUserSettings)saveLoad.UserSettingsList[0];
        Assert.Equal((7, 3, true, true), (main.speedSliderValue, main.selectedTfIndex, main.syncBtnChecked, main.collapsed));
        Assert.Equal(new[] { typeof(MainWinUserSettings), typeof(TradesWinUserSettings), typeof(CalWinUserSettings), typeof(VisualOrderWinUserSettings) },
            saveLoad.UserSettingsList.Select(s => s.GetType()));

        Assert.True(sim.IsEnded());
        sim.CheckIfCanBeExtended();
        Assert.False(sim.IsEnded());
        sim.RunForward(sim.CurrentTime + H);                         // Tuesday 00:00 - 00:50
        Assert.Equal((110149, 10000 + 110149 - 110045.0), (sim.symbols[0].LastTick.Bid, sim.account.equity));
        Assert.Equal(saved.balance, sim.account.balance);
    }
}
