namespace ForexSimulatorMT5.pipe
{
    // Checking MT5 connection before sending symbol list, except we're sending nothing now
    public class PingMessage : PipeMessage
    {
        public PingMessage()
        {
            Add(2);
        }
    }
}
