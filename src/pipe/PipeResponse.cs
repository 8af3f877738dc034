using System.Text;

namespace ForexSimulatorMT5.pipe
{
    // Class that reads a pipe response from MT5 EA and gives access to it's contents.
    public class PipeResponse
    {
        // Buffer for one value at a time; grows when a string needs more room.
        private byte[] bytes;

        // Create a new PipeResponse with given bytes buffer size
        public PipeResponse(int size)
        {
            bytes = new byte[size];
        }

        // Fill the first count bytes of the buffer, reading as often as needed, so a value parses the
        // same whether or not the pipe keeps message boundaries. Returns how many bytes arrived,
        // fewer only when the connection fails; the buffer is zeroed then.
        private int Receive(int count)
        {
            if (count > bytes.Length)
                Array.Resize(ref bytes, count);
            int received = 0;
            while (received < count)
            {
                int len = MT5Server.Instance.Receive(bytes, received, count - received);
                if (len <= 0)
                {
                    Array.Clear(bytes, 0, bytes.Length);
                    break;
                }
                received += len;
            }
            return received;
        }

        // Read an int (4 bytes) from the pipe stream. If connection is not working, returns 0.
        protected int ReadInt()
        {
            Receive(4);
            return BitConverter.ToInt32(bytes, 0);
        }

        // Read a double (8 bytes) from the pipe stream. If connection is not working, returns 0.0.
        protected double ReadDouble()
        {
            Receive(8);
            return BitConverter.ToDouble(bytes, 0);
        }

        // Read a string from the pipe stream. If connection is not working, returns empty string.
        protected string ReadString()
        {
            // Same layout as PipeMessage writes: an int count of UTF-16 characters, then 2 bytes
            // per character. A zero count has no text bytes after it.
            int stringLength = ReadInt();
            if (stringLength == 0)
                return "";

            int len = Receive(2 * stringLength);
            return Encoding.Unicode.GetString(bytes, 0, len);
        }
    }
}
