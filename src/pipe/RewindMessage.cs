namespace ForexSimulatorMT5.pipe
{
    // Message containing the datetime we're rewinding to. Includes record type.
    public class RewindMessage : PipeMessage
    {
        public RewindMessage(long time)
        {
            Add((int)PIPE_MESSAGE_ID.REWIND);     // record type
            // An eight-byte long, unlike the int fields in most messages.
            Add(time);  // datetime
        }
    }
}
