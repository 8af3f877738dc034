using System.Text;

namespace ForexSimulatorMT5.pipe
{
    // Class containing a pipe message to send. Handles dynamic array resizing and conversion to bytes.
    // Builds a binary message in host byte order; ints and bools take 4 bytes, longs and doubles 8.
    public class PipeMessage
    {
        /// <summary>
        /// This is the number of bytes written so far, and it is exposed as Length.
        /// </summary>
        private int offset;
        /// <summary>
        /// 6291456 bytes is 6 * 1024 * 1024, allocated for every message.
        /// </summary>
        private byte[] bytes = new byte[6291456];       // 6 MB by default


        public PipeMessage()
        {
            offset = 0;
        }

        public byte[] Bytes { get { return bytes; } }
        public int Length { get { return offset; } }

        // Add an int to the message
        protected void Add(int x)
        {
            // BitConverter uses the machine's byte order, which is little-endian on Windows x86
            // and x64. The EA must decode with the same order.
            byte[] arr = BitConverter.GetBytes(x);
            EnsureAdditionalCapacity(arr.Length);
            arr.CopyTo(bytes, offset);
            offset += arr.Length;
        }

        // Add a bool to the message
        protected void Add(bool x)
        {
            // A bool is sent as a 4-byte int, 1 or 0.
            Add(x ? 1 : 0);
        }

        // Add a long to the message
        protected void Add(long x)
        {
            byte[] arr = BitConverter.GetBytes(x);
            EnsureAdditionalCapacity(arr.Length);
            arr.CopyTo(bytes, offset);
            offset += arr.Length;
        }

        // Add a double to the message
        protected void Add(double x)
        {
            byte[] arr = BitConverter.GetBytes(x);
            EnsureAdditionalCapacity(arr.Length);
            arr.CopyTo(bytes, offset);
            offset += arr.Length;
        }

        // Add a string to the message
        protected void Add(string x)
        {
            // The prefix counts UTF-16 characters, not bytes. "EURUSD" sends 6 followed by 12
            // bytes. A null string throws here.
            byte[] arr = Encoding.Unicode.GetBytes(x);
            Add(x.Length);
            EnsureAdditionalCapacity(arr.Length);
            arr.CopyTo(bytes, offset);
            offset += arr.Length;
        }

        // Makes sure we have enough space in our bytes array to store given amount of bytes (raw + few extra)
        protected void EnsureAdditionalCapacity(int extra)
        {
            // Growth doubles the need. For example, offset 6291450 plus 8 bytes gives 6291463,
            // which exceeds 6291456, so the buffer grows to 12582926.
            int needed = offset + extra + 5;        // add a little extra just in case
            if (needed > bytes.Length)
                Array.Resize(ref bytes, 2 * needed);
        }
    }
}
