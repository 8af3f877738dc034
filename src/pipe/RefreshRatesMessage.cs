/*
 * Builds the REFRESH_RATES message: the id, the current time as a long, the symbol count, then
 * each symbol's name followed by its latest ask and bid.
 */
using ForexSimulatorMT5.model;
using System.Collections.Generic;

namespace ForexSimulatorMT5.pipe
{
    // Message containing a datetime and a list of rates. Includes record type.
    public class RefreshRatesMessage : PipeMessage
    {
        public RefreshRatesMessage(long curTime, List<Symbol> symbols)
        {
            Add((int)PIPE_MESSAGE_ID.REFRESH_RATES);             // record type

            Add(curTime);
            Add(symbols.Count);
            foreach (Symbol symbol in symbols)
            {
                Add(symbol.symbol);
                if (symbol.lastTick != null)
                {
                    Add(symbol.lastTick.Ask);
                    Add(symbol.lastTick.Bid);
                }
                else
                {
                    // A symbol with no tick yet sends zero for both prices, so every symbol record
                    // keeps the same shape.
                    Add(0);
                    Add(0);
                }
            }
        }
    }
}
