/*
 * Gives each stream kind an id and derives its buffer size from one shared base count. The timing
 * stream gets the whole base, the special event stream an eightieth, and every other id, known or
 * not, a tenth.
 */
namespace CommunicationHandler.Global.StreamDefines
{
    public static class cStreamDefines
    {
        public const int DEFAULT_ELEMENTS = 20000000;

        /// <summary>
        /// Static and writable, so changing it rescales every size GetStreamSize returns
        /// afterwards; sizes already returned are not affected.
        /// </summary>
        public static int basic_target_elements = DEFAULT_ELEMENTS;

        public const int TIMING = 0;
        public const int DALI_FRAME = 1;
        public const int DALI_FRAME_HIGH_TOLERANCE = 2;
        public const int SESSION = 3;
        public const int TRIGGERED_EVENT = 4;
        public const int SPECIAL_EVENT = 5;
        public const int SEQUENCE = 6;
        public const int GEARS_DATA = 7;

        /// <summary>
        /// With the default base of 20,000,000, TIMING gives 20,000,000 and SPECIAL_EVENT gives
        /// 250,000. DALI_FRAME, SESSION, SEQUENCE, GEARS_DATA or any unknown id gives 2,000,000.
        /// </summary>
        public static int GetStreamSize(int stream_id)
        {
            if (stream_id == TIMING)
            {
                return basic_target_elements;
            }
            if (stream_id == DALI_FRAME)
            {
                return basic_target_elements / 10;
            }
            if (stream_id == DALI_FRAME_HIGH_TOLERANCE)
            {
                return basic_target_elements / 10;
            }
            if (stream_id == SESSION)
            {
                return basic_target_elements / 10;
            }
            if (stream_id == TRIGGERED_EVENT)
            {
                return basic_target_elements / 10;
            }
            if (stream_id == SPECIAL_EVENT)
            {
                return basic_target_elements / 80;
            }
            return basic_target_elements/10;
        }
    }
}
