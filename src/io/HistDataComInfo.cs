/*
 * Answers symbol questions for another data provider mostly by rules on the symbol name; only the
 * symbol list and the first-day limits are stored. UDXUSD, XAUUSD and XAGUSD are treated as
 * non-forex and get their own digits, lot sizes and descriptions. Every other string, listed or
 * not, is handled as a six-letter forex pair.
 */
using System;
using System.Collections.Generic;

namespace ForexSimulatorMT5.io
{
    public class HistDataComInfo : IProviderInfo
    {
        /// <summary>
        /// AvailableSymbolNames returns this array as-is. Because it is public and mutable, a
        /// change to it alters the list every caller sees.
        /// </summary>
        public static string[] availableSymbols = [
            "EURUSD",
            "EURCHF",
            "EURGBP",
            "EURJPY",
            "EURAUD",
            "USDCAD",
            "USDCHF",
            "USDJPY",
            "USDMXN",
            "GBPCHF",
            "GBPJPY",
            "GBPUSD",
            "AUDJPY",
            "AUDUSD",
            "CHFJPY",
            "NZDJPY",
            "NZDUSD",
            "EURCAD",
            "AUDCAD",
            "CADJPY",
            "EURNZD",
            "NZDCAD",
            "SGDJPY",
            "USDHKD",
            "USDNOK",
            "USDTRY",
            "AUDCHF",
            "EURHUF",
            "EURPLN",
            "NZDCHF",
            "USDHUF",
            "USDPLN",
            "USDZAR",
            "ZARJPY",
            "EURCZK",
            "EURSEK",
            "GBPAUD",
            "GBPNZD",
            "USDCZK",
            "USDSEK",
            "AUDNZD",
            "CADCHF",
            "EURDKK",
            "EURNOK",
            "EURTRY",
            "GBPCAD",
            "USDDKK",
            "USDSGD",
            "XAGUSD",
            "XAUUSD",
            "UDXUSD"
        ];

        /// <summary>
        /// A symbol missing here falls back to one fixed default day in HardcodedFromDayLimit, so
        /// every symbol gets a real lower bound rather than 0.
        /// </summary>
        private static Dictionary<String, int> hardcodedFromDayLimits = new Dictionary<string, int>{
            { "USDCHF", Utils.DateToDayNumber(1, 2, 2005) },
            { "AUDJPY", Utils.DateToDayNumber(1, 6, 2005) },
            { "AUDUSD", Utils.DateToDayNumber(1, 1, 2006) },
            { "AUDCAD", Utils.DateToDayNumber(1, 7, 2008) },
            { "AUDNZD", Utils.DateToDayNumber(1, 1, 2008) },
            { "EURDKK", Utils.DateToDayNumber(1, 5, 2009) },
            { "GBPAUD", Utils.DateToDayNumber(1, 1, 2009) },
            { "GBPCAD", Utils.DateToDayNumber(1, 1, 2008) },
            { "NZDCHF", Utils.DateToDayNumber(1, 1, 2009) },
            { "UDXUSD", Utils.DateToDayNumber(1, 1, 2019) },
            { "USDHKD", Utils.DateToDayNumber(1, 4, 2009) },
            { "USDSGD", Utils.DateToDayNumber(1, 1, 2009) }
        };

        public override string[] AvailableSymbolNames()
        {
            return availableSymbols;
        }

        /// <summary>
        /// The suffix checks come first. USDHUF and EURJPY give 3, EURCZK gives 4, and the three
        /// non-forex names give 3. Everything else, e.g. EURUSD, gets 5.
        /// </summary>
        public override int NumberOfDigits(string symbol)
        {
            if (symbol.EndsWith("HUF") || symbol.EndsWith("JPY"))
            {
                return 3;
            }
            else if (symbol.EndsWith("CZK"))
            {
                return 4;
            }
            else if (symbol == "UDXUSD" || symbol == "XAUUSD" || symbol == "XAGUSD")
            {
                return 3;
            }
            return 5;
        }

        public override int LotSize(string symbol)
        {
            if (symbol == "XAUUSD")
            {
                return 100;
            }

            if (symbol == "XAGUSD")
            {
                return 5000;
            }

            // Forex pairs and UDXUSD all use 100000.
            return 100000;
        }

        public override string SymbolDescription(string symbol)
        {
            if (symbol == "UDXUSD")
            {
                return "US Dollar Index";
            }
            else if (symbol == "XAUUSD")
            {
                return "Gold";
            }
            else if (symbol == "XAGUSD")
            {
                return "Silver";
            }
            // Forex pairs get an empty description here.
            return "";
        }

        public override bool IsForexSymbol(string symbol)
        {
            // Forex status is decided by exclusion, so any unlisted name counts as forex.
            return symbol != "UDXUSD" && symbol != "XAUUSD" && symbol != "XAGUSD";
        }

        public override string QuoteCurrency(string symbol)
        {
            // Also applied to the non-forex names, so XAUUSD and UDXUSD both yield "USD".
            return symbol.Substring(3);
        }

        public override int PipSize(string symbol)
        {
            // Follows from the digit rules: 3 or 5 digits give 10 points per pip and 4 digits give
            // 1, so XAUUSD gets 10 and EURCZK gets 1.
            if (NumberOfDigits(symbol) % 2 != 0)
            {
                return 10;
            }
            return 1;
        }

        public override int HardcodedFromDayLimit(string symbol)
        {
            if (hardcodedFromDayLimits.ContainsKey(symbol))
            {
                return hardcodedFromDayLimits[symbol];
            }

            return Utils.DateToDayNumber(1, 1, 2005);
        }

        public override string BaseCurrency(string symbol)
        {
            // Only the three non-forex names return null; every other string yields its first
            // three letters.
            if (IsForexSymbol(symbol))
            {
                return symbol.Substring(0, 3);
            }

            return null;
        }
    }
}
