using ForexSimulatorMT5.model;
using System.Collections.Generic;

namespace ForexSimulatorMT5.pipe
{
    // Message containing economics events for EA visual mode. Includes record type.
    /// <summary>
    /// Layout: message id, event count, then time, impact and name per event.
    /// </summary>
    public class EventsMessage : PipeMessage
    {
        public EventsMessage(List<EconomicEvent> events)
        {
            Add((int)PIPE_MESSAGE_ID.EVENTS);                 // record type

            // Writing the count first tells the reader how many time, impact and name groups
            // follow. The field order must match the EA's reader.
            Add(events.Count);      // how many events will follow
            foreach (var eEvent in events)
            {
                // Time is written as an 8-byte long and impact as a 4-byte int.
                Add(eEvent.time);
                Add((int)eEvent.impact);
                Add(eEvent.name);
            }
        }
    }
}
