using ForexSimulatorMT5.io;
using System;
using System.Threading;
using System.Windows.Forms;

namespace ForexSimulatorMT5 {
    /// <summary>
    /// Downloads the economic events file and the daily exchange rates before a simulation.
    /// Skip, offered only when both files are already on disk, goes on with those files.
    /// </summary>
    public partial class RatesCalDownloadWindow : MyFormBase {

        /// <summary>
        /// Set while downloading; closing the window then only cancels, and the window closes when
        /// the download has stopped.
        /// </summary>
        private CancellationTokenSource tokenSource;
        private bool skipped;

        public RatesCalDownloadWindow(bool canSkip) {
            InitializeComponent();
            skipBtn.Visible = canSkip;
        }

        /// <summary>
        /// True when both files arrived, or when Skip was chosen (the files on disk are used).
        /// </summary>
        public bool Success { get; private set; }

        private async void RatesCalDownloadWindow_Shown(object sender, EventArgs e) {

            using (tokenSource = new CancellationTokenSource()) {
                try {
                    msgLbl.Text = "Downloading economic calendar...";
                    progressBar.Value = 0;
                    await CloudDownloader2.DownloadEvents(tokenSource.Token);

                    msgLbl.Text = "Downloading daily exchange rates...";
                    progressBar.Value = 50;
                    await CloudDownloader2.DownloadDailyRates(tokenSource.Token);

                    progressBar.Value = 100;
                    Success = true;
                }
                catch (OperationCanceledException) when (tokenSource.IsCancellationRequested) {
                    Success = skipped;
                }
                catch (Exception ex) {
                    msgLbl.Text = "Download failed.";
                    Utils.ShowErrorMessage(this, "Could not download the economic calendar and exchange rates.", ex);
                    // The window stays open, so Skip (when offered) can still go on with the
                    // files on disk.
                    tokenSource = null;
                    cancelBtn.Text = "Close";
                    return;
                }
            }
            tokenSource = null;
            // Unlike Close, this ends the modal loop under Mono even while the owner keeps the focus.
            DialogResult = Success ? DialogResult.OK : DialogResult.Cancel;
        }

        private void skipBtn_Click(object sender, EventArgs e) {
            skipped = true;
            Success = true;
            Close();
        }

        private void cancelBtn_Click(object sender, EventArgs e) {
            Close();
        }

        private void RatesCalDownloadWindow_FormClosing(object sender, FormClosingEventArgs e) {
            if (tokenSource != null) {
                e.Cancel = true;
                tokenSource.Cancel();
                skipBtn.Enabled = false;
                cancelBtn.Enabled = false;
                msgLbl.Text = "Cancelling...";
            }
        }
    }
}
