using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.pipe {
    public class RefreshRatesResponse : PipeResponse {

        public string activeSymbol;
        public TIMEFRAME activeTf;

        public RefreshRatesResponse() : base(256) { }

        /// <summary>
        /// The terminal reports which symbol and timeframe its active chart shows.
        /// </summary>
        public void Receive() {
            this.activeSymbol = ReadString();
            this.activeTf = (TIMEFRAME)ReadInt();
        }
    }
}
