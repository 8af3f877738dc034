using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.pipe {
   /// <summary>
   /// Symbol defaults to empty so the DISABLED state still serialises as a valid string.
   /// </summary>
   public class VisualModeState {
      public string symbol = "";
      public VISUAL_MODE slMode;
      public VISUAL_MODE tpMode;
      public VISUAL_MODE apMode;
      public int slPrice;
      public int tpPrice;
      public int apPrice;

      public VisualModeState(string symbol, VISUAL_MODE slMode, VISUAL_MODE tpMode, VISUAL_MODE apMode, int slPrice, int tpPrice, int apPrice) {
         this.symbol = symbol;
         this.slMode = slMode;
         this.tpMode = tpMode;
         this.apMode = apMode;
         this.slPrice = slPrice;
         this.tpPrice = tpPrice;
         this.apPrice = apPrice;

      }

      public VisualModeState() { }
      /// <summary>
      /// Returns a new instance each call, so callers may modify it freely.
      /// </summary>
      public static VisualModeState DISABLED { get {
            return new VisualModeState();
         } }
   }

   public class SetVisualModeMessage : PipeMessage {
      public SetVisualModeMessage(VisualModeState state) {
         Add((int)typeofMessage.SET_VISUAL_MODE);
         // Order of fields here must match what the terminal reads.
         Add(state.symbol);
         Add((int)state.slMode);
         Add((int)state.tpMode);
         Add((int)state.apMode);
         Add(state.slPrice);
         Add(state.tpPrice);
         Add(state.apPrice);
      }
   }
}
