using System;

using System.Diagnostics;
using VelvoniaUtilities;

namespace PelvaLix
{
    /// <summary>
    /// Implements PID control law (in several variations)
    /// together with a face plate.
    /// PID control
    /// </summary>
    public partial class Controller
    {
        /// <summary>
        /// control loop execution mode
        /// </summary>
        private Mode _mode = Mode.Manual;

        private bool _SPtracking = false;

        private Controller _masterLoop = null;

        /// <summary>
        /// A loop can be fed by other loop forming a cascade.
        /// </summary>
        private Controller _slaveLoop = null;

        /// <summary>
        /// Graphical user interface associated to the controller.
        /// </summary>
        private FacePlate _faceplate = null;

        private Stopwatch _stopwatch;

        //************************************************************************
        //                    PID parameters and algorithm properties 
        //************************************************************************

        private double _Kc = 0.5;
        /// <summary>
        /// Time parameters are in minutes; the default scan of 1/60 is one second.
        /// </summary>
        private double _Ti = 1.0;
        private double _Td;
        private double _Tscan = 1.0 / 60.0;
        /// <summary>
        /// Derivative filter ratio, the reciprocal of DerivativeGain; 0.1 corresponds to a gain of
        /// 10.
        /// </summary>
        private double _Mdt = 0.1;

        /// <summary>
        /// Only the max fields have initializers, so the min fields default to 0 and the ranges
        /// start at 0 to 100.
        /// </summary>
        private double _PVmin, _PVmax = 100.0;
        private double _COmin, _COmax = 100.0;

        private CtlDir _actionSign = CtlDir.Direct;
        private Algorithm _algorithm;
        private SPAction _spAction;


        //***********************************************************************
        //                                filters
        //***********************************************************************
        LeadLagR _sp_filter;        // filter for set point
        Filter _pv_filter;          // filter for process variable

        /// <summary>
        /// local process variable
        /// used in pos processing and algotihm execution
        /// </summary>
        private double _putPv = 0.0;

        /// <summary>
        /// local set point before filters
        /// </summary>
        private double _putSp = 0.0;

        /// <summary>
        /// local set point after filtering
        /// used in algorithm execution code
        /// </summary>
        private double _putSpInternal = 0.0;

        /// <summary>
        /// control output sent out, limited to the CO range
        /// </summary>
        private double _putCoOut = 0.0;

        /// <summary>
        /// present local control variable to be used by the algorithm
        /// </summary>
        private double _putCoInternal = 0.0;

        /// <summary>
        /// control error: present and previous
        /// </summary>
        private double _iPut = 0.0;
        private double _iPutLast = 0.0;

        /// <summary>
        /// filtered control error: present, previous and the one before
        /// </summary>
        private double _iPutLag = 0.0;
        private double _iPutLagLast = 0.0;
        private double _iPutLagPrev = 0.0;

        /// <summary>
        /// previous feed forward value
        /// </summary>
        private double _putFFo = 0.0;

        /// <summary>
        /// signed process variable: present and previous
        /// </summary>
        private double _dPutPv = 0.0;
        private double _dPutPvlast = 0.0;

        /// <summary>
        /// filtered signed process variable: present, previous and the one before
        /// </summary>
        private double _dPutLag = 0;
        private double _dPutLaglast = 0.0;
        private double _dPutLagPrev = 0.0;


        private string _name = ControlLoopResources.Controller_Controller;

        private TimeSpan _executionTime = TimeSpan.Zero;
    }
}
