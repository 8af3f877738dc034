namespace ForexSimulatorMT5.pipe
{
    public class EmptyResponse : PipeResponse
    {
        /// <summary>
        /// A 4096-byte buffer, of which only four bytes are read and decoded.
        /// </summary>
        public EmptyResponse() : base(4096)
        {
        }

        // Parse response data
        public EmptyResponse Receive()
        {
            // There's just one int we don't care about, so receive it and throw it away
            ReadInt();
            return this;
        }
    }
}
