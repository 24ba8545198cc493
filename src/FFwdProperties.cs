namespace PelvaLix
{
    /// <summary>
    /// State kept by the valve's final control element models.
    /// </summary>
    internal static class FFwdProperties
    {
        /// <summary>
        /// Dead band state: the band width and the output it holds.
        /// </summary>
        internal struct BacklashState
        {
            internal double PercentBacklash;
            internal double CarryMemory;
        }
    }
}
