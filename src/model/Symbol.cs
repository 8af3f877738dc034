using ForexSimulatorMT5.io;
using System.Text.Json.Serialization;

namespace ForexSimulatorMT5.model
{
    /// <summary>
    /// Trading instrument with prices held as integer points; digits gives where the decimal point
    /// goes.
    /// </summary>
    public class Symbol
    {
        [JsonInclude] public string symbol;
        [JsonInclude] public string baseCur;
        [JsonInclude] public string quoteCur;
        [JsonInclude] public int digits = 5; // number of decimals
        [JsonInclude] public int lotSize = 100000; // number of units in one lot
        [JsonInclude] public int pipSizePts = 10;
        [JsonInclude] public int stopLevelPts = 1;
        [JsonInclude] public int symbolId;
        [JsonInclude] public SPREAD_TYPE spreadType;
        [JsonInclude] public int fixedSpreadPoints = 10;
        [JsonInclude] public Tick lastTick;
        [JsonInclude] public EXCHANGE_RATE_TYPE rateType;
        /// <summary>
        /// Value of one point as a double; with 5 digits it is 0.00001.
        /// </summary>
        [JsonInclude] public double priceAsDouble1 = 1.0;

        // fields that are not saved, will get autopopulated during runtime
        private Chart chart = new Chart();
        private bool anyUpdate;
        /// <summary>
        /// One rate per day, filled only for FROM_ARRAY conversion, and rebuilt by
        /// PrepareRatesArray after loading.
        /// </summary>
        private double[] accountCurrencyExchangeRates;

        public Symbol() { }

        public Symbol(string sym, IProviderInfo providerInfo) 
        {
            symbol = sym;
            baseCur = providerInfo.BaseCurrency(sym);
            quoteCur = providerInfo.QuoteCurrency(sym);
            digits = providerInfo.NumberOfDigits(sym);
            lotSize = providerInfo.LotSize(sym); // in most cases 100k units to 1 lot = 1k units to 0.01 lot
            pipSizePts = providerInfo.PipSize(sym);
            stopLevelPts = 1;
            spreadType = SPREAD_TYPE.REAL;
            fixedSpreadPoints = pipSizePts;
            priceAsDouble1 = Utils.PriceAsDouble(1, digits);
        }
        [JsonIgnore]
        public Chart Chart
        {
            get { return chart; }
        }

        [JsonIgnore]
        public Tick LastTick 
        {
            get { return lastTick; }
        }

        [JsonIgnore]
        public bool AnyUpdate
        {
            get { return anyUpdate; }
        }

        /// <summary>
        /// Updates lastTick instance member.
        /// Sets AnyUpdate instance field to true
        /// </summary>
        /// <param name="tick"></param>
        public void Update(Tick tick)
        {
            lastTick = tick;
            anyUpdate = true;
            // The chart receives the symbol itself, so it reads the tick already stored above.
            chart.Update(tick, this);
        }

        /// <summary>
        /// Does not update chart.
        /// </summary>
        /// <param name="tick"></param>
        public void UpdateAfterRewinding(Tick tick)
        {
            lastTick = tick;
            anyUpdate = true;
        }
        public void Rewind()
        {
            // Until the next tick arrives, members reading lastTick such as CurrentExchangeRate
            // would fail on null; Spread returns 0.
            lastTick = null;
            chart.Rewind();
        }

        /// <summary>
        /// User has the power to rewind and therefore to view past time.
        /// </summary>
        public void ResetAnyUpdateState()
        {
            anyUpdate = false;
        }

        /// <summary>
        /// Multiplies element by element over arr's length, so arr must not be longer than the
        /// rates array.
        /// </summary>
        private void MultiplyRatesByArray(double[] arr)
        {
            for (int i = 0; i < arr.Length; i++)
                accountCurrencyExchangeRates[i] *= arr[i];
        }

        private void DivideRatesByArray(double[] arr)
        {
            for (int i = 0; i < arr.Length; i++)
                accountCurrencyExchangeRates[i] /= arr[i];
        }

        /// <summary>
        /// Exchange rates are updated in CloudDownloader2.
        /// </summary>
        public void PrepareRatesArray()
        {
            Simulation sim = Simulation.Instance;
            IProviderInfo info = TickFileUtils.GetProviderInfo(sim.settings.provider);
            string quoteCur = info.QuoteCurrency(symbol);
            string baseCur = info.BaseCurrency(symbol);
            string accCur = sim.settings.accountCurrency;

            // Profit is already in the quote currency, which is the account currency.
            if (quoteCur == accCur)
            {
                // no conversion is needed
                rateType = EXCHANGE_RATE_TYPE.DIRECT;
                return;
            }
            else if (baseCur != null && baseCur == accCur)
            {
                // reverse 1/X conversion is applied
                rateType = EXCHANGE_RATE_TYPE.REVERSE;
                // Base is the account currency, so the symbol's own bid converts the quote
                // currency back.
                return;
            }

            // allocate array if needed
            if (accountCurrencyExchangeRates == null)
            {
                accountCurrencyExchangeRates = new double[Utils.MAX_DAYS];
            }

            // set all rates to 1.0
            for (int i = 0; i < accountCurrencyExchangeRates.Length; i++)
                accountCurrencyExchangeRates[i] = 1.0;

            rateType = EXCHANGE_RATE_TYPE.FROM_ARRAY;

            // Daily rates come against USD, so other crosses are routed through USD.
            if (quoteCur == "USD")
            {
                if (accCur != "USD")
                {
                    // conversion X/USD * USD/CUR =~ X/CUR 
                    double[] accRates = CloudDownloader2.LoadDailyRatesFromFile(accCur);
                    MultiplyRatesByArray(accRates);
                }
            }
            else
            {
                // reverse conversion X/QUOTE =~ USD/X
                double[] qRates = CloudDownloader2.LoadDailyRatesFromFile(quoteCur);
                // Dividing by the quote currency's USD rate, then multiplying by the account's,
                // gives quote-to-account.
                DivideRatesByArray(qRates);
                // conversion 1 / (QUOTE/USD) * USD/CUR =~ QUOTE/CUR
                if (accCur != "USD")
                {
                    double[] accRates = CloudDownloader2.LoadDailyRatesFromFile(accCur);
                    MultiplyRatesByArray(accRates);
                }
            }
        }

        /// <summary>
        /// Returns currenct multiplier to get account currency from quote currency.
        /// </summary>
        /// <returns></returns>
        public double CurrentExchangeRate()
        {
            switch (rateType)
            {
                case EXCHANGE_RATE_TYPE.DIRECT:
                    return 1.0;
                case EXCHANGE_RATE_TYPE.REVERSE:
                    return 1.0 / PriceAsDouble(lastTick.Bid);
                case EXCHANGE_RATE_TYPE.FROM_ARRAY:
                    // Indexed by the day of the last tick's UTC time, so that day must lie within
                    // Utils.MAX_DAYS.
                    return accountCurrencyExchangeRates[Utils.TimeToDayNumber(lastTick.Utc)];
                default:
                    return 1.0;
            }
        }
        /// <summary>
        /// Calculates point value for one lot.
        /// </summary>
        /// <returns></returns>
        public double PointValue()
        {
            // Example: 100000 units * 0.00001 * rate 1.0 = 1.0 per point for one lot.
            return lotSize * priceAsDouble1 * CurrentExchangeRate();
        }

        /// <summary>
        /// Calculates number of lots needed to risk money per dist pips.
        /// Rounded down to two decimal places.
        /// </summary>
        /// <param name="dist"></param>
        /// <param name="money"></param>
        /// <returns></returns>
        public int CalcLotsForRiskedMoney(int dist, double money)
        {
            double oneLotRisk = PointValue() * dist;
            // Result is in hundredths of a lot, floored. Example: risking 100 over 200 points at
            // 1.0 per point gives 0.5 lots, returned as 50. A zero distance divides by zero.
            return (int)Math.Floor((money / oneLotRisk) * 100.0);
        }
        /// <summary>
        /// Calculates required margin for given number of lots.
        /// </summary>
        /// <param name="lots"></param>
        /// <returns></returns>
        public double CalcMarginRequirement(int lots)
        {
            // Lots are in hundredths; the position value in account currency is divided by
            // leverage.
            return (lots * 0.01) * lotSize * PriceAsDouble(lastTick.Bid) * CurrentExchangeRate() / Simulation.Instance.settings.leverage;
        }

        [JsonIgnore]
        public int Spread
        { 
            get
            {
                if (lastTick != null)
                {
                    // Both prices are integer points, so the spread is in points.
                    return lastTick.Ask - lastTick.Bid;
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns formated spread as a string. It uses lastTick struct.
        /// </summary>
        /// <returns>Formated spread as string.</returns>
        [JsonIgnore]
        public string SpreadStr
        {
            get
            {
                return PointsToPipsString(Spread);
            }
        }

        /// <summary>
        /// Converts int price to decimal with specified decimal places.
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        public decimal ToDecimal(int price)
        {
            return Utils.ToDecimal(price, digits);
        }

        /// <summary>
        /// Convert int to decimal known number of digits of a symbol.
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        public double PriceAsDouble(int price)
        {
            return Utils.PriceAsDouble(price, digits);
        }

        /// <summary>
        /// Converts decimal to int with decimal places of this symbol.
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        public int PriceToInt(decimal price)
        {
            return Utils.PriceToInt(price, digits);
        }

        /// <summary>
        /// Converts double to int with digits of this symbol.
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        public int PriceToInt(double price)
        {
            return Utils.PriceToInt(price, digits);
        }

        /// <summary>
        /// Converts int to string with digits of this symbol.
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        public string PriceAsString(int price)
        {
            return Utils.PriceAsString(price, digits);
        }


        /// <summary>
        /// Uses pipSizePts property of this instance of Symbol.
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public decimal PointsToPips(int points)
        {
            return ((decimal)points) / ((decimal)pipSizePts);
        }

        /// <summary>
        /// Returns pip size as number of decimal places specified by pipSizePts of this Symbol.
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public string PointsToPipsString(int points)
        {
            decimal pips = ((decimal)points) / ((decimal)pipSizePts);
            // Decimal places follow the pip size: a pip of 10 points shows one decimal, 100 points
            // two.
            int numberOfZeroes = pipSizePts.ToString().Length - 1;
            return pips.ToString( "N" + numberOfZeroes.ToString(), GlobalSettings.Instance.cultureInfo);
        }

        public string DebugString()
        {
            return "#" + symbolId + " " + symbol + " base:" + (baseCur != null ? baseCur : "null") + " quote:" + quoteCur + " dig:" + digits + " lotSize:" + lotSize + " spread:" + spreadType + "," + fixedSpreadPoints + " pipSize:" + pipSizePts;
        }
        public override string ToString()
        {
            return symbol;
        }
    }
}
