namespace ForexSimulatorMT5.pipe;
/// <summary>
/// The flag tells handlers whether the pipe connection now exists.
/// </summary>
public delegate void ConnectedDelegate(bool connected);
