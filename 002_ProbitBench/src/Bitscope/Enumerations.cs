/*
 * Holds the enums behind the Bitscope segment structs; each internal enum starts at UNKNOWN = 0,
 * so a fresh struct field reads as UNKNOWN until it is set.
 */
namespace Bitscope
{
    internal enum eFrame
    {
        UNKNOWN = 0,

        BF = 1,
        FF = 2,
        FE = 3,
        COM = 4
    }

    public enum eHighlight
    {
        NONE = 0,

        LEVEL = 1,
        SESSION = 2,
        FRAME = 3
    }

    internal enum eLevel
    {
        UNKNOWN = 0,

        OVERFLOW = 1,
        LOW = 2,
        HIGH = 3,
        HIGH_AND_LOW = 4
    }

    internal enum eSession
    {
        UNKNOWN = 0,

        SYSTEM = 1,
        APPLICATION = 2,
        SYSTEM_AND_APPLICATION = 3
    }
}
