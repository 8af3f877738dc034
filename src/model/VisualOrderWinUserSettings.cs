/*
 * UserSettings is the abstract base for per-window options. Its JsonDerivedType attributes make
 * System.Text.Json write a numeric type discriminator, so base-typed entries deserialize back to
 * their own subtype. VisualOrderWinUserSettings holds two checkbox flags.
 */
using System.Text.Json.Serialization;

namespace ForexSimulatorMT5.model
{
    /// <summary>
    /// Each discriminator must stay unchanged for saved data to map back to the same subtype.
    /// </summary>
    [JsonDerivedType(typeof(MainWinUserSettings), typeDiscriminator: 1)]
    [JsonDerivedType(typeof(TradesWinUserSettings), typeDiscriminator: 2)]
    [JsonDerivedType(typeof(CalWinUserSettings), typeDiscriminator: 3)]
    [JsonDerivedType(typeof(VisualOrderWinUserSettings), typeDiscriminator: 4)]
    public abstract class UserSettings
    {
        public UserSettings()
        { }
    }

    public class VisualOrderWinUserSettings : UserSettings
    {
        [JsonInclude] public bool defaultSlChecked;
        [JsonInclude] public bool defaultTpChecked;

        public VisualOrderWinUserSettings()
        { }
    }
}
