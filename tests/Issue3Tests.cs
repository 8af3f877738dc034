using System.IO;
using System.Net;
using ForexSimulatorMT5.io;
using ForexSimulatorMT5.model;
using ForexSimulatorMT5.WebServer;

namespace ForexSimulatorMT5.Tests;

/// <summary>
/// Downloads from the web-server stand-in (stubs/WebServer), started here on the tests' address
/// (WebsiteAddress in tests/App.config), into TestData's data folder.
/// </summary>
public class Issue3Tests : IDisposable
{
	private readonly HttpListener server;
	private readonly int          yesterday = Utils.TimeToDayNumber(Utils.ToUnixTime(DateTime.UtcNow)) - 1;

	public Issue3Tests()
	{
		server = StandInServer.Start(Links.BASE_WEBSITE_ADDRESS, Path.Combine(TestData.Folder, "server"));
		GlobalSettings.Instance.isDemo = true;
	}

	public void Dispose()
	{
		server.Close();
	}

	private static Task<DOWNLOAD_RESULT> Download(int fromDay, bool update)
	{
		var args = new DownloadParams
		           {
			           symbol       = "EURUSD",
			           digits       = 5,
			           fromDay      = fromDay,
			           provider     = TICK_PROVIDER.Dukascopy,
			           tickFilePath = TickFileUtils.FullCtfFilePath("EURUSD", TICK_PROVIDER.Dukascopy),
			           update       = update
		           };
		return CloudDownloader2.DownloadTickData(args, CancellationToken.None, new Progress<ProgressItem>());
	}

	[Fact]
	public async Task TickFileDownloadsWholeAndUpdatesFromItsLastDay()
	{
		var path = TickFileUtils.FullCtfFilePath("EURUSD", TICK_PROVIDER.Dukascopy);

		Assert.Equal(DOWNLOAD_RESULT.OK, await Download(yesterday - 40, false));
		var whole  = File.ReadAllBytes(path);
		var header = TickFileHeader.ReadHeader(path);
		Assert.InRange(header.firstDay, yesterday - 40, yesterday - 37); // the first weekday
		Assert.InRange(header.lastDay, yesterday - 2, yesterday);        // the last weekday

		// every tick reads back, in time order, over the whole range
		Simulation.Instance.settings.provider = TICK_PROVIDER.Dukascopy;
		var  reader = new TickFileReader(new Symbol("EURUSD", new DukascopyInfo()));
		long last   = 0;
		var  count  = 0;
		for(var tick = reader.GetNext(); tick != null; tick = reader.GetNext(), count++)
		{
			Assert.True(tick.Utc >= last && tick.Ask > tick.Bid);
			last = tick.Utc;
		}
		Assert.InRange(count, 20 * 1000, 40 * 3000);
		Assert.Equal(header.lastDay, Utils.TimeToDayNumber(last));

		// cut the last ten days off; the update from the last day gives the same file again
		var builder = new TickFileBuilder(path, 5);
		builder.OpenForUpdate();
		builder.AddDay(Array.Empty<byte>(), header.lastDay - 9);
		builder.Close();
		var cut = TickFileHeader.ReadHeader(path);
		Assert.True(cut.lastDay < header.lastDay - 9);

		Assert.Equal(DOWNLOAD_RESULT.OK, await Download(cut.lastDay + 1, true));
		Assert.Equal(whole, File.ReadAllBytes(path));
		Assert.Equal(DOWNLOAD_RESULT.NO_NEW_DATA, await Download(header.lastDay + 1, true));
	}

	[Fact]
	public async Task EventsAndRatesFilesReadByTheirLoaders()
	{
		Assert.True(await CloudDownloader2.DownloadEvents(CancellationToken.None));
		Assert.True(await CloudDownloader2.DownloadDailyRates(CancellationToken.None));

		var events = CloudDownloader2.LoadEventsFromFile(false);
		var day    = events.Where(e => Utils.TimeToDayNumber(e.time) == yesterday - 7).ToList(); // a weekday a week ago
		if(day.Count == 0)
			day = events.Where(e => Utils.TimeToDayNumber(e.time) == yesterday - 8).ToList();
		Assert.True(day.Count >= 3);
		Assert.True(events.Select(e => e.currency).Distinct().Count() > 3);
		Assert.Equal(new[] { IMPACT.HIGH, IMPACT.MEDIUM, IMPACT.LOW }, events.Select(e => e.impact).Distinct().OrderBy(i => i).ToArray());
		Assert.All(day, e => Assert.NotNull(e.actual));

		Assert.True(CloudDownloader2.CheckEventsFileLastDay(out var eventsDay));
		Assert.True(eventsDay > yesterday);
		Assert.True(CloudDownloader2.CheckRatesFilesLastDay(out var ratesDay));
		Assert.Equal(yesterday, ratesDay);

		Assert.Equal(1.0, CloudDownloader2.LoadDailyRatesFromFile("USD")[yesterday]);
		Assert.InRange(CloudDownloader2.LoadDailyRatesFromFile("jpy")[yesterday], 100, 200);
		Assert.InRange(CloudDownloader2.LoadDailyRatesFromFile("EUR")[yesterday], 0.7, 1.2);
	}

	[Fact]
	public async Task NonDemoDownloadIsRefusedWithoutLicence()
	{
		GlobalSettings.Instance.isDemo = false;

		var e = await Assert.ThrowsAnyAsync<Exception>(() => Download(yesterday - 5, false));
		Assert.Equal("WrongServerResponseException", e.GetType().Name);
	}
}
