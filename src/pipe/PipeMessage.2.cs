namespace ForexSimulatorMT5.pipe {
   /// <summary>
   /// Builds a binary message in host byte order; ints and bools take 4 bytes, longs and doubles 8.
   /// </summary>
   public class PipeMessage {

      /// <summary>
      /// One static buffer shared by all messages: building a new message overwrites the previous
      /// one, so send each before creating the next.
      /// </summary>
      private static byte[] bytes = new byte[10 * 1024 * 1024]; //10MB buffer

      private int offset;

      public PipeMessage() {
         offset = 0;
      }

      public byte[] Bytes {
         get {
            return PipeMessage.bytes;
         }
      }

      public int Length {
         get {
            return offset;
         }
      }

      protected void Add(int x) {
         byte[] array = BitConverter.GetBytes(x);
         EnsureAdditionalCapacity(array.Length);
         array.CopyTo(bytes, offset);
         offset += array.Length;
      }

      protected void Add(bool x) {
         this.Add(x ? 1 : 0);
      }

      protected void Add(long x) {
         byte[] array = BitConverter.GetBytes(x);
         EnsureAdditionalCapacity(array.Length);
         array.CopyTo(bytes, offset);
         offset += array.Length;
      }

      protected void Add(double x) {
         byte[] array = BitConverter.GetBytes(x);
         EnsureAdditionalCapacity(array.Length);
         array.CopyTo(bytes, offset);
         offset += array.Length;
      }

      /// <summary>
      /// Strings go as the character count followed by UTF-16 bytes, so 3 characters give a 4-byte
      /// length plus 6 bytes.
      /// </summary>
      protected void Add(string x) {
         byte[] array = System.Text.Encoding.Unicode.GetBytes(x);
         Add(x.Length);
         EnsureAdditionalCapacity(array.Length);
         array.CopyTo(bytes, offset);
         offset += array.Length;
      }

      /// <summary>
      /// Grows to at least double; e.g. 10MB full and 5 bytes more gives 20MB. Resize keeps
      /// existing content.
      /// </summary>
      private void EnsureAdditionalCapacity(int extra) {
         if (offset + extra + 1 > bytes.Length)
            Array.Resize(ref bytes, offset + extra + 1 > 2 * bytes.Length ? offset + extra + 1 : 2 * bytes.Length);
      }
   }
}
