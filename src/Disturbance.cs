/*
 * Produces a disturbance value on each call to GetDisturbance, chosen by the configured type: a
 * fixed step of plus or minus the limit, or a bounded random walk that builds on the previous
 * value. The settings and the last value share one private State, so property changes apply on the
 * next call.
 */
using System;

namespace PelvaLix
{ 
    /// <summary>
    /// Represents a disturbance 
    /// </summary>
    public class Disturbance
    {
        struct State
        {
            public DisturbanceType Type;
            public double Limit;
            public double Value;
            public bool Inverted;
            public double Rate;
            public System.Random Random;
        };
        private State state;

        public Disturbance()
        {
            state.Limit = 10;
            state.Rate = 2;
            // The generator is created once per instance, so successive walk steps draw from one
            // sequence.
            state.Random = new System.Random();
        }

        /// <summary>
        /// Generate the disturbance
        /// </summary>
        public double GetDisturbance()
        {
            double step = 0;
            double rand = 0;

            // A zero limit forces every type to zero and also resets the walk's accumulated value.
            if (state.Limit == 0.0)
            {
                state.Value = 0;
                return state.Value;
            }

            // Inverted flips the sign of both step types; the random walk ignores it.
            if (state.Inverted)
                step = -1;
            else
                step = 1;

            switch (state.Type)
            {
                case DisturbanceType.StepUp:
                    state.Value = step * state.Limit;
                    break;
                case DisturbanceType.StepDown:
                    state.Value = -step * state.Limit;
                    break;
                case DisturbanceType.RandomWalk:
                    // NextDouble lies in [0,1), so rand lies in [-1,1) before scaling; e.g. 0.75
                    // gives 0.5, times the default Rate 2 gives +1.
                    rand = 2 * (state.Random.NextDouble() - 0.5);
                    rand *= state.Rate;
                    state.Value += rand;
                    // Clamps to [-Limit, Limit]; e.g. with Limit 10, a value of 9.5 plus 1 becomes
                    // 10.
                    state.Value = Math.Max(-state.Limit, state.Value);
                    state.Value = Math.Min(state.Value, state.Limit);
                    break;
                default:
                    state.Value = 0;
                    break;
            }

            return state.Value;
        }

        /// <summary>
        /// What type of disturbance should be added
        /// </summary>
        public DisturbanceType DisturbanceType
        {
            get { return state.Type; }
            set { state.Type = value; }
        }

        /// <summary>
        /// Get/set the maximum possible size of the disturbance
        /// </summary>
        public double DisturbanceLimit
        {
            get { return state.Limit; }
            // Kept non-negative so -Limit never exceeds Limit in the clamp; -5 is stored as 5.
            set { state.Limit = Math.Abs(value); }
        }

        /// <summary>
        /// Get/set whether to step up or down
        /// </summary>
        public bool Inverted
        {
            get { return state.Inverted; }
            set { state.Inverted = value; }
        }

        /// <summary>
        /// Get/set the size of the random walk
        /// </summary>
        public double RandomWalkRate
        {
            get { return state.Rate; }
            set { state.Rate = value; }
        }
    }
}
