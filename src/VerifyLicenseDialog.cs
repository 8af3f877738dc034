/*
 * Checks a license by sending the e-mail, a hash of the account number, the program id, the code
 * and the running version to a verification address when the dialog loads, then reading the reply.
 * If the first 40 characters of the reply match a hash built from the same values, the license is
 * marked active and the activation counts and update flag are written into GlobalSettings before
 * the dialog closes. Any other reply or error keeps the dialog open with a message and a link. The
 * single button cancels the pending request while tokenSource is set, and closes the dialog
 * otherwise.
 */
using ForexSimulatorMT5.io;
using ForexSimulatorMT5.model;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace ForexSimulatorMT5;

public class VerifyLicenseDialog : MyFormBase
{
    private string email;
    private string code;
    /// <summary>
    /// Hash of the account number from GlobalSettings. It is sent in the request and is also part
    /// of the expected reply.
    /// </summary>
    private string accountHash;
    private const string programId = "FOREX SIMULATOR";

    private bool activated;
    private Exception? lastException;
    /// <summary>
    /// Non-null only while the download runs. button_Click uses it to choose between cancelling and
    /// closing.
    /// </summary>
    private CancellationTokenSource? tokenSource;

    private System.ComponentModel.IContainer? components = null;
    private Label txtLbl = null!;
    private Button closeCancelBtn = null!;
    private LinkLabel linkLabel = null!;
    private Button detailsBtn = null!;
    private Panel panel1 = null!;

    public VerifyLicenseDialog(string email, string code)
    {
        this.email = email;
        this.code = code;

        GlobalSettings gs = GlobalSettings.Instance;
        accountHash = Utils.HashSha1(gs.accountNumber.ToString());
        InitializeComponent();

        linkLabel.Visible = false;
        detailsBtn.Visible = false;
    }

    /// <summary>
    /// True only after SetOkStatus has accepted a reply. Callers read it after the dialog closes.
    /// </summary>
    public bool Verified => activated;

    /// <summary>
    /// Every exception is caught here, including parse errors thrown inside HandleResponse. Those
    /// end in the connection-problem message with a details button.
    /// </summary>
    private async void VerifyLicenseDialog_Load(object? sender, EventArgs e)
    {
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        GlobalSettings s = GlobalSettings.Instance;

        StringBuilder url = new StringBuilder(Links.VERIFY);
        url.Append("?m=");
        url.Append(HttpUtility.UrlEncode(this.email));
        url.Append("&h=");
        url.Append(HttpUtility.UrlEncode(accountHash));
        url.Append("&pid=");
        url.Append(HttpUtility.UrlEncode(programId));
        url.Append("&c=");
        url.Append(HttpUtility.UrlEncode(code));
        url.Append("&v=");
        url.Append(HttpUtility.UrlEncode(s.myVersion.ToString()));

        try
        {
            var urlStr = url.ToString();
            using (tokenSource = new CancellationTokenSource())
            {
                var response = await RetryDownloader.DownloadString(urlStr, tokenSource.Token, 3);
                HandleResponse(response);
            }
            tokenSource = null;
        }
        catch (OperationCanceledException)
        {
            this.Close();
        }
        catch (Exception x)
        {
            lastException = x;
            SetConnectionProblemStatus();
        }
        finally
        {
            tokenSource = null;
        }
    }

    private void HandleResponse(string response)
    {
        // The reply is upper-cased first, so both the NO keywords and the hash match ignore case.
        response = response.ToUpper();

        if (response.StartsWith("NO"))
        {
            // Skips "NO" and one separator character, so "NO WRONG" yields "WRONG".
            string resp = response.Substring(3);
            if (resp.StartsWith("WRONG"))
            {
                SetWrongEmailCodeStatus();
            }
            else if (resp.StartsWith("REACHED"))
            {
                SetReachedTheLimitStatus();
            }
            else
            {
                SetConnectionProblemStatus();
            }

            return;
        }

        // Expected layout: characters 0–39 hold the proof hash, 40–42 the used activations, 43–45
        // the limit, and 46–55 the latest version padded with spaces. For example, "…002005"
        // followed by "1.2.3     " gives used 2, limit 5 and version 1.2.3. Shorter or mismatching
        // replies fall through to the connection message.
        if (response.Length >= 56)
        {
            string expectedResp = ExpectedResponse();
            string actualResp = response.Substring(0, 40);

            if (string.Compare(actualResp, expectedResp, true) == 0)
            {
                int usedAct = int.Parse(response.Substring(40, 3));
                int actLimit = int.Parse(response.Substring(43, 3));
                Version latVer = new Version(response.Substring(46, 10).Trim());
                SetOkStatus(usedAct, actLimit, latVer);
                return;
            }
        }

        SetConnectionProblemStatus();
    }

    private void SetWrongEmailCodeStatus()
    {
        txtLbl.Text = "WRONG E-MAIL OR ACTIVATION CODE. \n\nPlease check if you have entered them correctly. If you do not know your activation code, you can recover it on this page:";
        closeCancelBtn.Text = "Close";
        linkLabel.Text = Links.CODE_RECOVERY;
        linkLabel.Visible = true;
    }

    private void SetReachedTheLimitStatus()
    {
        txtLbl.Text = "YOU HAVE REACHED THE LIMIT OF ACTIVATIONS. \n\nForex Simulator can be used only on a certain number of Metatrader accounts. You can try to delete old activations on this page:";
        closeCancelBtn.Text = "Close";
        linkLabel.Text = Links.RESET_ACTIVATIONS;
        linkLabel.Visible = true;
    }

    private void SetConnectionProblemStatus()
    {
        txtLbl.Text = "INTERNET CONNECTION PROBLEM. \n\nLicense verification has failed due to a connection problem. Please check your Internet connection and try again. You can also search for help on LorvaNia website or contact support:";
        closeCancelBtn.Text = "Close";
        linkLabel.Text = Links.BASE_WEBSITE_ADDRESS;
        linkLabel.Visible = true;

        // The details button appears only when an exception caused the failure. A malformed reply
        // alone shows just the text and the link.
        if (lastException != null)
        {
            Utils.AddLog(lastException.ToString());
            detailsBtn.Visible = true;
        }
    }

    private void SetOkStatus(int usedActivations, int activationsLimit, Version latestVersion)
    {
        GlobalSettings s = GlobalSettings.Instance;

        activated = true;
        s.isDemo = false;
        s.usedActivations = usedActivations;
        s.activationsLimit = activationsLimit;
        // Version comparison works component by component, so 1.10 counts as newer than 1.9.
        s.updateAvailable = latestVersion > s.myVersion;
        this.Close();
    }

    private string ExpectedResponse()
    {
        // Joins the e-mail, account hash and program id with "PLUS" between them and hashes the
        // result. Upper-casing it lines it up with the upper-cased reply.
        string hash = String.Concat(email, "PLUS", accountHash, "PLUS", programId);
        return Utils.HashSha1(hash).ToUpper();
    }

    private void linkLabel_LinkClicked(object? sender, LinkLabelLinkClickedEventArgs e)
    {
        // Opens whatever address the current status put in the link label, using the shell's
        // default handler.
        Process.Start(new ProcessStartInfo(linkLabel.Text) { UseShellExecute = true });
    }

    private void detailsBtn_Click(object? sender, EventArgs e)
    {
        if (lastException != null)
        {
            Utils.ShowErrorMessage(this, lastException.ToString(), null);
        }
    }

    private void button_Click(object? sender, EventArgs e)
    {
        try
        {
            // While a request runs, the button reads "Cancel" and only cancels; the catch in the
            // Load handler then closes the form. Any exception raised here is swallowed.
            if (tokenSource != null)
            {
                tokenSource.Cancel();
            }
            else
            {
                this.Close();
            }
        }
        catch { }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        txtLbl = new Label();
        closeCancelBtn = new Button();
        linkLabel = new LinkLabel();
        detailsBtn = new Button();
        panel1 = new Panel();
        panel1.SuspendLayout();
        SuspendLayout();
        // 
        // txtLbl
        // 
        txtLbl.Location = new System.Drawing.Point(13, 9);
        txtLbl.Margin = new Padding(4, 0, 4, 0);
        txtLbl.Name = "txtLbl";
        txtLbl.Size = new System.Drawing.Size(421, 68);
        txtLbl.TabIndex = 2;
        txtLbl.Text = "Checking license status...";
        txtLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // closeCancelBtn
        // 
        closeCancelBtn.Location = new System.Drawing.Point(317, 164);
        closeCancelBtn.Margin = new Padding(4, 2, 4, 2);
        closeCancelBtn.Name = "closeCancelBtn";
        closeCancelBtn.Size = new System.Drawing.Size(117, 29);
        closeCancelBtn.TabIndex = 2;
        closeCancelBtn.Text = "Cancel";
        closeCancelBtn.UseVisualStyleBackColor = true;
        closeCancelBtn.Click += button_Click;
        // 
        // linkLabel
        // 
        linkLabel.Location = new System.Drawing.Point(13, 99);
        linkLabel.Margin = new Padding(4, 0, 4, 0);
        linkLabel.Name = "linkLabel";
        linkLabel.Size = new System.Drawing.Size(421, 37);
        linkLabel.TabIndex = 0;
        linkLabel.TabStop = true;
        linkLabel.Text = "linkLabel1";
        linkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        linkLabel.LinkClicked += linkLabel_LinkClicked;
        // 
        // detailsBtn
        // 
        detailsBtn.Location = new System.Drawing.Point(13, 164);
        detailsBtn.Margin = new Padding(4, 2, 4, 2);
        detailsBtn.Name = "detailsBtn";
        detailsBtn.Size = new System.Drawing.Size(117, 29);
        detailsBtn.TabIndex = 1;
        detailsBtn.Text = "Error details";
        detailsBtn.UseVisualStyleBackColor = true;
        detailsBtn.Click += detailsBtn_Click;
        // 
        // panel1
        // 
        panel1.Controls.Add(txtLbl);
        panel1.Controls.Add(detailsBtn);
        panel1.Controls.Add(linkLabel);
        panel1.Controls.Add(closeCancelBtn);
        panel1.Dock = DockStyle.Fill;
        panel1.Location = new System.Drawing.Point(0, 0);
        panel1.Margin = new Padding(4, 3, 4, 3);
        panel1.Name = "panel1";
        panel1.Size = new System.Drawing.Size(462, 210);
        panel1.TabIndex = 3;
        // 
        // VerifyLicenseDialog
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        ClientSize = new System.Drawing.Size(462, 210);
        ControlBox = false;
        Controls.Add(panel1);
        Margin = new Padding(5, 6, 5, 6);
        Name = "VerifyLicenseDialog";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Verify License";
        Load += VerifyLicenseDialog_Load;
        panel1.ResumeLayout(false);
        ResumeLayout(false);
    }
}
