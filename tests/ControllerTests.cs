/*
 * Checks the controller and the control loop only through their public members, building a fresh
 * object in each test so no state carries between tests. The helper starts an automatic controller
 * on a 0..100 PV range with SP and PV at 50. Several expected values are traced from the tuning
 * this leaves: a gain of 0.5 and a per-scan integral factor of 1/60, as the inline comments show.
 */
using System;
using PelvaLix;
using Xunit;

namespace PelvaLix.Tests
{
    public class ControllerTests
    {
        static Controller Automatic(SPAction action = SPAction.PID)
        {
            Controller c = new Controller("TIC-1", 0, 100, 50, 50);
            c.SetPointAction = action;
            c.Mode = Mode.Automatic;
            return c;
        }

        // J1
        [Fact]
        public void LoopBringsPvToNewSetPoint()
        {
            ControlLoop loop = new ControlLoop();
            loop.Controller.Reset(50, 50, 50);
            loop.Controller.Mode = Mode.Automatic;
            loop.SP = 60;
            for (int i = 0; i < 3000; i++)
                loop.Execute();
            // Both the process PV and the loop's reported PV must round to 60 at one decimal after
            // 3000 scans.
            Assert.Equal(60, loop.Process.PV, 1);
            Assert.Equal(60, loop.PV, 1);

            // Reading the flow does not step the valve's overshoot.
            loop.Valve.Overshoot = 20;
            loop.SP = 70;
            loop.Execute();
            // An overshoot of 20 and a new set point make the valve move, so a getter that
            // advanced its model would return two different readings.
            Assert.Equal(loop.FlowRate, loop.FlowRate);
        }

        [Fact]
        public void LoopHoldsPvToRangePlusMargin()
        {
            ControlLoop loop = new ControlLoop();
            loop.Process.PV = 300;
            loop.Execute();
            // A PV of 300 is reported as 105 and -300 as -5, so the loop holds PV to five units
            // past each end of the 0..100 range.
            Assert.Equal(105, loop.PV, 6);
            loop.Process.PV = -300;
            loop.Execute();
            Assert.Equal(-5, loop.PV, 6);
        }

        // J2
        [Fact]
        public void DirectAndReverseActionMoveCoOppositeWays()
        {
            Controller direct = Automatic();
            direct.SP = 60;
            Assert.True(direct.GetNextCO(50) > 50);

            Controller reverse = Automatic();
            reverse.CtlDir = CtlDir.Reverse;
            reverse.SP = 60;
            Assert.True(reverse.GetNextCO(50) < 50);
        }

        [Fact]
        public void IpdDoesNotKickOnSetPointStep()
        {
            Controller pid = Automatic(SPAction.PID);
            Controller ipd = Automatic(SPAction.I_PD);
            pid.SP = 60;
            ipd.SP = 60;
            // Kc 0.5 on a step of 10 kicks PID by 5; I_PD only integrates 0.5 * (1/60) * 10.
            Assert.Equal(55 + 10 / 120.0, pid.GetNextCO(50), 6);
            Assert.Equal(50 + 10 / 120.0, ipd.GetNextCO(50), 6);
        }

        [Fact]
        public void OutputIsClampedAndIntegralStopsPastLimit()
        {
            Controller c = Automatic();
            c.SP = 100;
            for (int i = 0; i < 1000; i++)
                c.GetNextCO(0);
            // After 1000 scans with an error of 100, CO is held at 100, while InternalCO stops one
            // integral step, 100/120, past the limit instead of winding up further.
            Assert.Equal(100, c.CO, 6);
            Assert.Equal(100 + 100 / 120.0, c.InternalCO, 6);

            c.SP = 0;
            c.GetNextCO(100);
            Assert.True(c.CO < 100);
        }

        [Fact]
        public void FeedForwardAddsItsChange()
        {
            Controller c = Automatic();
            // With PV at SP only the feedforward moves CO: its change from 0 to 5 adds 5, a repeat
            // of 5 adds 0, and the drop to 2 takes off 3.
            Assert.Equal(55, c.GetNextCO(50, 5), 6);
            Assert.Equal(55, c.GetNextCO(50, 5), 6);
            Assert.Equal(52, c.GetNextCO(50, 2), 6);
        }

        [Fact]
        public void SetPointFilterLagsTheSetPoint()
        {
            Controller c = Automatic();
            c.Tspf = 1;
            c.SP = 60;
            c.GetNextCO(50);
            // One filter step moves the internal SP from 50 toward 60 by 10*(1 - e^(-1/60)), about
            // 0.165; with Tspf 0 it jumps straight to 60.
            Assert.Equal(50 + 10 * (1 - Math.Exp(-1 / 60.0)), c.InternalSP, 6);

            c.Tspf = 0;
            c.GetNextCO(50);
            Assert.Equal(60, c.InternalSP, 6);
        }

        // J3
        [Fact]
        public void ManualKeepsOperatorCoWithinRange()
        {
            Controller c = new Controller("HIC-1", 0, 100, 50, 50);
            c.SP = 80;
            c.CO = 30;
            Assert.Equal(30, c.GetNextCO(50), 6);
            // 150 is outside the 0..100 CO range, so the write is dropped and 30 stays.
            c.CO = 150;
            Assert.Equal(30, c.CO, 6);

            c.Mode = Mode.Automatic;
            // In automatic the controller owns CO, so an operator's 40 is ignored.
            c.CO = 40;
            Assert.Equal(30, c.CO, 6);
        }

        [Fact]
        public void TrackingMakesSpFollowPvInManualOnly()
        {
            Controller c = new Controller("HIC-1", 0, 100, 50, 50);
            c.SetPointTracking = true;
            // With tracking on, a manual scan copies PV 70 into SP; in automatic, a PV of 20
            // leaves SP at 70.
            c.GetNextCO(70);
            Assert.Equal(70, c.SP, 6);

            c.Mode = Mode.Automatic;
            c.GetNextCO(20);
            Assert.Equal(70, c.SP, 6);
        }

        // J4
        [Fact]
        public void MasterWritesSlaveSpOnlyInCascade()
        {
            Controller master = Automatic();
            Controller slave = Automatic();
            master.SlaveLoop = slave;
            slave.MasterLoop = master;

            slave.SP = 40;
            master.SP = 70;
            double co = master.GetNextCO(50);
            // While the slave is not in cascade, the master returns the slave's SP, 40, and does
            // not write to it.
            Assert.Equal(40, co, 6);
            Assert.Equal(40, slave.SP, 6);

            slave.Mode = Mode.Cascade;
            // In cascade the master's error of 20 drives its CO above 40, and that same value
            // becomes the slave's SP.
            co = master.GetNextCO(50);
            Assert.True(co > 40);
            Assert.Equal(co, slave.SP, 6);
        }

        // J5
        [Fact]
        public void NamedControllerKeepsEngineeringRanges()
        {
            // PV range 100..300 with SP and PV at 250; the CO range is then narrowed to 0..50, and
            // 40 lies within it.
            Controller c = new Controller("FIC-101", 100, 300, 250, 25);
            c.SetCoRange(0, 50);
            Assert.Equal("FIC-101", c.Name);
            Assert.Equal(200, c.PVspan);
            Assert.Equal(250, c.SP, 6);
            Assert.Equal(250, c.PV, 6);
            c.CO = 40;
            Assert.Equal(40, c.CO, 6);
            Assert.Equal(ControlLoopResources.Controller_Controller, new Controller().Name);
        }

        [Fact]
        public void EqualOrSwappedLimitsThrow()
        {
            Controller c = new Controller();
            // Each range setter rejects equal and swapped limits with a plain Exception carrying
            // the matching resource text, and the constructor rejects equal PV limits too.
            Assert.Equal(ControlLoopResources.PVlimitsEqual, Assert.Throws<Exception>(() => c.SetPvRange(5, 5)).Message);
            Assert.Equal(ControlLoopResources.PVlimitsSwapped, Assert.Throws<Exception>(() => c.SetPvRange(9, 5)).Message);
            Assert.Equal(ControlLoopResources.COlimitsEqual, Assert.Throws<Exception>(() => c.SetCoRange(5, 5)).Message);
            Assert.Equal(ControlLoopResources.COlimitsSwapped, Assert.Throws<Exception>(() => c.SetCoRange(9, 5)).Message);
            Assert.Throws<Exception>(() => new Controller("X", 10, 10, 10, 10));
        }
    }
}
