using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.pipe
{
    // Describes what order components are active in the visual mode, including prices.
    public class VisualModeState
    {
        /// <summary>
        /// Defaults to "" so DISABLED can still be encoded, since Add(string) cannot encode null.
        /// </summary>
        public string symbol = "";
        public VISUAL_MODE slMode, tpMode, apMode;
        public int slPrice, tpPrice, apPrice;

        public VisualModeState(string symbol, VISUAL_MODE slMode, VISUAL_MODE tpMode, VISUAL_MODE apMode, int slPrice, int tpPrice, int apPrice)
        {
            this.symbol = symbol;
            this.slMode = slMode;
            this.tpMode = tpMode;
            this.apMode = apMode;
            this.slPrice = slPrice;
            this.tpPrice = tpPrice;
            this.apPrice = apPrice;
        }

        public VisualModeState()
        { }

        /// <summary>
        /// A new instance on each access, with an empty symbol and all modes and prices at their
        /// zero defaults.
        /// </summary>
        public static VisualModeState DISABLED => new VisualModeState();
    }

    // Sets configuration for visual mode - what order components are active and their prices.
    public class SetVisualModeMessage : PipeMessage
    {
        public SetVisualModeMessage(VisualModeState state)
        {
            // The EA reads three modes, then three prices, in SL, TP, AP order.
            Add((int)PIPE_MESSAGE_ID.SET_VISUAL_MODE);     // record type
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
