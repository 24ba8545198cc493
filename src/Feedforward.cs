using System;

using VelvoniaUtilities;

namespace PelvaLix
{
	/// <summary>
	/// Class which holds the data for a controller.
	/// </summary>
	public class Feedforward
	{
		/// <summary>
		/// The minimums stay at the double default of 0, and no setter is shown for these bounds.
		/// </summary>
		private double iMin_;
		private double iMax_;
		private double oMin_;
		private double oMax_;
		private TimeSpan scanTime_;
		private TimeSpan Dt;
		private DeadSamples deadSamples_;
		private LeadLag leadLag_;

		/// <summary>
		/// Creates a new Feed Forward.
		/// </summary>
		/// <param name="initVal">The value to initialize the Feed Forward to.</param>
		public Feedforward(double initVal)
		{
			// Upperbound setting
			iMax_ = 100;

			// Upperbound for output
			oMax_ = 100;

			// Default cycle time
			scanTime_ = TimeSpan.FromSeconds(1);

			// Default dead time
			Dt = TimeSpan.FromSeconds(0);

			// Starts with no delay, matching the zero default of Dt.
			deadSamples_ = new DeadSamples(0);

			// Create transient computing ramps
			leadLag_ = new LeadLag();
			leadLag_.Initialize( initVal );
		}

		/// <summary>
		/// Initializes the transfer function with the specified input.
		/// </summary>
		/// <param name="input"></param>
		public void Initialize(double input)
		{
			leadLag_.Initialize(input);
		}

		/// <summary>
		/// Gets the bottom of the input scale.
		/// </summary>
		public double InputMinimum
		{
			get{return iMin_;}
		}

		/// <summary>
		/// Gets the top of the input scale.
		/// </summary>
		public double InputMaximum
		{
			get{return iMax_;}
		}

		/// <summary>
		/// Gets the bottom of the output scale.
		/// </summary>
		public double OutputMinimum
		{
			get{return oMin_;}
		}

		/// <summary>
		/// Gets the top of the output scale.
		/// </summary>
		public double OutputMaximum
		{
			get{return oMax_;}
		}

		/// <summary>
		/// Scales the specified value into 0 - 100% scale units.
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public double ScaleInput(double val)
		{
			// Input 50 on a 0..200 scale gives 25%. If iMax_ equals iMin_ the divisor is zero,
			// giving infinity or NaN rather than an exception.
			return (val - iMin_) / (iMax_ - iMin_) * 100;
		}

		/// <summary>
		/// Scales the specified value from 0 - 100% scale units into output engineering units.
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public double ScaleOutput(double val)
		{
			// Inverse of ScaleInput for the output range: 25% on a 0..200 scale gives 50. Values
			// outside 0..100% are not clamped.
			return (val / 100) * ((oMax_ - oMin_)) + oMin_;
		}

		/// <summary>
		/// Computes a new output value based on the given input.
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		public double GetOutput(double input)
		{
			double result = 0;
			double scaledInput = ScaleInput(input);

			// Order matters: the lead/lag stage runs on the percent value first, then the
			// dead-sample queue delays its result, and only then is it scaled back to output
			// units.
			double leadLagOutput = leadLag_.GetOutputDelayed(scaledInput, scanTime_);
			result = deadSamples_.FiFo(leadLagOutput);

			return ScaleOutput(result);
		}

		/// <summary>
		/// Gets or sets the static gain of the Feed Forward in percent / percent.
		/// </summary>
		public double K
		{
			get{return leadLag_.ProportionalGain;}
			set{leadLag_.ProportionalGain = value;}
		}

		/// <summary>
		/// Gets or sets the Lead time Td of the Feed Forward in seconds.
		/// </summary>
		public TimeSpan Tlead
		{
			get{return leadLag_.LeadTime;}
			set
			{
				if(value.TotalSeconds < 0)
					throw new Exception("PID Devices : Lead time can not be less than zero seconds.");

				leadLag_.LeadTime = value;
			}
		}

		/// <summary>
		/// Gets or sets the Lag time Tlag of the Feed Forward in seconds.
		/// </summary>
		public TimeSpan Tlag
		{
			get{return leadLag_.LagTime;}
			set
			{
				if(value.TotalSeconds < 0)
					throw new Exception("PID Devices : Lead time can not be less than zero seconds.");

				leadLag_.LagTime = value;
			}
		}

		/// <summary>
		/// Gets or sets the execution cycle time in seconds.
		/// </summary>
		public TimeSpan Tscan
		{
			get{return scanTime_;}
			set
			{
				// Zero is rejected as well as negatives because the scan time divides the dead
				// time when the sample count is computed.
				if(value.TotalSeconds <= 0)
					throw new Exception("Feed Forward Devices : Scan time can not zero or less.");
                
				scanTime_ = value;
				// Truncates: a 2.5 s delay at a 1 s scan gives 2 samples, so delay is rounded down
				// to whole scans. Recomputed here as well as in Tdelay so the sample count stays
				// right whichever of the two is set last.
				deadSamples_.DeadSampleCount = (int)(Dt.TotalSeconds / scanTime_.TotalSeconds);
			}
		}

		/// <summary>
		/// Gets or sets the Transportation delay Dt of the Feed Forward.
		/// </summary>
		public TimeSpan Tdelay
		{
			get{return Dt;}
			set
			{
				if(value.TotalSeconds < 0)
					throw new Exception("PID Devices : Dead time can not be less than zero seconds.");

				Dt = value;
				deadSamples_.DeadSampleCount = (int)(Dt.TotalSeconds / scanTime_.TotalSeconds);
			}
		}
	}
}
