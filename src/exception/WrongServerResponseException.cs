/*
 * Internal exception that adds no members, so it carries only the default Exception message.
 */
using System;

namespace ForexSimulatorMT5.exception
{
    class WrongServerResponseException : Exception
    {
    }
}
