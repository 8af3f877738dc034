namespace ForexSimulatorMT5.pipe
{
    // Message requesting EA to save charts, does not contain data. Includes record type. The reply is SaveChartsResponse.
    public class SaveChartsMessage : PipeMessage
    {
        public SaveChartsMessage()
        {
            // Carries only the four-byte record type and no data.
            Add((int)PIPE_MESSAGE_ID.SAVE);     // record type
        }
    }
}
