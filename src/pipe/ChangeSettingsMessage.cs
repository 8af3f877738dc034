using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.pipe
{
    // Ask EA to change various settings, like order modification panel locations.
    public class ChangeSettingsMessage : PipeMessage
    {
        public ChangeSettingsMessage()
        {
            Add((int)PIPE_MESSAGE_ID.CHANGE_SETTINGS);
            Add((int)GlobalSettings.Instance.ModifyButtonLocation);
            // Uses a flat 31 days per month, so 3 months are sent as 93 days and never fall short
            // of the calendar span.
            Add(GlobalSettings.Instance.LiveModeLookbackMonths * 31);       // count in days, which EA uses
        }
    }
}
