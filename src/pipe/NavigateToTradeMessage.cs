namespace ForexSimulatorMT5.pipe
{
    // Send a message to the EA that instructs it to scroll the chart to a trade
    public class NavigateToTradeMessage : PipeMessage
    {
        public NavigateToTradeMessage(int ticket)
        {
            Add((int)PIPE_MESSAGE_ID.NAVIGATE_TO_TRADE);        // record type
            Add(ticket);
        }
    }
}
