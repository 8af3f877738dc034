/*
 * Collects account, date and time-zone settings and a list of symbols that have stored tick data,
 * then checks them and hands them out through the public properties. Load fills the controls from
 * the last saved settings and then selects a provider. Selecting a provider rebuilds
 * availableNames, headers and the grid, so the last chosen symbols can only be re-added after that
 * step, because AddSymbolRow looks their headers up. availableNames and otherZones line up by
 * index with availableList and timeZoneBox. startBtn_Click builds the symbols and settings and
 * checks the dates against the days all symbols share. It may run a download dialog, and only
 * after all of that does it publish the result and close.
 */
using ForexSimulatorMT5.io;
using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5
{
    /// <summary>
    /// Settings of a new simulation and the symbols to simulate. The starting window reads Result,
    /// SimulationSettings and SelectedSymbols after it closes.
    /// </summary>
    public partial class NewSimWindow2 : MyFormBase
    {
        /// <summary>
        /// Stays BACK unless startBtn_Click passes every check, so closing the window any other way
        /// reads as going back.
        /// </summary>
        public NEW_SIM_WIN2_RESULT Result { get; private set; } = NEW_SIM_WIN2_RESULT.BACK;
        /// <summary>
        /// Stays null until a successful start, as does SelectedSymbols.
        /// </summary>
        public SimulationSettings SimulationSettings { get; private set; }
        public List<Symbol> SelectedSymbols { get; private set; }

        // symbols of the chosen provider with a stored tick file, in the order of availableList
        private readonly List<string> availableNames = new();
        /// <summary>
        /// Header of each name in availableNames, keyed by symbol name; a name must be here before
        /// AddSymbolRow or startBtn_Click can use it.
        /// </summary>
        private readonly Dictionary<string, TickFileHeader> headers = new();
        // system time zones listed in timeZoneBox after the GMT and New York close entries
        private readonly List<TimeZoneInfo> otherZones = new();

        public NewSimWindow2()
        {
            InitializeComponent();
        }

        private void NewSimWindow2_Load(object sender, EventArgs e)
        {
            currencyBox.Items.AddRange(SimulationSettings.ACCOUNT_CURRENCIES);
            timeZoneBox.Items.Add(SimulationSettings.GMT_STR);
            timeZoneBox.Items.Add(SimulationSettings.NEW_YORK_CLOSE_STR);
            // Zones are added to otherZones and to the box in the same order, so box index i + 2
            // maps to otherZones[i].
            foreach (var zone in TimeZoneInfo.GetSystemTimeZones())
            {
                otherZones.Add(zone);
                timeZoneBox.Items.Add(Utils.TimeZoneToStr(zone));
            }

            // Without saved settings, the defaults of SimulationSettings are used with a start of
            // today.
            var last = GlobalSettings.Instance.LastSettings ?? new SimulationSettings { startingTime = Utils.ToUnixTime(DateTime.Today) };
            currencyBox.SelectedItem = last.accountCurrency;
            // A saved currency that is not in the list leaves no selection, so the first currency
            // is chosen.
            if (currencyBox.SelectedIndex < 0)
                currencyBox.SelectedIndex = 0;
            // NumericUpDown rejects values outside Minimum..Maximum, so the saved value is clamped
            // first; the next three boxes are clamped only from above.
            balanceBox.Value = Math.Max(balanceBox.Minimum, Math.Min(balanceBox.Maximum, last.startingBalance));
            leverageBox.Value = Math.Max(leverageBox.Minimum, Math.Min(leverageBox.Maximum, last.leverage));
            commissionBox.Value = Math.Min(commissionBox.Maximum, (decimal)last.commissionPerLot);
            marginWarningBox.Value = Math.Min(marginWarningBox.Maximum, (decimal)last.marginWarningLevel);
            lookbackBox.Value = Math.Min(lookbackBox.Maximum, last.lookbackDays);
            rewindingBox.Checked = last.rewindingEnabled;
            startDatePicker.Value = Utils.FromUnixTime(last.startingTime);
            // long.MaxValue marks an open end; the end picker then shows the start date and stays
            // disabled.
            noEndBox.Checked = last.endingTime == long.MaxValue;
            endDatePicker.Value = noEndBox.Checked ? startDatePicker.Value : Utils.FromUnixTime(last.endingTime);
            endDatePicker.Enabled = !noEndBox.Checked;

            timeZoneBox.SelectedIndex = 0;
            if (last.timeZone == TIME_ZONE.NEW_YORK)
                timeZoneBox.SelectedIndex = 1;
            else if (last.timeZone == TIME_ZONE.OTHER)
            {
                // A saved zone id missing from this system returns -1 and leaves GMT selected.
                int i = otherZones.FindIndex(z => z.Id == last.timeZoneId);
                if (i >= 0)
                    timeZoneBox.SelectedIndex = i + 2;
            }

            providerBox.Items.AddRange(TickFileUtils.GetProviderNames());
            // selecting the provider fills the available list
            providerBox.SelectedIndex = Math.Max(0, Array.IndexOf(TickFileUtils.GetProviders(), last.provider));

            // the symbols chosen last time, when their data is still stored
            foreach (var symbol in GlobalSettings.Instance.LastSelectedSymbols ?? new List<Symbol>())
            {
                // Symbols whose tick file is gone or unreadable have no header and are skipped.
                if (headers.ContainsKey(symbol.symbol))
                    AddSymbolRow(symbol.symbol, symbol.spreadType, symbol.fixedSpreadPoints);
            }
        }

        /// <summary>
        /// Maps the box index to GetProviders() by position, so the box items and that array must
        /// stay in the same order.
        /// </summary>
        private TICK_PROVIDER SelectedProvider => TickFileUtils.GetProviders()[providerBox.SelectedIndex];

        private void providerBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            availableList.Items.Clear();
            availableNames.Clear();
            headers.Clear();
            // Grid rows belong to the previous provider's headers, so they are dropped as well.
            selectedGrid.Rows.Clear();

            var provider = SelectedProvider;
            foreach (var name in TickFileUtils.GetProviderInfo(provider).AvailableSymbolNames())
            {
                var path = TickFileUtils.FullCtfFilePath(name, provider);
                if (!File.Exists(path))
                    continue;
                try
                {
                    var header = TickFileHeader.ReadHeader(path);
                    // A header whose firstDay is zero or less is treated as empty, and the symbol
                    // is not listed.
                    if (header.firstDay <= 0)
                        continue;
                    headers[name] = header;
                    availableNames.Add(name);
                    availableList.Items.Add(name + "   " + Utils.DayRangeToString(header.firstDay, header.lastDay));
                }
                catch (Exception ex)
                {
                    // An unreadable file is logged and skipped, and the remaining symbols are
                    // still listed.
                    Utils.AddLog("Could not read tick file " + path + ": " + ex);
                }
            }
        }

        private void AddSymbolRow(string name, SPREAD_TYPE spreadType, int fixedSpreadPoints)
        {
            foreach (DataGridViewRow row in selectedGrid.Rows)
            {
                // A name already in the grid is ignored, so each symbol appears at most once.
                if ((string)row.Cells[symbolCol.Index].Value == name)
                    return;
            }
            var header = headers[name];
            selectedGrid.Rows.Add(name, Utils.DayRangeToString(header.firstDay, header.lastDay), spreadType.ToString(), fixedSpreadPoints.ToString());
        }

        private void addBtn_Click(object sender, EventArgs e)
        {
            if (availableList.SelectedIndex < 0)
                return;
            var name = availableNames[availableList.SelectedIndex];
            // New rows start with a REAL spread and take the fixed points from the provider's
            // PipSize for that symbol.
            AddSymbolRow(name, SPREAD_TYPE.REAL, TickFileUtils.GetProviderInfo(SelectedProvider).PipSize(name));
        }

        private void removeBtn_Click(object sender, EventArgs e)
        {
            if (selectedGrid.CurrentRow != null)
                selectedGrid.Rows.Remove(selectedGrid.CurrentRow);
        }

        private void noEndBox_CheckedChanged(object sender, EventArgs e)
        {
            endDatePicker.Enabled = !noEndBox.Checked;
        }

        private void backBtn_Click(object sender, EventArgs e)
        {
            Result = NEW_SIM_WIN2_RESULT.BACK;
            Close();
        }

        private void startBtn_Click(object sender, EventArgs e)
        {
            // Commits a cell that is still being edited, so its typed value is read below.
            selectedGrid.EndEdit();

            if (selectedGrid.Rows.Count == 0)
            {
                Utils.ShowWarningMessage(this, "Please add at least one symbol to simulate.");
                return;
            }

            var provider = SelectedProvider;
            var info = TickFileUtils.GetProviderInfo(provider);
            var symbols = new List<Symbol>();
            // Narrowed to the days every symbol covers: data on days 100–300 and 150–400 gives
            // firstDay 150 and lastDay 300.
            int firstDay = 0, lastDay = int.MaxValue;
            foreach (DataGridViewRow row in selectedGrid.Rows)
            {
                var name = (string)row.Cells[symbolCol.Index].Value;
                // A null, non-integer or negative cell stops the start with a warning.
                if (!int.TryParse(row.Cells[spreadPointsCol.Index].Value?.ToString(), out var points) || points < 0)
                {
                    Utils.ShowWarningMessage(this, "Fixed spread of " + name + " must be a whole number of points.");
                    return;
                }
                // symbolId is the position in the list, so rows get 0, 1, 2 in grid order.
                symbols.Add(new Symbol(name, info)
                {
                    symbolId = symbols.Count,
                    spreadType = (string)row.Cells[spreadTypeCol.Index].Value == SPREAD_TYPE.FIXED.ToString() ? SPREAD_TYPE.FIXED : SPREAD_TYPE.REAL,
                    fixedSpreadPoints = points
                });
                firstDay = Math.Max(firstDay, headers[name].firstDay);
                lastDay = Math.Min(lastDay, headers[name].lastDay);
            }

            // The time-zone index follows the layout made in Load: 0 is GMT, 1 is New York, and 2
            // or more is otherZones[index - 2].
            var settings = new SimulationSettings
            {
                provider = provider,
                leverage = (int)leverageBox.Value,
                commissionPerLot = (double)commissionBox.Value,
                marginWarningLevel = (double)marginWarningBox.Value,
                accountCurrency = (string)currencyBox.SelectedItem,
                startingBalance = (int)balanceBox.Value,
                startingTime = Utils.ToUnixTime(startDatePicker.Value.Date),
                endingTime = noEndBox.Checked ? long.MaxValue : Utils.ToUnixTime(endDatePicker.Value.Date),
                timeZone = timeZoneBox.SelectedIndex == 0 ? TIME_ZONE.GMT : timeZoneBox.SelectedIndex == 1 ? TIME_ZONE.NEW_YORK : TIME_ZONE.OTHER,
                timeZoneId = timeZoneBox.SelectedIndex >= 2 ? otherZones[timeZoneBox.SelectedIndex - 2].Id : null,
                rewindingEnabled = rewindingBox.Checked,
                lookbackDays = (int)lookbackBox.Value
            };

            int startDay = Utils.TimeToDayNumber(settings.startingTime);
            string range = Utils.DayRangeToString(firstDay, lastDay);
            // Ranges with no shared day, such as 100–200 and 250–300, give firstDay 250 above
            // lastDay 200.
            if (firstDay > lastDay)
            {
                Utils.ShowWarningMessage(this, "The stored data of the chosen symbols do not overlap.");
                return;
            }
            if (startDay < firstDay || startDay > lastDay)
            {
                Utils.ShowWarningMessage(this, "The start date must lie within the stored data of the chosen symbols: " + range + ".");
                return;
            }
            // With no end date only the start is checked.
            if (settings.endingTime != long.MaxValue)
            {
                int endDay = Utils.TimeToDayNumber(settings.endingTime);
                if (endDay < startDay)
                {
                    Utils.ShowWarningMessage(this, "The end date can not be before the start date.");
                    return;
                }
                if (endDay > lastDay)
                {
                    Utils.ShowWarningMessage(this, "The end date must lie within the stored data of the chosen symbols: " + range + ".");
                    return;
                }
            }

            // The settings are wrapped in a SaveLoad for the check; when an update is needed, the
            // download dialog runs with canSkip, and an unsuccessful run keeps this window open.
            if (StartingWindow.ShouldUpdateRatesAndCal(new SaveLoad { SimulationSettings = settings }, out var canSkip))
            {
                var downloadWin = new RatesCalDownloadWindow(canSkip);
                downloadWin.ShowDialog(this);
                if (!downloadWin.Success)
                    return;
            }

            // Results are published only after every check and any download have passed.
            SimulationSettings = settings;
            SelectedSymbols = symbols;
            Result = NEW_SIM_WIN2_RESULT.START;
            Close();
        }
    }
}
