/*
 * Runs a PID loop in velocity form: each GetNextCO call filters the new process value and works
 * out this scan's change from the proportional, integral, derivative and feed-forward terms. That
 * change is added to the stored output. All internal signals are percentages of the PV or CO
 * range, so the ranges must be set before Reset or GetNextCO scale anything. Reset seeds the
 * filters and the one- and two-scan history fields, and GetNextCO shifts that history at the end
 * of every scan. With a slave loop attached, this loop takes the slave's set point as its output
 * while the slave is not in cascade, and otherwise writes its output into the slave's set point.
 */
using System;

using System.Windows.Forms;
using System.Diagnostics;
using VelvoniaUtilities;

namespace PelvaLix
{
    /********************************************************************************
     *                                  Controller
     ********************************************************************************/
    /// <summary>
    /// This class encapsulates PID control law (in several algorithmic variations)
    /// together with an instance of a face plate.
    /// </summary>
    public partial class Controller
    {

        /****************************************************************************
         *                         class constructors
         ****************************************************************************/
        public Controller(string name, double pvMin, double pvMax,
                          double spInit, double coInit)
        {
            _name = name;
            // SetPvRange throws on equal or reversed limits, so a range that would make the span
            // zero or negative stops construction.
            SetPvRange(pvMin, pvMax);

            _sp_filter = new LeadLagR(0.0, TimeSpan.Zero, TimeSpan.FromSeconds(1.0));
            _pv_filter = new Filter(TimeSpan.Zero, TimeSpan.FromSeconds(1.0));
            _stopwatch = new Stopwatch();

            // Passing spInit as both PV and SP makes the starting error zero, so the first scan
            // sees no proportional step.
            Reset(spInit, spInit, coInit);
        }

        /// <summary>
        /// The ranges stay at their 0 to 100 defaults and Reset is not called, so every signal and
        /// history value stays zero until Reset runs.
        /// </summary>
        public Controller()
        {
            _sp_filter = new LeadLagR(0.0, TimeSpan.Zero, TimeSpan.FromSeconds(1.0));
            _pv_filter = new Filter(TimeSpan.Zero, TimeSpan.FromSeconds(1.0));
            _stopwatch = new Stopwatch();
        }

        public void Reset(double pv, double sp, double co)
        {
            Reset(pv, sp, co, 0);
        }

        public void Reset(double initPV, double initSP, double initCO, double initFF)
        {
            _putPv = mapVal(initPV);
            _pv_filter.Initialize( _putPv );

            _putSp = mapVal(initSP);
            _sp_filter.Initialize( _putSp );

            _putCoInternal = mapValCO(initCO);
            _putCoOut = _putCoInternal;

            _putFFo = initFF;

            // The current and previous errors get the same value, so dP and the second-difference
            // derivative are both zero on the next scan if nothing moves. Example: direct action,
            // SP 60 percent and PV 40 percent gives 20 in all three fields.
            double dif =  _actionSign == CtlDir.Direct  ?
                          _putSp - _putPv : _putPv - _putSp;
            _iPutLast = dif;
            _iPutLagLast = dif;
            _iPutLagPrev = dif;

            // Seeds the signed-PV history the same way for the modes whose proportional or
            // derivative term acts on PV.
            double minusPv = _actionSign == CtlDir.Direct  ? -_putPv : _putPv;
            _dPutPvlast = minusPv;
            _dPutLaglast = minusPv;
            _dPutLagPrev = minusPv;

            if (_faceplate != null)
            {
                _faceplate.UpdatePV(PV);
                _faceplate.UpdateSP(SP);
                _faceplate.UpdateCO(CO);
            }
        }

        /// <summary>
        /// for cascade operation of slave loops
        /// </summary>
        public double MasterInitValue { get { return _putSp; } }

        public double GetNextCO(double newPV)
        {
            return GetNextCO(newPV, 0.0);
        }

        public double GetNextCO(double newPV, double ffwd)
        {
            // Times only this call; the elapsed time is stored in _executionTime just before
            // returning.
            _stopwatch.Reset();
            _stopwatch.Start();

            // The reading is scaled to percent before filtering, so _putPv always holds the
            // filtered percent value.
            _putPv = _pv_filter.GetNextOutput( mapVal(newPV) );

            // The derivative filter time constant is the fraction _Mdt of Td; the default 0.1
            // matches a derivative gain of 10.
            double tauD = _Mdt * _Td;

            // Tracking applies only in Manual. Re-initializing the SP filter at the PV keeps it
            // from ramping from an old value when the loop leaves Manual.
            if (IsTracking)
            {
                // set point tracks the process variable
                _putSp = _putPv;
                _putSpInternal = _putPv;
                _sp_filter.Initialize(_putPv);
            }
            else
            {
                // filter set point module
                _putSpInternal = _sp_filter.GetNextOutput(_putSp);
            }

            /*****************************************
             *          error action
             *****************************************/

            _iPut =
                _actionSign == CtlDir.Direct ? _putSpInternal - _putPv : _putPv - _putSpInternal;

            _dPutPv =
                _actionSign == CtlDir.Direct ? -_putPv : _putPv;

            // First-order lag with factor 1 - exp(-Tscan/tauD). When Td is zero, tauD is zero, the
            // exponent is negative infinity and the lag passes the error straight through.
            _iPutLag =
                _iPutLagLast + (_iPut - _iPutLagLast) *
                    (1 - Math.Exp(-_Tscan / tauD));

            _dPutLag =
                _dPutLaglast + (_dPutPv - _dPutLaglast) *
                    (1 - Math.Exp(-_Tscan / tauD));

            // The interactive form raises the proportional gain by 1 + Td/Ti; for example, Kc 0.5,
            // Td 1 and Ti 4 give 0.625.
            double putKcH = _algorithm == Algorithm.Interactive ?
                            _Kc * (1 + _Td / _Ti) : _Kc;

            // The parallel form treats Kc as proportional only; the other forms multiply it into
            // the integral and derivative gains. When Ti is stored as Double.MaxValue, the
            // integral gain is practically zero.
            double putKcI = _algorithm == Algorithm.Parallel ?
                            _Tscan / _Ti : _Kc * (_Tscan / _Ti);

            double putKcD = _algorithm == Algorithm.Parallel ?
                            _Td / _Tscan : _Kc * (_Td / _Tscan);

            double dP;
            // In I_PD mode the proportional term follows the PV change only, so a set point step
            // does not kick the output.
            if (_spAction == SPAction.I_PD)
                dP = putKcH * (_dPutPv - _dPutPvlast);
            else
                dP = putKcH * (_iPut - _iPutLast);

            /*****************************************
             *          integral action
             *****************************************/

            double dI = putKcI * _iPut;

            double deriv;
            // The derivative uses a second difference because the output is incremental; PID mode
            // differentiates the lagged error, and the other modes differentiate the lagged signed
            // PV.
            if (_spAction == SPAction.PID)
                deriv = putKcD * (_iPutLag - 2 * _iPutLagLast + _iPutLagPrev);
            else
                deriv = putKcD * (_dPutLag - 2 * _dPutLaglast + _dPutLagPrev);

            // Only the change in feed-forward since the last scan is added, so a constant ffwd
            // contributes nothing after its first scan.
            double dFF = ffwd - _putFFo;

            /*****************************************
             *      anti-windup and new output
             *****************************************/

            if (linValCO(_putCoInternal) > _COmax)
            {
                // Past a limit, only integral steps that push further out are dropped;
                // proportional and derivative terms still act.
                if (dI > 0.0)
                    dI = 0.0;
            }
            else if (linValCO(_putCoInternal) < _COmin)
            {
                if (dI < 0.0)
                    dI = 0.0;
            }

            // While the slave is not in cascade, the output copies the slave's stored set point,
            // so switching the slave to cascade starts from its own value.
            if (IsInitializing)
            {
                /*****************************************
                 *          initialize
                 *****************************************/

                _putCoInternal = _slaveLoop.MasterInitValue;
            }
            else if (_mode != Mode.Manual)
            {
                // In Manual the internal output is left alone, but the history below still shifts
                // every scan.
                _putCoInternal = _putCoInternal + (dFF + (dP + dI + deriv));
            }

            // Only _putCoOut is clamped to 0 to 100 percent; _putCoInternal keeps the unclamped
            // sum.
            if (_putCoInternal > mapValCO(_COmax))
                _putCoOut = mapValCO(_COmax);
            else if (_putCoInternal < mapValCO(_COmin))
                _putCoOut = mapValCO(_COmin);
            else
                _putCoOut = _putCoInternal;

            // MasterOutputSink stores this percent value directly as the slave's set point without
            // rescaling.
            if (_slaveLoop != null && _slaveLoop.Mode == Mode.Cascade)
                _slaveLoop.MasterOutputSink = _putCoOut;

            if (_faceplate != null)
            {
                _faceplate.UpdatePV(PV);

                // In Manual the CO shown is left as the operator set it, unless initializing; SP
                // is refreshed only in Cascade, where it comes from the master.
                if (_mode != Mode.Manual || IsInitializing)
                    _faceplate.UpdateCO(CO);

                if (_mode == Mode.Cascade)
                    _faceplate.UpdateSP(SP);

                _faceplate.UpdateMode(_mode);
            }

            // Prev must be updated before Last, or both would end up with the current value.
            _iPutLagPrev = _iPutLagLast;
            _iPutLagLast = _iPutLag;
            _iPutLast = _iPut;

            _dPutLagPrev = _dPutLaglast;
            _dPutLaglast = _dPutLag;
            _dPutPvlast = _dPutPv;

            _putFFo = ffwd;
            _stopwatch.Stop();
            _executionTime = _stopwatch.Elapsed;
            return CO;
        }
    }
}
