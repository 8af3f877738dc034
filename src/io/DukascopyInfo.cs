/*
 * Answers symbol questions for one data provider from three static tables filled once by the
 * static constructor: price digits for forex pairs, a tuple of properties for the other
 * instruments, and the first day from which data may be requested. The property queries check the
 * forex table first and then fall back to the tuple table. A name found in neither table therefore
 * throws KeyNotFoundException from the dictionary indexer. IsForexSymbol, BaseCurrency and
 * HardcodedFromDayLimit accept any name. HardcodedFromDayLimit returns 0 when no limit is listed,
 * and DownloadTickData raises the server's first day to its result with Math.Max.
 */
using System;
using System.Collections.Generic;
using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.io
{
    public class DukascopyInfo : IProviderInfo
    {
        /// <summary>
        /// Maps each forex pair to its number of price digits. Its key set alone decides
        /// IsForexSymbol.
        /// </summary>
        private static Dictionary<String, int> forexSymbols;
        private static Dictionary<String, Tuple<int, int, String, String, String, int>> otherSymbols; // digits, lot size, quote currency, name, code, pip size in points
        /// <summary>
        /// Two entries are raw day numbers and the rest come from Utils.DateToDayNumber. Keys may
        /// name symbols that appear in neither symbol table.
        /// </summary>
        private static Dictionary<String, int> hardcodedFromDayLimits;

        /// <summary>
        /// Holds the forex keys followed by the other keys. AvailableSymbolNames returns this same
        /// array, so every caller shares it and must not modify it.
        /// </summary>
        private static String[] availableSymbols;

        static DukascopyInfo()
        {
            forexSymbols = new Dictionary<String, int>();

            forexSymbols.Add("EURUSD", 5);
            forexSymbols.Add("AUDNZD", 5);
            forexSymbols.Add("AUDUSD", 5);
            forexSymbols.Add("AUDJPY", 3);
            forexSymbols.Add("EURCHF", 5);
            forexSymbols.Add("EURGBP", 5);
            forexSymbols.Add("EURJPY", 3);
            forexSymbols.Add("GBPCHF", 5);
            forexSymbols.Add("GBPJPY", 3);
            forexSymbols.Add("GBPUSD", 5);
            forexSymbols.Add("NZDUSD", 5);
            forexSymbols.Add("USDCAD", 5);
            forexSymbols.Add("USDCHF", 5);
            forexSymbols.Add("USDJPY", 3);
            forexSymbols.Add("CADJPY", 3);
            forexSymbols.Add("EURAUD", 5);
            forexSymbols.Add("CHFJPY", 3);
            forexSymbols.Add("EURCAD", 5);
            forexSymbols.Add("EURNOK", 5);
            forexSymbols.Add("EURSEK", 5);
            forexSymbols.Add("USDNOK", 5);
            forexSymbols.Add("USDSEK", 5);
            forexSymbols.Add("USDSGD", 5);
            forexSymbols.Add("AUDCAD", 5);
            forexSymbols.Add("AUDCHF", 5);
            forexSymbols.Add("CADCHF", 5);
            forexSymbols.Add("EURNZD", 5);
            forexSymbols.Add("GBPAUD", 5);
            forexSymbols.Add("GBPCAD", 5);
            forexSymbols.Add("GBPNZD", 5);
            forexSymbols.Add("NZDCAD", 5);
            forexSymbols.Add("NZDCHF", 5);
            forexSymbols.Add("NZDJPY", 3);
            forexSymbols.Add("AUDSGD", 5);
            forexSymbols.Add("CHFSGD", 5);
            forexSymbols.Add("EURCZK", 4);
            forexSymbols.Add("EURDKK", 5);
            forexSymbols.Add("EURHKD", 5);
            forexSymbols.Add("EURHUF", 3);
            forexSymbols.Add("EURPLN", 5);
            forexSymbols.Add("EURRUB", 5);
            forexSymbols.Add("EURSGD", 5);
            forexSymbols.Add("EURTRY", 5);
            forexSymbols.Add("HKDJPY", 5);
            forexSymbols.Add("SGDJPY", 3);
            forexSymbols.Add("TRYJPY", 3);
            forexSymbols.Add("USDCNH", 5);
            forexSymbols.Add("USDCZK", 4);
            forexSymbols.Add("USDDKK", 5);
            forexSymbols.Add("USDHKD", 5);
            forexSymbols.Add("USDHUF", 3);
            forexSymbols.Add("USDILS", 5);
            forexSymbols.Add("USDMXN", 5);
            forexSymbols.Add("USDPLN", 5);
            forexSymbols.Add("USDRON", 5);
            forexSymbols.Add("USDRUB", 5);
            forexSymbols.Add("USDTHB", 4);
            forexSymbols.Add("USDTRY", 5);
            forexSymbols.Add("USDZAR", 5);
            forexSymbols.Add("ZARJPY", 3);

            otherSymbols = new Dictionary<String, Tuple<int, int, String, String, String, int>>();

            otherSymbols.Add("XAGUSD", new Tuple<int, int, String, String, String, int>(3, 5000, "USD", "Silver", "XAGUSD", 10));
            otherSymbols.Add("XAUUSD", new Tuple<int, int, String, String, String, int>(3, 100, "USD", "Gold", "XAUUSD", 10));
            otherSymbols.Add("BTCUSD", new Tuple<int, int, String, String, String, int>(1, 1, "USD", "Bitcoin", "BTCUSD", 1));
            otherSymbols.Add("ETHUSD", new Tuple<int, int, String, String, String, int>(1, 1, "USD", "Etherum", "ETHUSD", 1));
            otherSymbols.Add("DXY", new Tuple<int, int, String, String, String, int>(3, 100000, "USD", "US Dollar Index", "DOLLARIDXUSD", 10));

            hardcodedFromDayLimits = new Dictionary<String, int>();

            hardcodedFromDayLimits.Add("EURDKK", 15155);
            hardcodedFromDayLimits.Add("USDZAR", 12739);
            hardcodedFromDayLimits.Add("DXY", Utils.DateToDayNumber(1, 5, 2018));
            hardcodedFromDayLimits.Add("BRENT", Utils.DateToDayNumber(1, 6, 2013));
            hardcodedFromDayLimits.Add("CAC40", Utils.DateToDayNumber(20, 1, 2012));
            hardcodedFromDayLimits.Add("CADJPY", Utils.DateToDayNumber(20, 7, 2005));
            hardcodedFromDayLimits.Add("DAX30", Utils.DateToDayNumber(20, 1, 2012));
            hardcodedFromDayLimits.Add("DJI30", Utils.DateToDayNumber(20, 1, 2012));
            hardcodedFromDayLimits.Add("EURAUD", Utils.DateToDayNumber(16, 7, 2007));
            hardcodedFromDayLimits.Add("EURNOK", Utils.DateToDayNumber(1, 1, 2009));
            hardcodedFromDayLimits.Add("EURSEK", Utils.DateToDayNumber(1, 1, 2009));
            hardcodedFromDayLimits.Add("FTSE", Utils.DateToDayNumber(20, 1, 2012));
            hardcodedFromDayLimits.Add("GBPCHF", Utils.DateToDayNumber(16, 8, 2003));
            hardcodedFromDayLimits.Add("HSI", Utils.DateToDayNumber(6, 2, 2012));
            hardcodedFromDayLimits.Add("JP225", Utils.DateToDayNumber(7, 2, 2012));
            hardcodedFromDayLimits.Add("NQ100", Utils.DateToDayNumber(20, 1, 2012));
            hardcodedFromDayLimits.Add("SMI20", Utils.DateToDayNumber(1, 3, 2013));
            hardcodedFromDayLimits.Add("SP500", Utils.DateToDayNumber(20, 1, 2012));
            hardcodedFromDayLimits.Add("STOXX", Utils.DateToDayNumber(20, 1, 2012));
            hardcodedFromDayLimits.Add("USDSGD", Utils.DateToDayNumber(1, 9, 2010));

            // Sized for both key sets. The other keys are copied at the offset where the forex
            // keys end, so the two blocks never overlap.
            availableSymbols = new string[forexSymbols.Keys.Count + otherSymbols.Keys.Count];

            forexSymbols.Keys.CopyTo(availableSymbols, 0);
            otherSymbols.Keys.CopyTo(availableSymbols, forexSymbols.Keys.Count);
        }

        public override string[] AvailableSymbolNames()
        {
            return availableSymbols;
        }

        /// <summary>
        /// Forex digits come from forexSymbols. Any other name must be a key of otherSymbols, or
        /// the indexer throws.
        /// </summary>
        public override int NumberOfDigits(string symbol)
        {
            if (IsForexSymbol(symbol))
            {
                return forexSymbols[symbol];
            }
            return otherSymbols[symbol].Item1;
        }

        public override int LotSize(string symbol)
        {
            if (IsForexSymbol(symbol))
            {
                // Every forex pair uses the same lot size of 100000.
                return 100000;
            }
            return otherSymbols[symbol].Item2;
        }

        public override string SymbolDescription(string symbol)
        {
            if (IsForexSymbol(symbol))
            {
                // A forex pair is described by its own code, e.g. "EURUSD" returns "EURUSD".
                return symbol;
            }
            return otherSymbols[symbol].Item4;
        }

        public override bool IsForexSymbol(string symbol)
        {
            return forexSymbols.ContainsKey(symbol);
        }

        public override string QuoteCurrency(string symbol)
        {
            if (IsForexSymbol(symbol))
            {
                // Forex names are six letters with the quote currency last, so "USDJPY" gives
                // "JPY".
                return symbol.Substring(3);
            }
            return otherSymbols[symbol].Item3;
        }

        public override int PipSize(string symbol)
        {
            if (IsForexSymbol(symbol))
            {
                // An odd digit count gives 10 points per pip. EURUSD with 5 digits and USDJPY with
                // 3 both give 10, while USDTHB and EURCZK with 4 give 1.
                if (NumberOfDigits(symbol) % 2 != 0)
                {
                    return 10;
                }
                return 1;
            }
            return otherSymbols[symbol].Item6;
        }

        /// <summary>
        /// 0 means no lower bound. Because DownloadTickData combines this value with Math.Max, it
        /// can never lower the server's first day.
        /// </summary>
        public override int HardcodedFromDayLimit(string symbol)
        {
            if (hardcodedFromDayLimits.ContainsKey(symbol))
            {
                return hardcodedFromDayLimits[symbol];
            }
            return 0;
        }

        /// <summary>
        /// Non-forex instruments return null here, unlike QuoteCurrency, which answers for them
        /// from the tuple.
        /// </summary>
        public override string BaseCurrency(string symbol)
        {
            if (IsForexSymbol(symbol))
            {
                return symbol.Substring(0, 3);
            }
            return null;
        }
    }
}
