namespace ForexSimulatorMT5.pipe
{
    // Instruct the EA to enable or disable graphical review mode.
    public class ReviewModeMessage : PipeMessage
    {
        public ReviewModeMessage(bool enabled)
        {
            // Record type 16. The flag follows as a 4-byte int.
            Add((int)PIPE_MESSAGE_ID.REVIEW_MODE);
            Add(enabled);
        }
    }
}
