using System.Text.Json.Serialization;

namespace ForexSimulatorMT5.model
{
    /*
     * Class describing user-dependent economics viewer settings
     */
    public class CalWinUserSettings : UserSettings
    {
        /// <summary>
        /// Both day counts come from JSON; a missing key leaves 0.
        /// </summary>
        [JsonInclude]
        public decimal pastEventsBoxValue;              // number of past days to show in the window
        [JsonInclude]
        public decimal futureEventsBoxValue;            // number of future days to show in the window
        [JsonInclude]
        public bool highImpBoxChecked;                  // is the HIGH impact events checkbox checked?
        [JsonInclude]
        public bool medImpBoxChecked;                   // is the MEDIUM impact events checkbox checked?
        [JsonInclude]
        public bool lowImpBoxChecked;                   // is the LOW impact events checkbox checked?
        /// <summary>
        /// Has no initializer, so it stays null when the key is missing from JSON.
        /// </summary>
        [JsonInclude]
        public List<string> currFilterCheckedItems;     // Checked items in the currency filter


        // Default constructor used by JSON deserialization
        public CalWinUserSettings() : base() { }
    }
}
