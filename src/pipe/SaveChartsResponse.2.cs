using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.pipe {
    public class SaveChartsResponse : PipeResponse {

        public List<ChartTemplate> templates;
        public string path;

        public SaveChartsResponse() : base(4096) { }

        /// <summary>
        /// Count comes before path, and initializer members evaluate in written order, which must
        /// match the terminal's field order.
        /// </summary>
        public void Receive() {
            int templatesCount = ReadInt();
            this.path = ReadString();

            this.templates = new List<ChartTemplate>();
            for (int i = 0; i < templatesCount; i++) {
                templates.Add(new ChartTemplate {
                    data = null,
                    symbol = ReadString(),
                    timeframe = ReadInt(),
                    tempFileName = ReadString(),
                    tradesButton = ReadInt() != 0,
                    histButton = ReadInt() != 0,
                    avgButton = ReadInt() != 0,
                    newsButton = ReadInt() != 0
                });
            }
        }
    }
}
