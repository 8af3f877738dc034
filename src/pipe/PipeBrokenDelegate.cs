namespace ForexSimulatorMT5.pipe;
/// <summary>
/// Takes no arguments, so handlers learn only that the pipe broke.
/// </summary>
public delegate void PipeBrokenDelegate();
