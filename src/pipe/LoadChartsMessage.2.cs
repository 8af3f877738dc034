using ForexSimulatorMT5.model;

namespace ForexSimulatorMT5.pipe {
    /// <summary>
    /// Sent as START_SETTINGS; per template, seven fields in this exact order that the terminal
    /// must read identically.
    /// </summary>
    public class LoadChartsMessage : PipeMessage {

        public LoadChartsMessage(List<ChartTemplate> chartTemplates) {
            Add((int)typeofMessage.START_SETTINGS);
            Add(chartTemplates.Count);
            foreach (ChartTemplate templ in chartTemplates) {
                Add(templ.symbol);
                Add(templ.timeframe);
                Add(templ.tempFileName);
                Add(templ.tradesButton);
                Add(templ.histButton);
                Add(templ.avgButton);
                Add(templ.newsButton);
            }
        }
    }
}
