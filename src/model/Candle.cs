namespace ForexSimulatorMT5.model
{
    public class Candle
    {
        /// <summary>
        /// Prices are integer points; time is Unix seconds. Chart aligns time to the start of a minute, in seconds.
        /// </summary>
        public int open, high, low, close;
        public long time;
        public int volume;

        // Used by JSON deserializer
        public Candle() { }

        public Candle(int open, int high, int low, int close, long time, int volume)
        {
            this.open = open;
            this.high = high;
            this.low = low;
            this.close = close;
            this.time = time;
            this.volume = volume;
        }
    }
}
