/*
 * Shows a slice of economic calendar events around a simulated current time. LoadEvents reads the
 * events from file and rebuilds the currency filter. UpdateWithNewTime moves currentPosition,
 * which is the first event later than the current time when events are in time order. UpdateGrid
 * then rebuilds displayedEvents from that position and the filters, and the virtual-mode grid
 * reads its cells from that list through newsGrid_CellValueNeeded. The same list is sent to a
 * connected MT5 server and drives the countdown label. Every filter and count control routes
 * through UpdateAll, and closing the form only hides it.
 */
using ForexSimulatorMT5.io;
using ForexSimulatorMT5.model;
using ForexSimulatorMT5.pipe;

namespace ForexSimulatorMT5 {
    public partial class CalendarWindow : MyFormBase {

        private MainWindow mainWindow;
        private List<EconomicEvent> events = [];
        /// <summary>
        /// -1 means no time has been applied since the last LoadEvents, and UpdateGrid returns
        /// early while it is negative.
        /// </summary>
        private int currentPosition = -1;
        private long currentTime;
        /// <summary>
        /// pastCount and futureCount split displayedEvents: rows below pastCount are past events,
        /// and the rest are future events.
        /// </summary>
        private int pastCount;
        private int futureCount;
        /// <summary>
        /// Row i of the grid shows displayedEvents[i]; the list is kept in time order, past events
        /// first.
        /// </summary>
        private List<EconomicEvent> displayedEvents = [];

        private Color dayRowColor1 = Color.White;
        private Color dayRowColor2 = Color.WhiteSmoke;
        private Color pastColor = Color.Gray;
        private Color futureColor = Color.Black;
        private Color nextColor = Color.LightGreen;
        private Color highImpactColor = Color.Red;
        private Color medImpactColor = Color.DarkOrange;
        private Color lowImpactColor = Color.DarkGreen;


        /// <summary>
        /// LoadEvents runs here, so the currency filter already has its items when LoadUserSettings
        /// checks them.
        /// </summary>
        public CalendarWindow(MainWindow main) {
            InitializeComponent();
            Utils.SetGridOptions(newsGrid);
            this.mainWindow = main;
            medImpBox.ForeColor = medImpactColor;
            highImpBox.ForeColor = highImpactColor;
            lowImpBox.ForeColor = lowImpactColor;

            LoadEvents();
        }

        private void CalendarWindow_Load(object sender, EventArgs e) {
            Utils.SetFormAboveMT4Window(this);
        }

        /// <summary>
        /// Each currency item is set from the saved list, so items missing from it, "All" included,
        /// become unchecked; saved currencies that are not items are ignored.
        /// </summary>
        public void LoadUserSettings(CalWinUserSettings userSettings) {
            pastEventsBox.Value = userSettings.pastEventsBoxValue;
            futureEventsBox.Value = userSettings.futureEventsBoxValue;
            highImpBox.Checked = userSettings.highImpBoxChecked;
            medImpBox.Checked = userSettings.medImpBoxChecked;
            lowImpBox.Checked = userSettings.lowImpBoxChecked;
            for (int i = 0; i < currFilter.Items.Count; i++) {
                string cur = currFilter.Items[i].ToString()!;
                currFilter.SetItemChecked(i, userSettings.currFilterCheckedItems.Contains(cur));
            }
        }

        /// <summary>
        /// Collects the checked currency names in item order, including "All" if it is checked.
        /// </summary>
        public UserSettings SaveUserSettings() {
            List<string> currencies = [];
            for (int i = 0; i < currFilter.Items.Count; i++) {
                if (currFilter.GetItemChecked(i)) {
                    currencies.Add(currFilter.Items[i].ToString()!);
                }
            }
            return new CalWinUserSettings() {
                pastEventsBoxValue = pastEventsBox.Value,
                futureEventsBoxValue = futureEventsBox.Value,
                highImpBoxChecked = highImpBox.Checked,
                medImpBoxChecked = medImpBox.Checked,
                lowImpBoxChecked = lowImpBox.Checked,
                currFilterCheckedItems = currencies
            };
        }

        /// <summary>
        /// Cancelling the close and hiding instead keeps this instance and its state, so it can be
        /// shown again.
        /// </summary>
        private void CalendarWindow_FormClosing(object sender, FormClosingEventArgs e) {
            Hide();
            e.Cancel = true;
        }

        /// <summary>
        /// If reading fails, the error is logged and the window runs with an empty list, leaving
        /// only "All" in the filter.
        /// </summary>
        public void LoadEvents() {
            try {
                events = CloudDownloader2.LoadEventsFromFile(true);
            } catch (Exception ex) {
                events = [];
                Utils.AddLog(ex.ToString());
            }
            // Resetting to -1 makes the next UpdateWithNewTime search from the first event of the
            // new list.
            currentPosition = -1;

            //find all currencies in the events and fill the filter
            HashSet<string> currenciesSet = [];
            foreach (EconomicEvent e in events) {
                currenciesSet.Add(e.currency);
            }
            List<string> currencies = [.. currenciesSet];
            currencies.Sort();

            currFilter.Items.Clear();
            currFilter.Items.Add("All");
            foreach (string curr in currencies) {
                // A currency spelled "ALL" in any case is skipped so it does not clash with the
                // "All" item at index 0.
                if (curr.ToUpper() != "ALL") {
                    currFilter.Items.Add(curr);
                }
            }
            // "All" starts checked, so every currency passes AcceptedByFilters until the user
            // changes it.
            currFilter.SetItemChecked(0, true);
        }

        private Color ImpactToColor(IMPACT imp) {
            switch (imp) {
                case IMPACT.HIGH:
                    return highImpactColor;
                case IMPACT.MEDIUM:
                    return medImpactColor;
                case IMPACT.LOW:
                    return lowImpactColor;
                default:
                    return Color.Black;
            }
        }

        /// <summary>
        /// Example with events at 100, 200 and 300: time 150 gives position 1; then 250 continues
        /// from 1 and stops at 2; then 120 moves backwards, restarts from 0 and stops at 1. An
        /// event exactly at the current time counts as past.
        /// </summary>
        public void UpdateWithNewTime(long time) {
            bool timeMovedBackwards = time < currentTime;
            currentTime = time;
            int previousPos = currentPosition;
            if (currentPosition < 0 || timeMovedBackwards) {
                currentPosition = 0; //search from the first event, because time moves backwards
            }
            while (currentPosition < events.Count && events[currentPosition].time <= currentTime) {
                currentPosition++;
            }

            // The grid and charts are rebuilt only when the position changes or time jumps back.
            // The labels are refreshed on every call because the countdown changes each tick.
            if (previousPos != currentPosition || timeMovedBackwards) {
                UpdateGrid();
                UpdateEventsOnCharts();
            }
            UpdateTimeLabels();
        }

        private void UpdateAll() {
            UpdateGrid();
            UpdateTimeLabels();
            UpdateEventsOnCharts();
        }

        private void UpdateGrid() {
            if (currentPosition < 0) {
                return;
            }
            displayedEvents.Clear();

            //add the past
            int pastIndex = currentPosition - 1;
            int futureIndex = currentPosition;
            pastCount = 0;
            futureCount = 0;
            // Walks backwards from the last past event, skipping filtered-out events, until
            // pastEventsBox.Value accepted events are collected. The inner break stops before
            // pastIndex is decremented once more.
            while (pastIndex >= 0 && pastCount < pastEventsBox.Value) {
                if (AcceptedByFilters(events[pastIndex])) {
                    pastCount++;
                    displayedEvents.Add(events[pastIndex]);
                    if (pastCount >= pastEventsBox.Value) {
                        break;
                    }
                }
                pastIndex -= 1;
            }
            // Past events were collected newest first; reversing them keeps displayedEvents in
            // time order before the future events are appended.
            displayedEvents.Reverse();

            //add the future
            while (futureIndex < events.Count && futureCount < futureEventsBox.Value) {
                if (AcceptedByFilters(events[futureIndex])) {
                    futureCount++;
                    displayedEvents.Add(events[futureIndex]);
                    if (futureCount >= futureEventsBox.Value) {
                        break;
                    }
                }
                futureIndex++;
            }

            // The row count equals displayedEvents.Count, which newsGrid_CellValueNeeded relies on
            // when it indexes the list.
            newsGrid.RowCount = pastCount + futureCount;

            EconomicEvent? firstFuture = null;
            long firstFutureTime = -1;

            for (int i = 0; i < displayedEvents.Count; i++) {
                EconomicEvent e = displayedEvents[i];

                if (firstFuture == null && e.time > currentTime) {
                    firstFuture = e;
                    firstFutureTime = e.time;
                }

                //color
                Color rc = Utils.TimeToDayNumber(e.time) % 2 == 1 ? dayRowColor1 : dayRowColor2;
                // Every displayed event that shares the earliest future time gets nextColor, so
                // events released together are all highlighted. The other rows alternate
                // background by the parity of their day number.
                newsGrid.Rows[i].DefaultCellStyle.BackColor =
                    (firstFutureTime > 0 && firstFutureTime == e.time) ? nextColor : rc;

                newsGrid.Rows[i].DefaultCellStyle.ForeColor = i < pastCount ? pastColor : futureColor;
                // Column 3 is Impact: future rows take their impact color there, and past rows
                // stay gray.
                newsGrid.Rows[i].Cells[3].Style.ForeColor = i < pastCount ? pastColor : ImpactToColor(e.impact);
            }

            newsGrid.Invalidate();
        }

        /// <summary>
        /// Sends the same filtered window that the grid shows; nothing is sent while the server is
        /// disconnected.
        /// </summary>
        private void UpdateEventsOnCharts() {
            MT5Server server = MT5Server.Instance;
            if (server.IsConnected()) {
                server.Send(new EventsMessage(displayedEvents));
            }
        }

        /// <summary>
        /// The countdown targets the first future event that passed the filters, not the first
        /// future event overall.
        /// </summary>
        private void UpdateTimeLabels() {
            EconomicEvent? firstFuture = null;
            foreach (EconomicEvent e in displayedEvents) {
                if (firstFuture == null && e.time > currentTime) {
                    firstFuture = e;
                    break;
                }
            }

            // A non-positive time means no time has been applied yet, so both labels show a dash.
            if (currentTime <= 0) {
                timeLbl.Text = "-";
                nextEventTimeLbl.Text = "-";
                return;
            }

            if (firstFuture != null) {
                nextEventTimeLbl.Text = RemainingTimeToStr(firstFuture.time - currentTime);
            } else {
                nextEventTimeLbl.Text = "-";
            }

            timeLbl.Text = Utils.FromUnixTime(currentTime).ToString("ddd, dd/MM/yyyy  HH:mm:ss"
                , GlobalSettings.Instance.cultureInfo);
        }

        /// <summary>
        /// Zero parts are dropped except seconds. For example, 3725 seconds gives "1 hr 2 min 5
        /// sec", 3605 gives "1 hr 5 sec", and 0 gives "0 sec".
        /// </summary>
        private string RemainingTimeToStr(long seconds) {
            //there are 86400 seconds in a day
            //there are 3600 seconds in an hour
            //there are 60 seconds in a minute

            long days = seconds / Utils.DAY_SECONDS;
            seconds %= Utils.DAY_SECONDS;
            long hours = seconds / 3600;
            seconds %= 3600;
            long minutes = seconds / 60;
            seconds %= 60;

            return (days > 0 ? days.ToString() + " days " : "")
                + (hours > 0 ? hours.ToString() + " hr " : "")
                + (minutes > 0 ? minutes.ToString() + " min " : "")
                + seconds.ToString() + " sec";
        }

        /// <summary>
        /// The currency check comes first. An event whose impact is none of the three levels passes
        /// whenever its currency passes.
        /// </summary>
        private bool AcceptedByFilters(EconomicEvent ev) {
            // Item 0 is "All", which LoadEvents always inserts first.
            if (!currFilter.GetItemChecked(0) &&
                !currFilter.CheckedItems.Contains(ev.currency)) {
                return false;
            }

            switch (ev.impact) {
                case IMPACT.HIGH:
                    return highImpBox.Checked;
                case IMPACT.MEDIUM:
                    return medImpBox.Checked;
                case IMPACT.LOW:
                    return lowImpBox.Checked;
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// In virtual mode the grid asks for each cell as it paints, so values are always read from
        /// the current displayedEvents.
        /// </summary>
        private void newsGrid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e) {
            int index = e.RowIndex;
            if (index < 0 || index >= displayedEvents.Count) {
                //should not happen
                return;
            }
            EconomicEvent ev = displayedEvents[index];
            switch (e.ColumnIndex) {
                case 0:
                    e.Value = Utils.FromUnixTime(ev.time).ToString("dd/MM/yyyy", GlobalSettings.Instance.cultureInfo);
                    break;
                case 1:
                    e.Value = Utils.FromUnixTime(ev.time).ToString("HH:mm", GlobalSettings.Instance.cultureInfo);
                    break;
                case 2:
                    e.Value = ev.currency;
                    break;
                case 3:
                    e.Value = ev.ImpactStr;
                    break;
                case 4:
                    e.Value = ev.name;
                    break;
                case 5:
                    // The actual value stays blank until the event time is at or before the
                    // current time.
                    e.Value = ev.actual != null && ev.time <= currentTime ? ev.actual : "";
                    break;
                case 6:
                    e.Value = ev.forecast != null ? ev.forecast : "";
                    break;
                case 7:
                    e.Value = ev.previous != null ? ev.previous : "";
                    break;
                default:
                    break;
            }
        }

        private void pastEventsBox_ValueChanged(object sender, EventArgs e) {
            UpdateAll();
        }

        private void futureEventsBox_ValueChanged(object sender, EventArgs e) {
            UpdateAll();
        }

        private void highImpBox_CheckedChanged(object sender, EventArgs e) {
            UpdateAll();
        }

        private void medImpBox_CheckedChanged(object sender, EventArgs e) {
            UpdateAll();
        }

        private void lowImpBox_CheckedChanged(object sender, EventArgs e) {
            UpdateAll();
        }

        /// <summary>
        /// Any selection is cleared as soon as it is made, so no row ever shows as selected over
        /// its row colors.
        /// </summary>
        private void newsGrid_SelectionChanged(object sender, EventArgs e) {
            newsGrid.ClearSelection();
        }

        /// <summary>
        /// KeyPreview is on, so the form sees key presses before its child controls and passes them
        /// to the main window.
        /// </summary>
        private void CalendarWindow_KeyDown(object sender, KeyEventArgs e) {
            if (mainWindow != null) {
                mainWindow.HandleKeyDown(e);
            }
        }

        /// <summary>
        /// Currency changes take effect only when the drop-down closes; Select(0, 0) clears any
        /// text selection in the box before the rebuild.
        /// </summary>
        private void currFilter_DropDownClosed(object sender, EventArgs e) {
            currFilter.Select(0, 0);
            UpdateAll();
        }
    }
}
