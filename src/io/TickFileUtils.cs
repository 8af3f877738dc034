using System.IO;
using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.io;

/// <summary>Providers and the names and places of their tick files</summary>
public static class TickFileUtils
{
	public static readonly string CTF_EXTENSION = ".ctf";

	private static readonly TICK_PROVIDER[] providers = { TICK_PROVIDER.Dukascopy, TICK_PROVIDER.HistDataCom };
	private static readonly IProviderInfo   dukascopyInfo   = new DukascopyInfo();
	private static readonly IProviderInfo   histDataComInfo = new HistDataComInfo();

	/// <summary>Providers that have data to download, in the order of GetProviderNames</summary>
	public static TICK_PROVIDER[] GetProviders()
	{
		return providers;
	}

	public static string[] GetProviderNames()
	{
		var names = new string[providers.Length];

		for(var i = 0; i < providers.Length; i++)
			names[i] = providers[i].ToString();

		return names;
	}

	/// <summary>HistDataCom has its own symbol tables; every other provider uses Dukascopy's</summary>
	public static IProviderInfo GetProviderInfo(TICK_PROVIDER provider)
	{
		return provider == TICK_PROVIDER.HistDataCom ? histDataComInfo : dukascopyInfo;
	}

	/// <summary>Name of the tick file, the same locally and on the server, e.g. EURUSD_Dukascopy.ctf</summary>
	public static string SymbolToFileName(string symbol, TICK_PROVIDER provider)
	{
		return symbol + "_" + provider + CTF_EXTENSION;
	}

	public static string FullCtfFilePath(string symbol, TICK_PROVIDER provider)
	{
		return Path.Combine(GlobalSettings.Instance.DataFolder, SymbolToFileName(symbol, provider));
	}
}
