namespace ForexSimulatorMT5.io;

/// <summary>
/// Progress reported through IProgress by downloads and chart preparation.
/// </summary>
public class ProgressItem
{
	public int    percent; // 0..100
	public string msg;     // null when only the percentage changes
}
