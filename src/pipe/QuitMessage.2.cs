namespace ForexSimulatorMT5.pipe {
   public class QuitMessage : PipeMessage {

      /// <summary>
      /// The bool is sent as a 4-byte int, 1 or 0.
      /// </summary>
      public QuitMessage(bool exitProgram) {
         Add((int)typeofMessage.QUIT);
         Add(exitProgram);
      }
   }
}
