using System.IO.Pipes;
using ForexSimulatorMT5.model;
using ForexSimulatorMT5.pipe;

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
            _ = TestData.Folder;    // names the pipe, which MT5Server opens the first time it is touched
            var server = MT5Server.Instance;
            using var window = new Form();
            _ = window.Handle;      // the connection result is invoked on the window's thread
            bool? connected = null;
            int broken = 0;
            server.SetDelegates(window, c => connected = c, () => broken++);
            server.AsyncConnect();

            var client = new NamedPipeClientStream(".", GlobalSettings.Instance.pipeName, PipeDirection.InOut);
            try
            {
                client.Connect(5000);
                for (int i = 0; i < 500 && connected == null; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.True(connected);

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
    }
}
