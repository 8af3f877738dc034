using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.pipe {
   /// <summary>
   /// Asks the terminal to open a chart of this symbol at the given timeframe.
   /// </summary>
   public class OpenChartMessage : PipeMessage {

      public OpenChartMessage(string symbol, TIMEFRAME tf) {
         Add((int)typeofMessage.OPEN_CHART);
         Add(symbol);
         Add((int)tf);
      }
   }
}
