using System;

namespace VelvoniaUtilities
{
    /// <summary>
    /// Lead-lag K*(LeadTime*s + 1)/(LagTime*s + 1), advanced one scan per call. Without a lag
    /// time it is K times its input.
    /// </summary>
    public class LeadLag
    {
        private LeadLagR _element = new LeadLagR();
        private double _gain = 1.0;
        private TimeSpan _leadTime = TimeSpan.Zero;
        private TimeSpan _lagTime = TimeSpan.Zero;

        /// <summary>
        /// Settles the element at the given input.
        /// </summary>
        public void Initialize(double input)
        {
            _element.Initialize(input);
        }

        /// <summary>
        /// Advances the element by one scan of the given length.
        /// </summary>
        public double GetOutputDelayed(double input, TimeSpan scanTime)
        {
            _element.Tscan = scanTime;
            _element.Tc = _lagTime;
            _element.Ratio = _lagTime > TimeSpan.Zero ? _leadTime.TotalSeconds / _lagTime.TotalSeconds : 1.0;
            return _gain * _element.GetNextOutput(input);
        }

        public double ProportionalGain
        {
            get { return _gain; }
            set { _gain = value; }
        }

        public TimeSpan LeadTime
        {
            get { return _leadTime; }
            set { _leadTime = value; }
        }

        public TimeSpan LagTime
        {
            get { return _lagTime; }
            set { _lagTime = value; }
        }
    }
}
