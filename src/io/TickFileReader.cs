using System;
using System.IO;
using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.io;

/// <summary>
/// Reads the ticks of one symbol from its tick file (layout in TickFileBuilder), one day at a time.
/// Ticks get Time in the simulation's time zone, the file's UTC time in Utc, the symbol's id, and
/// with a FIXED spread an ask of bid plus the fixed spread.
/// </summary>
public class TickFileReader
{
	private readonly Symbol         symbol;
	private readonly string         path;
	private readonly TickFileHeader header;
	private readonly long[]         dayTable;

	private int   day;      // day whose ticks are loaded
	private int[] times;    // ms since the day's start
	private int[] bids;
	private int[] asks;
	private int   count;    // ticks loaded
	private int   index;    // next tick to hand out

	public TickFileReader(Symbol symbol)
	{
		this.symbol = symbol;
		path        = TickFileUtils.FullCtfFilePath(symbol.symbol, Simulation.Instance.settings.provider);

		using(var file = OpenFile())
		{
			var bytes = TickFileHeader.ReadRegion(file, TickFileHeader.HEADER_SIZE);
			header   = TickFileHeader.ReadHeader(bytes);
			dayTable = TickFileHeader.ReadDayTable(bytes);
		}
		day = header.firstDay - 1;
	}

	public Symbol Symbol => symbol;

	/// <summary>Next tick, or null when the file has no more</summary>
	public Tick GetNext()
	{
		if(!HasTick())
			return null;

		var utc  = UtcOf(index);
		var bid  = bids[index];
		var ask  = symbol.spreadType == SPREAD_TYPE.FIXED ? bid + symbol.fixedSpreadPoints : asks[index];
		index++;

		return new Tick(bid, ask, utc, Utils.AdjustTimeZone(utc), symbol.symbolId);
	}

	/// <summary>Moves so that GetNext gives the first tick with Time at or after time</summary>
	public void MoveToTime(long time)
	{
		// a day earlier covers any time zone shift
		day   = Math.Max(header.firstDay, Utils.TimeToDayNumber(time) - 1) - 1;
		count = 0;
		index = 0;

		while(HasTick() && Utils.AdjustTimeZone(UtcOf(index)) < time)
			index++;
	}

	/// <summary>Loads following days until a tick is at index; false at the end of the file</summary>
	private bool HasTick()
	{
		while(index >= count)
		{
			if(header.firstDay <= 0 || day >= header.lastDay)
				return false;

			LoadDay(day + 1);
		}
		return true;
	}

	private long UtcOf(int i)
	{
		return Utils.DayStartingTime(day) + times[i] / 1000;
	}

	private void LoadDay(int d)
	{
		day   = d;
		count = 0;
		index = 0;

		var start = dayTable[d];
		var end   = d < header.lastDay ? dayTable[d + 1] : header.dataEnd;
		if(end - start < 4)
			return;

		var bytes = new byte[end - start];
		using(var file = OpenFile())
		{
			file.Position = start;
			var n = 0;
			int r;
			while(n < bytes.Length && (r = file.Read(bytes, n, bytes.Length - n)) > 0)
				n += r;
		}

		using(var reader = new BinaryReader(new MemoryStream(bytes)))
		{
			var ticks = reader.ReadInt32();
			if(times == null || times.Length < ticks)
			{
				times = new int[ticks];
				bids  = new int[ticks];
				asks  = new int[ticks];
			}
			for(var i = 0; i < ticks; i++)
			{
				times[i] = reader.ReadInt32();
				bids [i] = reader.ReadInt32();
				asks [i] = reader.ReadInt32();
			}
			count = ticks;
		}
	}

	// opened for each day and closed again, so the file is never held open between reads
	private FileStream OpenFile()
	{
		return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
	}
}
