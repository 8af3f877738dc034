using System.Text.Json.Serialization;
using System.Windows.Forms;

namespace ForexSimulatorMT5.model
{
    // Settings that are stored after program / simulation is closed. Will be loaded at it's beginning.
    internal class SavedGlobalSettings
    {
        /// <summary>
        /// Defaults written on these fields apply to keys missing from the saved JSON. Fields
        /// without an initializer start as null, false or 0.
        /// </summary>
        [JsonInclude]
        public string? dataFolder;                      // path to the folder with symbols and events data
        [JsonInclude]
        public string userEmail = "";                   // user account e-mail
        [JsonInclude]
        public string userCode = "";                    // user account verification code (not the password)
        /// <summary>
        /// saveCredentials defaults to true and hideCode to false.
        /// </summary>
        [JsonInclude]
        public bool hideCode, saveCredentials = true;   // should the verification code be hidden in the settings window?
        [JsonInclude]
        public bool alwaysOnTop;                        // should the window always be on top of other program windows?
        [JsonInclude]
        public bool buyButtonFirst = true;              // should the Buy button come before Sell button in the Order makers?
        [JsonInclude]
        public int atrPeriod = 14;                      // ATR period to display in startup window and send to EA
        /// <summary>
        /// ChangeSettingsMessage sends this to the EA at 31 days per month.
        /// </summary>
        [JsonInclude]
        public int liveModeLookbackMonths = 3;          // number of months of price data to load when starting live mode
        [JsonInclude]
        public MODIFY_BUTTON_LOCATION modifyButtonLocation; // position of order modification buttons on MT5 charts
        /// <summary>
        /// These three distances are in pips.
        /// </summary>
        [JsonInclude]
        public int defaultPendingDistance = 5;          // default pending order distance in pips
        [JsonInclude]
        public int defaultSlDistance = 5;               // default stop loss distance in pips
        [JsonInclude]
        public int defaultTpDistance = 5;               // default take profit distance in pips
        /// <summary>
        /// With no string converter applied, Keys values are stored as their numeric enum values.
        /// </summary>
        [JsonInclude]
        public Keys hotkeyPlayPause = Keys.Space;       // hotkey to toggle play / pause
        [JsonInclude]
        public Keys hotkeyIncSpeed = Keys.Up;           // hotkey to increase rewind speed
        [JsonInclude]
        public Keys hotkeyDecSpeed = Keys.Down;         // hotkey to decrease rewind speed
        [JsonInclude]
        public Keys hotkeyNextBar = Keys.Right;         // hotkey to advance to next bar
        [JsonInclude]
        public Keys hotkeyPrevBar = Keys.Left;          // hotkey to go to previous bar
        [JsonInclude]
        public Keys hotkeyBuy = Keys.B;                 // hotkey to open buy order
        [JsonInclude]
        public Keys hotkeySell = Keys.S;                // hotkey to open sell order
        [JsonInclude]
        public Keys hotkeyCloseLosing = Keys.L;         // hotkey to close all losing orders
        [JsonInclude]
        public Keys hotkeyCloseWinning = Keys.W;        // hotkey to close all winning orders
        [JsonInclude]
        public Keys hotkeyCloseAll = Keys.A;            // hotkey to close all orders
        /// <summary>
        /// A single modifier shared by every hotkey above.
        /// </summary>
        [JsonInclude]
        public HOTKEY_MODIFIER hotkeyModifier;          // modifier of all hotkeys
        /// <summary>
        /// Stays null until settings from a simulation have been stored.
        /// </summary>
        [JsonInclude]
        public SimulationSettings? lastSettings;        // last used simulation settings (initial balance, warning level etc.)
        /// <summary>
        /// SortedSet orders items with the default comparer, so OrderTemplate must be comparable.
        /// Templates that compare equal collapse into one on load.
        /// </summary>
        [JsonInclude]
        public SortedSet<OrderTemplate> orderTemplates = new SortedSet<OrderTemplate>();    // User-defined order templates
        /// <summary>
        /// Whole Symbol objects are serialized here.
        /// </summary>
        [JsonInclude]
        public List<Symbol> lastSelectedSymbols = new List<Symbol>();   // Symbols that user manually selected in the last startup window (automatic are not included)
    }
}
