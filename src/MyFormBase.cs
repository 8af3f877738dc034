namespace ForexSimulatorMT5
{
    /// <summary>
    /// Base class of the program's windows.
    /// </summary>
    public class MyFormBase : Form
    {
    }
}
