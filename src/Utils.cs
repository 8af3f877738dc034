using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5
{
    /// <summary>
    /// Shared helpers. Times are Unix seconds, day numbers count days since 1970-01-01, prices are
    /// integer points and lots are hundredths (100 = 1 lot).
    /// </summary>
    public static class Utils
    {
        public const int MAX_DAYS = 30000;
        public const int DAY_SECONDS = 86400;

        private static readonly DateTime epoch = new DateTime(1970, 1, 1);
        private static readonly object logLock = new object();
        private static readonly Stopwatch runningTime = Stopwatch.StartNew();

        /// <summary>
        /// Seconds to add to a UTC time to get the simulation's time zone, one entry per day.
        /// </summary>
        private static int[] timeZoneShifts = new int[MAX_DAYS];

        public static int TimeToDayNumber(long time)
        {
            return (int)(time / DAY_SECONDS);
        }

        public static long DayStartingTime(int day)
        {
            return (long)day * DAY_SECONDS;
        }

        public static long DaysToSeconds(int days)
        {
            return (long)days * DAY_SECONDS;
        }

        public static int DateToDayNumber(int day, int month, int year)
        {
            return TimeToDayNumber(ToUnixTime(new DateTime(year, month, day)));
        }

        public static DateTime FromUnixTime(long time)
        {
            return epoch.AddSeconds(time);
        }

        public static long ToUnixTime(DateTime time)
        {
            return (long)(time - epoch).TotalSeconds;
        }

        public static string DayRangeToString(int fromDay, int toDay)
        {
            return FromUnixTime(DayStartingTime(fromDay)).ToString("dd.MM.yyyy") + " - " +
                   FromUnixTime(DayStartingTime(toDay)).ToString("dd.MM.yyyy");
        }

        /// <summary>
        /// Fills the per-day shifts for the time zone of the current simulation's settings. New York
        /// close charts run seven hours ahead of New York (UTC+2, UTC+3 while the US has DST).
        /// </summary>
        public static void PrepareTimeZoneShifts()
        {
            var settings = Simulation.Instance.settings;
            TimeZoneInfo? other = null;
            if (settings.timeZone == TIME_ZONE.OTHER)
            {
                other = TimeZoneInfo.FindSystemTimeZoneById(settings.timeZoneId);
            }
            for (int day = 0; day < MAX_DAYS; day++)
            {
                DateTime noon = FromUnixTime(DayStartingTime(day) + DAY_SECONDS / 2);
                switch (settings.timeZone)
                {
                    case TIME_ZONE.NEW_YORK:
                        timeZoneShifts[day] = (IsUsDaylightSaving(noon) ? 3 : 2) * 3600;
                        break;
                    case TIME_ZONE.OTHER:
                        timeZoneShifts[day] = (int)other!.GetUtcOffset(DateTime.SpecifyKind(noon, DateTimeKind.Utc)).TotalSeconds;
                        break;
                    default:
                        timeZoneShifts[day] = 0;
                        break;
                }
            }
        }

        private static bool IsUsDaylightSaving(DateTime date)
        {
            // Since 2007: second Sunday of March to first Sunday of November; before: first Sunday
            // of April to last Sunday of October.
            DateTime start, end;
            if (date.Year >= 2007)
            {
                start = NthSunday(date.Year, 3, 2);
                end = NthSunday(date.Year, 11, 1);
            }
            else
            {
                start = NthSunday(date.Year, 4, 1);
                end = NthSunday(date.Year, 11, 1).AddDays(-7);
            }
            return date >= start && date < end;
        }

        private static DateTime NthSunday(int year, int month, int n)
        {
            DateTime first = new DateTime(year, month, 1);
            return first.AddDays(((7 - (int)first.DayOfWeek) % 7) + 7 * (n - 1));
        }

        /// <summary>
        /// Moves a UTC time into the simulation's time zone, as set by PrepareTimeZoneShifts.
        /// </summary>
        public static long AdjustTimeZone(long utc)
        {
            int day = TimeToDayNumber(utc);
            return day >= 0 && day < MAX_DAYS ? utc + timeZoneShifts[day] : utc;
        }

        public static string TimeZoneToStr(TimeZoneInfo zone)
        {
            return zone.DisplayName + (zone.SupportsDaylightSavingTime ? " [ uses DST ]" : " [ no DST ]");
        }

        private static double PointSize(int digits)
        {
            return Math.Pow(10, -digits);
        }

        public static double PriceAsDouble(int price, int digits)
        {
            return Math.Round(price * PointSize(digits), digits);
        }

        public static int PriceToInt(double price, int digits)
        {
            return (int)Math.Round(price * Math.Pow(10, digits));
        }

        public static int PriceToInt(decimal price, int digits)
        {
            return (int)Math.Round(price * (decimal)Math.Pow(10, digits));
        }

        public static decimal ToDecimal(int price, int digits)
        {
            return price / (decimal)Math.Pow(10, digits);
        }

        public static string PriceAsString(int price, int digits)
        {
            return ToDecimal(price, digits).ToString("F" + digits, GlobalSettings.Instance.cultureInfo);
        }

        public static string LotsToStr(int lots)
        {
            return (lots / 100m).ToString("0.00", GlobalSettings.Instance.cultureInfo);
        }

        public static string MoneyToStr(double money)
        {
            return money.ToString("0.00", GlobalSettings.Instance.cultureInfo);
        }

        public static string PointsToPipsString(int points, int pipSizePts)
        {
            return (points / (decimal)pipSizePts).ToString("N" + (pipSizePts.ToString().Length - 1), GlobalSettings.Instance.cultureInfo);
        }

        public static double FastRoundToTwoDigits(double value)
        {
            return (long)(value * 100 + (value >= 0 ? 0.5 : -0.5)) / 100.0;
        }

        public static string HashSha1(string text)
        {
            using (SHA1 sha = SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text));
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }

        public static string GetExecutableDirectory()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Appends a time-stamped entry to log.txt beside the executable.
        /// </summary>
        public static void AddLog(string text)
        {
            try
            {
                lock (logLock)
                {
                    File.AppendAllText(Path.Combine(GetExecutableDirectory(), "log.txt"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
                }
            }
            catch
            {
                // Logging must never break the caller.
            }
        }

        /// <summary>
        /// Logs how long the program ran and the processor time and memory it used.
        /// </summary>
        public static void PrintProfilingLogs()
        {
            Process process = Process.GetCurrentProcess();
            AddLog("Running time: " + runningTime.Elapsed + ", processor time: " + process.TotalProcessorTime +
                   ", peak memory: " + (process.PeakWorkingSet64 / (1024 * 1024)) + " MB");
        }

        public static void ShowErrorMessage(IWin32Window owner, string text, Exception? ex = null)
        {
            if (ex != null)
            {
                AddLog(text + "\n" + ex);
                text += "\n\n" + ex.Message;
            }
            MessageBox.Show(owner, text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowWarningMessage(IWin32Window owner, string text)
        {
            MessageBox.Show(owner, text, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowNeutralMessage(IWin32Window owner, string text)
        {
            MessageBox.Show(owner, text, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static bool ShowQuestionMessage(IWin32Window owner, string text)
        {
            return MessageBox.Show(owner, text, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Double buffering keeps large virtual grids from flickering while they refresh.
        /// </summary>
        public static void SetGridOptions(DataGridView grid)
        {
            typeof(DataGridView).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic)!
                .SetValue(grid, true, null);
        }

        public static void SetFormOnTop(Form form, bool onTop)
        {
            form.TopMost = onTop;
        }

        /// <summary>
        /// Keeps the form in front of the terminal's window by keeping it on top of all windows.
        /// </summary>
        public static void SetFormAboveMT4Window(Form form)
        {
            form.TopMost = true;
        }

        /// <summary>
        /// A copy through the same JSON form that the settings are saved in.
        /// </summary>
        public static T DeepCopy<T>(this T value)
        {
            return JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(value))!;
        }

        public static string GetDescription(this Enum value)
        {
            FieldInfo? field = value.GetType().GetField(value.ToString());
            DescriptionAttribute? attribute = field?.GetCustomAttribute<DescriptionAttribute>();
            return attribute != null ? attribute.Description : value.ToString();
        }
    }
}
