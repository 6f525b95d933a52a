using System;

namespace ProbitConstants.DALI.Timings
{
    /// <summary>
    /// Bus timings in us (IEC 62386-101; edition 1 as IEC 60929): 1200 bit/s, half bit Te = 416.67 us.
    /// </summary>
    public static class cDALITimings
    {
        public const double TE = 1000000.0 / 2400.0;
        /// <summary>Edition 2 forward frame settling time (priority 1 minimum).</summary>
        public const double ED2_SETTLING_TIME = 13500.0;
        /// <summary>Edition 2: a backward frame is accepted up to 12.4 ms after the forward frame.</summary>
        public const double ED2_BACKWARD_FRAME_MAX = 12400.0;
        /// <summary>Edition 2 stop condition of a transmitter.</summary>
        public const double ED2_STOP_CONDITION = 2450.0;

        /// <summary>Duration of at least limit less the tolerance factor, e.g. 500000 with 0.2 passes from 400000.</summary>
        public static bool CheckDurationEqualOrMore(ulong duration, double limit, double negative_variation)
        {
            return duration >= limit * (1.0 - negative_variation);
        }

        /// <summary>Duration of at most limit plus the tolerance factor.</summary>
        public static bool CheckDurationEqualOrLess(ulong duration, double limit, double positive_variation)
        {
            return duration <= limit * (1.0 + positive_variation);
        }

        /// <summary>
        /// Idle from the last edge of a frame to the end of its stop condition: edition 1 two stop
        /// bits (4 Te), edition 2 the stop condition of 2450 us; one Te more when the last bit is 1
        /// (its last edge is in the middle of the bit).
        /// </summary>
        public static double GetStopBitIdle(int last_bit, double te, bool edition2)
        {
            return ((last_bit & 1) == 1 ? te : 0.0) + (edition2 ? ED2_STOP_CONDITION : 4.0 * te);
        }

        /// <summary>As GetStopBitIdle for a last bit of 1 (the longer case), with the high half bit te.</summary>
        public static double GetStopBitIdle(ushort te_high, bool edition2)
        {
            return GetStopBitIdle(1, te_high, edition2);
        }

        public static double GetStopbitIdle(int last_bit, double te, bool edition2)
        {
            return GetStopBitIdle(last_bit, te, edition2);
        }

        /// <summary>Edition 1 stop bit idle after the last edge of the frame (its lowest bit is the last bit).</summary>
        public static double GetStopbitIdle(uint frame)
        {
            return GetStopBitIdle((int)(frame & 1), TE, false);
        }

        public static double GetStopbitIdle(int frame)
        {
            return GetStopbitIdle((uint)frame);
        }

        /// <summary>Forward frame after a frame: edition 1 at least 22 Te, edition 2 at least 13.5 ms.</summary>
        public static bool IsMinIdleTime(long idle, bool edition2)
        {
            return idle >= (edition2 ? ED2_SETTLING_TIME : MinForwardFrameIdleTime());
        }

        /// <summary>Edition 1 backward frame window: 7 Te to 22 Te after the forward frame.</summary>
        public static bool IsInBackwardTime(long idle)
        {
            return idle >= 7.0 * TE && idle <= 22.0 * TE;
        }

        /// <summary>Edition 1: 22 Te before a forward frame.</summary>
        public static double MinForwardFrameIdleTime()
        {
            return 22.0 * TE;
        }

        /// <summary>Longest wait for a backward frame (edition 2 receiver window, covers edition 1's 22 Te).</summary>
        public static double MaxTimeoutForwardFrameIdleTime()
        {
            return ED2_BACKWARD_FRAME_MAX;
        }

        /// <summary>
        /// Minimum time between a forward frame and a following frame; frame_info bit 15 set means an
        /// edition 2 bus (13.5 ms), else edition 1 (22 Te).
        /// </summary>
        public static double DefaultOptimizedMinimumTimeBetweenForwardBackwardOrFFollowingFF(int frame_info)
        {
            return ((frame_info & 0x8000) != 0) ? ED2_SETTLING_TIME : MinForwardFrameIdleTime();
        }

        /// <summary>A 16 bit forward frame: start bit, 16 bits and two stop bits (38 Te).</summary>
        public static double CommandTransmissionDelay16BitFrame()
        {
            return (1 + 16) * 2.0 * TE + 4.0 * TE;
        }

        /// <summary>Edition 1 gap between two forward frames (22 Te).</summary>
        public static double FFGapTime()
        {
            return 22.0 * TE;
        }
    }
}
