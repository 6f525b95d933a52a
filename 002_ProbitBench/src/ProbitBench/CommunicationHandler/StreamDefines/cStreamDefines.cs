using System;

namespace ProbitBench.CommunicationHandler.StreamDefines
{
	/// <summary>
	/// Stream ids and ring sizes for each id; sizes derive from basic_target_elements, which can be
	/// changed at runtime.
	/// </summary>
	internal static class cStreamDefines
	{
        /* initial stream size for stream id, can be divided by SYSTEM_EVENT */
        public const Int32 DEFAULT_ELEMENTS = 10000000;

        /* Handle of stream id for timestamps */
        public const Int32 TIMING = 0;

        /* Handle of stream id for bus elements like can or lin */
        public const Int32 DALI_FRAME = 1;

        // 2 not used in here

        /* Handle of stream id for sessions */
        public const Int32 SESSION = 3;

        public const Int32 TRIGGERED_EVENT = 4;

        public const Int32 SPECIAL_EVENT = 5;

        public const Int32 SEQUENCE = 6;

        /* gear information, like discovery, notes & commission data etc. */
        public const Int32 GEARS_DATA = 7;

        /* macro information, like Compiling, Load, Run etc. */
        public const Int32 MACRO_DATA = 8;

        /* time without a mode event */
        public const Int32 TIME_EVENT = 9;

        /* Falcon internal events, connects & so on */
        public const Int32 SYSTEM_EVENT = 10;

        /* stream ids of the device log content versions */
        public static class cVersionStreamContent
        {
            public const Int32 DaliEventStreamV2 = DALI_FRAME;
            public const Int32 SystemEventStreamV1 = SYSTEM_EVENT;
        }

        public static Int32 GetStreamSize(int stream_id)
        {
            if(stream_id == TIMING)
            {
                return basic_target_elements;
            }
            else if(stream_id == DALI_FRAME)
            {
                // SYSTEM_EVENT (10) is used as a divisor here. Example: 10000000 / 10 gives
                // 1000000 elements.
                return (basic_target_elements/SYSTEM_EVENT);
            }
            else if(stream_id == SESSION)
            {
                return (basic_target_elements/SYSTEM_EVENT);
            }
            else if(stream_id == TRIGGERED_EVENT)
            {
                return (basic_target_elements / SYSTEM_EVENT);
            }
            else if( stream_id == SPECIAL_EVENT )
            {
                // Special events get a hundredth. Example: 10000000 / 100 gives 100000.
                return (basic_target_elements / 100);
            }
            else
            {
                return (basic_target_elements / SYSTEM_EVENT);
            }
        }

        /// <summary>
        /// Mutable, so streams created after a change get sizes derived from the new value.
        /// </summary>
        public static Int32 basic_target_elements = DEFAULT_ELEMENTS;
    }
}
