/*
 * Chooses when a registered callback runs: never, only for matching application ids, or always.
 */
namespace ProbitBench.CommunicationHandler.ApplicationHandler.Defines
{
    internal enum eCallbackMode
    {
        NONE = 0,
        APP_ONLY,
        ALL
    }
}
