/*
 * Byte constants for application ids; apart from CONTROL = 1 they are multiples of 16.
 */
namespace ProbitBench
{
    public static class cApplicationID
    {
        public const byte SYSTEM = 0;
        public const byte CONTROL = 1;
        public const byte SNIFFER = 16;
        public const byte MEDIATOR = 32;
        public const byte SEQUENCES = 48;
        public const byte MANUAL_CONTROL = 64;
    }
}
