using ForexSimulatorMT5.pipe;
using System.Text.Json.Serialization;

namespace ForexSimulatorMT5.model {
   public class CalWinUserSettings : UserSettings {
      [JsonInclude]
      public decimal pastEventsBoxValue;
      [JsonInclude]
      public decimal futureEventsBoxValue;
      [JsonInclude]
      public bool highImpBoxChecked;
      [JsonInclude]
      public bool medImpBoxChecked;
      [JsonInclude]
      public bool lowImpBoxChecked;
      [JsonInclude]
      public List<string> currFilterCheckedItems;

      public CalWinUserSettings() { }
   }
}
