using System.IO;

namespace ForexSimulatorMT5.model
{
    public class EconomicEvent
    {
        public long time;               // Unix time
        public string? currency;        // s.e. "USD"
        public IMPACT impact;           // HIGH, MEDIUM or LOW impact
        public string name;             // s.e. "Core CPI YoY"
        public string? actual;          // The result; null if not yet published
        public string? forecast;        // Forecasted result; null if not available
        public string? previous;        // Previous result; null if not available


        // Create an empty object. Used by databases.
        public EconomicEvent()
        { }

        // Load this object from a binary file
        public void Load(BinaryReader reader)
        {
            // Reads 4 unsigned bytes widened to long. The strings are BinaryReader's
            // length-prefixed format, so the file must be written to match.
            // Time is stored as an unsigned 32-bit value, so times beyond that range can't load.
            time = reader.ReadUInt32();
            currency = reader.ReadString();
            impact = (IMPACT)reader.ReadInt32();
            name = reader.ReadString();
            actual = reader.ReadString();
            forecast = reader.ReadString();
            previous = reader.ReadString();

            // Handle incomplete data
            if (currency == "null")
                currency = null;
            // The literal text "null" in the file marks a missing value.
            if (actual == "null")
                actual = null;
            if (forecast == "null")
                forecast = null;
            if (previous == "null")
                previous = null;
        }

        // Returns event impact as string ("HIGH", "MED" or "LOW")
        public string ImpactStr
        {
            get
            {
                switch (impact)
                {
                    case IMPACT.HIGH: return "HIGH";
                    case IMPACT.MEDIUM: return "MED";
                    case IMPACT.LOW: return "LOW";
                    // Unknown impact values show as an empty string.
                    default: return "";
                }
            }
        }

        public override string ToString()
        {
            // Uses the enum name, so MEDIUM appears here where ImpactStr gives "MED".
            return Utils.FromUnixTime(time).ToShortDateString() + "  " + Utils.FromUnixTime(time).ToShortTimeString() + " " +
                currency + " " + impact.ToString() + " " + name + "  Act: " + actual + "  For: " + forecast + "  Prev: " + previous;
        }
    }
}
