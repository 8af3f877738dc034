/*
 * Fills in the New simulation window as a user would. It picks EURUSD, tries a start date a week
 * beyond the stored Monday-to-Wednesday ticks, then starts on Tuesday with its own balance and
 * leverage. The clicks are posted from Shown so they run inside the modal loop, while AnswerModals
 * records the warning that refuses the first start.
 */
using System.Linq;
using ForexSimulatorMT5.io;
using ForexSimulatorMT5.model;
using static ForexSimulatorMT5.Tests.TestData;

namespace ForexSimulatorMT5.Tests;

/// <summary>
/// The New simulation window as the user fills it in, on EURUSD ticks from Monday to Wednesday.
/// START fetches the calendar and exchange rates from the web-server stand-in first.
/// </summary>
public class NewSimulationTests
{
    [Fact]
    public void StartOutsideTheStoredData_IsRefusedWithItsMessage_ThenStartsWithTheChosenSettings()
    {
        _ = WebServerStandIn.Value;
        WriteTicks("EURUSD", Series(Monday, 600, Enumerable.Range(110000, 3 * 144).ToArray()));
        GlobalSettings.Instance.isDemo = true;       // demo data needs no licence
        // Clearing the remembered settings and symbols makes the window open with its defaults
        // rather than an earlier test's choices.
        GlobalSettings.Instance.LastSettings = null;
        GlobalSettings.Instance.LastSelectedSymbols = null;
        PostToThisThread();

        using var win = new NewSimWindow2();
        var messages = AnswerModals();
        win.Shown += (s, e) => win.BeginInvoke((Action)(() =>
        {
            var available = Field<ListBox>(win, "availableList");
            // An entry in the available list begins with the symbol name, so the entry is found by
            // that prefix rather than by an exact match.
            available.SelectedIndex = available.Items.Cast<string>().ToList().FindIndex(i => i.StartsWith("EURUSD"));
            Call(win, "addBtn_Click", null, EventArgs.Empty);
            Field<DateTimePicker>(win, "startDatePicker").Value = Utils.FromUnixTime(Monday).AddDays(7);
            // Monday + 7 days lies past the last stored tick, so this start must produce exactly
            // the one warning checked below and leave the window open.
            Call(win, "startBtn_Click", null, EventArgs.Empty);          // refused

            Field<DateTimePicker>(win, "startDatePicker").Value = Utils.FromUnixTime(Monday).AddDays(1);
            Field<NumericUpDown>(win, "balanceBox").Value = 5000;
            Field<NumericUpDown>(win, "leverageBox").Value = 50;
            Call(win, "startBtn_Click", null, EventArgs.Empty);
        }));
        win.ShowDialog();

        Assert.Equal(new[] { "Warning: The start date must lie within the stored data of the chosen symbols: 08.01.2024 - 10.01.2024." }, messages);
        Assert.Equal(NEW_SIM_WIN2_RESULT.START, win.Result);
        var settings = win.SimulationSettings;
        // The accepted start is Monday + one day, Tuesday 00:00, and long.MaxValue as endingTime
        // is what the test expects when no end time was entered.
        Assert.Equal((Monday + Utils.DAY_SECONDS, long.MaxValue, 5000, 50, TICK_PROVIDER.Dukascopy),
            (settings.startingTime, settings.endingTime, settings.startingBalance, settings.leverage, settings.provider));
        Assert.Equal("EURUSD", win.SelectedSymbols.Single().symbol);
    }
}
