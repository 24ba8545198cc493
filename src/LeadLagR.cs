using System;
using PelvaLix;

namespace VelvoniaUtilities
{
    /// <summary>
    /// Discrete lead-lag (Ratio*Tc*s + 1)/(Tc*s + 1), sampled every Tscan. The output is
    /// Ratio*x + (1 - Ratio)*lag, where the lag is a Filter of time constant Tc, so the output
    /// settles at the input. Ratio 0 is a plain first-order lag, a ratio below 0 gives an inverse
    /// response and a ratio above 1 an overshoot. A zero time constant passes the input through.
    /// </summary>
    public class LeadLagR
    {
        private double _ratio;
        private Filter _lag;

        /// <summary>
        /// A first-order lag with no time constant and a one second scan.
        /// </summary>
        public LeadLagR() : this(0.0, TimeSpan.Zero, TimeSpan.FromSeconds(1))
        {
        }

        public LeadLagR(double ratio, TimeSpan tc, TimeSpan tscan)
        {
            _ratio = ratio;
            _lag = new Filter(tc, tscan);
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
            _lag.Initialize(initVal);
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
            return _ratio * input + (1 - _ratio) * _lag.GetNextOutput(input);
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
            get { return _lag.Tf; }
            set { _lag.Tf = value; }
        }

        public TimeSpan Tf
        {
            get { return _lag.Tf; }
            set { _lag.Tf = value; }
        }

        public TimeSpan Tscan
        {
            get { return _lag.Tscan; }
            set { _lag.Tscan = value; }
        }
    }
}
