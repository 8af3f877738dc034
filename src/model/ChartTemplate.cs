using System.Linq;
using System.Text.Json.Serialization;

namespace ForexSimulatorMT5.model
{
    // Class containing chart templates as exported from MT5
    public class ChartTemplate
    {
        [JsonInclude]
        public byte[]? data;                // chart template data
        [JsonInclude]
        public string symbol;               // symbol the template belongs to
        /// <summary>
        /// A raw int rather than TIMEFRAME, sent and read as-is.
        /// </summary>
        [JsonInclude]
        public int timeframe;               // timeframe the template belongs to
        [JsonInclude]
        public string tempFileName;         // name of the source temporary template file
        /// <summary>
        /// On the wire these flags are ints. Any nonzero value reads as true.
        /// </summary>
        [JsonInclude]
        public bool tradesButton;           // does this template display trade zoom buttons?
        [JsonInclude]
        public bool histButton;             // does this template display "recent trades" label?
        [JsonInclude]
        public bool avgButton;              // does this template display average entry price label?
        [JsonInclude]
        public bool newsButton;             // does this template display upcoming news label?
        [JsonInclude]
        public bool syncButton;             // does this template display timeframe syncing button?
        [JsonInclude]
        public bool minMaxButton;           // does this template display chart resizing button?
    }
}
