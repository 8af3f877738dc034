using System;
using System.Text.Json.Serialization;

namespace ForexSimulatorMT5.model
{
	public class OrderTemplate : IComparable<OrderTemplate>
	{
		/// <summary>
		/// Templates are ordered by this name through CompareTo. A null name makes that comparison
		/// throw.
		/// </summary>
		[JsonInclude] public string name; // name may contain a path as "path/name" - for auto-save, the 'path' is used as field tag. Empty for auto-save settings.
		[JsonInclude] public TRADE_SIZE_MODE tradeSizeMode;
		[JsonInclude] public decimal lots; // lots amount. Type decimal is used for easy conversion to real number, to be integrated with the simulation

		[JsonInclude] public SL_MODE slMode;

		[JsonInclude] public decimal sl;
		// can be 0 in auto-save settings: in this cases means sl.text == ""

		[JsonInclude] public TP_MODE tpMode;

		[JsonInclude] public decimal tp;
		// can be 0 in auto-save settings: in this cases means tp.text == ""

		[JsonInclude] public PENDING_TYPE pendingType;

		[JsonInclude] public PENDING_MODE pendingMode;

		[JsonInclude] public decimal pending;
		// can be 0 in auto-save settings: in this cases means pending.text == ""

		[JsonInclude] public bool oco;

		[JsonInclude] public int tsStop;
		[JsonInclude] public int tsStart;
		[JsonInclude] public int beAt;
		[JsonInclude] public int beTo;

		[JsonInclude] public string comment = "";

		public OrderTemplate()
		{
		}

		public override string ToString()
		{
			return name;
		}

		public int CompareTo(OrderTemplate other)
		{
			// The ordering uses string.CompareTo, which compares by the current culture.
			return name.CompareTo(other.name);
		}
	}
}
