namespace VelvoniaUtilities
{
    /// <summary>
    /// Fixed-length store of samples: each new sample pushes out the oldest one.
    /// </summary>
    public class Fifo
    {
        private double[] _samples;
        private int _next;

        public Fifo(int length)
        {
            _samples = new double[length];
        }

        public void Fill(double value)
        {
            for (int i = 0; i < _samples.Length; i++)
                _samples[i] = value;
        }

        /// <summary>
        /// Stores the input and returns the sample stored Length calls ago; with no room the
        /// input itself comes back.
        /// </summary>
        public double Shift(double input)
        {
            if (_samples.Length == 0)
                return input;

            double oldest = _samples[_next];
            _samples[_next] = input;
            _next = (_next + 1) % _samples.Length;
            return oldest;
        }
    }
}
