using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ForexSimulatorMT5.model
{
    /// <summary>
    /// JsonInclude on each public field is what makes System.Text.Json read and write it, because
    /// fields are skipped by default.
    /// </summary>
    public class OrderTemplate : IComparable<OrderTemplate>
    {
        //================================================================
        // データ定義 - OrderTemplateファイル用
        //================================================================

        //名前
        /// <summary>
        /// Templates are ordered by this name through CompareTo. A null name makes that comparison
        /// throw.
        /// </summary>
        [JsonInclude] public string name; // name may contain a path as "path/name" - for auto-save, the 'path' is used as field tag. Empty for auto-save settings.

        //エントリーロット
        [JsonInclude] public TRADE_SIZE_MODE tradeSizeMode;
        [JsonInclude] public decimal lots; // lots amount. Type decimal is used for easy conversion to real number, to be integrated with the simulation

        //損切りテンプレ
        [JsonInclude] public SL_MODE slMode;
        [JsonInclude] public decimal sl;
        // can be 0 in auto-save settings: in this cases means sl.text == ""

        //利確テンプレ
        [JsonInclude] public TP_MODE tpMode;
        [JsonInclude] public decimal tp;
        // can be 0 in auto-save settings: in this cases means tp.text == ""

        [JsonInclude]
        public PENDING_TYPE pendingType;

        [JsonInclude]
        public PENDING_MODE pendingMode;
        [JsonInclude]
        public decimal pending;
        // can be 0 in auto-save settings: in this cases means pending.text == ""

        [JsonInclude]
        public bool oco;

        [JsonInclude]
        public int tsStop;
        [JsonInclude]
        public int tsStart;
        [JsonInclude]
        public int beAt;
        [JsonInclude]
        public int beTo;

        // コメント
        [JsonInclude]
        public string comment = "";


        /// <summary>
        /// JSONデシリアライズ/一覧表示用コンストラクタ
        /// </summary>
        public OrderTemplate()
        { }

        /// <summary>
        /// List controls display each preset by this name.
        /// </summary>
        public override string ToString() => name;

        /// <summary>
        /// Orders presets by name using the current culture's string comparison, so the
        /// alphabetical order can differ between machines.
        /// </summary>
        public int CompareTo(OrderTemplate other) => this.name.CompareTo(other.name);
    }
}
