using System.Text.Json.Serialization;

namespace ForexSimulatorMT5.model
{
    public class Tick
    {
        [JsonInclude] public int Bid;
        [JsonInclude] public int Ask;
        [JsonInclude] public long Time;
        /// <summary>
        /// Stays unchanged when rewinding, so daily rate lookups keep using the tick's original
        /// day.
        /// </summary>
        [JsonInclude] public long Utc; // if local time was used instead of UTC it can be one hour more or less. 
                                       // It is NOT modified by simulation time step, because tick Utc time is not changed during rewinding.
        [JsonInclude] public int SymbolId;
        public Tick() { }

        public Tick(int bid, int ask, long utc, long time, int symbolId) 
        {
            Bid = bid;
            Ask = ask;
            Time = time;
            Utc = utc;
            SymbolId = symbolId;
        }

        /// <summary>
        /// Compares time, then symbolIds.
        /// </summary>
        /// <param name="tick"></param>
        /// <returns></returns>
        public bool IsBefore(Tick tick) 
        {
            // null is passed when initial ticks are being populated
            if (tick == null)
                return true;
            if (Time != tick.Time)
                return Time < tick.Time;
            // Two ticks with the same time and symbol are not before each other.
            return SymbolId < tick.SymbolId;
        }

        public override string ToString()
        {
            return "Tick [ask=" + Ask + ", bid=" + Bid + ", t="+Utils.FromUnixTime(Time).ToString()+", UTC="+Utils.FromUnixTime(Utc).ToString()+" SymId=" + SymbolId+ "]";
        }


    }
}
