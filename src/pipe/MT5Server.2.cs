using ForexSimulatorMT5.model;
using System.IO.Pipes;

namespace ForexSimulatorMT5.pipe {
   /// <summary>
   /// Single named-pipe server for the terminal; the pipe allows one instance, so only this
   /// singleton may own it.
   /// </summary>
   public class MT5Server : IDisposable {

      public static MT5Server Instance {
         get {
            return instance;
         }
      }

      private static readonly MT5Server instance = new MT5Server();
      private readonly NamedPipeServerStream pipeServer;
      private bool connected;
      private bool disposed;
      private ConnectedDelegate? connectedDelegate;
      private PipeBrokenDelegate? pipeBrokenDelegate;
      private Form? startingWindow;

      private MT5Server() {
         // Message mode keeps each write as one read on the other side, which PipeResponse relies
         // on by reading one value per Receive.
         pipeServer = new NamedPipeServerStream(GlobalSettings.Instance.pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Message, PipeOptions.Asynchronous);
      }

      /// <summary>
      /// Must be called before AsyncConnect, since the callbacks dereference these without null
      /// checks.
      /// </summary>
      public void SetDelegates(Form window, ConnectedDelegate connectedDelegate, PipeBrokenDelegate pipeBrokenDelegate) {
         this.startingWindow = window;
         this.connectedDelegate = connectedDelegate;
         this.pipeBrokenDelegate = pipeBrokenDelegate;
      }

      public void AsyncConnect() {
         try {
            this.pipeServer.BeginWaitForConnection(new AsyncCallback(AsyncConnectCallback), pipeServer);
         } catch (Exception ex) {
            connected = false;
            Utils.AddLog(ex.ToString());
            // A synchronous failure is reported on the calling thread, not marshalled to the
            // window.
            connectedDelegate!.Invoke(false);
         }
      }

      public void Disconnect() {
         try {
            this.connected = false;
            this.pipeServer.Disconnect();
         } catch { }
      }

      /// <summary>
      /// Runs on a thread-pool thread, so results go back through the window's Invoke to reach UI
      /// code.
      /// </summary>
      private void AsyncConnectCallback(IAsyncResult iar) {
         try {
            // After Dispose the wait completes with the pipe closed; skipping avoids reporting
            // that as a connection.
            if (!disposed) {
               this.pipeServer.EndWaitForConnection(iar);
               this.connected = true;
               this.startingWindow!.Invoke(new MethodInvoker(() => {
                  connectedDelegate!.Invoke(true);
               }
               ));
            }
         } catch (Exception ex) {
            connected = false;
            Utils.AddLog(ex.ToString());
            this.startingWindow!.Invoke(new MethodInvoker(() => {
               connectedDelegate!.Invoke(false);
            }
            ));
         }
      }

      public void Send(PipeMessage msg) {
         this.Send(msg.Bytes, msg.Length);
      }

      private void Send(byte[] msg, int length) {
         try {
            if (this.IsConnected()) {
               // The write is not awaited, so exceptions raised later in the write are not caught
               // here.
               pipeServer.WriteAsync(msg, 0, length);
            }
         } catch (Exception e) {
            connected = false;
            Utils.AddLog(e.ToString());
            pipeBrokenDelegate!.Invoke();
         }

      }

      /// <summary>
      /// Blocks until a message arrives; returns 0 when not connected or on failure, leaving the
      /// buffer unchanged.
      /// </summary>
      public int Receive(byte[] msg) {
         try {
            if (this.IsConnected()) {
               return pipeServer.Read(msg, 0, msg.Length);
            }
         } catch (Exception e) {
            connected = false;
            Utils.AddLog(e.ToString());
            pipeBrokenDelegate!.Invoke();
         }
         return 0;
      }

      public bool IsConnected() {
         // Both flags are checked: the pipe can look connected after Disconnect reset ours, and
         // vice versa.
         return connected && pipeServer.IsConnected;
      }

      public void Dispose() {
         try {
            Disconnect();
            disposed = true;
            if (pipeServer != null) {
               pipeServer.Dispose();
            }
         } catch { }
      }
   }
}
