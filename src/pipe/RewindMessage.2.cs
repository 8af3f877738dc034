namespace ForexSimulatorMT5.pipe {
   public class RewindMessage : PipeMessage {

      /// <summary>
      /// Time is sent as an 8-byte long.
      /// </summary>
      public RewindMessage(long time) {
         Add((int)typeofMessage.REWIND);
         Add(time);
      }
   }
}
