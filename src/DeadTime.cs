using System;
using PelvaLix;

namespace VelvoniaUtilities
{
    /// <summary>
    /// Delays its input by Duration, sampled every SamplingInterval.
    /// </summary>
    public class DeadTime
    {
        private Process.DelayState _state;

        public DeadTime(TimeSpan duration, TimeSpan samplingInterval)
        {
            _state.duration = duration;
            _state.samplingInterval = samplingInterval;
            Resize();
        }

        /// <summary>
        /// Fills the delay with the given value.
        /// </summary>
        public void Initialize(double value)
        {
            _state.value = value;
            _state.buffer.Fill(value);
        }

        /// <summary>
        /// Returns the input from Duration ago.
        /// </summary>
        public double Shift(double input)
        {
            return _state.buffer.Shift(input);
        }

        public TimeSpan Duration
        {
            get { return _state.duration; }
            set { _state.duration = value; Resize(); }
        }

        public TimeSpan SamplingInterval
        {
            get { return _state.samplingInterval; }
            set { _state.samplingInterval = value; Resize(); }
        }

        /// <summary>
        /// A new store holds Duration / SamplingInterval samples, all at the last initial value.
        /// </summary>
        private void Resize()
        {
            _state.buffer = new Fifo((int)(_state.duration.Ticks / _state.samplingInterval.Ticks));
            _state.buffer.Fill(_state.value);
        }
    }
}
