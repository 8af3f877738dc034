using System;
using System.Text.Json;
using System.Text.Json.Serialization;

using static ForexSimulatorMT5.model.AppDef;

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
        [JsonInclude] public string name;

        //エントリーロット
        [JsonInclude] public TRADE_SIZE_MODE tradeSizeMode;
        [JsonInclude] public decimal lots;

        //損切りテンプレ
        [JsonInclude] public SL_MODE slMode;
        [JsonInclude] public decimal sl;

        //利確テンプレ
        [JsonInclude] public TP_MODE tpMode;
        [JsonInclude] public decimal tp;

        [JsonInclude]
        public PENDING_TYPE pendingType;

        [JsonInclude]
        public PENDING_MODE pendingMode;
        [JsonInclude]
        public decimal pending;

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
