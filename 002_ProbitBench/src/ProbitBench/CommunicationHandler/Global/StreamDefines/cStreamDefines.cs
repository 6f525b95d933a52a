/*
 * Numbers the time streams and gives each an element capacity, scaled from the shared
 * basic_target_elements.
 */
namespace ProbitBench.CommunicationHandler.Global.StreamDefines
{
    internal static class cStreamDefines
    {
        public const int DEFAULT_ELEMENTS = 10000000;
        /// <summary>
        /// Mutable at run time; every GetStreamSize result is derived from it, so changing it
        /// rescales all streams at once.
        /// </summary>
        public static int basic_target_elements = DEFAULT_ELEMENTS;

        public const int TIMING = 0x00;

        public const int DALI_FRAME = 0x01;
        public const int DALI_FRAME_HIGH_TOLERANCE = 0x02;

        public const int SESSION = 0x03;
        public const int TRIGGERED_EVENT = 0x04;

        public const int SPECIAL_EVENT = 0x05;

        public const int SEQUENCE = 0x6;

        public const int GEARS_DATA = 0x7;
        public const int MACRO_DATA = 0x8;

        public const int TIME_EVENT = 0x9;

        /// <summary>
        /// With the default 10,000,000: TIMING gets 10,000,000, SPECIAL_EVENT 100,000, and every
        /// other id, listed or not, 1,000,000. Integer division truncates, so a base below 100
        /// gives SPECIAL_EVENT 0.
        /// </summary>
        public static int GetStreamSize(int stream_id)
        {
            if (stream_id == TIMING) return (basic_target_elements);

            if (stream_id == DALI_FRAME) return (basic_target_elements / 10);
            if (stream_id == DALI_FRAME_HIGH_TOLERANCE) return (basic_target_elements / 10);

            if (stream_id == SESSION) return (basic_target_elements / 10);
            if (stream_id == TRIGGERED_EVENT) return (basic_target_elements / 10);

            if (stream_id == SPECIAL_EVENT) return (basic_target_elements / 100);

            return basic_target_elements / 10;
        }
    }

    // ##############################################################################
    // ##############################################################################
    // ##############################################################################
}
