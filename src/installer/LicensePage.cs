/*
 * Shows the installer's terms of use and keeps Next disabled until the accept option is chosen.
 * Next swaps in a SearchPage through the owning window's SetPage, and Cancel closes that window.
 */
using System;
using System.Windows.Forms;

namespace ForexSimulatorMT5.installer
{
    /// <summary>
    /// First installer page: the terms of use. Next is enabled only while they are accepted.
    /// </summary>
    public partial class LicensePage : System.Windows.Forms.UserControl
    {
        private InstallerWindow mainWin;

        private const string TermsText =
            "TERMS OF USE\r\n\r\n" +
            "1. This software is provided for training and simulation only. It does not place orders with any broker and no real money is traded with it.\r\n\r\n" +
            "2. Results achieved in simulation do not guarantee any future results in real trading. Trading foreign exchange carries a high level of risk and may not be suitable for everyone.\r\n\r\n" +
            "3. The software is provided \"as is\", without warranty of any kind, express or implied, including but not limited to the warranties of merchantability, fitness for a particular purpose and non-infringement.\r\n\r\n" +
            "4. In no event shall the authors or copyright holders be liable for any claim, damages or other liability arising from, out of or in connection with the software or its use.\r\n\r\n" +
            "5. You may install and use the software on computers you own or control. You may not sell, rent or redistribute it, nor remove these terms from it.\r\n\r\n" +
            "6. Market data downloaded through the software remains subject to the terms of its providers.\r\n\r\n" +
            "By choosing \"I accept the terms\" you agree to be bound by these terms. If you do not agree, cancel the installation.";

        public LicensePage(InstallerWindow mainWin)
        {
            this.mainWin = mainWin;
            this.InitializeComponent();
            // Next is disabled after InitializeComponent because the designer leaves it enabled
            // while declineRadio starts checked. From here on, acceptRadio_CheckedChanged is what
            // turns it on and off.
            this.nextBtn.Enabled = false;
        }

        /// <summary>
        /// The text is set here rather than in the constructor: Mono's TextBox keeps the line
        /// wrapping of the width it had when the text was set.
        /// </summary>
        private void LicensePage_Load(object sender, EventArgs e)
        {
            this.licenseTxt.Text = TermsText;
        }

        private void acceptRadio_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons sit in panel2, so choosing declineRadio unchecks acceptRadio.
            // That change also raises this event, so Next follows the choice in both directions.
            this.nextBtn.Enabled = this.acceptRadio.Checked;
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            // Each click builds a new SearchPage for the same window.
            this.mainWin.SetPage(new SearchPage(this.mainWin));
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            this.mainWin.Close();
        }
    }
}
