using System.Collections.Generic;
using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.io;

/// <summary>Manages all files with ticks and provides most recent one</summary>
public class TickFeeder
{
	private TickFileReader[] readers;
	private Tick           [] tickQueue;
	private int              nSymbols;

	/// <summary>
	/// Reads the first tick of every symbol so that NextTick can compare the heads.
	/// </summary>
	public TickFeeder(List<Symbol> symbols)
	{
		nSymbols  = symbols.Count;
		tickQueue = new Tick[nSymbols];
		readers   = new TickFileReader[nSymbols];

		for(var i = 0; i < nSymbols; i++)
		{
			readers[i]   = new TickFileReader(symbols[i]);
			tickQueue[i] = readers[i].GetNext();
		}
	}

	/// <summary>Get next tick</summary>
	/// <param name="timeLimit">Tick must be before this time</param>
	public Tick NextTick(long timeLimit = long.MaxValue)
	{
		// find earliest tick
		var earliest = 0;

		// Replay stops as soon as any symbol has no ticks left, so it ends with the shortest file.
		// At least one symbol is required.
		if(tickQueue[0] == null)
			return null;

		for(var i = 1; i < nSymbols; i++)
		{
			if(tickQueue[i] != null)
			{
				if(tickQueue[i].IsBefore(tickQueue[earliest]))
					earliest = i;
			}
			else
				return null;
		}

		var tick = tickQueue[earliest];

		// A tick at or past the limit stays queued and is returned by a later call with a higher
		// limit.
		if(tick != null && tick.Time >= timeLimit)
			return null;

		//load next tick to replace replace it
		if(tick != null)
			tickQueue[earliest] = readers[earliest].GetNext();

		return tick;
	}

	/// <summary>Set all TickFileReaders to (nearly) the time</summary>
	public void MoveToTime(long time)
	{
		for(var i = 0; i < nSymbols; i++)
		{
			readers[i].MoveToTime(time);
			// Ticks queued before the move are dropped.
			tickQueue[i] = readers[i].GetNext();
		}
	}

	public bool NoMoreTicks()
	{
		for(var i = 0; i < nSymbols; i++)
			if(tickQueue[i] == null)
				return true;

		return false;
	}
}
