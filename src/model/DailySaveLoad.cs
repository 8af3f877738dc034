/*
 * Snapshot of simulation state as serializable properties: account, statistics, the last ticket
 * number, current time, state, market and pending orders, and the last tick of each symbol. The
 * parameterless constructor is for JSON deserialization; the other one fills only the tick list.
 */
using ForexSimulatorMT5.io;
using System.Text.Json.Serialization;

namespace ForexSimulatorMT5.model
{
    class DailySaveLoad
    {
        [JsonInclude]
        public Account Account { get; set; }
        [JsonInclude]
        public Statistics Statistics { get; set; }
        [JsonInclude]
        public int LastTicket { get; set; }
        [JsonInclude]
        public long CurrentTime { get; set; }
        [JsonInclude]
        public SIMULATION_STATE State { get; set; }
        [JsonInclude]
        public List<Order> MarketOrders { get; set; }
        [JsonInclude]
        public List<Order> PendingOrders { get; set; }
        [JsonInclude]
        public List<Tick> LastTicksForSymbols { get; set; }
        public DailySaveLoad()
        { }

        public DailySaveLoad(List<Symbol> symbols)
        {
            LastTicksForSymbols = new List<Tick>();
            // Ticks are added in the order of the given list, and a symbol that has no tick yet
            // (for example, after Rewind) adds a null entry.
            foreach (var sym in symbols)
                LastTicksForSymbols.Add(sym.LastTick);
        }
    }
}
