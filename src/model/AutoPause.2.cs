using System.Text.Json.Serialization;

namespace ForexSimulatorMT5.model {
   public class AutoPause {

      [JsonInclude]
      public bool onSlTp;
      [JsonInclude]
      public bool onPendingExecution;
      /// <summary>
      /// Not serialised; it must be reset explicitly after each pause.
      /// </summary>
      private bool fired;

      public AutoPause() { }

      public void ResetFiredState() {
         fired = false;
      }

      public bool IsFired() {
         return fired;
      }

      public void FireOnSlTp() {
         if (onSlTp) {
            fired = true;
         }
      }

      public void FireOnPendingExecution() {
         if (onPendingExecution) {
            fired = true;
         }
      }
   }
}
