namespace ForexSimulatorMT5.pipe {
    public class GetVisualPricesResponse : PipeResponse {

        public int apPrice;
        public int slPrice;
        public int tpPrice;
        public int numOfCharts;

        /// <summary>
        /// Each ReadInt reads one pipe message into this buffer and decodes its first four bytes.
        /// </summary>
        public GetVisualPricesResponse() : base(32) { }

        /// <summary>
        /// Read order must match the terminal's write order: chart count, SL, TP, then AP.
        /// </summary>
        public void Receive() {
            numOfCharts = ReadInt();
            slPrice = ReadInt();
            tpPrice = ReadInt();
            apPrice = ReadInt();
        }
    }
}
