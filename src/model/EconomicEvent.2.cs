using System.Text.Json.Serialization;

namespace ForexSimulatorMT5.model {
   public class EconomicEvent {
      public long time;
      public string currency;
      public IMPACT impact;
      public string name;
      public string actual;
      public string forecast;
      public string previous;

      public EconomicEvent() { }
      public void Load(BinaryReader reader) {
         // Time is stored as an unsigned 32-bit value, so times beyond that range can't load.
         this.time = reader.ReadUInt32();
         this.currency = reader.ReadString();
         this.impact = (IMPACT)reader.ReadInt32();
         this.name = reader.ReadString();
         this.actual = reader.ReadString();
         this.forecast = reader.ReadString();
         this.previous = reader.ReadString();
         //missing values are stored as the text "null"
         if (currency == "null")
            currency = null;
         if (actual == "null")
            actual = null;
         if (forecast == "null")
            forecast = null;
         if (previous == "null")
            previous = null;
      }

      public string ImpactStr {
         get {
            switch (impact) {
               case IMPACT.HIGH:
                  return "HIGH";
               case IMPACT.MEDIUM:
                  return "MED";
               case IMPACT.LOW:
                  return "LOW";
               default:
                  return "";
            }
         }
      }

      public override string ToString() {
         return Utils.FromUnixTime(time).ToShortDateString() + "  " + Utils.FromUnixTime(time).ToShortTimeString() + " " + currency + " " + impact.ToString() + " " + name + "  Act: " + actual + "  For: " + forecast + "  Prev: " + previous;
      }
   }
}
