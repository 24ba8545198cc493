using System;
using System.Linq;
using VelvoniaUtilities;

namespace PelvaLix
{
    /// <summary>
    /// Models a valve whose flow follows the set point through an optional characterizer, dead
    /// band, stiction, an overshoot filter and a flow characteristic.
    /// </summary>
    public class ControlValve
    {
        /// <summary>
        /// alpha is the curvature shared by the equal-percentage curve and its inverse in
        /// GetPositionForFlowRate, so both must use the same value.
        /// </summary>
        double maxFlow, setPoint, alpha = 3;
        bool useCharacterizer;
        Stiction stiction;
        Deadband deadBand;
        LeadLagR overshootTF;
        Interpolator interpolator;
        FlowCharacteristic flowCharacteristic;

        /// <summary>
        /// Initializes a new instance of the ControlValve class.
        /// </summary>
        public ControlValve()
        {
            Reset(100d);
        }

        /// <summary>
        /// Initializes a new instance of the ControlValve class.
        /// </summary>
        public ControlValve(double maxFlow)
        {
            Reset(maxFlow);
        }

        /// <summary>
        /// Rebuilds every element, so any stiction, dead band, overshoot and curve settings are
        /// lost. The curve goes back to a straight 0→100 line with the characterizer off.
        /// </summary>
        public void Reset(double maxFlow)
        {
            if (maxFlow < 0)
                throw new Exception("Maximum flow cannot be negative");

            this.maxFlow = maxFlow;
            stiction = new Stiction(0d);
            deadBand = new Deadband(0d);
            // The overshoot filter starts with a gain of 1.0 (zero overshoot) until Overshoot is
            // set.
            overshootTF = new LeadLagR(1d, 0.7, 0.9);

            interpolator = new Interpolator();
            interpolator.Add(0, 0);
            interpolator.Add(100, 100);
            useCharacterizer = false;
            flowCharacteristic = FlowCharacteristic.Linear;
        }

        #region Public methods

        /// <summary>
        /// Gets the interpolator which is used for flow characterization
        /// </summary>
        public Interpolator Interpolator
        {
            get { return interpolator; }
        }

        /// <summary>
        /// Gets/sets the flow characteristic to be used when creating a flow characterization curve
        /// </summary>
        public FlowCharacteristic FlowCharacteristic
        {
            get { return flowCharacteristic; }
            set { this.flowCharacteristic = value; }
        }

        /// <summary>
        /// Gets/sets the valve stiction as a percentage of the true valve span [%]
        /// </summary>
        public double Stiction
        {
            get { return stiction.PercentStiction; }
            set { stiction.PercentStiction = value; }
        }

        /// <summary>
        /// Gets/sets the valve dead band as a percentage of the true valve span [%]
        /// </summary>
        public double DeadBand
        {
            get { return deadBand.PercentBacklash; }
            set { deadBand.PercentBacklash = value; }
        }

        /// <summary>
        /// Gets/sets the amount of overshoot when the valve changes from one position to another [%]
        /// </summary>
        public double Overshoot
        {
            // we compute the overshoot percentage indirectly, therefore we have some
            // properties with strange names that help us derive this value. If this
            // does not suit the way you want to model a control valve, please feel
            // free to adapt / re-write this part to your liking.
            get { return (overshootTF.B - 1) * 100d; }
            // Overshoot is stored as the filter gain B = 1 + percent/100, so a 20% overshoot gives
            // B = 1.2. Reading it back gives (B − 1)·100.
            set { double b = value / 100d + 1; overshootTF.Fill(b); }
        }

        /// <summary>
        /// Gets/sets whether the set point is characterized through the <seealso cref="Interpolator"/>
        /// </summary>
        public bool UseCharacterizer
        {
            get { return useCharacterizer; }
            set { this.useCharacterizer = value; }
        }

        /// <summary>
        /// Gets/sets the maximum flow that the valve can provide in 100% opening
        /// </summary>
        public double MaxFlow
        {
            get { return maxFlow; }
            set
            {
                if (value < 0)
                    throw new Exception("Maximum flow cannot be negative");

                this.maxFlow = value;
            }
        }

        /// <summary>
        /// Gets/sets the set point (or desired position) for the given valve [%]
        /// </summary>
        public double SetPoint
        {
            get { return setPoint; }
            set
            {
                // Clamped to the 0..100 % range rather than rejected, so out-of-range controller
                // output saturates the valve.
                if (value < 0)
                    setPoint = 0;
                else if (value > 100)
                    setPoint = 100;
                else
                    setPoint = value;
            }
        }

        /// <summary>
        /// Gets the actual valve position or actual opening after effect of valve characteristics is taken into account [%]
        /// </summary>
        public double ActualPosition
        {
            get
            {
                double MV, restrictedMV, actualMV;
                // The characterizer can map a set point outside 0..100, so the result is clamped
                // again below.
                MV = (useCharacterizer ? interpolator.Interpolate(setPoint) : setPoint);

                if (MV < 0) MV = 0;
                else if (MV > 100) MV = 100;

                // Order matters: dead band first, then stiction, then overshoot. Each stage works
                // on the previous stage's output. Each read advances the state of these elements,
                // so every read counts as a simulation step.
                restrictedMV = deadBand.GetActualValue(MV);
                actualMV = stiction.GetActualValue(restrictedMV);

                return overshootTF.Filter(actualMV);
            }
        }

        /// <summary>
        /// Gets the effective valve opening
        /// </summary>
        public double EffectiveOpening
        {
            get
            {
                // ActualPosition is read once here and converted to a 0..1 fraction for the curves
                // below.
                double opening = ActualPosition / 100d;
                double result = opening;

                switch (flowCharacteristic)
                {
                    case FlowCharacteristic.EqualPercentage:
                        // Normalised so 0 → 0 % and 1 → 100 %. With alpha = 3, a 50 % opening
                        // gives (e^1.5 − 1)/(e^3 − 1) ≈ 18.2 %.
                        result = ((Math.Exp(opening * alpha) - 1) /
                                  (Math.Exp(alpha) - 1)) * 100d;
                        break;
                    case FlowCharacteristic.QuickOpening:
                        // A square root curve: a 25 % opening already gives 50 %.
                        result = Math.Pow(opening, 0.5) * 100;
                        break;
                    default:
                        result = opening * 100d;
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the flow rate passing the valve
        /// </summary>
        public double FlowRate
        {
            get
            {
                return (maxFlow * EffectiveOpening / 100d);
            }
        }

        #endregion

        /// <summary>
        /// Setting the set point and then reading FlowRate advances the valve dynamics by one step.
        /// </summary>
        public double GetNextFlowRate(double setPoint)
        {
            SetPoint = setPoint;
            return FlowRate;
        }

        /// <summary>
        /// Inverts only the flow characteristic. The characterizer, dead band, stiction and
        /// overshoot are not taken into account.
        /// </summary>
        public double GetPositionForFlowRate(double desiredFlowRate)
        {
            switch (flowCharacteristic)
            {
                case FlowCharacteristic.EqualPercentage:
                    double f = desiredFlowRate / maxFlow;
                    // Inverse of the equal-percentage curve. A flow of 18.2 % of maxFlow gives
                    // about 50 % position.
                    return (Math.Log(f * (Math.Exp(alpha) - 1) + 1) * 100 / alpha);
                case FlowCharacteristic.QuickOpening:
                    // Inverse of the square root curve: 50 % of maxFlow needs a 25 % position.
                    return Math.Pow(desiredFlowRate / maxFlow, 2) * 100;
                default:
                    return desiredFlowRate / maxFlow * 100;
            }
        }
    }
}
