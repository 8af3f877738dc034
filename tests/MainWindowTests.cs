/*
 * Runs the main window over generated EURUSD ticks to check the next-bar hotkey and what happens
 * when playback reaches the end time. Each test writes its ticks, sets up the simulation with
 * Preset and opens the window. It then drives the window through a key event or its own handlers
 * and checks the simulation, the labels and the report files.
 */
using System.IO;
using System.Linq;
using ForexSimulatorMT5.model;
using static ForexSimulatorMT5.Tests.TestData;

namespace ForexSimulatorMT5.Tests;

/// <summary>
/// The main window's run: its hotkeys and the end of the run. EURUSD ticks every 10 minutes from
/// Monday, bid 110000 + tick number, ask = bid + 10; one lot moves 1.0 USD per point.
/// </summary>
public class MainWindowTests
{
    private const int H = 3600, DAY = Utils.DAY_SECONDS;

    /// <summary>
    /// Each day holds 144 ticks, one every 600 seconds, so tick n falls at Monday + 600·n with bid
    /// 110000 + n.
    /// </summary>
    private static void WriteDays(int days) =>
        WriteTicks("EURUSD", Series(Monday, 600, Enumerable.Range(110000, days * 144).ToArray()));

    [Fact]
    public void NextBarHotkey_RunsToTheNextBarOfTheChosenTimeframe()
    {
        WriteDays(1);
        var sim = Preset(Settings(Monday + 6 * H + 600), "EURUSD");
        using var main = OpenMainWindow();

        // From a 06:10 start on H1, the next bar opens at 07:00. The last tick taken is number 41
        // at 06:50, bid 110041, so the tick at the bar's own opening time is not yet applied.
        main.HandleKeyDown(new KeyEventArgs(Keys.Control | GlobalSettings.Instance.HotkeyNextBar));
        Assert.Equal(Monday + 7 * H, sim.CurrentTime);
        Assert.Equal(110041, sim.symbols[0].LastTick.Bid);
    }

    [Fact]
    public void PlayedToTheEndTime_ClosesTheOrdersAndWritesTheReport()
    {
        WriteDays(3);
        var settings = Settings(Monday + DAY);   // Tuesday, charts from Monday
        settings.endingTime = Monday + DAY;      // Tuesday is the last day
        var sim = Preset(settings, "EURUSD");
        using var main = OpenMainWindow();
        // At the Tuesday 00:00 start, the last tick is number 143 at Monday 23:50. The buy
        // therefore opens at that tick's ask, 110143 + 10.
        sim.OpenMarketOrder(OrderType.BUY, 100, 0, 0, 0);           // at 110153
        sim.PlacePendingOrder(OrderType.BUYSTOP, 120000, 100, 0, 0, 0);

        // AnswerModals answers every modal question with no and records its text, so playback can
        // end without waiting for a user.
        var messages = AnswerModals();                              // "Open the report now?": no
        Field<TrackBar>(main, "speedSlider").Value = Field<TrackBar>(main, "speedSlider").Maximum;
        Call(main, "playBtn_Click", null, EventArgs.Empty);
        PumpUntil(() => messages.Count > 0, 5);
        Assert.StartsWith("Question: Simulation ended: the end time was reached.", Assert.Single(messages));
        Assert.Equal((SIMULATION_STATE.END_TIME_REACHED, Monday + 2 * DAY), (sim.State, sim.CurrentTime));
        Assert.Equal("Simulation ended: the end time was reached.", Field<Label>(main, "stateLbl").Text);

        Assert.Empty(sim.marketOrders);
        Assert.Empty(sim.pendingOrders);
        var closed = sim.closedMarketOrders.Single();
        // The buy closes at the bid of the last Tuesday tick, number 287 at 23:50. One lot gains
        // 110287 − 110153 = 134 points, which is 134 USD on the 10000 starting balance.
        Assert.Equal((OperationType.CLOSE_AT_END, 110287), (closed.closeOperationType, closed.closePrice));
        Assert.Equal(OperationType.DEL_AT_END, sim.operations.Last().opType);
        Assert.Equal(10000 + 110287 - 110153, sim.account.balance, 2);

        // The newest HTML file in Reports is this run's report. It must show the close price with
        // five decimals and name its PNG chart, which must exist beside it.
        var report = new DirectoryInfo(Path.Combine(Folder, "Reports")).GetFiles("*.html").OrderBy(f => f.LastWriteTime).Last();
        string html = File.ReadAllText(report.FullName);
        Assert.Contains("1.10287", html);
        Assert.Contains(Path.ChangeExtension(report.Name, ".png"), html);
        Assert.True(File.Exists(Path.ChangeExtension(report.FullName, ".png")));
    }
}
