namespace ForexSimulatorMT5.io;

/// <summary>
/// One row of the Open Positions table of the MT5 style report. Prices are integer points of the
/// symbol, lots are hundredths of a lot, times are Unix seconds.
/// </summary>
public class OpenPosition
{
	public int    ticket;
	public long   openTime;
	public int    symbolId;
	public string type;
	public int    lots;
	public int    openPrice;
	public int    sl;
	public int    tp;
	public int    marketPrice;
	public double swap;
	public double profit;
	public string comment;
}
