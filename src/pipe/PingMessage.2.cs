namespace ForexSimulatorMT5.pipe {
   /// <summary>
   /// Carries only the message id.
   /// </summary>
   public class PingMessage : PipeMessage {
      public PingMessage() {
         Add((int)typeofMessage.PING);
      }
   }
}
