/*
 * Start-up window that runs the login dialog, connects to the Metatrader side through MT5Server,
 * and keeps its action buttons disabled until ServerConnected reports success. After that it sends
 * a ping on every 500 ms timer tick. The buttons open the new-simulation dialog, load a saved
 * simulation (first downloading rates and calendar data when needed), or open the data window.
 * When a main window opens, this window hides and reappears once the main window closes.
 * PipeBroken and FormClosing both end in Close, and FormClosing sends a QuitMessage when still
 * connected and then disposes the server.
 */
using System.Diagnostics;
using ForexSimulatorMT5.io;
using ForexSimulatorMT5.model;
using ForexSimulatorMT5.pipe;

namespace ForexSimulatorMT5
{
    public partial class StartingWindow : MyFormBase
    {
        /// <summary>
        /// Last form opened from here. It is never reset, so PipeBroken checks IsDisposed before
        /// using it as the owner of its message.
        /// </summary>
        private Form openWindow = null;

        /// <summary>
        /// Copied from the login window's Exited flag. When true, ServerConnected closes the window
        /// instead of enabling it, so the close happens while connected, which is when FormClosing
        /// sends the QuitMessage.
        /// </summary>
        private bool exitAfterConnecting = false;

        public StartingWindow()
        {
            InitializeComponent();

            if (SystemInformation.HighContrast)
            {
                // Turning off AutoUpgradeEnabled makes OpenFileDialog fall back to the older
                // dialog style in high-contrast mode.
                loadSimDialog.AutoUpgradeEnabled = false;
            }
        }

        private void StartingWindow_Load(object sender, EventArgs e)
        {
#pragma warning disable IDE0059 // Unnecessary assignment of a value
            // The variable is unused. Only the access to GlobalSettings.Instance matters here, and
            // it happens before the login dialog runs.
            var gs = GlobalSettings.Instance;
#pragma warning restore IDE0059 // Unnecessary assignment of a value

            Utils.SetFormOnTop(this, true);

            var loginWindow = new LoginWindow();
            // ShowDialog blocks Load until the login window closes, so the connection attempt
            // below starts only after login.
            loginWindow.ShowDialog(this);
            exitAfterConnecting = loginWindow.Exited;

            FormBorderStyle = FormBorderStyle.FixedSingle;

            // The buttons stay disabled until ServerConnected(true) enables them.
            EnableButtons(false);

            GlobalSettings globalSettings = GlobalSettings.Instance;
            Text = "Forex Simulator " + globalSettings.myVersion;
            statusLbl.Visible = true;
            statusLbl.Text = "Connecting to MT4...";
            if (globalSettings.isDemo)
            {
                activationsLbl.Text = "Demo mode";
                updateLbl.Visible = false;
            }
            else
            {
                activationsLbl.Text = "Used activations: " + globalSettings.usedActivations + " / " + globalSettings.activationsLimit;
                updateLbl.Visible = globalSettings.updateAvailable;
            }

            try
            {
                // Both callbacks are registered before AsyncConnect, so the connection result can
                // reach ServerConnected. A throw here is logged, reported, and closes the window.
                MT5Server.Instance.SetDelegates(this, new ConnectedDelegate(ServerConnected), new PipeBrokenDelegate(PipeBroken));
                MT5Server.Instance.AsyncConnect();
            }
            catch (Exception ex)
            {
                Utils.AddLog(ex.ToString());
                Utils.ShowErrorMessage(this, "Could not connect to Metatrader! Simulator will be closed now.", ex);
                Close();
            }
        }

        private void newSimBtn_Click(object sender, EventArgs e)
        {
            // The button can still be clicked after the pipe breaks, so the connection is checked
            // again here.
            if (!MT5Server.Instance.IsConnected()) return;

            var newSimWindow = new NewSimWindow2();
            // Set before ShowDialog so PipeBroken can show its error over this dialog while it is
            // open.
            openWindow = newSimWindow;
            newSimWindow.ShowDialog(this);

            if (newSimWindow.Result == NEW_SIM_WIN2_RESULT.START)
            {
                try
                {
                    // Deep copies keep the stored last settings separate from the objects handed
                    // to Preset.
                    GlobalSettings.Instance.LastSettings = newSimWindow.SimulationSettings.DeepCopy();
                    GlobalSettings.Instance.LastSelectedSymbols = newSimWindow.SelectedSymbols.DeepCopy();
                    GlobalSettings.Instance.SaveSettings();

                    Simulation.Instance.Preset(newSimWindow.SimulationSettings, newSimWindow.SelectedSymbols);

                    // The main window is modeless and owned by this one. Its FormClosed handler
                    // shows this window again.
                    this.Hide();
                    var mainWindow = new MainWindow(null);
                    mainWindow.FormClosed += (s, e) => this.Show();
                    openWindow = mainWindow;
                    mainWindow.Show(this);
                }
                catch (Exception ex)
                {
                    Utils.AddLog(ex.ToString());
                    Utils.ShowErrorMessage(this, "Could not start simulation!", ex);
                }
            }
        }

        private void loadSimBtn_Click(object sender, EventArgs e)
        {
            // The demo check comes before the connection check, so demo users get the warning even
            // when disconnected.
            if (GlobalSettings.Instance.isDemo)
            {
                Utils.ShowWarningMessage(this, "Loading is not possible in demo version. Please buy full version.");
                return;
            }

            if (MT5Server.Instance.IsConnected())
            {
                loadSimDialog.InitialDirectory = GlobalSettings.Instance.DataFolder;
                if (loadSimDialog.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        // An InvalidDataException from Load is reported as an incompatible file.
                        // Any other exception gets the generic load error.
                        var saveLoad = Simulation.Instance.Load(loadSimDialog.FileName);

                        var openMainWindow = false;
                        var canSkip = false;

                        // When an update is needed, the main window opens only if the download
                        // window reports Success. The canSkip value from the check is passed to
                        // that window.
                        if (ShouldUpdateRatesAndCal(saveLoad, out canSkip))
                        {
                            var downloadWin = new RatesCalDownloadWindow(canSkip);
                            downloadWin.ShowDialog(this);
                            if (downloadWin.Success)
                            {
                                openMainWindow = true;
                            }
                        }
                        else
                        {
                            openMainWindow = true;
                        }

                        if (openMainWindow)
                        {
                            this.Hide();
                            var mainWindow = new MainWindow(saveLoad);
                            mainWindow.FormClosed += (s, e) => this.Show();
                            openWindow = mainWindow;
                            mainWindow.Show(this);
                        }
                    }
                    catch (InvalidDataException ex)
                    {
                        Utils.AddLog(ex.ToString());
                        Utils.ShowErrorMessage(this, "Incompatible file. Could not load simulation." + Environment.NewLine + Environment.NewLine + "Simulations saved on MT4 version of the simulator can not be loaded on MT5 version.");
                    }
                    catch (Exception ex)
                    {
                        Utils.AddLog(ex.ToString());
                        Utils.ShowErrorMessage(this, "Could not load simulation!", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true (update needed) whenever in doubt: a failed events or rates check, an
        /// open-ended simulation or any exception. canSkip becomes false only when one of the two
        /// checks fails; after an exception it stays true.
        /// </summary>
        internal static bool ShouldUpdateRatesAndCal(SaveLoad saveLoad, out bool canSkip)
        {
            canSkip = true;

            try
            {
                if (!CloudDownloader2.CheckEventsFileLastDay(out var eventDay))
                {
                    canSkip = false;
                    return true;
                }

                if (!CloudDownloader2.CheckRatesFilesLastDay(out var ratesDay))
                {
                    canSkip = false;
                    return true;
                }

                //update if the available data does not yet reach the simulation end day
                if (saveLoad.SimulationSettings.endingTime < long.MaxValue)
                {
                    // Example: event data up to day 100, rates up to day 98, simulation ending on
                    // day 99. Min is 98, which is less than 99, so an update is needed.
                    return Math.Min(eventDay, ratesDay) < Utils.TimeToDayNumber(saveLoad.SimulationSettings.endingTime);
                }

                // endingTime equal to long.MaxValue reaches here and always asks for an update.
                return true;
            }
            catch (Exception ex)
            {
                Utils.AddLog(ex.ToString());
                return true;
            }
        }

        private void dataCenterBtn_Click(object sender, EventArgs e)
        {
            if (MT5Server.Instance.IsConnected())
            {
                var dataWindow = new DataWindow();
                openWindow = dataWindow;
                dataWindow.ShowDialog(this);
            }
        }

        /// <summary>
        /// exitBtn is not touched, so Exit stays usable while connecting.
        /// </summary>
        private void EnableButtons(bool enabled)
        {
            dataCenterBtn.Enabled = enabled;
            loadSimBtn.Enabled = enabled;
            newSimBtn.Enabled = enabled;
        }

        public void ServerConnected(bool connected)
        {
            if (connected)
            {
                if (exitAfterConnecting)
                {
                    Close();
                    return;
                }

                GlobalSettings globalSettings = GlobalSettings.Instance;
                EnableButtons(true);

                statusLbl.Text = (globalSettings.isDemo ? "Connected to account #" : "Activated on account #") + globalSettings.accountNumber;
                statusLbl.ForeColor = Color.Green;

                // Pings start only after a successful connection and stop in PipeBroken and
                // FormClosing.
                timer.Enabled = true;
            }
            else
            {
                // A failed connection closes the window right away. The buttons were never
                // enabled.
                Utils.ShowErrorMessage(this, "Could not connect to Metatrader! Simulator will be closed now.");
                Close();
            }
        }

        public void PipeBroken()
        {
            // Pings stop first so the timer sends nothing more over the broken pipe.
            timer.Enabled = false;

            Utils.AddLog("Lost connection with Metatrader! Simulator will be closed now.");
            // The message is owned by the last opened window when it still exists, so it appears
            // over that window instead of behind it.
            Utils.ShowErrorMessage((openWindow != null && !openWindow.IsDisposed) ? openWindow : this, "Lost connection with Metatrader! Simulator will be closed now." + Environment.NewLine + Environment.NewLine + "Possible causes:" + Environment.NewLine + " * closing main chart on Metatrader" + Environment.NewLine + " * removing simulator's EA from the chart" + Environment.NewLine + " * closing Metatrader");
            // Under Mono a Close made while a dialog is open is dropped or, made from inside the
            // dialog's message loop, leaves the program's own loop waiting forever. So the open
            // dialogs end first, as Cancel would, and the window closes once their loops returned.
            var dialogs = Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList();
            dialogs.ForEach(dialog => dialog.DialogResult = DialogResult.Cancel);
            // The timer checks every 50 ms. Only the dialogs captured in the list above are
            // awaited, and dialogs opened after it was built are not.
            var closer = new System.Windows.Forms.Timer { Interval = 50, Enabled = true };
            closer.Tick += (s, e) =>
            {
                if (dialogs.Any(dialog => dialog.Modal)) return;
                // The timer disposes itself before Close, so Close is called once.
                closer.Dispose();
                Close();
            };
        }

        private void StartingWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer.Enabled = false;

            if (MT5Server.Instance.IsConnected())
            {
                // After the QuitMessage, the UI thread blocks until an EmptyResponse arrives,
                // which is received on a worker thread.
                MT5Server.Instance.Send(new QuitMessage(true));
                Task.Run(() => new EmptyResponse().Receive()).Wait();
            }

            // The server is disposed whether or not the quit handshake ran.
            MT5Server.Instance.Dispose();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Sent every 500 ms, the interval set in the designer.
            MT5Server.Instance.Send(new PingMessage());
        }

        private void updateLbl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // UseShellExecute must be true for a URL to open in the default browser on .NET Core
            // and later.
            Process.Start(new ProcessStartInfo(Links.DOWNLOAD_URL) { UseShellExecute = true });
        }

        private void StartingWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs after the window has closed, so profiling from the whole session, including the
            // close handshake, is printed.
            Utils.PrintProfilingLogs();
        }

        private void exitBtn_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which performs the quit handshake and disposes the server.
            Close();
        }
    }
}
