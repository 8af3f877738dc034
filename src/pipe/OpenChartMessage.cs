using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.pipe
{
    // Send a message to the EA that instructs it to open a chart of given symbol and timeframe
    public class OpenChartMessage : PipeMessage
    {
        public OpenChartMessage(string symbol, TIMEFRAME tf)
        {
            Add((int)PIPE_MESSAGE_ID.OPEN_CHART);        // record type
            Add(symbol);
            Add((int)tf);
        }
    }
}
