/*
 * Holds the per-run simulation options as JSON fields, including provider, leverage, commission,
 * currency, balance, time range, time zone and lookback. It also has helpers that turn these
 * options into the chart start time, a time-zone label and a commission amount.
 */
using ForexSimulatorMT5.io;
using System.Text.Json.Serialization;
using static ForexSimulatorMT5.model.Simulation;

namespace ForexSimulatorMT5.model
{
    public class SimulationSettings
    {
        // === Simulation fields start ===
        [JsonInclude] public TICK_PROVIDER provider;
        [JsonInclude] public int leverage = 100;
        [JsonInclude] public double commissionPerLot = 0.0;
        [JsonInclude] public double marginWarningLevel = 30.0;
        [JsonInclude] public string accountCurrency = "USD";
        [JsonInclude] public int startingBalance = 10000;
        [JsonInclude] public long startingTime;
        [JsonInclude] public long endingTime = long.MaxValue;
        [JsonInclude] public TIME_ZONE timeZone;
        [JsonInclude] public string timeZoneId; // with info about Daylight saving time
        [JsonInclude] public bool rewindingEnabled = true;
        [JsonInclude] public int lookbackDays = SimulationSettings.DEFAULT_LOOKBACK_DAYS;
        // === Simulation fields end ===

        // available account currencies
        public static readonly string[] ACCOUNT_CURRENCIES = {
        "USD", "AUD", "CAD", "CHF", "CZK", "DKK", "EUR", 
        "GBP", "HKD", "HUF", "ILS", "JPY", "MXN", "NOK", 
        "NZD", "PLN", "RON", "SEK", "SGD", "THB", "TRY", "ZAR"};

        public static readonly string GMT_STR = "GMT [ no DST ]";
        public static readonly string NEW_YORK_CLOSE_STR = "New York Close charts (UTC+2/UTC+3) [ uses DST ]";

        public static readonly int DEFAULT_LOOKBACK_DAYS = 31;

        public SimulationSettings() { }

        /// <summary>
        /// Returns charts starting time that is not less than DEFAULT_LOOKBACK_DAYS.
        /// </summary>
        /// <returns></returns>
        public long ChartsStartingTime()
        {
            // The lookback can lengthen the chart history but never shorten it below the default.
            // For example, lookbackDays 10 gives startingTime minus 31 days, and lookbackDays 60
            // gives minus 60 days.
            return startingTime - Utils.DaysToSeconds(Math.Max(lookbackDays, DEFAULT_LOOKBACK_DAYS));
        }

        public string TimeZoneStr()
        {
            try
            {
                switch (timeZone)
                {
                    case TIME_ZONE.GMT:
                        return GMT_STR;
                    case TIME_ZONE.NEW_YORK:
                        return NEW_YORK_CLOSE_STR;
                    case TIME_ZONE.OTHER:
                        // FindSystemTimeZoneById throws when timeZoneId is null or not found on
                        // the system, and the catch below turns that into "unknown".
                        return Utils.TimeZoneToStr(TimeZoneInfo.FindSystemTimeZoneById(timeZoneId));
                    default:
                        return "unknown";
                }
            }
            catch
            {
                return "unknown";
            }
        }

        /// <summary>
        /// Values are rounded to two decimal places.
        /// </summary>
        /// <param name="lots"></param>
        /// <returns></returns>
        public double CalcCommission(int lots)
        {
            // Lots are counted in hundredths of a lot. For example, lots 150 (1.5 lots) with
            // commissionPerLot 7.0 gives 150 * 0.01 * 7.0 = 10.50.
            return Utils.FastRoundToTwoDigits(lots * 0.01 * commissionPerLot);
        }
    }
}
