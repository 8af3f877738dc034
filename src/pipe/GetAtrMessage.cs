using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.pipe
{
    // Ask EA to calculate ATR given the provided parameters.
    public class GetAtrMessage : PipeMessage
    {
        public GetAtrMessage(string symbol, TIMEFRAME tf, int atrPeriod)
        {
            // The EA reads the fields in this order: symbol, timeframe as an int, then the period.
            Add((int)PIPE_MESSAGE_ID.GET_ATR);        // record type
            Add(symbol);
            Add((int)tf);
            Add(atrPeriod);
        }
    }
}
