namespace PelvaLix
{
    /// <summary>
    /// The first member is the default for an unset field. XmlSerializer writes members by name, so
    /// renaming any member breaks saved settings.
    /// </summary>
    public enum Algorithm { Noninteractive, Interactive, Parallel }
        /// <summary>
        /// Mode of operation for the loop. Manual means the operator directly controls the 
        /// control signal (CO) for the loop, or VPO - valve position output.  Automatic
        /// implies closed loop control, and the operator may only change the SP.
        /// Cascade loops change the SP with a secondary loop output.
        /// </summary>
    public enum Mode   { Manual, Automatic, Cascade }
    /// <summary>
    /// Reverse is the zero value and so the default direction.
    /// </summary>
    public enum CtlDir { Reverse, Direct }
    /// <summary>
    /// None is the zero value, so a field left uninitialized means no disturbance; keep it first.
    /// </summary>
    public enum DisturbanceType { None, StepUp, StepDown, RandomWalk }
    public enum DUnits { Minutes, Seconds}
    /// <summary>
    /// Reordering members changes their numeric values wherever they are cast or stored as
    /// integers.
    /// </summary>
    public enum IUnits { Minutes, Seconds, RepPerMin, RepPerSec }
    public enum PUnits { Gain, PB }
    public enum SPAction { PID, PI_D, I_PD }
    public enum ActiveModes { P, PI, PID}
    public enum ScanUnits  { Minutes, Seconds }  // Time units for scan rates
    public enum ProcessType { Conveyor, Flow, DrumLevel, TankLevel, Temperature, UserDefined, NullProcess}
    public enum TuningRule  {ZieglerNichols, CohenCoon, Lambda, DeadTime, SurgeTank }
    public enum FlowCharacteristic {Linear, EqualPercentage, QuickOpening}
}
