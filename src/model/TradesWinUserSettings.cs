/*
 * Window options saved as JSON: which order lists and pip-based columns are shown, plus the sort
 * column and direction of the closed-trades list. It is serialized through the UserSettings base.
 */
using System.Text.Json.Serialization;

namespace ForexSimulatorMT5.model
{
    public class TradesWinUserSettings : UserSettings
    {
        [JsonInclude] public bool marketBoxChecked;
        [JsonInclude] public bool pendingBoxChecked;
        [JsonInclude] public bool pipsPlBoxChecked;
        [JsonInclude] public bool slTpPipsBoxChecked;
        [JsonInclude] public bool slTpInPipsClsdChecked;
        [JsonInclude] public bool drawdownInPipsBoxChecked;

        [JsonInclude] public int clsdSortedColumn;
        [JsonInclude] public bool clsdSortAscending;

        public TradesWinUserSettings()
        { }
    }
}
