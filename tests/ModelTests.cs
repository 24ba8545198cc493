/*
 * Checks the process, control valve, disturbance and feedforward models one scan per call. Most
 * use a one-second scan, so times in seconds equal counts of calls. Process tests build a process
 * whose PV settles at its CO, with given dead time and lags, or a preset with noise turned off.
 * Expected values follow the first-order step result 1 - e^(-scan/lag). Several tests repeat or
 * invert a call to show that state carries correctly from scan to scan.
 */
using System;
using PelvaLix;
using VelvoniaUtilities;
using Xunit;

namespace PelvaLix.Tests
{
    public class ProcessTests
    {
        /// <summary>
        /// The closing arguments give a one-second scan and a starting value of 50, so feeding 60
        /// is a step of 10.
        /// </summary>
        static Process Make(TimeSpan deadTime, params TimeSpan[] lags)
        {
            return new Process(1, TimeSpan.Zero, deadTime, lags, 0, false, new LeadLagR(),
                TimeSpan.FromSeconds(1), 50, 50);
        }

        static Process Preset(ProcessType type)
        {
            Process p = new Process(type);
            p.Noise = 0;
            return p;
        }

        // J6
        [Fact]
        public void DeadTimeHoldsPvForThatManySamples()
        {
            Process p = Make(TimeSpan.FromSeconds(3));
            // With 3 s of dead time at a 1 s scan, the first three outputs are still 50 and the
            // fourth passes 60 through.
            Assert.Equal(50, p.GetNextPV(60));
            Assert.Equal(50, p.GetNextPV(60));
            Assert.Equal(50, p.GetNextPV(60));
            Assert.Equal(60, p.GetNextPV(60));
        }

        [Fact]
        public void LagApproachesTheStep()
        {
            Process p = Make(TimeSpan.Zero, TimeSpan.FromSeconds(10));
            // One 1 s scan through a 10 s lag covers 1 - e^(-0.1), about 9.5 percent, of the step:
            // about 50.952.
            Assert.Equal(50 + 10 * (1 - Math.Exp(-0.1)), p.GetNextPV(60), 9);
            for (int i = 0; i < 300; i++)
                p.GetNextPV(60);
            Assert.Equal(60, p.PV, 6);
        }

        [Fact]
        public void TankLevelIntegrates()
        {
            Process p = Preset(ProcessType.TankLevel);
            for (int i = 0; i < 100; i++)
                p.GetNextPV(60);
            // The first 100 scans are set aside so only the steady ramp is measured: 100 scans at
            // 0.1 each give 10.
            double before = p.PV;
            for (int i = 0; i < 100; i++)
                p.GetNextPV(60);
            // A CO move of 10 over Ti 100 s ramps PV by 0.1 a second.
            Assert.Equal(10, p.PV - before, 6);
        }

        [Fact]
        public void DrumLevelFirstMovesTheWrongWay()
        {
            Process p = Preset(ProcessType.DrumLevel);
            double lowest = 50;
            for (int i = 0; i < 20; i++)
                lowest = Math.Min(lowest, p.GetNextPV(60));
            for (int i = 0; i < 300; i++)
                p.GetNextPV(60);
            // Inverse response: for a rising CO the PV first dips below 49.5, then ends above 60.
            Assert.True(lowest < 49.5);
            Assert.True(p.PV > 60);
        }

        [Fact]
        public void ResetRestoresPvAndCo()
        {
            Process p = Make(TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(5));
            for (int i = 0; i < 10; i++)
                p.GetNextPV(90);
            p.Reset(40, 45);
            Assert.Equal(40, p.PV);
            // The next scan returns exactly 40, so no history from the CO of 90 survives the
            // reset.
            Assert.Equal(40, p.GetNextPV(45), 9);
        }

        [Fact]
        public void NoiseStaysWithinHalfItsLevel()
        {
            Process p = Make(TimeSpan.Zero);
            p.Noise = 2;
            double spread = 0;
            for (int i = 0; i < 500; i++)
            {
                double deviation = Math.Abs(p.GetNextPV(50) - 50);
                // A noise level of 2 keeps every deviation within 1 of 50, and at least one
                // nonzero deviation shows noise is actually added.
                Assert.True(deviation <= 1);
                spread = Math.Max(spread, deviation);
            }
            Assert.True(spread > 0);
        }
    }

    public class ControlValveTests
    {
        // J7
        [Theory]
        [InlineData(FlowCharacteristic.Linear, 50, 50)]
        [InlineData(FlowCharacteristic.EqualPercentage, 50, 18.2)]
        [InlineData(FlowCharacteristic.QuickOpening, 25, 50)]
        public void FlowFollowsCharacteristicAndInverts(FlowCharacteristic characteristic, double position, double percentFlow)
        {
            // With MaxFlow 200, flow/2 is the percent of full flow; each case also inverts that
            // flow back to the same position.
            ControlValve valve = new ControlValve(200);
            valve.FlowCharacteristic = characteristic;
            double flow = valve.GetNextFlowRate(position);
            Assert.Equal(percentFlow, flow / 2, 1);
            Assert.Equal(position, valve.GetPositionForFlowRate(flow), 6);
        }

        [Fact]
        public void DeadBandAndStictionHoldSmallMoves()
        {
            ControlValve valve = new ControlValve();
            valve.DeadBand = 4;
            // A dead band of 4 leaves the output 2 short of the input: 50 gives 48, 49.5 is within
            // the band and holds 48, and 55 pushes it to 53.
            Assert.Equal(48, valve.GetNextFlowRate(50), 6);
            Assert.Equal(48, valve.GetNextFlowRate(49.5), 6);
            Assert.Equal(53, valve.GetNextFlowRate(55), 6);

            valve = new ControlValve();
            valve.Stiction = 5;
            // Stiction 5: 50 is taken, 54 is only 4 away from 50 and is held, and 56 is 6 away and
            // jumps through.
            Assert.Equal(50, valve.GetNextFlowRate(50), 6);
            Assert.Equal(50, valve.GetNextFlowRate(54), 6);
            Assert.Equal(56, valve.GetNextFlowRate(56), 6);
        }

        [Fact]
        public void OvershootGoesPastAndSettles()
        {
            ControlValve valve = new ControlValve();
            valve.Overshoot = 20;
            Assert.Equal(20, valve.Overshoot, 6);
            // An overshoot of 20 sends the first flow past the target of 50, and 50 more scans
            // settle it back to 50.
            Assert.True(valve.GetNextFlowRate(50) > 51);
            for (int i = 0; i < 50; i++)
                valve.GetNextFlowRate(50);
            Assert.Equal(50, valve.FlowRate, 6);
        }

        [Fact]
        public void CharacterizerCurveChangesPosition()
        {
            ControlValve valve = new ControlValve();
            valve.Interpolator.Add(50, 80);
            Assert.Equal(25, valve.GetNextFlowRate(25), 6);
            valve.UseCharacterizer = true;
            // These match linear reading between (0,0), (50,80) and (100,100): 25 is half of 80,
            // giving 40, and 75 is halfway from 80 to 100, giving 90.
            Assert.Equal(40, valve.GetNextFlowRate(25), 6);
            Assert.Equal(90, valve.GetNextFlowRate(75), 6);
        }

        [Fact]
        public void NegativeMaxFlowThrows()
        {
            Assert.Throws<Exception>(() => new ControlValve(-1));
            Assert.Throws<Exception>(() => new ControlValve().MaxFlow = -1);
        }
    }

    public class DisturbanceTests
    {
        // J8
        [Fact]
        public void StepsFollowTypeAndInversion()
        {
            Disturbance d = new Disturbance();
            // A new disturbance gives 0, the steps give plus or minus 10, Inverted flips the sign,
            // and a DisturbanceLimit of 0 brings the step to 0.
            Assert.Equal(0, d.GetDisturbance());
            d.DisturbanceType = DisturbanceType.StepUp;
            Assert.Equal(10, d.GetDisturbance());
            d.DisturbanceType = DisturbanceType.StepDown;
            Assert.Equal(-10, d.GetDisturbance());
            d.Inverted = true;
            Assert.Equal(10, d.GetDisturbance());
            d.DisturbanceLimit = 0;
            Assert.Equal(0, d.GetDisturbance());
        }

        [Fact]
        public void RandomWalkStaysWithinLimit()
        {
            Disturbance d = new Disturbance();
            d.DisturbanceType = DisturbanceType.RandomWalk;
            d.DisturbanceLimit = 3;
            double previous = 0, moved = 0;
            for (int i = 0; i < 1000; i++)
            {
                double value = d.GetDisturbance();
                // Over 1000 calls every value stays within plus or minus 3 and no single move
                // exceeds 2, while the total movement must be nonzero.
                Assert.InRange(value, -3, 3);
                Assert.InRange(value - previous, -2, 2);
                moved += Math.Abs(value - previous);
                previous = value;
            }
            Assert.True(moved > 0);
        }
    }

    public class FeedforwardTests
    {
        // J9
        [Fact]
        public void DeadTimeDelaysByWholeScans()
        {
            Feedforward f = new Feedforward(0);
            f.Tdelay = TimeSpan.FromSeconds(3);
            // The first three outputs are the initial 0 and the fourth returns the first input,
            // 10, so 3 s is three calls here.
            Assert.Equal(0, f.GetOutput(10), 9);
            Assert.Equal(0, f.GetOutput(20), 9);
            Assert.Equal(0, f.GetOutput(30), 9);
            Assert.Equal(10, f.GetOutput(40), 9);
            Assert.Equal(20, f.GetOutput(50), 9);
        }

        [Fact]
        public void GainAndLeadLagShapeTheOutput()
        {
            Feedforward f = new Feedforward(0);
            f.K = 2;
            // With no lead or lag the output is K times the input: 2 × 10 = 20.
            Assert.Equal(20, f.GetOutput(10), 9);

            f.Initialize(0);
            f.Tlead = TimeSpan.FromSeconds(20);
            f.Tlag = TimeSpan.FromSeconds(10);
            // The lead of twice the lag first doubles the step, then the output settles at K times it.
            Assert.Equal(2 * (20 - 10 * (1 - Math.Exp(-0.1))), f.GetOutput(10), 9);
            for (int i = 0; i < 300; i++)
                f.GetOutput(10);
            Assert.Equal(20, f.GetOutput(10), 6);
        }

        [Fact]
        public void NegativeTimesAndZeroScanThrow()
        {
            Feedforward f = new Feedforward(0);
            Assert.Throws<Exception>(() => f.Tlead = TimeSpan.FromSeconds(-1));
            Assert.Throws<Exception>(() => f.Tlag = TimeSpan.FromSeconds(-1));
            Assert.Throws<Exception>(() => f.Tdelay = TimeSpan.FromSeconds(-1));
            Assert.Throws<Exception>(() => f.Tscan = TimeSpan.Zero);
        }
    }
}
