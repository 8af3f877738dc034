using System.Diagnostics;
using System.Windows.Forms.DataVisualization.Charting;
using ForexSimulatorMT5.io;
using ForexSimulatorMT5.model;
using ForexSimulatorMT5.pipe;

namespace ForexSimulatorMT5
{
    /// <summary>
    /// Runs the simulation: play, pause, speed, next and previous bar, restart, the account and
    /// the end of the run. Other windows pause it (PauseBySystem) while they work on the terminal.
    /// The order panel lives in MainWindow.OrderPanel.cs.
    /// </summary>
    public partial class MainWindow : MyFormBase
    {
        /// <summary>
        /// Simulated seconds per play step; the timer makes ten steps a second.
        /// </summary>
        private static readonly int[] SPEED_STEPS = { 1, 2, 5, 10, 30, 60, 120, 300, 600, 1800, 3600, 7200, 14400, 28800, 86400 };

        public TradeListWindow tradeListWindow;
        public CalendarWindow calendarWindow;

        private readonly Simulation sim = Simulation.Instance;
        private readonly SaveLoad saveLoad;     // null for a new simulation
        private bool prepared;                  // charts prepared, the run can go on
        private bool playing;                   // the user's play state
        private int systemPauses;               // pauses by the program, see PauseBySystem
        private int pausedTicks;                // timer ticks while paused
        private bool ended;                     // the end of the run has been handled
        private bool collapsed;                 // order panel hidden
        private bool countDownDirection;        // false: time to the bar's close, true: time since its open
        private readonly List<Form> hiddenForms = new();
        // order list sizes at the last update; a change makes the trade list rebuild its rows
        private int lastMarketCount, lastPendingCount, lastClosedCount, lastOperationCount;

        public MainWindow(SaveLoad saveLoad)
        {
            InitializeComponent();
            InitializeOrderPanel();

            this.saveLoad = saveLoad;

            foreach (var symbol in sim.symbols)
                symbolBox.Items.Add(symbol);
            foreach (TIMEFRAME tf in Enum.GetValues(typeof(TIMEFRAME)))
            {
                if (tf != TIMEFRAME.UNKNOWN)
                    tfBox.Items.Add(tf);
            }
            symbolBox.SelectedIndex = 0;
            tfBox.SelectedItem = TIMEFRAME.H1;
            pauseOnSlTpBox.Checked = sim.autoPause.onSlTp;
            pauseOnPendingBox.Checked = sim.autoPause.onPendingExecution;
            prevBarBtn.Enabled = restartBtn.Enabled = sim.settings.rewindingEnabled;

            tradeListWindow = new TradeListWindow(this);
            calendarWindow = new CalendarWindow(this);

            if (saveLoad != null)
            {
                foreach (var settings in saveLoad.UserSettingsList ?? new List<UserSettings>())
                {
                    switch (settings)
                    {
                        case MainWinUserSettings s:
                            ApplyUserSettings(s);
                            break;
                        case TradesWinUserSettings s:
                            tradeListWindow.LoadUserSettings(s);
                            break;
                        case CalWinUserSettings s:
                            calendarWindow.LoadUserSettings(s);
                            break;
                        case VisualOrderWinUserSettings s:
                            VisualOrderWindow.LoadUserSettings(s);
                            break;
                    }
                }
            }
            UpdateSpeedLabel();
            UpdateTitle();
        }

        public Symbol SelectedSymbol => sim.symbols[Math.Max(0, symbolBox.SelectedIndex)];

        public TIMEFRAME SelectedTimeframe => tfBox.SelectedItem != null ? (TIMEFRAME)tfBox.SelectedItem : TIMEFRAME.H1;

        private void ApplyUserSettings(MainWinUserSettings s)
        {
            speedSlider.Value = Math.Max(speedSlider.Minimum, Math.Min(speedSlider.Maximum, s.speedSliderValue));
            if (s.selectedSymbolIndex >= 0 && s.selectedSymbolIndex < symbolBox.Items.Count)
                symbolBox.SelectedIndex = s.selectedSymbolIndex;
            if (s.selectedTfIndex >= 0 && s.selectedTfIndex < tfBox.Items.Count)
                tfBox.SelectedIndex = s.selectedTfIndex;
            syncSymbolBtn.Checked = s.syncSymbolBtnChecked;
            syncBtn.Checked = s.syncBtnChecked;
            countDownDirection = s.countDownDirection;
            SetCollapsed(s.collapsed);
            ApplyOrderPanelSettings(s);
        }

        private List<UserSettings> SaveUserSettings()
        {
            var main = new MainWinUserSettings
            {
                speedSliderValue = speedSlider.Value,
                selectedSymbolIndex = symbolBox.SelectedIndex,
                selectedTfIndex = tfBox.SelectedIndex,
                syncSymbolBtnChecked = syncSymbolBtn.Checked,
                syncBtnChecked = syncBtn.Checked,
                countDownDirection = countDownDirection,
                collapsed = collapsed
            };
            FillOrderPanelSettings(main);
            return new List<UserSettings> { main, tradeListWindow.SaveUserSettings(), calendarWindow.SaveUserSettings(), VisualOrderWindow.SaveUserSettings() };
        }

        /// <summary>
        /// Tells the terminal the symbols, templates and settings, then builds the charts up to
        /// the start (new simulation) or the saved time (loaded one).
        /// </summary>
        private async void MainWindow_Shown(object sender, EventArgs e)
        {
            EnableControls(false);
            progressBar.Visible = true;

            var server = MT5Server.Instance;
            server.Send(new SymbolsMessage(sim.symbols, sim.settings.rewindingEnabled));
            if (saveLoad != null)
            {
                var templates = saveLoad.ChartTemplates ?? new List<ChartTemplate>();
                WriteChartTemplates(templates);
                server.Send(new LoadChartsMessage(templates));
            }
            server.Send(new ChangeSettingsMessage());

            long untilTime = saveLoad != null ? saveLoad.CurrentTime : sim.settings.startingTime;
            var progress = new Progress<ProgressItem>(p => progressBar.Value = Math.Max(0, Math.Min(100, p.percent)));
            try
            {
                await Task.Run(() => sim.PrepareCharts(untilTime, progress));
            }
            catch (Exception ex)
            {
                Utils.ShowErrorMessage(this, "Could not prepare the charts!", ex);
                progressBar.Visible = false;
                Close();
                return;
            }

            progressBar.Visible = false;
            prepared = true;
            playTimer.Enabled = true;
            // a run that ran out of ticks goes on when later data has been downloaded since
            sim.CheckIfCanBeExtended();
            sim.MarkAllOrdersForUpdate();
            ended = sim.IsEnded();
            UpdateAll(true);
            EnableControls(true);
            if (ended)
            {
                server.Send(new ReviewModeMessage(true));
                stateLbl.Text = EndReason();
            }
        }

        /// <summary>
        /// The saved templates' contents go back into the Files folder of the terminal's common
        /// data folder, where the terminal saved them and LoadChartsMessage names them.
        /// </summary>
        private void WriteChartTemplates(List<ChartTemplate> templates)
        {
            if (string.IsNullOrEmpty(GlobalSettings.Instance.commonDataFolderPath))
                return;
            var folder = Path.Combine(GlobalSettings.Instance.commonDataFolderPath, "Files");
            foreach (var template in templates)
            {
                if (template.data == null)
                    continue;
                try
                {
                    File.WriteAllBytes(Path.Combine(folder, template.tempFileName), template.data);
                }
                catch (Exception ex)
                {
                    Utils.AddLog("Could not write chart template " + template.tempFileName + ": " + ex);
                }
            }
        }

        private void EnableControls(bool enabled)
        {
            foreach (Control control in Controls)
                control.Enabled = enabled;
            prevBarBtn.Enabled = restartBtn.Enabled = enabled && sim.settings.rewindingEnabled;
        }

        // *** Playing ***

        private void SetPlaying(bool play)
        {
            playing = play;
            playBtn.Text = play ? "Pause" : "Play";
            if (play)
                stateLbl.Text = "";
        }

        private void playBtn_Click(object sender, EventArgs e)
        {
            if (!prepared)
                return;
            if (!playing && !CanGoForward())
                return;
            SetPlaying(!playing);
        }

        /// <summary>
        /// A pause by the program (a dialog at work) that keeps the user's play state; each call is
        /// undone by one ResumeBySystem.
        /// </summary>
        public void PauseBySystem()
        {
            systemPauses++;
        }

        public void ResumeBySystem()
        {
            if (systemPauses > 0)
                systemPauses--;
        }

        private void playTimer_Tick(object sender, EventArgs e)
        {
            if (systemPauses > 0)
                return;
            if (!playing)
            {
                // paused, the terminal is still asked twice a second for its active chart and
                // clicked trades, and told of orders changed in the other windows
                if (++pausedTicks % 5 == 0)
                    UpdateAll(false);
                return;
            }
            int step = SPEED_STEPS[speedSlider.Value];
            RunStep(() => sim.RunForward(sim.CurrentTime + step));
        }

        /// <summary>
        /// True when the run may move forward; a run that ran out of ticks is extended when later
        /// data exists.
        /// </summary>
        private bool CanGoForward()
        {
            if (!sim.IsEnded())
                return true;
            sim.CheckIfCanBeExtended();
            if (sim.IsEnded())
            {
                stateLbl.Text = EndReason();
                return false;
            }
            LeaveReviewMode();
            return true;
        }

        /// <summary>
        /// Moves the simulation on, updates the terminal and the windows, and stops on an
        /// auto-pause or the end.
        /// </summary>
        private void RunStep(Action step)
        {
            if (!prepared)
                return;
            if (!CanGoForward())
            {
                // an end met outside a step (the demo limit on a new order) is handled here
                SetPlaying(false);
                UpdateAll(false);
                return;
            }
            // a pause fired by an earlier step must not stop this one when it meets no tick
            sim.autoPause.ResetFiredState();
            try
            {
                step();
            }
            catch (Exception ex)
            {
                SetPlaying(false);
                Utils.ShowErrorMessage(this, "The simulation could not go on!", ex);
                return;
            }
            UpdateAll(false);
            if (sim.autoPause.IsFired() && !sim.IsEnded())
            {
                SetPlaying(false);
                stateLbl.Text = "Paused: an order was closed by SL / TP or a pending order was filled.";
            }
        }

        private void nextBarBtn_Click(object sender, EventArgs e)
        {
            SetPlaying(false);
            RunStep(() => sim.NextBar(SelectedSymbol.symbolId, SelectedTimeframe));
        }

        private void prevBarBtn_Click(object sender, EventArgs e)
        {
            if (!prepared || !sim.settings.rewindingEnabled)
                return;
            SetPlaying(false);
            sim.PrevBar(SelectedSymbol.symbolId, SelectedTimeframe);
            AfterRewind();
        }

        private void restartBtn_Click(object sender, EventArgs e)
        {
            if (!prepared || !sim.settings.rewindingEnabled)
                return;
            SetPlaying(false);
            sim.RestartSimulation();
            AfterRewind();
        }

        private void AfterRewind()
        {
            if (!sim.IsEnded())
                LeaveReviewMode();
            stateLbl.Text = "";
            UpdateAll(true);
        }

        private void LeaveReviewMode()
        {
            if (ended)
            {
                ended = false;
                MT5Server.Instance.Send(new ReviewModeMessage(false));
            }
        }

        private void speedSlider_ValueChanged(object sender, EventArgs e)
        {
            UpdateSpeedLabel();
        }

        private void UpdateSpeedLabel()
        {
            // ten steps a second
            int seconds = SPEED_STEPS[speedSlider.Value] * 10;
            if (seconds < 60)
                speedValueLbl.Text = seconds + " sec / s";
            else if (seconds < 3600)
                speedValueLbl.Text = seconds / 60 + " min / s";
            else if (seconds < Utils.DAY_SECONDS)
                speedValueLbl.Text = seconds / 3600 + " h / s";
            else
                speedValueLbl.Text = seconds / Utils.DAY_SECONDS + " days / s";
        }

        // *** Updates ***

        /// <summary>
        /// Sends the charts, rates and changed orders to the terminal, reads its reply and updates
        /// the windows. The trade list rebuilds its rows when asked, when an order list changed or
        /// when an order changed (a stop moved by the trailing stop or break-even).
        /// </summary>
        public void UpdateAll(bool needUpdateAll)
        {
            if (!prepared)
                return;

            var server = MT5Server.Instance;
            sim.ApplyUpdatesToAllSymbols();
            server.Send(new RefreshRatesMessage(sim.CurrentTime, sim.symbols));
            HandleRefreshRatesResponse(new RefreshRatesResponse().Receive());
            server.Send(new UpdateOrdersMessage(sim.ordersToUpdate.ToList()));
            needUpdateAll |= sim.ordersToUpdate.Count > 0;
            sim.ordersToUpdate.Clear();

            if (sim.marketOrders.Count != lastMarketCount || sim.pendingOrders.Count != lastPendingCount
                || sim.closedMarketOrders.Count != lastClosedCount || sim.operations.Count != lastOperationCount)
            {
                needUpdateAll = true;
                lastMarketCount = sim.marketOrders.Count;
                lastPendingCount = sim.pendingOrders.Count;
                lastClosedCount = sim.closedMarketOrders.Count;
                lastOperationCount = sim.operations.Count;
            }
            calendarWindow.UpdateWithNewTime(sim.CurrentTime);
            tradeListWindow.UpdateAll(needUpdateAll);
            UpdateLabels();
            UpdateOrderPanel();

            if (sim.IsEnded() && !ended)
                EndSimulation();
        }

        /// <summary>
        /// The active chart feeds the chosen symbol and timeframe when sync is on; a trade clicked
        /// on a chart is shown in the trade list.
        /// </summary>
        private void HandleRefreshRatesResponse(RefreshRatesResponse resp)
        {
            if (syncSymbolBtn.Checked)
            {
                int i = sim.symbols.FindIndex(s => s.symbol == resp.activeSymbol);
                if (i >= 0 && i != symbolBox.SelectedIndex)
                    symbolBox.SelectedIndex = i;
            }
            if (syncBtn.Checked && resp.activeTf != TIMEFRAME.UNKNOWN && tfBox.Items.Contains(resp.activeTf))
                tfBox.SelectedItem = resp.activeTf;

            if (resp.clickedOpenOrderTicket > 0)
            {
                tradeListWindow.Show();
                tradeListWindow.OpenTradeClickedOnChart(resp.clickedOpenOrderTicket);
            }
            if (resp.clickedClosedOrderTicket > 0)
            {
                tradeListWindow.Show();
                tradeListWindow.ClosedTradeClickedOnChart(resp.clickedClosedOrderTicket);
            }
        }

        private void UpdateLabels()
        {
            var culture = GlobalSettings.Instance.cultureInfo;
            var account = sim.account;
            var currency = " " + sim.settings.accountCurrency;
            timeLbl.Text = Utils.FromUnixTime(sim.CurrentTime).ToString("ddd dd.MM.yyyy HH:mm:ss", culture);
            balanceLbl.Text = "Balance: " + Utils.MoneyToStr(account.balance) + currency;
            equityLbl.Text = "Equity: " + Utils.MoneyToStr(account.equity) + currency;
            marginLbl.Text = "Margin: " + Utils.MoneyToStr(account.usedMargin) + currency + "   (level " + account.MarginRatioStr + ")";
            marginLbl.ForeColor = account.IsMarginWarning() ? Color.Red : SystemColors.ControlText;
            freeMarginLbl.Text = "Free margin: " + Utils.MoneyToStr(account.freeMargin) + currency;
            profitLbl.Text = "Profit: " + Utils.MoneyToStr(account.profit) + currency;
            profitLbl.ForeColor = account.profit > 0.001 ? Color.Green : account.profit < -0.001 ? Color.Red : SystemColors.ControlText;
            UpdateCountDown();
        }

        private void UpdateCountDown()
        {
            if (!prepared)
                return;
            var tf = SelectedTimeframe;
            long time = sim.CurrentTime;
            TimeSpan span = countDownDirection
                ? TimeSpan.FromSeconds(time - Navigation.BarStart(time, tf))
                : TimeSpan.FromSeconds(Navigation.NextBarStart(time, tf) - time);
            string text = span.Days > 0 ? span.ToString(@"d\.hh\:mm\:ss") : span.ToString(@"hh\:mm\:ss");
            countDownLbl.Text = (countDownDirection ? "Bar open for " : "Bar closes in ") + text;
        }

        private void countDownLbl_Click(object sender, EventArgs e)
        {
            countDownDirection = !countDownDirection;
            UpdateCountDown();
        }

        private void UpdateTitle()
        {
            Text = "Simulator" + (sim.saveLoadFileName != null ? " - " + sim.saveLoadFileName : "");
        }

        private void symbolBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (prepared)
                UpdateOrderPanel();
        }

        private void tfBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCountDown();
        }

        private void openChartBtn_Click(object sender, EventArgs e)
        {
            MT5Server.Instance.Send(new OpenChartMessage(SelectedSymbol.symbol, SelectedTimeframe));
        }

        private void pauseOnSlTpBox_CheckedChanged(object sender, EventArgs e)
        {
            sim.autoPause.onSlTp = pauseOnSlTpBox.Checked;
        }

        private void pauseOnPendingBox_CheckedChanged(object sender, EventArgs e)
        {
            sim.autoPause.onPendingExecution = pauseOnPendingBox.Checked;
        }

        // *** End of the run ***

        private string EndReason()
        {
            switch (sim.State)
            {
                case SIMULATION_STATE.END_TIME_REACHED:
                    return "Simulation ended: the end time was reached.";
                case SIMULATION_STATE.NO_MORE_TICKS:
                    return "Simulation ended: there are no more ticks in the data.";
                case SIMULATION_STATE.BANKRUPT:
                    return "Simulation ended: the account is bankrupt.";
                case SIMULATION_STATE.DEMO_EXPIRED:
                    return "Simulation ended: the demo version allows " + GlobalSettings.MAX_DEMO_TRADES + " trades.";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Closes the open orders and deletes the pendings, puts the terminal into review mode
        /// and writes the report.
        /// </summary>
        private void EndSimulation()
        {
            ended = true;
            SetPlaying(false);
            string reason = EndReason();
            stateLbl.Text = reason;

            sim.CloseAllMarketOrdersAtEnd();
            sim.DeleteAllPendingOrdersAtEnd();
            UpdateAll(true);
            MT5Server.Instance.Send(new ReviewModeMessage(true));

            PauseBySystem();
            string file = null;
            try
            {
                file = WriteReport();
                if (Utils.ShowQuestionMessage(this, reason + Environment.NewLine + Environment.NewLine + "The report was saved to " + file + ". Open it now?"))
                    Process.Start(new ProcessStartInfo(file) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                Utils.ShowErrorMessage(this, reason + Environment.NewLine + (file == null ? "Could not write the report!" : "Could not open the report!"), ex);
            }
            finally
            {
                ResumeBySystem();
            }
        }

        /// <summary>
        /// Writes the HTML report and the trade list's balance graph beside it into the data folder.
        /// </summary>
        private string WriteReport()
        {
            string folder = Path.Combine(GlobalSettings.Instance.DataFolder, "Reports");
            Directory.CreateDirectory(folder);
            string name = "Report_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
            string file = Path.Combine(folder, name + ".html");
            string imgFile = Path.Combine(folder, name + ".png");
            int w = 900, h = 400;
            tradeListWindow.SaveGraphToFile(imgFile, ChartImageFormat.Png, ref w, ref h);
            new MT5HtmlReportGenerator().Save(file, imgFile, w, h);
            return file;
        }

        // *** Save ***

        private void saveBtn_Click(object sender, EventArgs e)
        {
            if (!prepared)
                return;
            PauseBySystem();
            try
            {
                saveSimDialog.InitialDirectory = GlobalSettings.Instance.DataFolder;
                if (saveSimDialog.ShowDialog(this) == DialogResult.OK)
                {
                    MT5Server.Instance.Send(new SaveChartsMessage());
                    var resp = new SaveChartsResponse().Receive();
                    sim.Save(saveSimDialog.FileName, resp, SaveUserSettings());
                    UpdateTitle();
                }
            }
            catch (Exception ex)
            {
                Utils.ShowErrorMessage(this, "Could not save simulation!", ex);
            }
            finally
            {
                ResumeBySystem();
            }
        }

        // *** Other windows ***

        private void tradesBtn_Click(object sender, EventArgs e)
        {
            tradeListWindow.Show();
            tradeListWindow.BringToFront();
        }

        private void calendarBtn_Click(object sender, EventArgs e)
        {
            calendarWindow.Show();
            calendarWindow.BringToFront();
        }

        /// <summary>
        /// Hides this window and its open windows while a dialog works on the terminal's charts.
        /// </summary>
        public void HideAll()
        {
            hiddenForms.Clear();
            foreach (Form form in new Form[] { this, tradeListWindow, calendarWindow })
            {
                if (form.Visible)
                {
                    hiddenForms.Add(form);
                    form.Hide();
                }
            }
        }

        public void ShowAll()
        {
            foreach (var form in hiddenForms)
                form.Show();
            hiddenForms.Clear();
        }

        /// <summary>
        /// Asks the terminal how many charts of the symbol are open.
        /// </summary>
        public bool CheckIfAnyChartOpen(Symbol symbol)
        {
            MT5Server.Instance.Send(new GetVisualPricesMessage(symbol));
            return new GetVisualPricesResponse().Receive().numOfCharts > 0;
        }

        public void ShowPausedMessage(string text, Form owner)
        {
            PauseBySystem();
            try
            {
                Utils.ShowWarningMessage(owner ?? this, text);
            }
            finally
            {
                ResumeBySystem();
            }
        }

        private void collapseBtn_Click(object sender, EventArgs e)
        {
            SetCollapsed(!collapsed);
        }

        private void SetCollapsed(bool collapse)
        {
            collapsed = collapse;
            orderPanel.Visible = !collapse;
            collapseBtn.Text = collapse ? ">>" : "<<";
            ClientSize = new Size(collapse ? orderPanel.Left : orderPanel.Right + 8, ClientSize.Height);
        }

        // *** Hotkeys ***

        /// <summary>
        /// Hotkeys are caught before the focused control, which would take arrow keys for moving
        /// the focus.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            var e = new KeyEventArgs(keyData);
            HandleKeyDown(e);
            return e.Handled || base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The hotkeys of the global settings, each with the one modifier they share.
        /// </summary>
        public void HandleKeyDown(KeyEventArgs e)
        {
            var gs = GlobalSettings.Instance;
            bool modifier = gs.HotkeyModifier == HOTKEY_MODIFIER.Alt ? e.Alt : e.Control;
            if (!modifier || !prepared)
                return;

            var key = e.KeyCode;
            if (key == gs.HotkeyPlayPause)
                playBtn_Click(this, EventArgs.Empty);
            else if (key == gs.HotkeyIncSpeed)
                speedSlider.Value = Math.Min(speedSlider.Maximum, speedSlider.Value + 1);
            else if (key == gs.HotkeyDecSpeed)
                speedSlider.Value = Math.Max(speedSlider.Minimum, speedSlider.Value - 1);
            else if (key == gs.HotkeyNextBar)
                nextBarBtn_Click(this, EventArgs.Empty);
            else if (key == gs.HotkeyPrevBar)
                prevBarBtn_Click(this, EventArgs.Empty);
            else if (key == gs.HotkeyBuy)
                BuyClicked();
            else if (key == gs.HotkeySell)
                SellClicked();
            else if (key == gs.HotkeyCloseLosing)
            {
                sim.CloseLosers();
                UpdateAll(false);
            }
            else if (key == gs.HotkeyCloseWinning)
            {
                sim.CloseWinners();
                UpdateAll(false);
            }
            else if (key == gs.HotkeyCloseAll)
            {
                sim.CloseAllMarketOrders();
                UpdateAll(false);
            }
            else
                return;
            e.Handled = true;
            e.SuppressKeyPress = true;
        }

        // *** Closing ***

        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // the charts are being prepared on another thread, which the window must outlive
            if (!prepared && progressBar.Visible)
            {
                e.Cancel = true;
                return;
            }
            if (e.CloseReason == CloseReason.UserClosing && prepared && !ended
                && !Utils.ShowQuestionMessage(this, "Do you want to quit the simulation? Unsaved progress will be lost."))
            {
                e.Cancel = true;
                return;
            }
            SetPlaying(false);
            playTimer.Enabled = false;
            if (MT5Server.Instance.IsConnected())
            {
                MT5Server.Instance.Send(new QuitMessage(false));
                new QuitResponse().Receive();
            }
        }

        private void MainWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // both only hide themselves when closed, so they are disposed here
            tradeListWindow.Dispose();
            calendarWindow.Dispose();
        }
    }
}
