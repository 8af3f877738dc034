namespace ForexSimulatorMT5.pipe {
   /// <summary>
   /// Reads replies one pipe message per value into a fixed-size buffer.
   /// </summary>
   public class PipeResponse {

      private byte[] bytes;

      public PipeResponse(int size) {
         this.bytes = new byte[size];
      }

      protected int ReadInt() {
         MT5Server.Instance.Receive(bytes);
         return BitConverter.ToInt32(bytes, 0);
      }

      protected double ReadDouble() {
         MT5Server.Instance.Receive(bytes);
         return BitConverter.ToDouble(bytes, 0);
      }

      /// <summary>
      /// A zero length yields an empty string without reading the text message; otherwise the text
      /// arrives as a separate message.
      /// </summary>
      protected string ReadString() {
         if (ReadInt() == 0) {
            return "";
         }
         int len = MT5Server.Instance.Receive(bytes);
         return System.Text.Encoding.Unicode.GetString(bytes, 0, len);
      }
   }
}
