using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5
{
    /// <summary>
    /// Asks for the e-mail and activation code before the starting window connects. Activate
    /// checks the licence on the web site; Demo goes on in demo mode; Exit makes the starting window
    /// close as soon as it has told the terminal to quit.
    /// </summary>
    public partial class LoginWindow : MyFormBase
    {
        /// <summary>
        /// Set by the Exit button; StartingWindow reads it after the dialog closes.
        /// </summary>
        public bool Exited { get; private set; } = false;

        public LoginWindow()
        {
            InitializeComponent();
        }

        private void LoginWindow_Load(object sender, EventArgs e)
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            GlobalSettings gs = GlobalSettings.Instance;
            Text = "Simulator " + gs.myVersion;

            saveCredentialsChk.Checked = gs.SaveCredentials;
            hideCodeChk.Checked = gs.HideCode;
            codeTxt.UseSystemPasswordChar = gs.HideCode;
            if (gs.SaveCredentials)
            {
                emailTxt.Text = gs.UserEmail;
                codeTxt.Text = gs.UserCode;
            }
        }

        private void hideCodeChk_CheckedChanged(object sender, EventArgs e)
        {
            codeTxt.UseSystemPasswordChar = hideCodeChk.Checked;
        }

        private void activateBtn_Click(object sender, EventArgs e)
        {
            string email = emailTxt.Text.Trim();
            string code = codeTxt.Text.Trim();

            using (var verifyDialog = new VerifyLicenseDialog(email, code))
            {
                verifyDialog.ShowDialog(this);
                // On failure the dialog has shown why; the user may correct the fields, go on in
                // demo mode or exit.
                if (!verifyDialog.Verified) return;
            }

            // Data downloads of the full version send the e-mail and code again.
            GlobalSettings gs = GlobalSettings.Instance;
            gs.UserEmail = email;
            gs.UserCode = code;
            Close();
        }

        private void demoBtn_Click(object sender, EventArgs e)
        {
            // isDemo stays true: only a verified licence clears it.
            Close();
        }

        private void exitBtn_Click(object sender, EventArgs e)
        {
            Exited = true;
            Close();
        }

        private void LoginWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            GlobalSettings gs = GlobalSettings.Instance;
            gs.SaveCredentials = saveCredentialsChk.Checked;
            gs.HideCode = hideCodeChk.Checked;
            // Remembered fields come back on the next start, whether or not activation succeeded.
            if (gs.SaveCredentials)
            {
                gs.UserEmail = emailTxt.Text.Trim();
                gs.UserCode = codeTxt.Text.Trim();
            }
            gs.SaveSettings();
        }
    }
}
