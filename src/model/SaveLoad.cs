using ForexSimulatorMT5.io;
using ForexSimulatorMT5.userActions;
using System.Text.Json.Serialization;

namespace ForexSimulatorMT5.model
{
    /// <summary>
    /// Holds all necessary information about the simulationto be able to save and load the simulation later.
    /// </summary>
    public class SaveLoad
    {
        // === Simulation fields start ===
        [JsonInclude] public Account Account { get; set; }
        /// <summary>
        /// Fields up to PendingOrders mirror DailySaveLoad, so a change to one should be made in
        /// both.
        /// </summary>
        [JsonInclude] public Statistics Statistics { get; set; }
        [JsonInclude] public int LastTicket { get; set; }
        [JsonInclude] public long CurrentTime { get; set; }
        [JsonInclude] public SIMULATION_STATE State { get; set; }  // STATE enum for saves
        [JsonInclude] public List<Order> MarketOrders { get; set; }
        [JsonInclude] public List<Order> PendingOrders { get; set; }
        // === Simulation fields end ===

        // === Saved extra field ===
        [JsonInclude] public List<Symbol> Symbols { get; set; }
        // === Saved extra field ===

        // === Auto-pause settings ===
        [JsonInclude] public AutoPause AutoPause { get; set; }
        // === Auto-pause settings ===

        // === Simulation settings ===
        [JsonInclude] public SimulationSettings SimulationSettings { get; set; }
        // === Simulation settings ===


        // === Operations history ===
        [JsonInclude] public List<Operation> Operations { get; set; }
        /// <summary>
        /// Statistics.Update reads closed orders by index from nClosedTrades onward, so this list
        /// must be restored in its saved order and never reordered.
        /// </summary>
        [JsonInclude] public List<Order> ClosedMarketOrders { get; set; }
        // === Operations history ===


        // === User actions ===
        [JsonInclude] public List<UserAction> UserActions { get; set; }
        // === User actions ===


        // === daily saves for quick seek ===
        // Object is serialized using two-step process [ json -> zip -> byte[] ] -> item of List<byte[]>, because in json format it uses about 1.5GB for 5 years, serializing it to json and then compressing it to zip reduces the size to less than 0.1GB.
        [JsonInclude] public List<byte[]> DailySaves { get; set; }
        // === daily saves for quick seek ===


        // === UserSettings ===
        [JsonInclude] public List<UserSettings> UserSettingsList { get; set; }
        // === UserSettings ===

        // === ChartTemplates ===
        [JsonInclude] public List<ChartTemplate> ChartTemplates { get; set; }
        // === ChartTemplates ===
        public SaveLoad()
        { }
    }
}
