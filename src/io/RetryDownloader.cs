/*
 * Downloads over HTTP through one shared static HttpClient and retries failed requests, three
 * times by default. Whole-file and ranged downloads share DownloadBytes, which adds a Range header
 * only when both bounds are non-negative and from is not after to. Each HttpRequestException is
 * logged and retried, and the one from the last attempt is rethrown. With zero or fewer attempts
 * the loop never runs and null is returned.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace ForexSimulatorMT5.io;

public static class RetryDownloader
{
	static readonly HttpClient httpClient = new();

	// Simple downloader helpers
	public static async Task<byte[]> DownloadWholeFile(string url, CancellationToken token, int attempts = 3)
	{
		return await DownloadBytes(url, -1, -1, token, attempts);
	}

	public static async Task<byte[]> DownloadPartOfFile(string url, long   from, long to, CancellationToken token
	                                                  , int attempts = 3)
	{
		return await DownloadBytes(url, from, to, token, attempts);
	}
	
	private static async Task<byte[]> DownloadBytes(string url, long from, long to, CancellationToken token, int attempts)
	{
		for(var attempt = 1; attempt <= attempts; attempt++)
		{
			try
			{
				var req = new HttpRequestMessage()
				         {
					         RequestUri = new Uri(url),
					         Method     = HttpMethod.Get
				         };
				
				if(from >= 0 && to >= 0 && from <= to)
					req.Headers.Range = new RangeHeaderValue(from, to);

				var resp = await httpClient.SendAsync(req, token);

				// Status 416 means the requested range does not overlap the file, e.g. it starts
				// past the end. An empty array is returned at once, without retrying.
				if(resp.StatusCode == System.Net.HttpStatusCode.RequestedRangeNotSatisfiable)
					return [];
				
				resp.EnsureSuccessStatusCode();
				
				return await resp.Content.ReadAsByteArrayAsync(token);
			}
			catch(HttpRequestException e)
			{
				Utils.AddLog($"DownloadBytes attempt #{attempt}/{attempts}  from={from}  to={to}   url={url}");
				Utils.AddLog(e.ToString());
				
				if(attempt >= attempts)
					throw;
			}
		}

		return null;
	}

	public static async Task<string> DownloadString(string url, CancellationToken token, int attempts = 3)
	{
		for(var attempt = 1; attempt <= attempts; attempt++)
		{
			try
			{
				return await httpClient.GetStringAsync(url, token);
			}
			catch(HttpRequestException e)
			{
				Utils.AddLog($"DownloadString attempt #{attempt}/{attempts}  url={url}");
				Utils.AddLog(e.ToString());

				if(attempt >= attempts)
					throw;
			}
		}

		return null;
	}
}
