/*
 * Downloads market data files from a remote server into the local data folder and reads the
 * downloaded events and daily-rate files back into memory. Every download first gets a file URL
 * from GetDownloadUrl: in demo mode that is a fixed base plus the file name, and otherwise a
 * server call that must reply with "OK" and the URL. Tick data is fetched in byte ranges taken
 * from the server file's header and day table, twenty days per request, and passed day by day to a
 * TickFileBuilder. Events and daily rates are fetched whole and overwrite the local file. The
 * Check methods read only the stored last-day field, so callers can compare it without loading
 * everything.
 */
using ForexSimulatorMT5.exception;
using ForexSimulatorMT5.model;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace ForexSimulatorMT5.io
{
    internal class CloudDownloader2
    {

        /// <summary>
        /// Used both as the file name requested from the server and as the local file name in the
        /// data folder.
        /// </summary>
        public static readonly string FF_FILENAME = "simulator_ff_events.bin";
        /// <summary>
        /// Requested from the server and stored locally under this name, but read as a zip archive
        /// whose entries are named from DAILY_RATES_PREFIX, a currency pair and
        /// DAILY_RATES_EXTENSION.
        /// </summary>
        public static readonly string DAILY_RATES_ZIP_FILE_NAME = "daily_rates.bin";
        public static readonly string DAILY_RATES_PREFIX = "daily_rates_";
        public static readonly string DAILY_RATES_EXTENSION = ".bin";

        /// <summary>
        /// Returns NO_NEW_DATA when the server file is empty or the requested range is already
        /// covered, and OK after every day from fromDay to toDay has been handed to the builder.
        /// Cancellation surfaces as OperationCanceledException from ThrowIfCancellationRequested.
        /// With args.update the local file is opened with OpenForUpdate, otherwise it is made with
        /// Create.
        /// </summary>
        public static async Task<DOWNLOAD_RESULT> DownloadTickData(DownloadParams args, CancellationToken token, IProgress<ProgressItem> progress)
        {
            TickFileBuilder? builder = new TickFileBuilder(args.tickFilePath, args.digits);

            progress.Report(new ProgressItem() { percent = 0, msg = "Downloading " + args.symbol + "..." });

            try
            {
                // what is the today day index?
                // - download data up to yesterday
                var yesterday = DateTime.UtcNow.AddDays(-1);
                // Only complete days are requested: the upper bound starts as yesterday's UTC day
                // number and is later clamped to the server's last day.
                var toDay = Utils.TimeToDayNumber(Utils.ToUnixTime(yesterday));

                string url = await GetCtfDownloadUrl(args, token);
                token.ThrowIfCancellationRequested();

                // read tick file header from there
                var headerBytes = await RetryDownloader.DownloadPartOfFile(url, 0, TickFileHeader.HEADER_SIZE - 1, token);
                // The first HEADER_SIZE bytes hold both the header and the day table, with an
                // inclusive end offset as the -1 shows. The day table is indexed by absolute day
                // number and gives the byte offset where that day's data starts in the server
                // file.
                var serverHeader = TickFileHeader.ReadHeader(headerBytes);
                var serverDayTable = TickFileHeader.ReadDayTable(headerBytes);

                var serverFirstWithData = serverHeader.firstDay;
                var serverLastWithData = serverHeader.lastDay;

                token.ThrowIfCancellationRequested();

                if (serverFirstWithData <= 0 || serverLastWithData <= 0)
                {
                    // server file has no data
                    return DOWNLOAD_RESULT.NO_NEW_DATA;
                }

                // A provider limit of 0 leaves the positive server first day unchanged; any larger
                // limit stops days before it from being requested.
                serverFirstWithData = Math.Max(serverFirstWithData, TickFileUtils.GetProviderInfo(args.provider).HardcodedFromDayLimit(args.symbol));

                // do we need an incremental update?
                var fromDay = Math.Max(serverFirstWithData, args.fromDay);
                toDay = Math.Min(serverLastWithData, toDay);
                // Example: server days 100..200, args.fromDay 150 and yesterday 180 give fromDay
                // 150, toDay 180 and range 31. Range is only used for progress percentages, so a
                // negative value before the check below does no harm.
                var range = toDay - fromDay + 1;
                if (toDay < fromDay)
                {
                    // no new data to download - we are up to date
                    return DOWNLOAD_RESULT.NO_NEW_DATA;
                }

                // create local tick file 
                if (args.update)
                {
                    // Opening happens only after the early returns, so no file is created or
                    // opened when there is nothing new.
                    builder.OpenForUpdate();
                }
                else
                {
                    builder.Create();
                }

                // Each pass fetches one block of up to twenty consecutive days with a single range
                // request. Example: fromDay 100 and toDay 145 give blocks starting at 100, 120 and
                // 140, and the last block covers days 140 to 145.
                for (var d = fromDay; d <= toDay; d += 20)
                {
                    // Percentage of days started so far: fromDay 100, range 46 and d 120 report
                    // (20 / 46) * 100, truncated to 43.
                    progress.Report(new ProgressItem() { percent = (int)(((double)(d - fromDay) / range * 100)), msg = "Downloading " + args.symbol + "..." });

                    long fromPos = serverDayTable[d];
                    // The block ends one byte before day d + 20 starts. The table is not read
                    // beyond lastDay, so in that case long.MaxValue is passed as an open upper
                    // bound.
                    long toPos = d + 20 > serverHeader.lastDay ? long.MaxValue : serverDayTable[d + 20] - 1;

                    // An end before the start means the whole block holds no bytes, and no request
                    // is sent.
                    var res = toPos >= fromPos ? await RetryDownloader.DownloadPartOfFile(url, fromPos, toPos, token) : Array.Empty<byte>();
                    token.ThrowIfCancellationRequested();
                    if (res != null)
                    {
                        for (var day = d; day < d + 20 && day <= toDay; day++)
                        {
                            // Table offsets are absolute in the server file, so subtracting the
                            // block's first offset gives the day's position inside res. Example:
                            // table[140] = 5000 and table[141] = 5600 put day 140 at offset 0 with
                            // 600 bytes.
                            long position = serverDayTable[day] - serverDayTable[d];
                            // The server's last day has no following entry, so its size is
                            // whatever remains of res after its position.
                            var size = day + 1 <= serverHeader.lastDay ? serverDayTable[day + 1] - serverDayTable[day] : res.Length - position;

                            // Days without data still produce an empty array, so AddDay is called
                            // once for every day in the range.
                            var dayData = new byte[size];
                            if (size > 0)
                            {
                                Array.Copy(res, position, dayData, 0, size);
                            }
                            // add day to db
                            builder.AddDay(dayData, day);
                        }
                        res = null;

                        // Dropping the reference and forcing a collection lets each block buffer
                        // be reclaimed before the next block is downloaded.
                        GC.Collect();
                    }
                }

                return DOWNLOAD_RESULT.OK;
            }
            finally
            {
                if (builder != null)
                {
                    // Runs on every exit path, including the NO_NEW_DATA returns that happen
                    // before Create or OpenForUpdate, and on cancellation or errors.
                    builder.TryRemoveBrokenFile();
                    builder.Close();
                }
            }
        }

        /// <summary>
        /// A null download leaves the existing local file untouched, and true is returned either
        /// way, so failures reach the caller only as exceptions.
        /// </summary>
        public static async Task<Boolean> DownloadEvents(CancellationToken token)
        {
            string url = await GetEventsDownloadUrl(token);
            token.ThrowIfCancellationRequested();
            var res = await RetryDownloader.DownloadWholeFile(url, token);
            token.ThrowIfCancellationRequested();
            if (res != null)
            {
                File.WriteAllBytes(FullEventsFilePath(), res);
            }
            return true;
        }

        private static string FullEventsFilePath()
        {
            return Path.Combine(GlobalSettings.Instance.DataFolder, FF_FILENAME);
        }

        /// <summary>
        /// The file holds a version int, a last-day int and an event count, followed by that many
        /// records, each read by EconomicEvent.Load. File.OpenRead throws if the file has not been
        /// downloaded yet.
        /// </summary>
        public static List<EconomicEvent> LoadEventsFromFile(Boolean adjustTimeZone)
        {
            var res = new List<EconomicEvent>();
            // read numbers from file
            using (BinaryReader reader = new BinaryReader(File.OpenRead(FullEventsFilePath())))
            {
                reader.ReadInt32(); // version (not used)
                reader.ReadInt32(); // recent day (not used)
                var eventsCount = reader.ReadInt32();
                res.Capacity = eventsCount;
                for (var e = 0; e < eventsCount; e++)
                {
                    var ev = new EconomicEvent();
                    ev.Load(reader);
                    // time is in timezone of MT5 server. Correct it to match host timezone
                    if (adjustTimeZone)
                    {
                        ev.time = Utils.AdjustTimeZone(ev.time);
                    }
                    res.Add(ev);
                }
            }
            return res;
        }

        /// <summary>
        /// Returns false with lastDay 0 when no events file exists. Otherwise it reads only the
        /// second int of the file and checks nothing else.
        /// </summary>
        public static Boolean CheckEventsFileLastDay(out int lastDay)
        {
            var fpath = FullEventsFilePath();

            lastDay = 0;

            if (!File.Exists(fpath))
            {
                return false;
            }

            // read numbers from file
            using (BinaryReader reader = new BinaryReader(File.OpenRead(fpath)))
            {
                reader.ReadInt32(); // version (not used)
                lastDay = reader.ReadInt32();
            }

            return true;
        }

        private static async Task<string> GetCtfDownloadUrl(DownloadParams args, CancellationToken token)
        {
            return await GetDownloadUrl(TickFileUtils.SymbolToFileName(args.symbol, args.provider), token);
        }

        private static async Task<string> GetEventsDownloadUrl(CancellationToken token)
        {
            return await GetDownloadUrl(FF_FILENAME, token);
        }

        /// <summary>
        /// Demo mode skips the server and joins a fixed base with the file name. Otherwise it sends
        /// the user's email, a SHA-1 hash of the account number, the file name, the user code and
        /// the program version, each URL-encoded, and parses the text reply.
        /// </summary>
        private static async Task<string> GetDownloadUrl(string file, CancellationToken token)
        {
            var settings = GlobalSettings.Instance;
            if (settings.isDemo)
            {
                return Links.DEMO_DATA_DOWNLOAD_URL + file;
            }

            var sb = new StringBuilder(Links.GET_DATA_DOWNLOAD_URL);
            sb.Append("?m=");
            sb.Append(HttpUtility.UrlEncode(settings.UserEmail));
            sb.Append("&h=");
            sb.Append(HttpUtility.UrlEncode(Utils.HashSha1(settings.accountNumber.ToString())));
            sb.Append("&f=");
            sb.Append(HttpUtility.UrlEncode(file));
            sb.Append("&c=");
            sb.Append(HttpUtility.UrlEncode(settings.UserCode));
            sb.Append("&v=");
            sb.Append(HttpUtility.UrlEncode(settings.myVersion.ToString()));

            string urlData = await RetryDownloader.DownloadString(sb.ToString(), token);

            // The reply must start with "OK" and be longer than five characters, and the URL is
            // taken from index 3 on and trimmed. Example: "OK abc" has length 6 and yields "abc".
            // Any other reply is logged and raises WrongServerResponseException.
            if (urlData.StartsWith("OK") && urlData.Length > 5)
            {
                return urlData.Substring(3).Trim();
            }
            Utils.AddLog("Wrong server response: " + urlData);
            throw new WrongServerResponseException();
        }

        /// <summary>
        /// Same flow as DownloadEvents: a null download keeps the old archive, and the method
        /// returns true in both cases.
        /// </summary>
        public static async Task<Boolean> DownloadDailyRates(CancellationToken token)
        {
            string url = await GetDailyRatesDownloadUrl(token);
            token.ThrowIfCancellationRequested();
            var res = await RetryDownloader.DownloadWholeFile(url, token);
            token.ThrowIfCancellationRequested();
            if (res != null)
            {
                File.WriteAllBytes(FullDailyRatesFilePath(), res);
            }
            return true;
        }

        private static async Task<string> GetDailyRatesDownloadUrl(CancellationToken token)
        {
            return await GetDownloadUrl(DAILY_RATES_ZIP_FILE_NAME, token);
        }

        private static string FullDailyRatesFilePath()
        {
            return Path.Combine(GlobalSettings.Instance.DataFolder, DAILY_RATES_ZIP_FILE_NAME);
        }

        /// <summary>
        /// Returns one rate per day number, up to Utils.MAX_DAYS, from the archive entry named from
        /// "USD" and the uppercased currency. For example, "eur" looks for daily_rates_USDEUR.bin.
        /// If no entry has exactly that name, the array stays all zeros.
        /// </summary>
        public static double[] LoadDailyRatesFromFile(string currency)
        {
            var res = new double[Utils.MAX_DAYS];
            var fileName = DAILY_RATES_PREFIX + "USD" + currency.ToUpper() + DAILY_RATES_EXTENSION;

            using (var zip = ZipFile.Open(FullDailyRatesFilePath(), ZipArchiveMode.Read))
            {
                foreach (var entry in zip.Entries)
                {
                    if (entry.Name == fileName)
                    {
                        var d = 0;
                        // Days before the first record get a rate of 1.0.
                        double currentRate = 1.0;

                        using (BinaryReader reader = new BinaryReader(entry.Open()))
                        {
                            reader.ReadInt32(); // version (not used)
                            reader.ReadInt32(); // recent day (not used)
                            var count = reader.ReadInt32();
                            // Records are (day, rate) pairs in ascending day order. Each rate
                            // fills the days from its own day up to the day before the next
                            // record, and the last rate fills to the end. Example: records (10,
                            // 1.2) and (15, 1.3) give 1.0 for days 0-9, 1.2 for days 10-14 and 1.3
                            // from day 15 on.
                            for (var i = 0; i < count; i++)
                            {
                                var day = reader.ReadInt32();
                                var rate = reader.ReadDouble();
                                // fill in values till the new rate
                                while (d < day)
                                {
                                    res[d] = currentRate;
                                    d++;
                                }
                                currentRate = rate;
                            }
                            while (d < res.Length)
                            {
                                res[d] = currentRate;
                                d++;
                            }
                        }
                        // Only the first matching entry is read.
                        break;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Reads the last-day field from the first entry of the archive only. An archive with no
        /// entries still returns true, with lastDay 0.
        /// </summary>
        public static Boolean CheckRatesFilesLastDay(out int lastDay)
        {
            lastDay = 0;
            var fpath = FullDailyRatesFilePath();


            if (!File.Exists(fpath))
            {
                return false;
            }

            using (var zip = ZipFile.Open(fpath, ZipArchiveMode.Read))
            {
                foreach (var entry in zip.Entries)
                {
                    using (BinaryReader reader = new BinaryReader(entry.Open()))
                    {
                        reader.ReadInt32(); // version (not used)
                        lastDay = reader.ReadInt32();
                        break;
                    }
                }
            }

            return true;
        }
    }
    
}
