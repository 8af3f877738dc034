using ForexSimulatorMT5.model;
using System.Collections.Generic;

namespace ForexSimulatorMT5.pipe
{
    // Message containing candles from all symbols / timeframes. Includes record type.
    public class UpdateChartsMessage : PipeMessage
    {
        public UpdateChartsMessage(List<Symbol> symbols, bool display = true)
        {
            int totalCandles = 0;
            Add((int)PIPE_MESSAGE_ID.UPDATE_CHARTS);             // record type
            Add(display);       // whether the EA should display the chart
            // One count per symbol in list order, 0 for clean charts. The candle blocks below
            // follow the same order, so the EA matches them by position.
            foreach (Symbol symbol in symbols)
            {
                if (symbol.Chart.Dirty)
                {
                    Add(symbol.Chart.Candles.Count);
                    totalCandles += symbol.Chart.Candles.Count;
                }
                else
                {
                    Add(0);
                }
            }
            // max size of int = 4B, *5 candles *20 bytes (2 doubles, 1 long, 1 int) * 2 (safety), but generally 1 candle max is created, 2 when rounding
            EnsureAdditionalCapacity(30 * totalCandles);
            foreach (Symbol symbol in symbols)
            {
                if (symbol.Chart.Dirty)
                {
                    foreach (Candle candle in symbol.Chart.Candles)
                    {
                        Add(candle.open);
                        Add(candle.high);
                        Add(candle.low);
                        Add(candle.close);
                        Add(candle.time);
                        Add(candle.volume);
                    }
                    // Trimmed only after its candles are copied. The last candle stays so later
                    // ticks keep updating it.
                    symbol.Chart.ClearExceptLast();
                }
            }
        }
    }
}
