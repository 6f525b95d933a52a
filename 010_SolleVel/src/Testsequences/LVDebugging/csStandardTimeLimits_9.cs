namespace SolleVel.Testsequences.LVDebugging
{
    /// <summary>
    /// Time units in milliseconds, the unit of the preamble's timing parameters.
    /// </summary>
    static class csStandardTimeLimits_9
    {
        public const double _1ms = 1.0;
    }
}
