namespace ForexSimulatorMT5.pipe
{
    public class GetAtrResponse : PipeResponse
    {
        public double result;

        public GetAtrResponse() : base(256) { }

        // Parse response data
        public GetAtrResponse Receive()
        {
            // Eight bytes. A failed read leaves the buffer zeroed and yields 0.0.
            result = ReadDouble();
            return this;
        }
    }
}
