/*
 * Parses the EA's four-int reply to a visual prices request.
 */
namespace ForexSimulatorMT5.pipe
{
    public class GetVisualPricesResponse : PipeResponse
    {
        public int apPrice, slPrice, tpPrice, numOfCharts;

        public GetVisualPricesResponse() : base(32) { }

        // Parse response data
        public GetVisualPricesResponse Receive()
        {
            // Read order must match the EA's reply, not the field declaration order.
            numOfCharts = ReadInt();
            slPrice = ReadInt();
            tpPrice = ReadInt();
            apPrice = ReadInt();
            return this;
        }
    }
}
