using System;

namespace ProbitConstants.DALI.Timings2
{
    /// <summary>
    /// Bus timings in us of IEC 62386-101 edition 2 (TRA transmitter, REC receiver, MULTITRA
    /// multi-master transmitter) and of edition 1 (Te = 416.67 us).
    /// </summary>
    public static class cDALITimings2
    {
        public const double TE = 1000000.0 / 2400.0;

        public const double FIRST_HALFBIT_ED1_TRA_DURATION__MIN = 0.9 * TE;
        public const double FIRST_HALFBIT_ED1_REC_DURATION__MIN = 0.8 * TE;
        public const double FIRST_HALFBIT_ED2_TRA_DURATION__MIN = 366.7;
        public const double FIRST_HALFBIT_ED2_MULTITRA_DURATION__MIN = 400.0;
        public const double DOUBLE_HALFBIT_ED2_DURATION__MIN = 666.7;
        public const double DOUBLE_HALFBIT_ED2_TRA_DURATION__MAX = 933.3;
        public const double DOUBLE_HALFBIT_ED2_MULTITRA_DURATION__MAX = 866.7;
        public const double LAST_HALFBITG_ED2_REC_DURATION__MIN = 333.3;
        public const double LAST_HALFBITG_ED2_REC_DURATION__MAX = 500.0;
        /// <summary>Between a double half bit (1000 us) and a stop condition (2400 us) a receiver may take either.</summary>
        public const double LAST_HALFBITG_ED2_GREY_AREA_C__MIN = 1000.0;
        public const double LAST_HALFBITG_ED2_GREY_AREA_C__MAX = 2400.0;
        /// <summary>Longest edition 1 bit (1200 bit/s less 10 %).</summary>
        public const double BITRATE_ED1_TRA_MAX = 2.0 * TE * 1.1;
        public const double STOP_CONDITION_ED1_TRA_DURATION__MIN = 4.0 * TE;
        public const double STOP_CONDITION_ED2_TRA_DURATION__MIN = 2450.0;
        /// <summary>A receiver takes an idle bus of 2400 us as a stop condition.</summary>
        public const double IDLE_DURATION__MIN = 2400.0;
        public const double BUS_OCCUPIED_LIMIT_IN_US = 2400.0;
        /// <summary>Edition 2 transmitter window for a backward frame after the forward frame.</summary>
        public const double BF_IDLE_TIME_AFTER_NF_MIN_IN_US = 5500.0;
        public const double BF_IDLE_TIME_AFTER_NF_MAX_IN_US = 10500.0;
        public const double MIN_FORWARD_FRAME_IDLE_TIME_IN_US = 13500.0;
        /// <summary>Bus power interruptions of up to 40 ms are ignored.</summary>
        public const double NON_REC_PERIOD_DURATION__MIN = 40000.0;
        /// <summary>More than 500 ms low: system failure or bus power down.</summary>
        public const double BUS_POWERDOWN_DURATION__MIN = 500000.0;
        /// <summary>13.5 ms of idle after a frame: no backward frame follows any more (the frame detection's timeout).</summary>
        public const double SEARCH_WAIT_TWICE_MAX_DURATION__MIN = 13500.0;

        /// <summary>A receiver accepts a backward frame from 2.4 ms after the forward frame.</summary>
        public static double Ed2Definition_MinIdleBeforeSniffBackwardFrame = 2400.0;
        /// <summary>A backward frame sent earlier than 5.5 ms after the forward frame is too early.</summary>
        public static double Ed2Tolerance_DRSIsAFCFrameMinIdleTime = BF_IDLE_TIME_AFTER_NF_MIN_IN_US;
        /// <summary>A backward frame sent later than 10.5 ms is too late; after 12.4 ms the next frame is no backward frame.</summary>
        public static double Ed2Tolerance_MaxAdditionalTimeIfFCFrameIs8Bit = BF_IDLE_TIME_AFTER_NF_MAX_IN_US;
        public static double Ed2Tolerance_MaxTotalTimeToRegisterADRSResultIfFCFrameIs8Bit = 12400.0;

        /// <summary>Edition 2 multi-master settling time windows (us) of priority 1 ... 5.</summary>
        private static readonly double[] SETTLING_TIME_MIN = { 13500.0, 14900.0, 16300.0, 17900.0, 19500.0 };
        private static readonly double[] SETTLING_TIME_MAX = { 14700.0, 16200.0, 17700.0, 19300.0, 21100.0 };

        public static bool CheckDurationLess(double duration, double limit) { return duration < limit; }
        public static bool CheckDurationMore(double duration, double limit) { return duration > limit; }
        public static bool CheckDurationEqualOrMore(double duration, double limit) { return duration >= limit; }
        public static bool CheckDurationEqualOrLess(double duration, double limit) { return duration <= limit; }
        public static bool CheckDurationEqualBetween(double duration, double min, double max) { return duration >= min && duration <= max; }
        public static bool CheckDurationBetween(double duration, double min, double max) { return duration > min && duration < max; }

        private static int PriorityIndex(int? priority)
        {
            return Math.Max(1, Math.Min(5, priority ?? 1)) - 1;
        }

        /// <summary>Start of the settling time window of a priority (1 ... 5; none: 1), e.g. 3 gives 16.3 ms.</summary>
        public static double GetRecommendedSettlingTime(int? priority = null)
        {
            return SETTLING_TIME_MIN[PriorityIndex(priority)];
        }

        /// <summary>End of the settling time window of a priority.</summary>
        public static double GetMaxSettlingTime(int priority)
        {
            return SETTLING_TIME_MAX[PriorityIndex(priority)];
        }

        /// <summary>The shortest settling time of any priority.</summary>
        public static double GetRecommendedAbsoluteMinSettlingTime() { return SETTLING_TIME_MIN[0]; }

        /// <summary>Wait for a backward frame: a receiver accepts one up to 12.4 ms.</summary>
        public static double GetRecommendedLoopMinTimeout() { return Ed2Tolerance_MaxTotalTimeToRegisterADRSResultIfFCFrameIs8Bit; }

        /// <summary>End of the transmitter window of a backward frame.</summary>
        public static double GetRecommendedMinTimeout() { return BF_IDLE_TIME_AFTER_NF_MAX_IN_US; }

        public static uint Ed2Max_MaxForwardFrameIdleTime() { return (uint)BF_IDLE_TIME_AFTER_NF_MAX_IN_US; }

        public static uint Ed2Max_MaxTimeoutForwardFrameIdleTime() { return (uint)Ed2Tolerance_MaxTotalTimeToRegisterADRSResultIfFCFrameIs8Bit; }

        /// <summary>Te more when the previous frame is known and its last bit is 1 (its last edge is mid-bit).</summary>
        private static double LastBitExtra(bool previous_found, uint previous_frame)
        {
            return (previous_found && (previous_frame & 1) == 1) ? TE : 0.0;
        }

        /// <summary>Edition 1: a backward frame comes at most 22 Te after the forward frame.</summary>
        public static double Ed1Max_MaxBackwardFrameIdleTime(bool previous_found, uint previous_frame)
        {
            return 22.0 * TE + LastBitExtra(previous_found, previous_frame);
        }

        /// <summary>Edition 1: a backward frame comes at least 7 Te after the forward frame.</summary>
        public static double Ed1Min_MinBackwardFrameIdleTime(bool previous_found, uint previous_frame)
        {
            return 7.0 * TE + LastBitExtra(previous_found, previous_frame);
        }

        /// <summary>Edition 1: a forward frame comes at least 22 Te after the previous frame.</summary>
        public static double Ed1Min_MinForwardFrameIdleTime(bool previous_found, uint previous_frame)
        {
            return 22.0 * TE + LastBitExtra(previous_found, previous_frame);
        }

        /// <summary>Edition 1: the stop condition after the last edge is 5 Te (not 4 Te) when the last bit is 1.</summary>
        public static bool Ed1_Is5TEStopCondition(bool frame_found, uint frame)
        {
            return LastBitExtra(frame_found, frame) > 0.0;
        }
    }
}
