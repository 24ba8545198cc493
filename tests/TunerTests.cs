/*
 * Tests that the tuner turns a process model and a tuning rule into controller settings. A shared
 * helper builds a controller, sets its algorithm and calls Tuner.Tune, and each test then checks
 * the resulting gain and times. One test covers known formulas for a first-order process and
 * another covers an integrating tank level. A third drives the tuned controller and checks that
 * interactive, noninteractive and parallel settings give the same outputs.
 */
using System;
using PelvaLix;
using VelvoniaUtilities;
using Xunit;

namespace PelvaLix.Tests
{
    public class TunerTests
    {
        // Gain 1, dead time 1 min, lag 2 min.
        static Process FirstOrder()
        {
            return new Process(1, TimeSpan.Zero, TimeSpan.FromMinutes(1), new[] { TimeSpan.FromMinutes(2) },
                0, false, new LeadLagR(), TimeSpan.FromSeconds(1), 50, 50);
        }

        static Controller Tune(Process process, TuningRule rule, ActiveModes modes, Algorithm algorithm)
        {
            Controller c = new Controller();
            // The algorithm is set before tuning because the tuner writes settings for the chosen
            // form, which the conversion test depends on.
            c.Algorithm = algorithm;
            Tuner.Tune(process, c, rule, modes, 1);
            return c;
        }

        // J10
        [Theory]
        [InlineData(TuningRule.ZieglerNichols, ActiveModes.PID, 2.4, 2, 0.5)]
        [InlineData(TuningRule.ZieglerNichols, ActiveModes.PI, 1.8, 3.33, 0)]
        [InlineData(TuningRule.CohenCoon, ActiveModes.PI, 0.9 * 2.092, 3.33 * 2.092 / 4.22, 0)]
        [InlineData(TuningRule.Lambda, ActiveModes.PID, 2 / 3.0, 2, 0.5)]
        [InlineData(TuningRule.DeadTime, ActiveModes.PI, 0.36, 1 / 3.0, 0)]
        public void RuleGivesSettingsForKnownProcess(TuningRule rule, ActiveModes modes, double kc, double ti, double td)
        {
            // For the Ziegler-Nichols PID row with dead time 1 and lag 2, Kc = 1.2·2/(1·1) = 2.4,
            // Ti = 2·1 and Td = 0.5·1.
            Controller c = Tune(FirstOrder(), rule, modes, Algorithm.Interactive);
            Assert.Equal(kc, c.Kc, 6);
            Assert.Equal(ti, c.Ti, 6);
            Assert.Equal(td, c.Td, 6);
        }

        [Fact]
        public void IntegratingProcessUsesItsOwnRules()
        {
            Process tank = new Process(ProcessType.TankLevel);
            double integ = 100 / 60.0, dead = 2 / 60.0;

            Controller c = Tune(tank, TuningRule.ZieglerNichols, ActiveModes.PI, Algorithm.Interactive);
            // With integ = 100/60 and dead = 2/60, Kc = 0.9·50 = 45.
            Assert.Equal(0.9 * integ / dead, c.Kc, 6);
            Assert.Equal(3.33 * dead, c.Ti, 6);

            c = Tune(tank, TuningRule.Lambda, ActiveModes.PI, Algorithm.Interactive);
            // This reduces to 3·integ/(4·dead), which is 22.5·100/60 = 37.5.
            Assert.Equal(integ * 3 * dead / Math.Pow(2 * dead, 2), c.Kc, 6);
            Assert.Equal(3 * dead, c.Ti, 6);

            // A zero dead time is tuned as one second, as the other rules do.
            tank.DeadTime = TimeSpan.Zero;
            c = Tune(tank, TuningRule.ZieglerNichols, ActiveModes.PI, Algorithm.Interactive);
            // One second is 1/60 here, so dividing by it is the same as multiplying by 60.
            Assert.Equal(0.9 * integ * 60, c.Kc, 6);
        }

        // Converted settings give every algorithm the same control moves; the derivative filter
        // is made negligible so the forms differ only in their settings.
        [Theory]
        [InlineData(TuningRule.ZieglerNichols)]
        [InlineData(TuningRule.CohenCoon)]
        public void SettingsAreConvertedForEachAlgorithm(TuningRule rule)
        {
            double[] interactive = Moves(rule, Algorithm.Interactive);
            Assert.Equal(interactive, Moves(rule, Algorithm.Noninteractive), new Close());
            Assert.Equal(interactive, Moves(rule, Algorithm.Parallel), new Close());
        }

        static double[] Moves(TuningRule rule, Algorithm algorithm)
        {
            Controller c = Tune(FirstOrder(), rule, ActiveModes.PID, algorithm);
            c.DerivativeGain = 1e12;
            c.Reset(50, 50, 50);
            c.Mode = Mode.Automatic;
            double[] co = new double[5];
            for (int i = 0; i < co.Length; i++)
                co[i] = c.GetNextCO(50 + 0.05 * i * i);
            return co;
        }

        class Close : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double x, double y) { return Math.Abs(x - y) < 1e-6; }
            /// <summary>
            /// A constant hash keeps values that Equals treats as close in the same bucket.
            /// </summary>
            public int GetHashCode(double x) { return 0; }
        }
    }
}
