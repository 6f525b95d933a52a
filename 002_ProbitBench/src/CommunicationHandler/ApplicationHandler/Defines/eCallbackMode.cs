/*
 * Public callback modes numbered 0 to 2, with NONE as the zero default.
 */
namespace CommunicationHandler.ApplicationHandler.Defines
{
    public enum eCallbackMode
    {
        NONE = 0,

        APP_ONLY = 1,
        ALL = 2
    }
}
