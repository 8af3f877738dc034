using System.IO.Pipes;
using ForexSimulatorMT5.model;
using ForexSimulatorMT5.pipe;

namespace ForexSimulatorMT5.Tests
{
    /// <summary>
    /// The program's side of the pipe against a client that speaks the terminal's protocol.
    /// </summary>
    public class Issue4Tests
    {
        [Fact]
        public void ServerConnectsPingsAndWaitsForTheQuitReply()
        {
            // MT5Server opens its pipe with this name the first time it is touched.
            GlobalSettings.Instance.pipeName ??= "Issue4Test_" + System.Diagnostics.Process.GetCurrentProcess().Id;
            string pipeName = GlobalSettings.Instance.pipeName;

            using var window = new Form();
            _ = window.Handle;      // the connection result is invoked on the window's thread
            bool? connected = null;
            MT5Server.Instance.SetDelegates(window, c => connected = c, () => { });
            MT5Server.Instance.AsyncConnect();

            using var client = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut);
            try
            {
                client.Connect(5000);
                var until = DateTime.Now.AddSeconds(5);
                while (connected == null && DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.True(connected);
                Assert.True(MT5Server.Instance.IsConnected());

                MT5Server.Instance.Send(new PingMessage());
                Assert.Equal(new[] { 2 }, ReadInts(client, 1));

                MT5Server.Instance.Send(new QuitMessage(true));
                Assert.Equal(new[] { 3, 1 }, ReadInts(client, 2));

                var reply = Task.Run(() => new EmptyResponse().Receive());
                Assert.False(reply.Wait(200));      // the program waits for the terminal's reply
                client.Write(BitConverter.GetBytes(0), 0, 4);
                client.Flush();
                Assert.True(reply.Wait(5000));
            }
            finally
            {
                client.Dispose();
                MT5Server.Instance.Disconnect();
            }
        }

        private static int[] ReadInts(Stream stream, int count)
        {
            var bytes = new byte[4 * count];
            var read = Task.Run(() =>
            {
                int got = 0;
                while (got < bytes.Length)
                {
                    int n = stream.Read(bytes, got, bytes.Length - got);
                    if (n <= 0) break;
                    got += n;
                }
            });
            Assert.True(read.Wait(5000));
            return Enumerable.Range(0, count).Select(i => BitConverter.ToInt32(bytes, 4 * i)).ToArray();
        }
    }
}
