using ForexSimulatorMT5.model;
using ForexSimulatorMT5.pipe;
using System.Text.Json.Serialization;

namespace ForexSimulatorMT5.userActions {

   /// <summary>
   /// The numeric discriminators are written into saved action JSON, so changing or reusing one
   /// breaks reading previously recorded actions.
   /// </summary>
   [JsonDerivedType(typeof(AddRemoveOCOAction), 1)]
   [JsonDerivedType(typeof(ChangeCommentAction), 2)]
   [JsonDerivedType(typeof(CloseDelAction), 3)]
   [JsonDerivedType(typeof(ModAutoBEAction), 4)]
   [JsonDerivedType(typeof(ModOrderAction), 5)]
   [JsonDerivedType(typeof(ModTrailingStopAction), 6)]
   [JsonDerivedType(typeof(NewOrderAction), 7)]
   public abstract class UserAction {

      [JsonInclude]
      public long time;
      /// <summary>
      /// Kod provádějí jednotlivé akce (sim.OpenMarketOrder atd.)
      /// </summary>
      public abstract void Execute(Simulation sim);

      [JsonInclude]
      public int ticket;

      /// <summary>
      /// The ticket is the order this action targets; new orders pass 0 because no ticket exists
      /// yet.
      /// </summary>
      public UserAction(long time, int ticket) {
         this.time = time;
         this.ticket = ticket;
      }
      public UserAction() { }
   }
}
