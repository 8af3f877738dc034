// Stand-in for the maker's web server, which can't be had. It serves what the simulator asks of
// it, computed on request: demo tick files (made by a deterministic random walk per symbol and
// day, weekends empty, with byte ranges), the economic events file and the daily exchange rates.
// Licence checks and non-demo data addresses are always refused. Nothing else.

using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using ForexSimulatorMT5.io;
using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.WebServer;

public static class StandInServer
{
	// file names as CloudDownloader2 asks for them
	private const string EVENTS_FILE = "simulator_ff_events.bin";
	private const string RATES_FILE  = "daily_rates.bin";

	// rough units of each currency per US dollar; unknown currencies get a made-up level
	private static readonly Dictionary<string, double> usdRates = new()
	{
		["EUR"] = 0.92, ["GBP"] = 0.79, ["JPY"] = 150, ["CHF"] = 0.88, ["AUD"] = 1.52, ["NZD"] = 1.65,
		["CAD"] = 1.36, ["NOK"] = 10.6, ["SEK"] = 10.5, ["DKK"] = 6.9, ["CZK"] = 23, ["HUF"] = 360,
		["PLN"] = 4.0, ["RON"] = 4.6, ["RUB"] = 90, ["TRY"] = 32, ["ZAR"] = 18.5, ["MXN"] = 17.5,
		["SGD"] = 1.34, ["HKD"] = 7.8, ["CNH"] = 7.2, ["ILS"] = 3.7, ["THB"] = 36
	};

	private static readonly string[] eventCurrencies = { "USD", "EUR", "GBP", "JPY", "AUD", "CAD", "CHF", "NZD", "CNY" };
	private static readonly string[] eventNames =
	{
		"CPI m/m", "Core CPI y/y", "Unemployment Rate", "Retail Sales m/m", "GDP q/q", "Manufacturing PMI",
		"Services PMI", "Trade Balance", "Interest Rate Decision", "Employment Change", "PPI m/m", "Consumer Confidence"
	};

	private static readonly object                  buildLock = new();
	private static readonly Dictionary<string, int> builtUpTo = new(); // tick file name -> last day built

	public static void Main(string[] args)
	{
		var prefix = args.Length > 0 ? args[0] : Links.BASE_WEBSITE_ADDRESS;
		var cache  = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cache");
		Start(prefix, cache);
		Console.WriteLine("Web server stand-in listening on " + prefix);
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>Listens on prefix (e.g. http://127.0.0.1:8765/); tick files are built into cacheFolder</summary>
	public static HttpListener Start(string prefix, string cacheFolder)
	{
		Directory.CreateDirectory(cacheFolder);
		var listener = new HttpListener();
		listener.Prefixes.Add(prefix);
		listener.Start();
		var root = new Uri(prefix).AbsolutePath;

		Task.Run(async () =>
		{
			while(listener.IsListening)
			{
				HttpListenerContext context;
				try { context = await listener.GetContextAsync(); }
				catch { break; }
				_ = Task.Run(() => Handle(context, root, cacheFolder));
			}
		});
		return listener;
	}

	private static void Handle(HttpListenerContext context, string root, string cacheFolder)
	{
		var response = context.Response;
		try
		{
			var path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath.Substring(root.Length));
			var demo = Endpoint(Links.DEMO_DATA_DOWNLOAD_URL);

			if(path == Endpoint(Links.VERIFY) || path == Endpoint(Links.GET_DATA_DOWNLOAD_URL))
				SendText(response, "NO WRONG"); // read as a wrong e-mail or activation code: no licence
			else if(path == demo + EVENTS_FILE)
				Send(context, new MemoryStream(EventsFile()));
			else if(path == demo + RATES_FILE)
				Send(context, new MemoryStream(RatesZip()));
			else if(path.StartsWith(demo) && TickFile(path.Substring(demo.Length), cacheFolder) is { } file)
				using(var stream = File.OpenRead(file))
					Send(context, stream);
			else
				response.StatusCode = 404;
		}
		catch(Exception e)
		{
			Console.Error.WriteLine(e);
			response.StatusCode = 500;
		}
		finally
		{
			try { response.Close(); }
			catch { /* client gone */ }
		}
	}

	// the endpoint's path below the site's address
	private static string Endpoint(string link)
	{
		return link.Substring(Links.BASE_WEBSITE_ADDRESS.Length);
	}

	private static void SendText(HttpListenerResponse response, string text)
	{
		var bytes = Encoding.UTF8.GetBytes(text);
		response.ContentType     = "text/plain";
		response.ContentLength64 = bytes.Length;
		response.OutputStream.Write(bytes, 0, bytes.Length);
	}

	/// <summary>Sends data whole, or the byte range asked for (206; 416 when it starts past the end)</summary>
	private static void Send(HttpListenerContext context, Stream data)
	{
		var response = context.Response;
		long length = data.Length, from = 0, to = length - 1;
		var range = context.Request.Headers["Range"];

		if(range != null && range.StartsWith("bytes="))
		{
			var parts = range.Substring(6).Split('-');
			from = long.Parse(parts[0]);
			if(parts[1].Length > 0)
				to = Math.Min(to, long.Parse(parts[1]));
			if(from >= length)
			{
				response.StatusCode = 416;
				response.AddHeader("Content-Range", "bytes */" + length);
				return;
			}
			response.StatusCode = 206;
			response.AddHeader("Content-Range", "bytes " + from + "-" + to + "/" + length);
		}

		response.ContentType     = "application/octet-stream";
		response.ContentLength64 = to - from + 1;
		data.Position            = from;
		var buffer = new byte[81920];
		for(var left = to - from + 1; left > 0;)
		{
			var n = data.Read(buffer, 0, (int)Math.Min(buffer.Length, left));
			response.OutputStream.Write(buffer, 0, n);
			left -= n;
		}
	}

	private static int Yesterday => Utils.TimeToDayNumber(Utils.ToUnixTime(DateTime.UtcNow)) - 1;

	// data starts on the 1st of January five years back
	private static int FirstDay => Utils.DateToDayNumber(1, 1, DateTime.UtcNow.Year - 5);

	private static bool IsWeekend(int day)
	{
		var weekday = (day + 4) % 7; // day 0 (1970-01-01) was a Thursday; 0 = Sunday
		return weekday == 0 || weekday == 6;
	}

	/// <summary>
	/// Path of the cached tick file named fileName (e.g. EURUSD_Dukascopy.ctf), built or brought
	/// up to yesterday first; null when no such symbol exists.
	/// </summary>
	private static string? TickFile(string fileName, string cacheFolder)
	{
		var sep = fileName.LastIndexOf('_');
		if(sep <= 0 || !fileName.EndsWith(TickFileUtils.CTF_EXTENSION))
			return null;

		var symbol   = fileName.Substring(0, sep);
		var provider = Array.Find(TickFileUtils.GetProviders(), p => TickFileUtils.SymbolToFileName(symbol, p) == fileName);
		var info     = TickFileUtils.GetProviderInfo(provider);
		if(TickFileUtils.SymbolToFileName(symbol, provider) != fileName || Array.IndexOf(info.AvailableSymbolNames(), symbol) < 0)
			return null;

		var path      = Path.Combine(cacheFolder, fileName);
		var yesterday = Yesterday;
		lock(buildLock)
		{
			if(builtUpTo.TryGetValue(fileName, out var built) && built >= yesterday)
				return path;

			var digits  = info.NumberOfDigits(symbol);
			var header  = File.Exists(path) ? TickFileHeader.ReadHeader(path) : null;
			var fromDay = header is { firstDay: > 0 } ? header.lastDay + 1 : Math.Max(FirstDay, info.HardcodedFromDayLimit(symbol));
			var builder = new TickFileBuilder(path, digits);
			builder.OpenForUpdate();
			for(var day = fromDay; day <= yesterday; day++)
				builder.AddDay(DayTicks(symbol, info, digits, day), day);
			builder.Close();
			builtUpTo[fileName] = yesterday;
		}
		return path;
	}

	/// <summary>
	/// One day's ticks in the tick file's day layout: a tick every 20 to 60 s, the bid walking
	/// randomly around a line from this day's level to the next day's (so days join up).
	/// </summary>
	private static byte[] DayTicks(string symbol, IProviderInfo info, int digits, int day)
	{
		if(IsWeekend(day))
			return Array.Empty<byte>();

		var random = new Random(Hash(symbol) ^ (day * 7919));
		var times  = new List<int>();
		for(var t = random.Next(20000); t < Utils.DAY_SECONDS * 1000; t += 20000 + random.Next(40000))
			times.Add(t);

		var scale  = Math.Pow(10, digits);
		var open   = Level(symbol, info, day) * scale;
		var close  = Level(symbol, info, day + 1) * scale;
		var step   = open * 5e-5;
		var spread = Math.Max(1, open * 1e-4);
		var walk   = new double[times.Count];
		for(var i = 1; i < walk.Length; i++)
			walk[i] = walk[i - 1] + (random.NextDouble() * 2 - 1) * step;

		var stream = new MemoryStream();
		using(var writer = new BinaryWriter(stream))
		{
			writer.Write(times.Count);
			for(var i = 0; i < times.Count; i++)
			{
				var f   = times[i] / (Utils.DAY_SECONDS * 1000.0);
				var bid = (int)Math.Round(open + (close - open) * f + walk[i] - walk[walk.Length - 1] * f);
				writer.Write(times[i]);
				writer.Write(bid);
				writer.Write(bid + (int)Math.Round(spread * (0.5 + random.NextDouble())));
			}
		}
		return stream.ToArray();
	}

	// price level of a symbol at the start of a day: forex pairs from the dollar rates, others made up
	private static double Level(string symbol, IProviderInfo info, int day)
	{
		if(info.IsForexSymbol(symbol))
			return UsdRate(info.QuoteCurrency(symbol), day) / UsdRate(info.BaseCurrency(symbol), day);
		return Math.Pow(10, 5 - info.NumberOfDigits(symbol)) * (0.7 + Hash(symbol) % 1000 / 1000.0) * Drift(symbol, day);
	}

	private static double UsdRate(string currency, int day)
	{
		if(currency == "USD")
			return 1;
		return (usdRates.TryGetValue(currency, out var rate) ? rate : 1 + Hash(currency) % 100 / 10.0) * Drift(currency, day);
	}

	// slow swings of some per cent, different per name
	private static double Drift(string name, int day)
	{
		var phase = Hash(name) % 628 / 100.0;
		return Math.Exp(0.08 * Math.Sin(2 * Math.PI * day / 700 + phase) + 0.02 * Math.Sin(2 * Math.PI * day / 60 + 2 * phase));
	}

	// stable across runs, unlike string.GetHashCode
	private static int Hash(string text)
	{
		var h = 2166136261;
		foreach(var c in text)
			h = (h ^ c) * 16777619;
		return (int)(h & 0x7FFFFFFF);
	}

	/// <summary>
	/// Economic events (layout of CloudDownloader2.LoadEventsFromFile and EconomicEvent.Load): version,
	/// last day, count, then the events; several a weekday up to a week ahead, future ones without
	/// an actual value.
	/// </summary>
	private static byte[] EventsFile()
	{
		var lastDay = Yesterday + 8;
		var events  = new MemoryStream();
		var count   = 0;
		var now     = Utils.ToUnixTime(DateTime.UtcNow);

		using(var writer = new BinaryWriter(events))
		{
			for(var day = FirstDay; day <= lastDay; day++)
			{
				if(IsWeekend(day))
					continue;

				var random = new Random(day);
				var n      = 3 + random.Next(6);
				var time   = Utils.DayStartingTime(day);
				for(var i = 0; i < n; i++, count++)
				{
					time += 900 * (1 + random.Next(10)); // a quarter to two and a half hours apart
					var value = (random.Next(-20, 40) / 10.0).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "%";
					writer.Write((uint)time);
					writer.Write(eventCurrencies[random.Next(eventCurrencies.Length)]);
					writer.Write(1 + random.Next(3)); // IMPACT: HIGH, MEDIUM or LOW
					writer.Write(eventNames[random.Next(eventNames.Length)]);
					writer.Write(time < now ? value : "null");
					writer.Write(random.Next(5) == 0 ? "null" : value);
					writer.Write((random.Next(-20, 40) / 10.0).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + "%");
				}
			}
		}

		var file = new MemoryStream();
		using(var writer = new BinaryWriter(file))
		{
			writer.Write(1);
			writer.Write(lastDay);
			writer.Write(count);
			writer.Write(events.ToArray());
		}
		return file.ToArray();
	}

	/// <summary>
	/// Zip of daily_rates_USDXXX.bin for the account currencies (layout of
	/// CloudDownloader2.LoadDailyRatesFromFile): version, last day, count, then (day, rate) pairs.
	/// </summary>
	private static byte[] RatesZip()
	{
		var zipStream = new MemoryStream();
		using(var zip = new ZipArchive(zipStream, ZipArchiveMode.Create))
		{
			var days = Enumerable.Range(FirstDay, Yesterday - FirstDay + 1).Where(d => !IsWeekend(d)).ToList();
			foreach(var currency in SimulationSettings.ACCOUNT_CURRENCIES)
			{
				using(var writer = new BinaryWriter(zip.CreateEntry("daily_rates_USD" + currency + ".bin").Open()))
				{
					writer.Write(1);
					writer.Write(Yesterday);
					writer.Write(days.Count);
					foreach(var day in days)
					{
						writer.Write(day);
						writer.Write(UsdRate(currency, day));
					}
				}
			}
		}
		return zipStream.ToArray();
	}
}
