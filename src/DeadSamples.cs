namespace VelvoniaUtilities
{
    /// <summary>
    /// Delays its input by a whole number of calls.
    /// </summary>
    public class DeadSamples
    {
        private int _count;
        private Fifo _buffer;

        public DeadSamples(int count)
        {
            DeadSampleCount = count;
        }

        /// <summary>
        /// Returns the input from DeadSampleCount calls ago.
        /// </summary>
        public double FiFo(double input)
        {
            return _buffer.Shift(input);
        }

        /// <summary>
        /// Setting the count starts an empty delay of that many samples.
        /// </summary>
        public int DeadSampleCount
        {
            get { return _count; }
            set
            {
                _count = value;
                _buffer = new Fifo(value);
            }
        }
    }
}
