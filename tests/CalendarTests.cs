using System.Collections.Generic;
using System.IO;
using System.Linq;
using ForexSimulatorMT5.model;
using static ForexSimulatorMT5.Tests.TestData;

namespace ForexSimulatorMT5.Tests;

/// <summary>
/// The economic calendar window on an events file written by the test in the layout
/// CloudDownloader2.LoadEventsFromFile reads (simulator_ff_events.bin in the data folder):
/// event i at Monday + i hours, currencies cycling EUR, GBP, JPY, USD and impacts HIGH, MEDIUM,
/// LOW, named "E" + i.
/// </summary>
public class CalendarTests
{
    private static readonly string[] Currencies = { "EUR", "GBP", "JPY", "USD" };

    private static long At(int i) => Utils.AdjustTimeZone(Monday + i * 3600L);

    private static CalendarWindow OpenCalendar(int count)
    {
        using (var w = new BinaryWriter(File.Create(Path.Combine(Folder, "simulator_ff_events.bin"))))
        {
            w.Write(1);
            w.Write(Utils.TimeToDayNumber(Monday) + 2);
            w.Write(count);
            for (int i = 0; i < count; i++)
            {
                w.Write((uint)(Monday + i * 3600L));
                w.Write(Currencies[i % 4]);
                w.Write(1 + i % 3);
                w.Write("E" + i);
                w.Write("null");
                w.Write("1.0");
                w.Write("null");
            }
        }
        return new CalendarWindow(null);
    }

    private static string Shown(CalendarWindow win) =>
        string.Join(" ", Field<List<EconomicEvent>>(win, "displayedEvents").Select(e => e.name));

    [Fact]
    public void PastAndFutureCounts_FollowTheSimulationTime_ForwardAndBack()
    {
        using var win = OpenCalendar(20);
        Field<NumericUpDown>(win, "pastEventsBox").Value = 2;
        Field<NumericUpDown>(win, "futureEventsBox").Value = 5;

        win.UpdateWithNewTime(At(10));             // an event at the current time is past
        Assert.Equal("E9 E10 E11 E12 E13 E14 E15", Shown(win));
        Assert.Equal("1 hr 0 sec", Field<Label>(win, "nextEventTimeLbl").Text);

        win.UpdateWithNewTime(At(17) + 1);         // near the end: fewer future events
        Assert.Equal("E16 E17 E18 E19", Shown(win));

        win.UpdateWithNewTime(At(0) - 1);          // rewound before the first event
        Assert.Equal("E0 E1 E2 E3 E4", Shown(win));
    }

    [Fact]
    public void ImpactAndCurrencyFilters_ChooseTheEventsAroundTheTime()
    {
        using var win = OpenCalendar(40);
        var currFilter = Field<CheckedComboBox>(win, "currFilter");
        Assert.Equal(new object[] { "All", "EUR", "GBP", "JPY", "USD" }, currFilter.Items.Cast<object>());
        Field<NumericUpDown>(win, "pastEventsBox").Value = 1;
        Field<NumericUpDown>(win, "futureEventsBox").Value = 5;
        win.UpdateWithNewTime(At(20) - 1);

        Field<CheckBox>(win, "lowImpBox").Checked = false;          // E2, E5, E8 ... are LOW
        Assert.Equal("E19 E21 E22 E24 E25 E27", Shown(win));

        // As the user leaves it in the drop-down: All unchecked, EUR (the first after All) and USD
        // checked, then closed.
        currFilter.SetItemChecked(0, false);
        currFilter.SetItemChecked(1, true);
        currFilter.SetItemChecked(4, true);
        Call(win, "currFilter_DropDownClosed", currFilter, EventArgs.Empty);
        Assert.Equal("EUR, USD", currFilter.Text);
        Assert.Equal("E19 E24 E27 E28 E31 E36", Shown(win));        // EUR: 0 mod 4, USD: 3 mod 4

        Field<CheckBox>(win, "highImpBox").Checked = false;         // MEDIUM only: 1 mod 3
        Assert.Equal("E19 E28 E31", Shown(win));
    }
}
