using System;
using System.Threading;

namespace PelvaLix
{
	/// <summary>
	/// Tunes the controller to the specified process based on the specified
	/// tuning rule.
	/// </summary>
	public class Tuner
	{
		/// <summary>
		/// Set needed info and calculate the tuning parameters.
		/// </summary>
		/// <param name="proc">The process model to use</param>
		/// <param name="ctl">The controller.</param>
		/// <param name="rule">The tuning rule.</param>
		/// <param name="modes">The controller's configured modes.</param>
		/// <param name="stabMargin">The stability margin.</param>
		public static void Tune(
			Process proc,
			Controller ctl,
			TuningRule rule,
			ActiveModes modes,
			double stabMargin)
		{
			// Tune writes the shared static fields below, so the whole call holds _syncRoot; a
			// TimeSpan of Timeout.Infinite milliseconds makes TryEnter wait until the lock is
			// free.
			bool lockTaken = false;
			try
			{
				lockTaken = System.Threading.Monitor.TryEnter(_syncRoot, new System.TimeSpan(0, 0, 0, 0, System.Threading.Timeout.Infinite));

				// Set parameters and properties for computing
				// controller tuning.
				_proc = proc;
				_ctl = ctl;
				_stabilityMargin = stabMargin;
				_modes = modes;
				_Gain_ = _proc.Gain;
				_deadTime = _proc.DeadTime;
				_integTime = _proc.IntegTime;

				// A process with no lags is tuned with a zero lag; only the first lag is used
				// otherwise.
				if (_proc.LagTimes.Length == 0)
				{
					_lagTime = System.TimeSpan.Zero;
				}
				else
				{
					_lagTime = _proc.LagTimes[0];
				}

				// Any rule other than the three listed falls to Ziegler-Nichols; Lambda and
				// Ziegler-Nichols switch to their integrating forms when the process is an
				// integrator.
				switch (rule)
				{
					case TuningRule.CohenCoon:
						CohCoon();
						break;
					case TuningRule.Lambda:
						if (_proc.Integrator)
							LambdaIntegrating();
						else
							Lambda();
						break;
					case TuningRule.DeadTime:
						Deadbeat();
						break;
					default:
						if (_proc.Integrator)
							ZieglerNicholsIntegrating();
						else
							ZieglerNichols();
						break;
				}
			}
			finally
			{
				if (lockTaken) System.Threading.Monitor.Exit(_syncRoot);
			}
		}

		/// <summary>
		/// This routine computes the final controller tuning parameters.
		/// </summary>
		/// <param name="_Kc_">Gain term.</param>
		/// <param name="_Ti_">Integral time.</param>
		/// <param name="_Td_">Derivative time.</param>
		private static void	SetTuning(double _Kc_, double _Ti_, double _Td_)
		{
			// Tuning rules return interactive (series) settings, which an interactive controller
			// takes unchanged.
			if (_ctl.Algorithm == Algorithm.Interactive)
			{
				_ctl.Kc = _Kc_;
				_ctl.Ti = _Ti_;
				_ctl.Td = _Td_;
				return;
			}

			// Converts series settings to the ideal form, e.g. Kc 2, Ti 4, Td 1 become Kc 2.5, Ti
			// 5, Td 0.8; with no integral or no derivative term both forms agree.
			if (_Ti_ != 0 && _Td_ != 0)
			{
				_ctl.Kc = _Kc_*(_Ti_ + _Td_)/_Ti_;
				_ctl.Ti = _Ti_ + _Td_;
				_ctl.Td = _Ti_*_Td_/(_Ti_ + _Td_);
			}
			else
			{
				_ctl.Kc = _Kc_;
				_ctl.Ti = _Ti_;
				_ctl.Td = _Td_;
			}

			// Parallel form uses independent gains, so Ti is divided by Kc and Td multiplied by
			// it; a zero Kc leaves Ti as is.
			if (_ctl.Algorithm == Algorithm.Parallel)
			{
				if (_Kc_ != 0)
					_ctl.Ti /= _ctl.Kc;
				_ctl.Td *= _ctl.Kc;
			}
		}
		/// <summary>
		/// This routine computes the final controller tuning parameters
		/// given the non-normalized controller tuning results.
		/// </summary>
		/// <param name="_Kc_">Gain term.</param>
		/// <param name="_Ti_">Integral time.</param>
		/// <param name="_Td_">Derivative time.</param>
		private static void	SetTuning_Nor(double _Kc_, double _Ti_, double _Td_)
		{
			double	_normKp;

			// Rules that call this return settings in the non-interactive form and convert them
			// the other way for the series controller.
			switch (_ctl.Algorithm)
			{
				case Algorithm.Noninteractive:
					_ctl.Kc = _Kc_;
					_ctl.Ti = _Ti_;
					_ctl.Td = _Td_;
					break;
				case Algorithm.Parallel:
					_ctl.Kc = _Kc_;
					_ctl.Ti = (_Kc_ == 0) ? _Ti_ : _Ti_/_Kc_;
					_ctl.Td = _Td_*_Kc_;
					break;
				default:
					if (_Ti_ != 0 && _Td_ != 0)
					{
						// Capping Td at Ti/4 keeps the square root argument at or above zero, e.g.
						// Ti 4, Td 1 gives a factor of 0.5, so Kc is halved, Ti becomes 2 and Td
						// becomes 2.
						_Td_ = Math.Min(_Td_, _Ti_/4);
						_normKp = 0.5 + Math.Sqrt(0.25 - _Td_/_Ti_);
						_ctl.Kc = _Kc_*_normKp;
						_ctl.Ti = _Ti_*_normKp;
						_ctl.Td = _Td_/_normKp;
					}
					else
					{
						_ctl.Kc = _Kc_;
						_ctl.Ti = _Ti_;
						_ctl.Td = _Td_;
					}
					break;
			}
		} // SetTuning_Nor

		/// <summary>
		/// Computes Ziegler-Nichols open-loop tuning rule.
		/// </summary>
		private static void	ZieglerNichols()
		{
			double	_Kc_;
			double	_Ti_;
			double	_Td_;

			// Compute dead time and lag intermediates
			double	_dead = Math.Max(_deadTime.TotalMinutes, 1.0/60);
			double	_lag = Math.Max(_lagTime.TotalMinutes, 1.0/60);

			switch (_modes)
			{
				case ActiveModes.P:
					// A zero process gain yields a zero controller gain rather than a division by
					// zero.
					_Kc_ = (_Gain_ == 0) ? 0 : _lag/(_Gain_*_dead);
					_Ti_ = 0;
					_Td_ = 0;
					break;
				case ActiveModes.PID:
					_Kc_ = (_Gain_ == 0) ? 0 : 1.2*_lag/(_Gain_*_dead);
					_Ti_ = 2.0*_dead;
					_Td_ = 0.5*_dead;
					break;
				default:
					_Kc_ = (_Gain_ == 0) ? 0 : 0.9*_lag/(_Gain_*_dead);
					_Ti_ = 3.33*_dead;
					_Td_ = 0;
					break;
			}

			// Set the controller tuning factors.
			SetTuning(_Kc_/_stabilityMargin, _Ti_, _Td_);
		} // ZieglerNichols

		/// <summary>
		/// Computes Ziegler-Nichols tuning rule for an integrating process.
		/// </summary>
		private static void	ZieglerNicholsIntegrating()
		{
			double	_Kc_;
			double	_Ti_;
			double	_Td_;

			// Compute integration time and dead time intermediates
			double	_integ = Math.Max(_integTime.TotalMinutes, 0);
			double	_dead = Math.Max(_deadTime.TotalMinutes, 1.0/60);

			switch (_modes)
			{
				case ActiveModes.P:
					_Kc_ = _integ/_dead;
					_Ti_ = 0;
					_Td_ = 0;
					break;
				case ActiveModes.PID:
					_Kc_ = 1.2*_integ/_dead;
					_Ti_ = 2.0*_dead;
					_Td_ = 0.5*_dead;
					break;
				default:
					_Kc_ = 0.9*_integ/_dead;
					_Ti_ = 3.33*_dead;
					_Td_ = 0;
					break;
			}

			// Set the controller tuning factors.
			SetTuning(_Kc_/_stabilityMargin, _Ti_*_stabilityMargin, _Td_);
		} // ZieglerNicholsIntegrating

		/// <summary>
		/// Computes Deadbeat tuning rule.
		/// </summary>
		private static void	Deadbeat()
		{
			double	_Kc_;
			double	_Ti_;
			double	_Td_;

			// Compute dead time intermediate
			double	_dead = Math.Max(_deadTime.TotalMinutes, 1.0/60);

			if (_modes == ActiveModes.P)
			{
				_Kc_ = (_Gain_ == 0) ? 0 : 0.5/_Gain_;
				_Ti_ = 0;
				_Td_ = 0;
			}
			else
			{
				_Kc_ = (_Gain_ == 0) ? 0 : 0.36/_Gain_;
				_Ti_ = _dead/3;
				_Td_ = 0;
			}

			// Set the controller tuning factors.
			SetTuning_Nor(_Kc_/_stabilityMargin, _Ti_, _Td_);
		} // Deadbeat

		/// <summary>
		/// Computes Lambda tuning rule.
		/// </summary>
		private static void	Lambda()
		{
			double	_Kc_;
			double	_Ti_;
			double	_Td_;

			// Compute dead time, lag and lambda intermediates
			double	_dead = Math.Max(_deadTime.TotalMinutes, 1.0/60);
			double	_lag = Math.Max(_lagTime.TotalMinutes, 1.0/60);
			// Lambda sets the closed-loop time constant, so the margin works through it and is not
			// applied again to the gain.
			double	_lambda = _lag*_stabilityMargin;

			_Kc_ = (_Gain_ == 0) ? 0 : 1/_Gain_*_lag/(_lambda + _dead);
			_Ti_ = _lag;
			_Td_ = (_modes == ActiveModes.PID) ? _dead/2 : 0;

			// Set the controller tuning factors.
			SetTuning(_Kc_, _Ti_, _Td_);
		} // Lambda

		/// <summary>
		/// Computes Lambda tuning rule for an integrating process.
		/// </summary>
		private static void	LambdaIntegrating()
		{
			double	_Kc_;
			double	_Ti_;
			double	_Td_;

			// Compute dead time, integration time and lambda intermediates
			double	_dead = Math.Max(_deadTime.TotalMinutes, 1.0/60);
			double	_integ = Math.Max(_integTime.TotalMinutes, 0);
			// Here lambda scales with dead time; e.g. dead 1 min, margin 2 gives a PI integral
			// time of 5 min and gain 5/9 of the integration time.
			double	_lambda = _dead*_stabilityMargin;

			if (_modes == ActiveModes.PID)
			{
				_Kc_ = _integ*(2*_lambda + _dead/2)/Math.Pow(_lambda + _dead/2, 2);
				_Ti_ = 2*_lambda + _dead/2;
				_Td_ = _dead/2;
			}
			else
			{
				_Kc_ = _integ*(2*_lambda + _dead)/Math.Pow(_lambda + _dead, 2);
				_Ti_ = 2*_lambda + _dead;
				_Td_ = 0;
			}

			// Set the controller tuning factors.
			SetTuning(_Kc_, _Ti_, _Td_);
		} // LambdaIntegrating

		/// <summary>
		/// Computes Cohen-Coon open-loop tuning rule.
		/// </summary>
		private static void	CohCoon()
		{
			double	_Kc_;
			double	_Ti_;
			double	_Td_;

			// Compute dead time and lag intermediates
			double	_dead = Math.Max(_deadTime.TotalMinutes, 1.0/60);
			double	_lag = Math.Max(_lagTime.TotalMinutes, 1.0/60);

			switch (_modes)
			{
				case ActiveModes.P:
					_Kc_ = (_Gain_ == 0) ? 0 : 1.03/_Gain_*(_lag/_dead + 0.34);
					_Ti_ = 0;
					_Td_ = 0;
					break;
				case ActiveModes.PID:
					_Kc_ = (_Gain_ == 0) ? 0 : 1.35/_Gain_*(_lag/_dead + 0.185);
					// Cohen-Coon integral and derivative times depend on the lag to dead-time
					// ratio, not only on dead time.
					_Ti_ = 2.5*_dead*(_lag + 0.185*_dead)/(_lag + 0.611*_dead);
					_Td_ = 0.37*_dead*_lag/(_lag + 0.185*_dead);
					break;
				default:
					_Kc_ = (_Gain_ == 0) ? 0 : 0.9/_Gain_*(_lag/_dead + 0.092);
					_Ti_ = 3.33*_dead*(_lag + 0.092*_dead)/(_lag + 2.22*_dead);
					_Td_ = 0;
					break;
			}

			// Set the controller tuning factors.
			SetTuning_Nor(_Kc_/_stabilityMargin, _Ti_, _Td_);
		} // CohCoon 

		private static readonly object _syncRoot = new Object();
		private static Process _proc;
		private static Controller _ctl;
		private static ActiveModes _modes;
		private static System.TimeSpan _deadTime; // Process dead time
		private static double _Gain_;
		private static System.TimeSpan _integTime; // Process integration time constant.
		private static System.TimeSpan _lagTime;   // Process lag time.
		private static double	_stabilityMargin;
	} // End class Tuner
} // End namepsace PelvaLix
