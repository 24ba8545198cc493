namespace PelvaLix {
using System;
using VelvoniaUtilities;

/// <summary>
/// Summary description for Process.
/// </summary>
public class Process {
    public Process() {
        // default
        TimeSpan deadTime = TimeSpan.FromSeconds(0);
        TimeSpan samplingInterval = TimeSpan.FromSeconds(1);

        type = ProcessType.UserDefined;
        gain = 1; // Fraction of the manipulated variable's range

        // Create a single lag element
        lagTimes = new TimeSpan[1];
        // This is the zero dead time, so the single lag element passes its input straight through.
        lagTimes[0] = deadTime;
        LeadLagR leadLag = new LeadLagR();
        // The defaults are unity gain, no dead time, no noise and no integrator, with CO and PV
        // both starting at 50.
        Initialise(1, deadTime, deadTime, lagTimes, 0, false, leadLag, samplingInterval, 50, 50);
    }

    public Process(double gp, TimeSpan ti, TimeSpan td, TimeSpan[] tau, double noise, bool integrator, LeadLagR leadLag,
        TimeSpan samplingInterval, double initCO, double initPV) {

        type = ProcessType.UserDefined;
            gain = 1; // Fraction of the manipulated variable's range

            Initialise(gp, ti, td, tau, noise, integrator, leadLag, samplingInterval, initCO, initPV);
        }

    private void Initialise(double gp, TimeSpan ti, TimeSpan td, TimeSpan[] tau, double noise, bool integrator,
        LeadLagR leadLag, TimeSpan samplingInterval, double initCO, double initPV) {

        Gain = gp;
        IntegTime = ti;
        // The dead time element is built first because the DeadTime, SamplingInterval and InitCO
        // members all go through it.
        deadExceptIntegTime = new DeadTime(td, samplingInterval);
        // LagTimes must be set before InitPV, because InitPV fills the stage array that LagTimes
        // sizes.
        LagTimes = tau; // The lag stage array is dimensioned in the LagTimes property
        this.leadLag = leadLag;
        Noise = noise;
        Integrator = integrator;
        InitPV = initPV;
        // InitCO comes after the lead-lag is assigned, since its setter initialises that element
        // too.
        InitCO = initCO;
    }

    /// <summary>
    /// All presets use unity gain, a 1 s sampling interval and start CO and PV at 50. Ti only
    /// matters for the integrating presets.
    /// </summary>
    public Process(ProcessType type) {
        this.type = ProcessType.UserDefined;
            gain = 1; // Fraction of the manipulated variable's range
            TimeSpan deadTime = TimeSpan.Zero;
            double initValue = 50;
            double processGain;
            TimeSpan ti;
            TimeSpan[] tau = new TimeSpan[2];
            double noise;
            bool integrator;
            LeadLagR leadLag;
            TimeSpan samplingInterval;

            integrator = false;
            processGain = 1;
            samplingInterval = TimeSpan.FromSeconds(1);
            // A zero time constant leaves the lead-lag inactive unless a preset sets one.
            leadLag = new LeadLagR(0, TimeSpan.FromSeconds(0), samplingInterval);
            ti = TimeSpan.FromSeconds(100);
            switch (type) {
                case ProcessType.Conveyor:
                    deadTime = TimeSpan.FromSeconds(20);
                    tau[0] = TimeSpan.FromSeconds(2);
                    tau[1] = TimeSpan.FromSeconds(3);
                    noise = 0.5;
                    break;
                case ProcessType.Temperature:
                    deadTime = TimeSpan.FromSeconds(5);
                    tau[0] = TimeSpan.FromSeconds(10);
                    tau[1] = TimeSpan.FromSeconds(20);
                    noise = 0.05;
                    break;
                case ProcessType.Flow:
                    deadTime = TimeSpan.FromSeconds(2);
                    tau[0] = TimeSpan.FromSeconds(2);
                    tau[1] = TimeSpan.FromSeconds(3);
                    noise = 0.5;
                    break;
                case ProcessType.DrumLevel: // This series type simulates a drum level control process
                    ti = TimeSpan.FromSeconds(100);
                    deadTime = TimeSpan.FromSeconds(2);
                    tau[0] = TimeSpan.FromSeconds(5);
                    // A zero second lag leaves the level presets with a single effective lag.
                    tau[1] = TimeSpan.FromSeconds(0);
                    noise = 0.25;
                    integrator = true;
                    leadLag.Ratio = -4;
                    leadLag.Tc = TimeSpan.FromSeconds(5);
                    break;
                case ProcessType.TankLevel: // This series type simulates a tank level control process
                    ti = TimeSpan.FromSeconds(100);
                    deadTime = TimeSpan.FromSeconds(2);
                    tau[0] = TimeSpan.FromSeconds(5);
                    tau[1] = TimeSpan.FromSeconds(0);
                    noise = 0.25;
                    integrator = true;
                    break;
                default:
                    deadTime = TimeSpan.FromSeconds(0);
                    tau[0] = TimeSpan.FromSeconds(0);
                    tau[1] = TimeSpan.FromSeconds(0);
                    noise = 0.0;
                    break;
            }

            Initialise(processGain, ti, deadTime, tau, noise, integrator, leadLag, samplingInterval, initValue, initValue);
            
            // The requested type is stored only after initialisation.
            this.type = type;
        }

        public ProcessType Type {
            get {
                return type;
            }
            set {
                type = value;
            }
        }

        /// <summary> Process gain </summary>
        public double Gain {
            get {
                return gain;
            }
            set {
                gain = value;
            }
        }

        /// <summary> Time constant for the process's integrator</summary>
        public TimeSpan IntegTime {
            get {
                return ti;
            }
            set {
                ti = value;
            }
        }

        /// <summary> Process dead time </summary>
        /// <remarks>Obtained from the dead time element; negative values are set to zero.</remarks>
        public TimeSpan DeadTime {
            get {
                return deadExceptIntegTime.Duration;
            }
            set {
                deadExceptIntegTime.Duration = (value >= TimeSpan.Zero) ? value : TimeSpan.Zero;
            }
        }

        /// <summary> Time constants of the series lag elements</summary>
        public TimeSpan[] LagTimes {
            get {
                return lagTimes;
            }
            set { // Set the values and dimension the intermediate variable array 
                lagTimes = value;
                // There is one more stage value than lag times, because element 0 holds the input
                // to the first lag.
                lagStages = new double[lagTimes.Length + 1];
            }
        }

        /// <summary> Process noise expressed in PV units</summary>
        public double Noise {
            get {
                return noise;
            }
            set {
                // The absolute value keeps the noise limits in order, so the redraw loop's bounds
                // are never inverted.
                noise = Math.Abs(value);
            }
        }

        /// <summary>True for integrating processes with no natural feedback.</summary>
        public bool Integrator {
            get {
                return integrator;
            }
            set {
                integrator = value;
            }
        }

        /// <summary>Get and set the lead-lag ratio.</summary>
        public double LeadLagRatio {
            get {
                return leadLag.Ratio;
            }
            set {
                leadLag.Ratio = value;
            }
        }

        /// <summary>Get and set the lead-lag time constant.</summary>
        public TimeSpan LeadLagTc {
            get {
                return leadLag.Tc;
            }
            set {
                leadLag.Tc = value;
            }
        }

        /// <summary>Sampling interval for the simulation.</summary>
        /// <remarks>The sampling interval is held by the dead time element.</remarks>
        public TimeSpan SamplingInterval {
            get {
                return deadExceptIntegTime.SamplingInterval;
            }
            set {
                deadExceptIntegTime.SamplingInterval = value;
            }
        }

        /// <summary> Set manipulated variable to startup values</summary>
        public double InitCO {
            get {
                return initCO;
            }
            set {
                initCO = value;
                // The dead time contents are filled with initCO, so the first outputs give a zero
                // move from the initial CO.
                deadExceptIntegTime.Initialize(initCO);
                integratorOutput = 0; // Reset the integrator
                leadLag.InitCO(initCO);
            }
        }

        /// <summary> Set process variable to startup values</summary>
        public double InitPV {
            get {
                return initPV;
            }
            set {
                int i;

                initPV = value; // initPV stores the initialisation value for future reference
                // Every stage, including the input, starts at initPV, so a reset gives no
                // transient.
                for (i = 0; i < lagStages.Length; i++)
                    lagStages[i] = initPV; // This sets all lags to the specified value
                pv = value;
                integratorOutput = 0; // Reset the integrator
            }
        }

        /// <summary> Set process variable directly, bypassing process calculations</summary>
        public double PV {
            get {
                return pv;
            }
            set {
                int i;

                // The input stage is rebuilt from initPV on the next sample, so a value forced
                // here decays back through the lags. The integrator is left untouched.
                for (i=0; i<lagStages.Length; i++) {
                    lagStages[i] = value;
                }
                pv = value;
            }
        }

        // Calculates the next process variable from the controller output.
        public double GetNextPV(double co) {
            double moveByTC, moveByPV, delta;
            int i;
            double randomNoise;

            // Pass the CO through the lead-lag
            var fco = leadLag.GetNextCO(co);

            // Without a lead-lag time constant the CO is used directly
            if (leadLag.Tc <= TimeSpan.Zero) {
                // With no lead-lag time constant, the raw CO replaces the lead-lag output.
                fco = co;
            }

            // Shift through the dead time, as a move from the initial CO
            moveByTC = deadExceptIntegTime.Shift(fco) - initCO;

            // Optional integrator element
            if (integrator) {
                if (ti <= TimeSpan.Zero) {
                    // Ti = 0 means no integration
                    integratorOutput += 0;
                } else {
                    // The integrator adds moveByTC * Ts / Ti each sample. With Ts = 1 s, Ti = 100
                    // s and a CO move of 10 it ramps by 0.1 per sample until CO returns to initCO.
                    integratorOutput += moveByTC * SamplingInterval.TotalSeconds / ti.TotalSeconds;
                }
            }

            // In integrating mode the gain is not applied; only Ti scales the response.
            if (integrator) {
                moveByPV = integratorOutput;
            } else {
                // Gain
                moveByPV = moveByTC * gain;
            }
            // The input to the first lag is a deviation added to initPV, so holding CO at initCO
            // on a non-integrating process keeps PV at initPV apart from noise.
            lagStages[0] = initPV + moveByPV;

            // Calculates the series lag response, stage by stage
            for (i = 0; i < lagTimes.Length; i++) {

                var samplingSeconds = SamplingInterval.TotalSeconds;
                var lagSeconds = lagTimes[i].TotalSeconds;
                // A zero or negative time constant passes the stage input straight through.
                if (lagSeconds <= 0) {
                    lagStages[i + 1] = lagStages[i]; // Zero time constant doesn't lag
                } else {
                    delta = lagStages[i] - lagStages[i + 1];
                    // Each stage closes a fixed fraction 1 - exp(-Ts/tau) of the gap to its input
                    // per sample. With Ts = 1 s and tau = 10 s that is about 0.095, so a step of
                    // 10 moves the stage about 0.95 on the first sample.
                    lagStages[i + 1] += delta * (1 - Math.Exp(-samplingSeconds / lagSeconds));
                }
            }

            // Random noise, redrawn until it lies within half the noise level either side
            do {
                // The standard deviation is Noise/5 and anything beyond Noise/2 is redrawn, so
                // noise is clipped at 2.5 standard deviations. With Noise = 0.5 the spread is 0.1
                // and the limits are ±0.25.
                randomNoise = Utils.RandomGaussian(0d, Noise / 5d);
            } while (randomNoise > Noise / 2 || randomNoise < -Noise / 2);

            pv = lagStages[lagStages.Length - 1] + randomNoise;
            
            // Return the calculated PV value
            return pv;
        }

        /// <summary>Set process variable and CO to initial values</summary>
        public void Reset(double initPV, double initCO) {
            // InitPV and InitCO each reset the integrator, and InitCO also refills the dead time
            // and lead-lag.
            InitPV = initPV;
            InitCO = initCO;
        }

        // VARIABLES
        /// <summary> Identifier of one the processes in the Process Type combo</summary>
        private ProcessType type;

        /// <summary> Process gain </summary>
        private double gain;

        /// <summary> Outputs of the lag stages; element 0 is the input to the first lag</summary>
        private double[] lagStages;

        // Dead time element, which also holds the sampling interval
        private DeadTime deadExceptIntegTime;

        private double initCO;

        /// <summary> Initial process value</summary>
        private double initPV;

        // Series lag times
        private TimeSpan[] lagTimes;

        // Random noise level around PV
        private double noise;

        /// <summary> Accumulated output of the integrator</summary>
        private double integratorOutput;

        /// <summary>True for integrating processes with no natural feedback.</summary>
        private bool integrator;

        /// <summary> Integration time constant of the process</summary>
        /// <remarks>If Ti=0, there is no integration</remarks>
        private TimeSpan ti;

        /// <summary> Lead-lag element</summary>
        private LeadLagR leadLag;

        /// <summary> Output variable</summary>
        private double pv;

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct DelayState {
            internal TimeSpan duration;
            internal TimeSpan samplingInterval;
            internal Fifo buffer;
            internal double value;
        }
    }
}
