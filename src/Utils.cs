using System;
using System.Globalization;
using System.Windows.Forms;

namespace VelvoniaUtilities
{
    /// <summary>
    /// Number helpers for the face plate and the process models.
    /// </summary>
    public static class Utils
    {
        private static Random _random = new Random();

        /// <summary>
        /// The value rounded to the given number of decimals, with no trailing zeros.
        /// </summary>
        public static string RoundToString(double value, int digits)
        {
            return Math.Round(value, digits).ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The number typed when it parses and lies within min..max, where a NaN bound is no
        /// bound. Otherwise the operator is told what the field takes and the current value
        /// comes back.
        /// </summary>
        public static double ParseDouble(string name, string text, double min, double max, double current)
        {
            double value;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value)
                && !double.IsNaN(value)
                && (double.IsNaN(min) || value >= min)
                && (double.IsNaN(max) || value <= max))
                return value;

            string range = "";
            if (!double.IsNaN(min) && !double.IsNaN(max))
                range = " from " + min + " to " + max;
            else if (!double.IsNaN(min))
                range = " of at least " + min;
            else if (!double.IsNaN(max))
                range = " of at most " + max;
            MessageBox.Show(name + " takes a number" + range + ".", name);
            return current;
        }

        public static double ParseDouble(string name, string text, double current)
        {
            return ParseDouble(name, text, double.NaN, double.NaN, current);
        }

        /// <summary>
        /// A normally distributed value (Box-Muller); a zero deviation gives exactly the mean.
        /// </summary>
        public static double RandomGaussian(double mean, double sd)
        {
            double u1 = 1.0 - _random.NextDouble();
            double u2 = _random.NextDouble();
            return mean + sd * Math.Sqrt(-2.0 * Math.Log(u1)) * Math.Cos(2.0 * Math.PI * u2);
        }
    }
}
