using System.Text.Json.Serialization;

namespace ForexSimulatorMT5.model {
    public class ChartTemplate {

        [JsonInclude]
        public byte[] data;
        [JsonInclude]
        public string symbol;
        [JsonInclude]
        public int timeframe;
        [JsonInclude]
        public string tempFileName;
        [JsonInclude]
        public bool tradesButton;
        [JsonInclude]
        public bool histButton;
        [JsonInclude]
        public bool avgButton;
        [JsonInclude]
        public bool newsButton;
    }
}
