/*
 * Caption button visual states and button kinds, each numbered from zero.
 */
namespace PelvoLia.Form
{
    public enum CaptionButtonState
    {
        Normal = 0,
        Pressed = 1,
        Over = 2
    }

    public enum CaptionType
    {
        Minimize = 0,
        Maximize = 1,
        Restore = 2,
        Help = 3,
        Close = 4
    }
}
