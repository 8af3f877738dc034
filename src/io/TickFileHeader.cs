using System;
using System.IO;

namespace ForexSimulatorMT5.io;

/// <summary>
/// Fixed part of a tick file header and its day table; the layout is described in TickFileBuilder.
/// </summary>
public class TickFileHeader
{
	public const int VERSION          = 1;
	public const int FIXED_SIZE       = 64;                              // fixed part, the fields below
	public const int DAY_TABLE_OFFSET = FIXED_SIZE;                      // MAX_DAYS longs follow the fixed part
	public const int HEADER_SIZE      = FIXED_SIZE + Utils.MAX_DAYS * 8; // 0x3A9C0, offset of the first day's data

	public int  version;
	public int  digits;
	public int  firstDay; // first day number holding data, 0 = no data
	public int  lastDay;  // last day number holding data, 0 = no data
	public long dataEnd;  // offset just past the last day's data, which is the file length

	/// <summary>
	/// Reads the fixed part from the start of bytes. Missing bytes count as zeros, so an empty
	/// array (an empty server file) gives firstDay = lastDay = 0.
	/// </summary>
	public static TickFileHeader ReadHeader(byte[] bytes)
	{
		using(var reader = new BinaryReader(new MemoryStream(Padded(bytes, FIXED_SIZE))))
		{
			return new TickFileHeader
			       {
				       version  = reader.ReadInt32(),
				       digits   = reader.ReadInt32(),
				       firstDay = reader.ReadInt32(),
				       lastDay  = reader.ReadInt32(),
				       dataEnd  = reader.ReadInt64()
			       };
		}
	}

	public static TickFileHeader ReadHeader(string filePath)
	{
		using(var file = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
			return ReadHeader(ReadRegion(file, FIXED_SIZE));
	}

	/// <summary>
	/// Day table: entry d is the file offset of day d's data. Entries missing from bytes are 0.
	/// </summary>
	public static long[] ReadDayTable(byte[] bytes)
	{
		var table = new long[Utils.MAX_DAYS];

		using(var reader = new BinaryReader(new MemoryStream(Padded(bytes, HEADER_SIZE))))
		{
			reader.BaseStream.Position = DAY_TABLE_OFFSET;
			for(var d = 0; d < table.Length; d++)
				table[d] = reader.ReadInt64();
		}
		return table;
	}

	/// <summary>The whole header region, HEADER_SIZE bytes: fixed part, zeros, day table</summary>
	public byte[] ToBytes(long[] dayTable)
	{
		var stream = new MemoryStream(HEADER_SIZE);
		using(var writer = new BinaryWriter(stream))
		{
			writer.Write(version);
			writer.Write(digits);
			writer.Write(firstDay);
			writer.Write(lastDay);
			writer.Write(dataEnd);
			writer.Write(new byte[FIXED_SIZE - 24]);
			foreach(var offset in dayTable)
				writer.Write(offset);
		}
		return stream.ToArray();
	}

	/// <summary>Reads up to count bytes from the start of the stream; fewer when it is shorter</summary>
	internal static byte[] ReadRegion(Stream stream, int count)
	{
		var bytes = new byte[count];
		var n     = 0;
		int r;

		stream.Position = 0;
		while(n < count && (r = stream.Read(bytes, n, count - n)) > 0)
			n += r;

		if(n < count)
			Array.Resize(ref bytes, n);
		return bytes;
	}

	private static byte[] Padded(byte[] bytes, int size)
	{
		if(bytes.Length >= size)
			return bytes;

		var res = new byte[size];
		Array.Copy(bytes, res, bytes.Length);
		return res;
	}
}
