namespace ForexSimulatorMT5.io;

/// <summary>
/// One tick file download, as passed to CloudDownloader2.DownloadTickData.
/// </summary>
public class DownloadParams
{
	public string        symbol;
	public int           digits;       // number of decimals of the symbol's prices
	public int           fromDay;      // first day number wanted (days since 1970-01-01 UTC)
	public TICK_PROVIDER provider;
	public int           row;          // grid row of the symbol in the window that started the download
	public string        tickFilePath; // local tick file (TickFileUtils.FullCtfFilePath)
	public bool          update;       // true: append to the existing file, false: create it anew
}
