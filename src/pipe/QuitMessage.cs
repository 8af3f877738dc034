namespace ForexSimulatorMT5.pipe
{
    // Send a message to the MT5 EA that instructs it to delete visual objects and immediately terminate or keep running
    public class QuitMessage : PipeMessage
    {
        public QuitMessage(bool exitProgram)
        {
            // Record type 3, followed by one bool encoded as a four-byte int.
            Add((int)PIPE_MESSAGE_ID.QUIT);                     // record type
            Add(exitProgram);           // exit program or just delete visual stuff?
        }
    }
}
