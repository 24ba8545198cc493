/*
 * Holds the Controller's settings and its engineering-unit views of the percent values that the
 * algorithm stores. The range setters reject equal or reversed limits. Four private helpers map
 * between units and percent using PVspan and COspan, and PV, SP, CO and their internal variants go
 * through them. Tuning setters ignore values outside their accepted range instead of throwing,
 * while a negative Kc is turned into a direction change. SlaveLoop, MasterOutputSink and
 * IsInitializing let one controller drive another's set point in cascade.
 */
using System;


namespace PelvaLix
{
    public partial class Controller
    {
        /************************************************************
         *                           name
         ************************************************************/
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /************************************************************
         *                        graphical user interface
         ************************************************************/
        public FacePlate FacePlate
        {
            get { return _faceplate; }
            set
            {
                _faceplate = value;
                // The check skips the assignment when the face plate already points back at this
                // controller.
                if (_faceplate != null && _faceplate.Controller != this)
                    _faceplate.Controller = this;
            }
        }

        /************************************************************
         *                     scaling limits
         ************************************************************/
        public double PVmin { get { return _PVmin; } }
        public double PVmax { get { return _PVmax; } }
        public double COmax { get { return _COmax; } }
        public double COmin { get { return _COmin; } }

        /// <summary>
        /// Stored percent values are not rescaled, so a range change alters the engineering
        /// reading. A CO stored at 50 percent reads 50 in 0 to 100 and 100 after the range becomes
        /// 0 to 200.
        /// </summary>
        public void SetCoRange(double coMin, double coMax)
        {
            if (coMin == coMax)
                throw new Exception(ControlLoopResources.COlimitsEqual);

            if (coMin > coMax)
                throw new Exception(ControlLoopResources.COlimitsSwapped);

            _COmin = coMin;
            _COmax = coMax;
        }

        public void SetPvRange(double pvMin, double pvMax)
        {
            if (pvMin == pvMax)
                throw new Exception(ControlLoopResources.PVlimitsEqual);

            if (pvMin > pvMax)
                throw new Exception(ControlLoopResources.PVlimitsSwapped);

            _PVmin = pvMin;
            _PVmax = pvMax;
        }

        private double mapVal(double val)
        {
            // Example: with PVmin 0 and PVmax 200, a value of 50 maps to 25 percent.
            return (val - _PVmin) / PVspan * 100.0;
        }

        private double mapValCO(double val)
        {
            return (val - _COmin) / COspan * 100.0;
        }

        private double linVal(double val)
        {
            // Inverse of mapVal: 25 percent on a 0 to 200 range gives back 50.
            return val / 100.0 * PVspan + _PVmin;
        }

        private double linValCO(double val)
        {
            return val / 100.0 * COspan + _COmin;
        }

        public double PVspan
        {
            get
            {
                return _PVmax - _PVmin;
            }
        }

        public double COspan
        {
            get
            {
                return _COmax - _COmin;
            }
        }

        /***************************************************************
         *                         PID algorithm: 
         *             direct or reverse, Kc, Ti, Td, Tscan
         ***************************************************************/

        public Algorithm Algorithm
        {
            set
            {
                _algorithm = value;
            }

            get
            {
                return _algorithm;
            }
        }

        public SPAction SetPointAction
        {
            set
            {
                _spAction = value;
            }

            get
            {
                return _spAction;
            }
        }


        /// <summary>
        /// Enables set point tracking by the control loop.
        /// Set this to true only if you are sure the SP output
        /// of the connected algorithm will not be reset
        /// at the next scan.
        /// </summary>
        public bool SetPointTracking
        {
            set
            {
                _SPtracking = value;
            }

            get
            {
                return _SPtracking;
            }
        }

        public bool IsTracking
        {
            get
            {
                // SetPointTracking has no effect outside Manual.
                return (Mode == Mode.Manual)
                    ? _SPtracking : false;
            }
        }

        public bool IsInitializing
        {
            get
            {
                // True only while a slave exists and is not in Cascade; GetNextCO then copies the
                // slave's set point into the output.
                if (_slaveLoop != null)
                    return _slaveLoop.Mode != Mode.Cascade;
                else
                    return false;
            }
        }

        public double MasterOutputSink
        {
            // Takes the master's percent output as this loop's raw percent set point, bypassing
            // mapVal.
            set { _putSp = value; }
        }

        /// <summary>
        /// control action direction; setting it reinitializes the loop
        /// </summary>
        public CtlDir CtlDir
        {
            set 
            {
                _actionSign = value;
                // Reset runs with the current readings so the history is reseeded with the new
                // sign, avoiding a jump in dP or the derivative on the next scan.
                Reset(PV, SP, CO);
            }
            get { return _actionSign; }
        }
        

        /// <summary>
        /// proportional gain (Kc)
        /// </summary>
        public double Kc
        {
            set
            {
                // A negative gain selects direct action and stores its magnitude; no Reset follows
                // here, and a positive value leaves the direction unchanged.
                if (value < 0.0)
                {
                    _actionSign = CtlDir.Direct;
                }
                _Kc = Math.Abs(value);
            }
            get
            {
                return _Kc;
            }
        }

        public double Ti
        {
            set
            {
                // Zero is stored as Double.MaxValue so Tscan/Ti is practically zero and integral
                // action is off; the getter reports that as 0, and negative values are ignored.
                if (value == 0.0)
                {
                    _Ti = Double.MaxValue;
                }
                else if (value > 0.0)
                {
                    _Ti = value;
                }
            }

            get
            {
                if (_Ti == double.MaxValue)
                {
                    return 0.0;
                }
                else
                {
                    return _Ti;
                }
            }
        }

        public double Td
        {
            set
            {
                if (value < 0.0)
                {
                    return;
                }
                else
                {
                    _Td = value;
                }
            }

            get
            {
                return _Td;
            }
        }

        public double DerivativeGain
        {
            set
            {
                if (value > 0.0)
                {
                    // Stores the reciprocal, so a gain of 10 gives _Mdt 0.1 and a derivative
                    // filter time of Td/10; zero or negative gains are ignored.
                    _Mdt = 1 / value;
                }
            }
            get
            {
                return 1 / _Mdt;
            }
        }

        public double Tscan
        {
            set
            {
                // Tscan is in minutes, as the FromMinutes conversion shows; the default 1/60 is
                // one second. Both filters get the same scan time.
                if (value > 0)
                {
                    _Tscan = value;
                    _sp_filter.Tscan = TimeSpan.FromMinutes(value);
                    _pv_filter.Tscan = TimeSpan.FromMinutes(value);
                }
            }
            get
            {
                return _Tscan;
            }
        }

        public double Tspf
        {
            set
            {
                // Filter time in minutes; a negative value is ignored and skips the face plate
                // refresh.
                if (value >= 0.0)
                {
                    _sp_filter.Tf = TimeSpan.FromMinutes(value);
                }
                else
                    return;
                if (_faceplate == null)
                    return;

                _faceplate.UpdateSpFilterText();
            }
            get
            {
                return _sp_filter.Tf.TotalMinutes;
            }
        }

        public double Tf
        {
            set
            {
                if (value >= 0.0)
                {
                    // Same handling as Tspf, applied to the PV filter.
                    _pv_filter.Tf = TimeSpan.FromMinutes(value);
                }
                else
                    return;

                if (_faceplate == null)
                    return;

                _faceplate.UpdatePvFilterText();
            }

            get
            {
                return _pv_filter.Tf.TotalMinutes;
            }
        }

        /******************************************************************************
         *                              other properties
         ******************************************************************************/

        /// <summary>
        /// control loop execution mode
        /// </summary>
        public Mode Mode
        {
            set
            {
                // Setting the current mode again returns early and changes nothing.
                if (_mode == value)
                    return;

                _mode = value;
            }

            get
            {
                return _mode;
            }
        }


        /// <summary>
        /// current process variable
        /// </summary>
        public double PV
        {
            set
            {
                // Writes the unfiltered percent value; the next GetNextCO replaces it with the
                // filtered reading.
                _putPv = mapVal(value);
            }

            get
            {
                return linVal(_putPv);
            }
        }

        /// <summary>
        /// set point requested by the operator
        /// </summary>
        public double SP
        {
            set
            {
                _putSp = mapVal(value);
            }

            get
            {
                return linVal(_putSp);
            }
        }


        /// <summary>
        /// set point to be used by the internal execution logic
        /// </summary>
        public double InternalSP
        {
            get
            {
                return linVal(_putSpInternal);
            }
        }

        /// <summary>
        /// control loop output sent to the CO apparatus
        /// </summary>
        public double CO
        {
            set
            {
                // Writes are accepted only in Manual and within the CO limits; anything else is
                // silently ignored.
                if (_mode != Mode.Manual)
                    return;
                if (value >= _COmin)
                {
                    if (value <= _COmax)
                    {
                        // Both fields are set so that a switch out of Manual continues the
                        // velocity sum from the operator's value.
                        _putCoOut = mapValCO(value);
                        _putCoInternal = mapValCO(value);
                    }
                }
            }

            get
            {
                // Reports the clamped output, while InternalCO reports the unclamped sum.
                return linValCO(_putCoOut);
            }
        }

        /// <summary>
        /// final control element output according to the 
        /// control algorithm being used.
        /// </summary>
        public double InternalCO
        {
            get
            {
                return linValCO(_putCoInternal);
            }
        }

        /// <summary>
        /// one control loop can be set to work in cascade with another
        /// on this property being set we can access the most internal loop
        /// </summary>
        public Controller SlaveLoop
        {
            set
            {
                _slaveLoop = value;
            }
            get
            {
                return _slaveLoop;
            }
        }

        public Controller MasterLoop
        {
            set
            {
                _masterLoop = value;
            }
            get
            {
                return _masterLoop;
            }
        }

        public TimeSpan ExecutionTime
        {
            set
            {
                // GetNextCO overwrites this value at the end of every scan.
                _executionTime = value;
            }
            get
            {
                return _executionTime;
            }
        }
    }
}
