using System.Text.Json.Serialization;

namespace ForexSimulatorMT5.model
{
    /*
     * This class determines when the simulation should be paused automatically.
     *   e.g. when a user enables a TP/SL trigger for automatic pausing and a position is closed
     */
    public class AutoPause
    {
        [JsonInclude]
        public bool onSlTp;             // enable auto pause on SL and TP trigger
        [JsonInclude]
        public bool onPendingExecution; // enable auto pause on pending execution
        /// <summary>
        /// Private and not serialized, so a loaded instance always starts unfired.
        /// </summary>
        private bool fired;         // was the simulation paused by this class?


        // Default constructor used by JSON deserialization
        public AutoPause() { }


        /// <summary>
        /// Once set, fired stays true until this is called.
        /// </summary>
        public void ResetFiredState()
        {
            fired = false;
        }

        public bool IsFired()
        {
            return fired;
        }

        // User was just notified of a triggered TP or SL order
        public void FireOnSlTp()
        {
            // With the option off, this neither sets nor clears an earlier fired state.
            if (onSlTp)
                fired = true;
        }

        // User was just notified of a newly executed pending order
        public void FireOnPendingExecution()
        {
            if (onPendingExecution)
                fired = true;
        }
    }
}
