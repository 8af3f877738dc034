using ForexSimulatorMT5.exception;
using ForexSimulatorMT5.io;
using ForexSimulatorMT5.model;
using System.IO.Pipes;

namespace ForexSimulatorMT5.pipe
{
    /// <summary>
    /// NONE is zero, so a default VISUAL_MODE value means NONE. ADD_DONT_MOVE stays a separate value
    /// from ADD.
    /// </summary>
    public enum VISUAL_MODE { NONE, ADD, MODIFY, NEW_ORDER, ADD_DONT_MOVE }
}
