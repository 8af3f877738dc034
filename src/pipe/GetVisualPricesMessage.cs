using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.pipe
{
    // Asks EA's visual mode to give us prices of an order to be placed
    public class GetVisualPricesMessage : PipeMessage
    {
        public GetVisualPricesMessage(Symbol symbol)
        {
            Add((int)PIPE_MESSAGE_ID.GET_VISUAL_PRICES);        // record type
            // Only the symbol name is sent, as a length-prefixed UTF-16 string.
            Add(symbol.symbol);
        }
    }
}
