/*
 * System states in implicit order 0 to 5, UNKNOWN first.
 */
namespace ProbitBench
{
    public enum eSystemState
    {
        UNKNOWN = 0,
        EULA_NOT_ACCEPTED,
        ONLY_SYSTEM_INITIALIZED,
        OFFLINE,
        ONLINE_INACTIVE,
        ONLINE_ACTIVE
    }
}
