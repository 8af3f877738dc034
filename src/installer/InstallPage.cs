using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ForexSimulatorMT5.installer
{
    /// <summary>
    /// Last installer page: writes the add-on into the Experts folder of every platform chosen on
    /// SearchPage (Program.selectedFolders) and lists each folder's result.
    /// </summary>
    public partial class InstallPage : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// File name the add-on gets in each MQL5/Experts folder.
        /// </summary>
        public const string AddOnFileName = "Simulator.ex5";

        private InstallerWindow mainWin;

        public InstallPage(InstallerWindow mainWin)
        {
            this.mainWin = mainWin;
            this.InitializeComponent();
        }

        private void InstallPage_Load(object sender, EventArgs e)
        {
            this.Install();
        }

        /// <summary>
        /// A failure in one folder is reported and the others are still tried.
        /// </summary>
        private void Install()
        {
            StringBuilder sb = new StringBuilder();
            int failed = 0;
            foreach (Mql5Folder folder in Program.selectedFolders)
            {
                sb.AppendLine(folder.platformPath);
                try
                {
                    string file = Path.Combine(folder.mql5Path, "Experts", AddOnFileName);
                    File.WriteAllBytes(file, Properties.Resources.ex5);
                    sb.AppendLine("    OK - installed to " + file);
                }
                catch (Exception ex)
                {
                    failed++;
                    sb.AppendLine("    ERROR - " + ex.Message);
                }
                sb.AppendLine();
            }

            if (failed == 0)
            {
                sb.AppendLine("Restart the running MT5 platforms to see the add-on among their Expert Advisors.");
                this.topLbl.Text = "Installation finished:";
            }
            else
            {
                this.topLbl.Text = "Installation finished with errors on " + failed + " of " + Program.selectedFolders.Count + " platforms:";
            }
            this.resultTxt.Text = sb.ToString();
        }

        private void finishBtn_Click(object sender, EventArgs e)
        {
            this.mainWin.Close();
        }
    }
}
