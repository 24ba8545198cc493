using System;

namespace PelvaLix
{
    /// <summary>
    /// Valve stiction: the output holds until the input is more than PercentStiction away from it,
    /// then jumps to the input.
    /// </summary>
    public class Stiction
    {
        private double _percentStiction;
        private double _output;

        public Stiction(double percentStiction)
        {
            _percentStiction = percentStiction;
        }

        public double GetActualValue(double input)
        {
            if (Math.Abs(input - _output) > _percentStiction)
                _output = input;
            return _output;
        }

        public double PercentStiction
        {
            get { return _percentStiction; }
            set { _percentStiction = value; }
        }
    }
}
