/*
 * Parses the EA's reply to a save-charts request into a path and a list of chart templates. The
 * reply holds the template count, then the path string, then for each template the symbol,
 * timeframe, temporary file name and six button flags sent as ints.
 */
using ForexSimulatorMT5.model;
using System.Collections.Generic;

namespace ForexSimulatorMT5.pipe
{
    public class SaveChartsResponse : PipeResponse
    {
        public List<ChartTemplate> templates;
        public string path;
        
        /// <summary>
        /// 4096 bytes hold a string of 2048 UTF-16 characters; longer ones grow the buffer.
        /// </summary>
        public SaveChartsResponse() : base(4096) { }

        // Parse response data
        public SaveChartsResponse Receive()
        {
            int numTemplates = ReadInt();
            path = ReadString();
            templates = new List<ChartTemplate>();
            for (int i = 0; i < numTemplates; i++)
            {
                // Object initializer assignments run in written order, so the reads follow the
                // EA's field order; template data stays null here.
                templates.Add(new ChartTemplate()
                {
                    data = null,
                    symbol = ReadString(),
                    timeframe = ReadInt(),
                    tempFileName = ReadString(),
                    tradesButton = ReadInt() != 0,
                    histButton = ReadInt() != 0,
                    avgButton = ReadInt() != 0,
                    newsButton = ReadInt() != 0,
                    syncButton = ReadInt() != 0,
                    minMaxButton = ReadInt() != 0,
                });
            }
            return this;
        }
    }
}
