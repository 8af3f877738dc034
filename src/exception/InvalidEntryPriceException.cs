/*
 * Exception with a fixed message for a rejected entry price.
 */
using System;

namespace ForexSimulatorMT5.exception
{
    public class InvalidEntryPriceException : Exception
    {
        public InvalidEntryPriceException() : base("Invalid entry price.") { }
    }
}
