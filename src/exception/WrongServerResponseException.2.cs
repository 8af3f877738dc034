using System;

namespace ForexSimulatorMT5.exception
{
    /// <summary>
    /// Built with no message, so the text shown comes from the base Exception default.
    /// </summary>
    internal class WrongServerResponseException : Exception {
        public WrongServerResponseException () : base () { }
    }
}
