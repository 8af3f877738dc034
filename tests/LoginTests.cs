/*
 * Drives the login window to a refused activation and then on into demo mode. The activate handler
 * does not return until its VerifyLicenseDialog closes, so a WinForms timer polls every 100 ms for
 * that dialog. Once the dialog's button reads Close, the timer records its message and clicks it,
 * which lets the posted handler go on to the demo button.
 */
using System.Linq;
using ForexSimulatorMT5.model;
using static ForexSimulatorMT5.Tests.TestData;

namespace ForexSimulatorMT5.Tests;

/// <summary>
/// The login window against the web-server stand-in, which refuses every licence.
/// </summary>
public class LoginTests
{
    [Fact]
    public void RefusedActivation_ShowsWhy_AndTheProgramGoesOnInDemoMode()
    {
        _ = WebServerStandIn.Value;
        PostToThisThread();
        GlobalSettings.Instance.isDemo = true;
        string? shown = null;
        var answer = new System.Windows.Forms.Timer { Interval = 100 };
        answer.Tick += (s, e) =>
        {
            var dialog = Application.OpenForms.OfType<VerifyLicenseDialog>().FirstOrDefault();
            if (dialog != null && Field<Button>(dialog, "closeCancelBtn").Text == "Close")
            {
                answer.Stop();
                shown = Field<Label>(dialog, "txtLbl").Text;
                Field<Button>(dialog, "closeCancelBtn").PerformClick();
            }
        };

        using var login = new LoginWindow();
        // BeginInvoke defers the clicks until the modal loop of ShowDialog is running, so the
        // dialog opened by the activate handler has a message loop to run in.
        login.Shown += (s, e) => login.BeginInvoke((Action)(() =>
        {
            Field<TextBox>(login, "emailTxt").Text = "user@example.com";
            Field<TextBox>(login, "codeTxt").Text = "ABCD-1234";
            answer.Start();
            Call(login, "activateBtn_Click", null, EventArgs.Empty);    // returns when the dialog closed
            Call(login, "demoBtn_Click", null, EventArgs.Empty);
        }));
        login.ShowDialog();
        answer.Dispose();

        Assert.StartsWith("WRONG E-MAIL OR ACTIVATION CODE.", shown);
        Assert.True(GlobalSettings.Instance.isDemo);
        // Exited staying false shows that the refusal and the demo choice did not end the program.
        Assert.False(login.Exited);
    }
}
