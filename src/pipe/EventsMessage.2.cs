using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.pipe {
    /// <summary>
    /// Layout: message id, event count, then time, impact and name per event.
    /// </summary>
    public class EventsMessage : PipeMessage {

        public EventsMessage(List<EconomicEvent> events) {
            Add((int)typeofMessage.EVENTS);
            Add(events.Count);
            foreach (EconomicEvent e in events) {
                Add(e.time);
                Add((int)e.impact);
                Add(e.name);
            }
        }
    }
}
