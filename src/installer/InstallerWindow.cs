using System;
using System.Windows.Forms;

namespace ForexSimulatorMT5.installer
{
    /// <summary>
    /// Installer wizard: hosts one page at a time, starting with the licence page.
    /// </summary>
    public partial class InstallerWindow : MyFormBase
    {
        public InstallerWindow()
        {
            this.InitializeComponent();
            this.SetPage(new LicensePage(this));
        }

        /// <summary>
        /// Replaces the shown page. The old page is only removed, not disposed, because this is
        /// usually called from one of its own button handlers.
        /// </summary>
        public void SetPage(UserControl page)
        {
            this.Controls.Clear();
            page.Dock = DockStyle.Fill;
            this.Controls.Add(page);
        }

        public void ShowWarningMessage(string text)
        {
            MessageBox.Show(this, text, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// A search still running is asked to stop before the window goes.
        /// </summary>
        private void InstallerWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            foreach (Control c in this.Controls)
            {
                (c as SearchPage)?.StopSearching();
            }
        }
    }
}
