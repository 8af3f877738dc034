using ForexSimulatorMT5.io;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace ForexSimulatorMT5 {
    /// <summary>
    /// Downloads the tick files of the given entries one after another with
    /// CloudDownloader2.DownloadTickData, showing each file's progress. Cancel stops the running
    /// download; a cancelled or failed file is left as the builder leaves it.
    /// </summary>
    public partial class MultiDownloadWindow : MyFormBase {

        private readonly List<DownloadParams> downloadParams;
        /// <summary>
        /// Set while downloads run; closing the window then only cancels, and the window closes
        /// when the running download has stopped.
        /// </summary>
        private CancellationTokenSource tokenSource;

        public MultiDownloadWindow(List<DownloadParams> downloadParams) {
            this.downloadParams = downloadParams;
            InitializeComponent();
        }

        private async void MultiDownloadWindow_Shown(object sender, EventArgs e) {

            var progress = new Progress<ProgressItem>(ShowProgress);
            var upToDate = new List<string>();

            using (tokenSource = new CancellationTokenSource()) {
                for (int i = 0; i < downloadParams.Count && !tokenSource.IsCancellationRequested; i++) {
                    DownloadParams args = downloadParams[i];
                    countLbl.Text = "File " + (i + 1) + " of " + downloadParams.Count;
                    progressBar.Value = 0;
                    try {
                        if (await CloudDownloader2.DownloadTickData(args, tokenSource.Token, progress) == DOWNLOAD_RESULT.NO_NEW_DATA) {
                            upToDate.Add(args.symbol);
                        }
                    }
                    catch (OperationCanceledException) when (tokenSource.IsCancellationRequested) {
                        // cancelled by the user
                    }
                    catch (Exception ex) {
                        Utils.ShowErrorMessage(this, "Could not download " + args.symbol + " data.", ex);
                    }
                }
                progressBar.Value = 100;
                if (upToDate.Count > 0 && !tokenSource.IsCancellationRequested) {
                    Utils.ShowNeutralMessage(this, "There is no new data to download for " + string.Join(", ", upToDate) + ".");
                }
            }
            tokenSource = null;
            Close();
        }

        private void ShowProgress(ProgressItem item) {
            if (IsDisposed) {
                return;
            }
            progressBar.Value = Math.Max(0, Math.Min(100, item.percent));
            // msg is null when only the percentage changes
            if (item.msg != null) {
                msgLbl.Text = item.msg;
            }
        }

        private void cancelBtn_Click(object sender, EventArgs e) {
            Close();
        }

        private void MultiDownloadWindow_FormClosing(object sender, FormClosingEventArgs e) {
            if (tokenSource != null) {
                e.Cancel = true;
                tokenSource.Cancel();
                cancelBtn.Enabled = false;
                msgLbl.Text = "Cancelling...";
            }
        }
    }
}
