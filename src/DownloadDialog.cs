using System;
using System.Windows.Forms;

namespace ForexSimulatorMT5 {
    /// <summary>
    /// Asks how many years back from today to download.
    /// </summary>
    public partial class DownloadDialog : MyFormBase {

        public DownloadDialog() {
            InitializeComponent();
        }

        /// <summary>
        /// True only when the dialog was left with the Download button.
        /// </summary>
        public bool DownloadClicked { get; private set; }

        public int YearsSelected => (int)yearsBox.Value;

        private void downloadBtn_Click(object sender, EventArgs e) {
            DownloadClicked = true;
            Close();
        }

        private void cancelBtn_Click(object sender, EventArgs e) {
            Close();
        }
    }
}
