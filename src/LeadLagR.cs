using System;

namespace VelvoniaUtilities
{
    /// <summary>
    /// Discrete lead-lag (Ratio*Tc*s + 1)/(Tc*s + 1), sampled every Tscan. The output is
    /// Ratio*x + (1 - Ratio)*lag, where the lag closes 1 - exp(-Tscan/Tc) of its gap to the input
    /// each sample, so the output settles at the input. Ratio 0 is a plain first-order lag, a
    /// ratio below 0 gives an inverse response and a ratio above 1 an overshoot. A zero time
    /// constant passes the input straight through.
    /// </summary>
    public class LeadLagR
    {
        private double _ratio;
        private TimeSpan _tc;
        private TimeSpan _ts;
        private double _lag;

        /// <summary>
        /// A first-order lag with no time constant and a one second scan.
        /// </summary>
        public LeadLagR() : this(0.0, TimeSpan.Zero, TimeSpan.FromSeconds(1))
        {
        }

        public LeadLagR(double ratio, TimeSpan tc, TimeSpan tscan)
        {
            _ratio = ratio;
            _tc = tc;
            _ts = tscan;
        }

        /// <summary>
        /// The time constant and the scan time are given in seconds.
        /// </summary>
        public LeadLagR(double ratio, double tcSeconds, double tscanSeconds)
            : this(ratio, TimeSpan.FromSeconds(tcSeconds), TimeSpan.FromSeconds(tscanSeconds))
        {
        }

        /// <summary>
        /// Settles the element at the given value.
        /// </summary>
        public void Initialize(double initVal)
        {
            _lag = initVal;
        }

        public void InitCO(double initVal)
        {
            Initialize(initVal);
        }

        /// <summary>
        /// Advances the element one scan and returns its output.
        /// </summary>
        public double GetNextOutput(double input)
        {
            _lag += (input - _lag) * (1 - Math.Exp(-_ts.TotalSeconds / _tc.TotalSeconds));
            return _ratio * input + (1 - _ratio) * _lag;
        }

        public double GetNextCO(double input)
        {
            return GetNextOutput(input);
        }

        public double Filter(double input)
        {
            return GetNextOutput(input);
        }

        /// <summary>
        /// Sets the lead to lag ratio.
        /// </summary>
        public void Fill(double ratio)
        {
            _ratio = ratio;
        }

        public double Ratio
        {
            get { return _ratio; }
            set { _ratio = value; }
        }

        public double B
        {
            get { return _ratio; }
        }

        public TimeSpan Tc
        {
            get { return _tc; }
            set { _tc = value; }
        }

        public TimeSpan Tf
        {
            get { return _tc; }
            set { _tc = value; }
        }

        public TimeSpan Tscan
        {
            get { return _ts; }
            set { _ts = value; }
        }
    }
}
