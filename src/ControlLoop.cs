/*
 * Runs one simulated feedback loop from a controller, process, valve, disturbance and filter. Each
 * Execute call filters the process variable, limits it, asks the controller for an output, drives
 * the valve with it, adds the disturbance to the valve flow and steps the process with the total.
 * SP, PV and CO pass straight through to the controller.
 */
using VelvoniaUtilities;

namespace PelvaLix
{
    public class ControlLoop
    {
        private
            double pvMargin;
        private
            Controller controller;
        private
            Process process;
        private
            ControlValve valve;
        private
            Disturbance disturbance;
        private
            Filter filter;
        private
            double flowRate;
        
        public ControlLoop()
        {
            // The margin is a fraction of the controller's PVspan, so 0.05 widens the allowed PV
            // range by 5% of span at each end.
            this.pvMargin = 0.05;
            controller = new Controller();
            process = new Process();
            valve = new ControlValve();
            disturbance = new Disturbance();
            filter = new Filter();
        }

        public void Execute()
        {
            double PV, FT, setPoint;
            double actualFlowRate;

            PV = Filter.GetNextOutput(Process.PV);

            // With PVmin 0, PVmax 100, PVspan 100 and margin 0.05, the limits are -5 and 105. A
            // filtered 107 becomes 105 and is written back into the process as well.
            if (PV > Controller.PVmax + Controller.PVspan * pvMargin)
            {
                PV = Controller.PVmax + Controller.PVspan * pvMargin;

                Process.PV = PV;
            }
            else if (PV < Controller.PVmin - Controller.PVspan * pvMargin)
            {
                PV = Controller.PVmin - Controller.PVspan * pvMargin;

                Process.PV = PV;
            }

            // The controller output is passed on as the valve set point, which the valve limits to
            // 0–100%.
            setPoint = Controller.GetNextCO(PV);
            actualFlowRate = Valve.GetNextFlowRate(setPoint);
            flowRate = actualFlowRate;
            // The process is stepped with valve flow plus disturbance, not with the valve flow
            // alone.
            FT = actualFlowRate + Disturbance.GetDisturbance();

            Process.GetNextPV(FT);
        }

        public Controller Controller
        {
            get { return controller; }
        }

        public Process Process
        {
            get { return process; }
        }

        public ControlValve Valve
        {
            get { return valve; }
        }

        public Disturbance Disturbance
        {
            get { return disturbance; }
        }

        public Filter Filter
        {
            get { return filter; }
        }

        public double SP
        {
            get { return Controller.SP; }
            set { Controller.SP = value; }
        }

        public double PV
        {
            get { return Controller.PV; }
            set { Controller.PV = value; }
        }

        public double CO
        {
            get { return Controller.CO; }
            set { Controller.CO = value; }
        }

        // The valve's flow from the last Execute; reading Valve.FlowRate would step the valve.
        public double FlowRate
        {
            get { return flowRate; }
        }

        public double PVmargin
        {
            get { return pvMargin; }
            set { this.pvMargin = value; }
        }
    }
}
