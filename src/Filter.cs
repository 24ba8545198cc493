using System;

namespace PelvaLix
{
	/// <summary>
	/// Filter class of controller.
	/// </summary> 
	public class Filter
	{
		/// <summary>
		/// Creates a filter with no filter time and a one second scan time.
		/// </summary>
		public Filter() 
		{
			_tf = TimeSpan.Zero;
			_ts =  TimeSpan.FromSeconds(1);
			_output = 0;
		}

		public Filter( 
			TimeSpan tf,		// New - Filter time
			TimeSpan tscan )	// New - Scan time
		{
			_tf = tf;
			_ts = tscan;
			// Starting from zero; call Initialize with the current value to avoid a settling
			// transient.
			Initialize( 0 );
		}
		
		/// <summary>
		/// Initializes the parameters of the filter.
		/// </summary>
		/// <param name="initVal">Initial value of the filter</param>
		public void Initialize(double initVal)
		{
			_output = initVal;
		} // Initialize

		/// <summary>
		/// Gets the filters output at the current time.
		/// </summary>
		/// <param name="input">Input to filter</param>
		/// <returns>Output of filter at current time</returns>
		public double GetNextOutput(double input)
		{
			Double dI;

			dI = input - _output;
			// First-order lag discretised exactly: each scan closes the fraction 1 - exp(-Ts/Tf)
			// of the gap, 0.632 for Ts equal to Tf. A zero filter time makes the exponent minus
			// infinity, so the output equals the input.
			_output = _output + dI*(1 - System.Math.Exp(-_ts.TotalSeconds/_tf.TotalSeconds));
			return _output;
		} // End GetNextOutput

		public System.TimeSpan Tf
		{
			get
			{
				return _tf;
			}
			set
			{
				// Changes take effect on the next call to GetNextOutput without resetting the
				// output.
				_tf = value;
			}
		}
		public System.TimeSpan Tscan
		{
			get
			{
				return _ts;
			}
			set
			{
				_ts = value;
			}
		}
		public double Output
		{
			get
			{
				return _output;
			}
		}

		/*
		 * Private fields
		 */
		private TimeSpan _ts;
		private TimeSpan _tf;
		private double _output;
		
	} // End of class 
}// End of namespace
