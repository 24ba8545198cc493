/*
 * Holds the fixed texts the controller uses: the default name a parameterless controller gets and
 * the messages thrown for equal or swapped PV and CO limits.
 */
namespace PelvaLix
{
    /// <summary>
    /// Texts used by the controller.
    /// </summary>
    public static class ControlLoopResources
    {
        public const string Controller_Controller = "Controller";
        public const string PVlimitsEqual = "The PV minimum and maximum must differ.";
        public const string PVlimitsSwapped = "The PV minimum must be below the PV maximum.";
        public const string COlimitsEqual = "The CO minimum and maximum must differ.";
        public const string COlimitsSwapped = "The CO minimum must be below the CO maximum.";
    }
}
