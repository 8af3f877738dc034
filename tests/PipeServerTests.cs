using System.Collections.Generic;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using ForexSimulatorMT5.model;
using ForexSimulatorMT5.pipe;
using static ForexSimulatorMT5.Tests.TestData;

namespace ForexSimulatorMT5.Tests
{
    /// <summary>
    /// The program's side of the pipe when the terminal goes away.
    /// </summary>
    public class PipeServerTests
    {
        [Fact]
        public void TerminalClosingItsEnd_TheNextSendCallsThePipeBrokenDelegate()
        {
            using var window = new Form();
            int broken = 0;
            var client = TestData.ConnectTerminal(window, () => broken++);
            var server = MT5Server.Instance;
            try
            {
                client.Dispose();   // as closing the terminal
                server.Send(new PingMessage());
                Assert.Equal(1, broken);
                Assert.False(server.IsConnected());
            }
            finally
            {
                client.Dispose();
                server.Disconnect();
            }
        }

        [Fact]
        public void TerminalGoingAwayWhileADialogIsOpen_TheProgramEndsAfterTheMessage()
        {
            NamedPipeClientStream? client = null;
            StartingWindow? window = null;
            DataWindow? dialog = null;
            List<string>? messages = null;

            // The program's run on a thread of its own, so that a run that never ends fails the test.
            var program = new Thread(() =>
            {
                PostToThisThread();
                GlobalSettings.Instance.isDemo = true;
                client = new NamedPipeClientStream(".", GlobalSettings.Instance.pipeName, PipeDirection.InOut);
                Task.Run(() => client.Connect(10000));
                window = new StartingWindow();
                bool opened = false;
                // As the user: Demo in the login window, then the Data Center once connected; with it
                // open, the terminal closes its end of the pipe.
                using var user = new System.Windows.Forms.Timer { Interval = 100, Enabled = true };
                user.Tick += (s, e) =>
                {
                    if (Application.OpenForms.OfType<LoginWindow>().FirstOrDefault() is { Visible: true } login)
                        Call(login, "demoBtn_Click", null, EventArgs.Empty);
                    else if (!opened && MT5Server.Instance.IsConnected() && window.Visible)
                    {
                        opened = true;
                        window.BeginInvoke((Action)(() => Call(window, "dataCenterBtn_Click", null, EventArgs.Empty)));
                    }
                    else if (dialog == null && Application.OpenForms.OfType<DataWindow>().FirstOrDefault() is { Visible: true } open)
                    {
                        dialog = open;
                        client.Dispose();
                    }
                };
                messages = AnswerModals();
                Application.Run(window);
            }) { IsBackground = true };
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            Assert.True(program.Join(20000), "the program still runs after the message");
            client.Dispose();
            // The starting window disposed the pipe server as it closed; later tests get a new one.
            typeof(MT5Server).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Activator.CreateInstance(typeof(MT5Server), nonPublic: true));
            Assert.StartsWith("Error: Lost connection with Metatrader! Simulator will be closed now.", Assert.Single(messages));
            Assert.True(window.IsDisposed);
            Assert.False(dialog.Visible);
        }
    }
}
