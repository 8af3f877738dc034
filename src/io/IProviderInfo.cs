using System.Collections.Generic;
using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.io;

public abstract class IProviderInfo
{
	public abstract string   [] AvailableSymbolNames();									  // download list of supported symbols
	/// <summary>
	/// Builds new Symbol objects on every call, each tied to this provider, and calls
	/// AvailableSymbolNames again each time.
	/// </summary>
	public   List<Symbol> AvailableSymbols() // list of supported symbols
	{
		var list = new List<Symbol>();

		foreach(var symbol in AvailableSymbolNames())
			list.Add(new Symbol(symbol, this));

		return list;
	}
	public abstract   int    NumberOfDigits      (string symbol);											 // number of digits of a symbol
	public abstract   int    LotSize             (string symbol);														// normally 100 000
	public abstract   string SymbolDescription   (string symbol);										// description of the financial instrument
	public abstract   bool   IsForexSymbol       (string symbol);												// Forex symbol or commodity, metal...
	public abstract   string QuoteCurrency       (string symbol);												// currency to which the price is shown, as EUR/USD -> USD
	public abstract   string BaseCurrency        (string symbol);												// currency of which the price is shown, as EUR/USD -> EUR
	public abstract   int    PipSize             (string symbol);												// minimum price change
	public abstract   int    HardcodedFromDayLimit(string symbol);
}
