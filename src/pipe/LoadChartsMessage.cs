using ForexSimulatorMT5.model;
using System.Collections.Generic;

namespace ForexSimulatorMT5.pipe
{
    // Sets templates for charts. Does not reload charts, so the change will only apply upon manual chart reload.
    public class LoadChartsMessage : PipeMessage
    {
        public LoadChartsMessage(List<ChartTemplate> chartTemplates)
        {
            Add((int)PIPE_MESSAGE_ID.LOAD);     // record type

            // Each bool below goes out as a 4-byte 1 or 0.
            Add(chartTemplates.Count);      // number of chart templates - currently EA expects them for all symbols and timeframes
            foreach (var template in chartTemplates)
            {
                // The per-template field order must stay in step with the read order in
                // SaveChartsResponse. The template bytes in data are never sent, only the file
                // name.
                Add(template.symbol);
                Add(template.timeframe);
                Add(template.tempFileName);               
                Add(template.tradesButton);
                Add(template.histButton);
                Add(template.avgButton);
                Add(template.newsButton);
                Add(template.syncButton);
                Add(template.minMaxButton);
            }
        }
    }
}
