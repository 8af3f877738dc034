using System.Text;

namespace ForexSimulatorMT5.pipe
{
    // Class that reads a pipe response from MT5 EA and gives access to it's contents.
    public class PipeResponse
    {
        // Size must be bounded so the class can read given amount of data only once (only need first N bytes, so have to read whole buffer)
        private byte[] bytes;

        // Create a new PipeResponse with given bytes buffer size
        public PipeResponse(int size)
        {
            // The size also caps a single read. A longer message is split across later reads.
            bytes = new byte[size];
        }


        // Read an int from the pipe stream. If connection is not working, returns 0.
        protected int ReadInt()
        {
            // Each call consumes one whole pipe message and decodes only its first four bytes, so
            // the EA must send every value as its own message.
            MT5Server.Instance.Receive(bytes);
            return BitConverter.ToInt32(bytes, 0);
        }

        // Read a double from the pipe stream. If connection is not working, returns 0.0.
        protected double ReadDouble()
        {
            MT5Server.Instance.Receive(bytes);
            return BitConverter.ToDouble(bytes, 0);
        }

        // Read a string from the pipe stream. If connection is not working, returns empty string.
        protected string ReadString()
        {
            // A string arrives as two messages, the length and then the UTF-16 bytes. A zero
            // length skips the second read, so the EA must not send an empty text message.
            int stringLength = ReadInt();
            if (stringLength == 0)
                return "";

            int len = MT5Server.Instance.Receive(bytes);
            // Decodes the bytes actually received. The length prefix is only checked for zero.
            return Encoding.Unicode.GetString(bytes, 0, len);
        }
    }
}
