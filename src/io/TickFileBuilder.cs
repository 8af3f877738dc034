using System;
using System.IO;

namespace ForexSimulatorMT5.io;

// Tick file (.ctf) layout. All numbers are little-endian; day numbers count days since
// 1970-01-01 UTC (Utils.TimeToDayNumber), day d starts at Unix time d * 86400.
//
// Header region, HEADER_SIZE = 0x3A9C0 = 240064 bytes:
//   0  int32  version   1
//   4  int32  digits    decimals of the symbol's prices
//   8  int32  firstDay  first day holding data, 0 = file holds no data
//  12  int32  lastDay   last day holding data, 0 = file holds no data
//  16  int64  dataEnd   offset just past the last day's data = file length
//  24  40 zero bytes (reserved)
//  64  int64[MAX_DAYS = 30000] day table: entry d = file offset of day d's data
//
// Day data follows the header region in day order, without gaps. Day d's data runs from
// table[d] to table[d + 1] (to dataEnd for lastDay); a day without data takes no bytes, so its
// entry equals the next one. Entries up to firstDay hold HEADER_SIZE, entries after lastDay hold
// dataEnd, so the table never decreases.
//
// One day's data (as the server sends it and AddDay stores it; empty for a day without ticks):
//   int32 tickCount, then tickCount times
//     int32 time  milliseconds since the day's start (00:00 UTC), not decreasing
//     int32 bid   price in points (price * 10^digits)
//     int32 ask   price in points
// The server file has this same layout, so CloudDownloader2 fetches days by table offsets.

/// <summary>Writes a tick file, day after day</summary>
public class TickFileBuilder
{
	private readonly string         path;
	private readonly int            digits;
	private          FileStream     file;
	private          TickFileHeader header;
	private          long[]         dayTable;

	public TickFileBuilder(string path, int digits)
	{
		this.path   = path;
		this.digits = digits;
	}

	/// <summary>Creates the file anew, replacing an existing one, with no days in it</summary>
	public void Create()
	{
		file     = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
		header   = new TickFileHeader { version = TickFileHeader.VERSION, digits = digits, dataEnd = TickFileHeader.HEADER_SIZE };
		dayTable = new long[Utils.MAX_DAYS];
		for(var d = 0; d < dayTable.Length; d++)
			dayTable[d] = TickFileHeader.HEADER_SIZE;

		WriteHeader();
	}

	/// <summary>Opens the file to add days after its last day; creates it when it holds no data</summary>
	public void OpenForUpdate()
	{
		if(File.Exists(path))
		{
			file = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
			var bytes = TickFileHeader.ReadRegion(file, TickFileHeader.HEADER_SIZE);
			header   = TickFileHeader.ReadHeader(bytes);
			dayTable = TickFileHeader.ReadDayTable(bytes);
			if(header.firstDay > 0)
				return;

			file.Dispose();
		}
		Create();
	}

	/// <summary>
	/// Appends one day's data (layout above). Days come in increasing order; a day at or before
	/// the last stored day replaces that day and all after it. Empty data stores nothing.
	/// </summary>
	public void AddDay(byte[] dayData, int day)
	{
		if(day <= header.lastDay)
		{
			// cut the file back to the start of the day
			header.dataEnd = dayTable[day];
			var d = day - 1;
			while(d >= header.firstDay && dayTable[d] == header.dataEnd)
				d--;
			header.lastDay = d < header.firstDay ? 0 : d;
			if(header.lastDay == 0)
				header.firstDay = 0;
		}

		if(dayData.Length == 0)
			return;

		for(var d = header.lastDay + 1; d <= day; d++)
			dayTable[d] = header.dataEnd;

		file.Position = header.dataEnd;
		file.Write(dayData, 0, dayData.Length);

		// advanced only after a complete write, so Close cuts off a half written day
		header.dataEnd += dayData.Length;
		if(header.firstDay == 0)
			header.firstDay = day;
		header.lastDay = day;
	}

	/// <summary>Deletes the file when it was opened here and holds no day with data</summary>
	public void TryRemoveBrokenFile()
	{
		if(file == null || header.firstDay > 0)
			return;

		try
		{
			file.Dispose();
			file = null;
			File.Delete(path);
		}
		catch(Exception e)
		{
			Utils.AddLog("Could not remove tick file " + path + ": " + e);
		}
	}

	/// <summary>Writes the header and day table and cuts the file to dataEnd</summary>
	public void Close()
	{
		if(file == null)
			return;

		for(var d = header.lastDay + 1; d < Utils.MAX_DAYS; d++)
			dayTable[d] = header.dataEnd;

		WriteHeader();
		file.SetLength(header.dataEnd);
		file.Dispose();
		file = null;
	}

	private void WriteHeader()
	{
		file.Position = 0;
		var bytes = header.ToBytes(dayTable);
		file.Write(bytes, 0, bytes.Length);
	}
}
