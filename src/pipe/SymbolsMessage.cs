using ForexSimulatorMT5.model;
using System.Collections.Generic;

namespace ForexSimulatorMT5.pipe
{
    // Message containing a list of symbols. Includes record type.
    public class SymbolsMessage : PipeMessage
    {
        /// <summary>
        /// Header is id, count, rewind flag and account currency, then six fields per symbol.
        /// </summary>
        public SymbolsMessage(List<Symbol> symbols, bool rewindingEnabled)
        {
            Add((int)PIPE_MESSAGE_ID.SYMBOLS);     // record type

            // The count precedes the flag and account currency. The symbol entries come after
            // both.
            Add(symbols.Count);
            Add(rewindingEnabled);
            Add(Simulation.Instance.settings.accountCurrency);
            foreach (Symbol symbol in symbols)
            {
                Add(symbol.symbol);
                // A missing base currency is sent as an empty string, because Add(string) cannot
                // encode null.
                // index does not have base cur
                Add(symbol.baseCur != null ? symbol.baseCur : "");
                Add(symbol.quoteCur);
                Add(symbol.digits);
                Add(symbol.pipSizePts);
                Add(symbol.lotSize);
            }
        }
    }
}
