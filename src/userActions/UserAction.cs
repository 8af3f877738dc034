using ForexSimulatorMT5.model;
using ForexSimulatorMT5.userActions;
using System.Text.Json.Serialization;

namespace ForexSimulatorMT5.userActions
{
    // We must add new user actions to the JSON serializer. It uses .NET reflection so it can only serialize
    // derived types it knows about under the abstract UserAction class. It's impossible to record all possible
    // types due to language restrictions, so we do a compromise.
    // More info at: https://learn.microsoft.com/en-us/dotnet/standard/serialization/system-text-json/polymorphism
    [JsonDerivedType(typeof(AddRemoveOCOAction), 1)]
    [JsonDerivedType(typeof(ChangeCommentAction), 2)]
    [JsonDerivedType(typeof(CloseDelAction), 3)]
    [JsonDerivedType(typeof(ModAutoBEAction), 4)]
    [JsonDerivedType(typeof(ModOrderAction), 5)]
    [JsonDerivedType(typeof(ModTrailingStopAction), 6)]
    [JsonDerivedType(typeof(NewOrderAction), 7)]

    // Abstract base class for all user actions
    public abstract class UserAction
    {
        /// <summary>
        /// Public fields are serialized only because of [JsonInclude]. The discriminators 1 to 7
        /// above are written into saved JSON, so changing or reusing one breaks reading actions
        /// saved earlier.
        /// </summary>
        [JsonInclude]
        public long time;

        /// <summary>
        /// NewOrderAction always stores 0 here.
        /// </summary>
        [JsonInclude]
        public int ticket;

        // ----- Abstract methods (override required) -----

        // Execute the action
        /// <summary>
        /// Kod provádějí jednotlivé akce (sim.OpenMarketOrder atd.)
        /// </summary>
        public abstract void Execute(Simulation sim);

        // ----- Public constructor for child classes -----

        /// <summary>
        /// The ticket is the order this action targets; new orders pass 0 because no ticket exists
        /// yet.
        /// </summary>
        public UserAction(long time, int ticket)
        {
            this.time = time;
            this.ticket = ticket;
        }

        // Default constructor used by JSON deserialization
        public UserAction()
        { }
    }
}
