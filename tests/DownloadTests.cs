using System.IO;
using System.Runtime.InteropServices;
using ForexSimulatorMT5.io;
using ForexSimulatorMT5.model;
using static ForexSimulatorMT5.Tests.TestData;

namespace ForexSimulatorMT5.Tests;

/// <summary>
/// Downloads from the web-server stand-in (TestData.WebServerStandIn) into TestData's data folder.
/// </summary>
public class DownloadTests
{
	private readonly int yesterday = Utils.TimeToDayNumber(Utils.ToUnixTime(DateTime.UtcNow)) - 1;

	public DownloadTests()
	{
		_ = TestData.WebServerStandIn.Value;
		GlobalSettings.Instance.isDemo = true;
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

		// every tick reads back, in time order, over the whole range
		Simulation.Instance.settings.provider = TICK_PROVIDER.Dukascopy;
		var  reader = new TickFileReader(new Symbol("EURUSD", new DukascopyInfo()));
		long last   = 0;
		for(var tick = reader.GetNext(); tick != null; tick = reader.GetNext())
		{
			Assert.True(tick.Utc >= last && tick.Ask > tick.Bid);
			last = tick.Utc;
		}
		Assert.Equal(header.lastDay, Utils.TimeToDayNumber(last));

		// cut the last ten days off; the update from the last day gives the same file again
		var builder = new TickFileBuilder(path, 5);
		builder.OpenForUpdate();
		builder.AddDay(Array.Empty<byte>(), header.lastDay - 9);
		builder.Close();
		var cut = TickFileHeader.ReadHeader(path);
		Assert.True(cut.lastDay < header.lastDay - 9);

		// the server already holds some of today's ticks; the day is not over, so no download takes it
		var server = new TickFileBuilder(Path.Combine(Folder, "server", Path.GetFileName(path)), 5);
		server.OpenForUpdate();
		server.AddDay(DayBytes(Series((yesterday + 1) * (long)Utils.DAY_SECONDS, 60, 110000, 110001)), yesterday + 1);
		server.Close();

		Assert.Equal(DOWNLOAD_RESULT.OK, await Download(cut.lastDay + 1, true));
		Assert.Equal(whole, File.ReadAllBytes(path));
		Assert.Equal(DOWNLOAD_RESULT.NO_NEW_DATA, await Download(header.lastDay + 1, true));
	}

	/// <summary>
	/// As after a message box in the New simulation window: the keyboard focus stays on the owner,
	/// a modal dialog, while the download window runs. It must close by itself with its result.
	/// </summary>
	[Fact]
	public void RatesAndCalendarWindow_ClosesByItselfOnceBothFilesArrived()
	{
		File.Delete(Path.Combine(TestData.Folder, "simulator_ff_events.bin"));
		File.Delete(Path.Combine(TestData.Folder, "daily_rates.bin"));
		var settings = new SaveLoad { SimulationSettings = new SimulationSettings { endingTime = Utils.ToUnixTime(DateTime.UtcNow.Date) - Utils.DAY_SECONDS } };
		Assert.True(StartingWindow.ShouldUpdateRatesAndCal(settings, out var canSkip));
		Assert.False(canSkip);

		PostToThisThread();
		var  window     = new RatesCalDownloadWindow(canSkip);
		bool stayedOpen = false;
		using var owner = new Form();
		owner.Shown += (s, e) => owner.BeginInvoke((Action)(() =>
		{
			Application.DoEvents();
			FocusOn(owner);
			var guard = new System.Windows.Forms.Timer { Interval = 15000 };
			guard.Tick += (s2, e2) =>
			{
				guard.Stop();
				stayedOpen = true;
				window.DialogResult = DialogResult.Cancel;
			};
			guard.Start();
			window.ShowDialog(owner);
			guard.Dispose();
			owner.Close();
		}));
		owner.ShowDialog();

		Assert.False(stayedOpen);
		Assert.True(window.Success);
		Assert.False(StartingWindow.ShouldUpdateRatesAndCal(settings, out canSkip));
		Assert.NotEmpty(CloudDownloader2.LoadEventsFromFile(false));
		var jpy = CloudDownloader2.LoadDailyRatesFromFile("jpy");
		Assert.Equal(jpy[yesterday], jpy[Utils.MAX_DAYS - 1]); // the last rate holds for the days after it
	}

	[DllImport("libX11")] private static extern IntPtr XOpenDisplay(IntPtr name);
	[DllImport("libX11")] private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);
	[DllImport("libX11")] private static extern int XSync(IntPtr display, bool discard);
	[DllImport("libX11")] private static extern int XCloseDisplay(IntPtr display);

	/// <summary>Gives the form's window the X keyboard focus, as a click on it would.</summary>
	private static void FocusOn(Form form)
	{
		var display = XOpenDisplay(IntPtr.Zero);
		XSetInputFocus(display, form.Handle, 1 /* RevertToPointerRoot */, IntPtr.Zero);
		XSync(display, false);
		XCloseDisplay(display);
	}

	[Fact]
	public async Task NonDemoDownloadIsRefusedWithoutLicence()
	{
		GlobalSettings.Instance.isDemo = false;

		var e = await Assert.ThrowsAnyAsync<Exception>(() => Download(yesterday - 5, false));
		Assert.Equal("WrongServerResponseException", e.GetType().Name);
	}
}
