using System.Collections.Generic;

namespace VelvoniaUtilities
{
    /// <summary>
    /// A curve through points, read piecewise-linearly between them in x order and held at the
    /// end points beyond them.
    /// </summary>
    public class Interpolator
    {
        private SortedList<double, double> _points = new SortedList<double, double>();

        /// <summary>
        /// Puts a point on the curve; a point at the same x is replaced.
        /// </summary>
        public void Add(double x, double y)
        {
            _points[x] = y;
        }

        public double Interpolate(double x)
        {
            IList<double> xs = _points.Keys;
            IList<double> ys = _points.Values;

            if (x <= xs[0])
                return ys[0];

            for (int i = 1; i < xs.Count; i++)
            {
                if (x <= xs[i])
                    return ys[i - 1] + (ys[i] - ys[i - 1]) * (x - xs[i - 1]) / (xs[i] - xs[i - 1]);
            }

            return ys[ys.Count - 1];
        }
    }
}
