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
    }
}
