using ForexSimulatorMT5.model;
using System;
using System.IO.Pipes;
using System.Windows.Forms;

namespace ForexSimulatorMT5.pipe
{
    // Singleton class containing the connection to MT5 EA; the pipe allows one instance, so only
    // this singleton may own it.
    public class MT5Server : IDisposable
    {
        /// <summary>
        /// Created eagerly, so the pipe is opened with GlobalSettings.Instance.pipeName the first
        /// time this class is touched. The pipe allows a single client, message mode (byte mode
        /// where the platform lacks it) and asynchronous I/O.
        /// </summary>
        private static MT5Server instance = new MT5Server();
        private NamedPipeServerStream pipeServer;
        private bool connected, disposed;
        private ConnectedDelegate connectedDelegate;
        private PipeBrokenDelegate pipeBrokenDelegate;
        private Form startingWindow;        // used to invoke ConnectedDelegate in main thread

        public static MT5Server Instance
        {
            get { return instance; }
        }

        // Private as we enforce singleton
        private MT5Server()
        {
            // Create pipe server object. Message mode where the platform has it (Mono has not), byte
            // mode elsewhere: PipeResponse reads each value by its exact size, so either works.
            try
            {
                pipeServer = new NamedPipeServerStream(GlobalSettings.Instance.pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Message, PipeOptions.Asynchronous);
            }
            catch (PlatformNotSupportedException)
            {
                pipeServer = new NamedPipeServerStream(GlobalSettings.Instance.pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            }
        }

        // Set delegates for connection and pipe breakage. Required for our connection to work.
        public void SetDelegates(Form window, ConnectedDelegate connectedDelegate, PipeBrokenDelegate pipeBrokenDelegate)
        {
            // Must run before AsyncConnect, Send or Receive, because their error paths invoke
            // these delegates and the window.
            this.startingWindow = window;
            this.connectedDelegate = connectedDelegate;
            this.pipeBrokenDelegate = pipeBrokenDelegate;
        }

        // Asynchronously pick up the newest client pipe connection
        public void AsyncConnect()
        {
            try
            {
                // Returns immediately. AsyncConnectCallback runs on another thread when a client
                // connects.
                pipeServer.BeginWaitForConnection(AsyncConnectCallback, pipeServer);
            }
            catch (Exception e)
            {
                // This failure path calls the delegate directly on the caller's thread, not
                // through the window.
                connected = false;
                Utils.AddLog(e.ToString());
                connectedDelegate.Invoke(false);
            }
        }

        public void Disconnect()
        {
            try
            {
                // The flag is cleared first, so IsConnected reports false even if Disconnect
                // throws. Exceptions are swallowed.
                connected = false;
                pipeServer.Disconnect();
            }
            catch
            { }
        }

        // When pipe connection is established or broken, run _connectedDelegate in our main window thread
        private void AsyncConnectCallback(IAsyncResult iar)
        {
            try
            {
                // The pending wait can still complete after Dispose. This check keeps the callback
                // away from the disposed pipe and the window.
                if (!disposed)
                {
                    pipeServer.EndWaitForConnection(iar);
                    connected = true;
                    // BeginInvoke posts the delegate to the window's UI thread and returns at once.
                    startingWindow.BeginInvoke((MethodInvoker)(() => { connectedDelegate.Invoke(true); }));
                }
            }
            catch (Exception e)
            {
                connected = false;
                Utils.AddLog(e.ToString());
                startingWindow.BeginInvoke((MethodInvoker)(() => { connectedDelegate.Invoke(false); }));
            }
        }

        public void Send(PipeMessage msg)
        {
            // Only the first Length bytes go out, not the whole preallocated buffer.
            Send(msg.Bytes, msg.Length);
        }

        // Send a message to MT5 EA
        private void Send(byte[] msg, int length)
        {
            try
            {
                if (IsConnected())
                {
                    pipeServer.Write(msg, 0, length);
                }
            }
            catch (Exception e)
            {
                connected = false;
                Utils.AddLog(e.ToString());
                pipeBrokenDelegate.Invoke();
            }
        }

        // Receive up to count bytes from MT5 EA into msg at offset. Error handling is performed inside the function.
        public int Receive(byte[] msg, int offset, int count)
        {
            try
            {
                // Blocks until data arrives. One Read returns at most count bytes, and in message
                // mode at most one message; whatever is left stays for the next Read.
                if (IsConnected())
                {
                    return pipeServer.Read(msg, offset, count);
                }
            }
            catch (Exception e)
            {
                connected = false;
                Utils.AddLog(e.ToString());
                pipeBrokenDelegate.Invoke();
            }
            // 0 is returned when not connected or on failure, so a caller cannot tell it apart from
            // a zero-length read.
            return 0;
        }

        // Is the pipe connection established?
        public bool IsConnected()
        {
            // Checks both our own flag and the stream's state, which also catches a client that
            // dropped without an error surfacing here.
            return connected && pipeServer.IsConnected;
        }

        public void Dispose()
        {
            try
            {
                Disconnect();
                // Set before the pipe is disposed, so a pending connection callback sees it and
                // returns quietly.
                disposed = true;
                pipeServer?.Dispose();
            }
            catch
            { }
        }
    }
}
