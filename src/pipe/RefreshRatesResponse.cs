using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.pipe
{
    public class RefreshRatesResponse : PipeResponse
    {
        public string activeSymbol;
        public TIMEFRAME activeTf;
        public int clickedOpenOrderTicket, clickedClosedOrderTicket;

        /// <summary>
        /// 256 bytes hold a string of 128 UTF-16 characters; longer ones grow the buffer.
        /// </summary>
        public RefreshRatesResponse() : base(256) { }

        // Parse response data
        /// <summary>
        /// The terminal reports which symbol and timeframe its active chart shows.
        /// </summary>
        public RefreshRatesResponse Receive()
        {
            // Must match the EA's reply order: symbol string (length, then text), timeframe, then both
            // clicked tickets.
            activeSymbol = ReadString();
            activeTf = (TIMEFRAME)ReadInt();
            clickedOpenOrderTicket = ReadInt();
            clickedClosedOrderTicket = ReadInt();
            return this;
        }
    }
}
