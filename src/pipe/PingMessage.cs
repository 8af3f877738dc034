namespace ForexSimulatorMT5.pipe
{
    // Checking MT5 connection before sending symbol list, except we're sending nothing now
    /// <summary>
    /// Carries only the message id.
    /// </summary>
    public class PingMessage : PipeMessage
    {
        public PingMessage()
        {
            Add((int)PIPE_MESSAGE_ID.PING);
        }
    }
}
