namespace ForexSimulatorMT5.pipe {
   public class SaveChartsMessage : PipeMessage {

      /// <summary>
      /// Carries only the message id; the reply is SaveChartsResponse.
      /// </summary>
      public SaveChartsMessage() {
         Add((int)typeofMessage.SAVE_CHARTS);
      }
   }
}
