/*
 * Turns a sequence of timestamped bus level samples into DALI receive events: sync, receive begin,
 * frame end, framing error, bit time violation, long-idle timeout, bus power down and bus
 * shortage. Each event is written as a tagged element into a shared cTimeStream. Each Analyse call
 * takes one sample. When the level differs from the previous sample, the pulse that just ended is
 * classified according to the current receive state. The pulse that is still running is then
 * checked against the same state, so long-duration events are reported before the next edge
 * arrives. cReceiveFlags holds the edge history, the bit buffer and once-per-receive latches,
 * while cDetectionFlags classifies durations and narrows the timing verdicts copied into the
 * frame-end tag.
 */
using System;
using System.Collections.Generic;
using ProbitConstants.DALI.Timings2;
using ProbitConstants.Tag;
using ProbitConstants.TimeElement;
using ProbitConstants.Tag.Defines;
using SupportLibrary.List;
using SupportLibrary.Time;
using ProbitBench.CommunicationHandler.TimeStream;
using SupportLibrary.Numbers;

namespace ProbitBench.CommunicationHandler.DALIFrameDetection3
{
    /// <summary>
    /// Edge-driven receive state machine writing into one stream under one creator. It remembers
    /// the level and the timestamp of the previous call, so samples must arrive in ascending time
    /// order for the unsigned duration subtractions throughout Analyse to give pulse lengths.
    /// </summary>
    internal class cDALIFrameDetection3
    {
        /// <summary>
        /// Passed as the creator of every element this instance adds to the stream.
        /// </summary>
        private eCreator m_creator;
        /// <summary>
        /// Output stream for every tag. It is also the lock object, so Analyse is serialised with
        /// any other code that locks the same stream.
        /// </summary>
        private cTimeStream m_dali_frames;
        /// <summary>
        /// Timestamp of the previous Analyse call. When the level changes, this earlier timestamp
        /// becomes the time of the new edge, and every tag is keyed in the stream by this value.
        /// </summary>
        private UInt64 m_current_timestamp;
        /// <summary>
        /// Edge history, frame bit buffer, stored receive times and event latches for the receive
        /// in progress.
        /// </summary>
        private cReceiveFlags m_receive_flags;
        /// <summary>
        /// Current phase of the receive state machine; StartResync returns it to WAIT_FOR_SYNC and
        /// the two switches in Analyse move it forward.
        /// </summary>
        private eFrameDetectionState3 m_current_receive_state;

        /// <summary>
        /// Starts the clock at zero, sets the flags to their starting values and resynchronises
        /// with an unknown level. A new instance therefore writes one ReceiveSync tag at time 0
        /// into the stream before any sample. Because the stored level is UNKOWN, the first
        /// non-overflow Analyse call always counts as a level change.
        /// </summary>
        public cDALIFrameDetection3(eCreator creator, cTimeStream dali_frames)
        {
            m_creator = creator;
            m_dali_frames = dali_frames;
            m_current_timestamp = 0;

            m_receive_flags = new cReceiveFlags();
            m_receive_flags.Init();

            StartResync(cReceiveFlags.eLevelState.UNKOWN);
        }

        public void Clear()
        {
            lock (m_dali_frames)
            {
            }
        }

        /// <summary>
        /// Consumes one sample: new_current_timestamp is its time, is_high_level its bus level, and
        /// is_overflow discards the level and forces a resync. Returns the number of tags this call
        /// added to the stream. The first pass runs only on a level change and classifies the pulse
        /// that ended at the previous call's timestamp. The edge is then recorded and the clock
        /// advanced, and the second pass checks the still-running pulse for thresholds it has
        /// already crossed.
        /// </summary>
        public int Analyse(UInt64 new_current_timestamp, bool is_high_level, bool is_overflow)
        {
            cReceiveFlags.eLevelState current_level_state;
            int number_of_tags = 0;

            lock (m_dali_frames)
            {
                // An overflow sample carries no usable level. The previous call's timestamp is
                // recorded as a rising edge, the clock moves to the new time, and the machine
                // resynchronises with an UNKOWN level. A receive in progress is dropped without an
                // end tag, and the return value is the single ReceiveSync tag.
                if (is_overflow)
                {
                    current_level_state = cReceiveFlags.eLevelState.UNKOWN;
                    m_receive_flags.UpdateLatestEdge(m_current_timestamp, true);
                    m_current_timestamp = new_current_timestamp;
                    return StartResync(current_level_state);
                }
                else
                {
                    // A real sample is always HIGH or LOW; UNKOWN only comes from construction or
                    // overflow, which makes the next real level count as a change.
                    if (is_high_level) { current_level_state = cReceiveFlags.eLevelState.HIGH; }
                    else { current_level_state = cReceiveFlags.eLevelState.LOW; }
                }

                // First pass. The flags still describe the pulse that just ended. It started at
                // m_latest_edge_time and ended at the previous call's timestamp, and
                // m_latest_edge_is_rising says whether it was a high pulse (true) or a low pulse
                // (false).
                if (m_receive_flags.m_last_level_state != current_level_state)
                {
                    // Length of the pulse that just ended. Example: a previous edge at 10000 and a
                    // previous call at 10420 give 420, which IsFirstHalfbit accepts since it lies
                    // between 166.7 and 750.
                    UInt64 latest_pulse_duration = m_current_timestamp - m_receive_flags.m_latest_edge_time;

                    switch (m_current_receive_state)
                    {
                        // Unsynchronised. Only a high pulse longer than the idle minimum gives
                        // sync. When such a pulse has just ended, the falling edge that ends it is
                        // at once a receive begin, so the machine skips WAIT_FOR_RECEIVE_BEGIN and
                        // goes straight to the first halfbit. This repeats the second-pass idle
                        // test for the case where no sample fell inside the long high pulse. A low
                        // pulse only feeds the power-down and shortage checks.
                        case eFrameDetectionState3.WAIT_FOR_SYNC:
                            {
                                if (m_receive_flags.m_latest_edge_is_rising == true)
                                {
                                    if (m_receive_flags.m_detection_flags.IsEnoughIdle(latest_pulse_duration) == true)
                                    {
                                        // Here ReceiveEndSync is stamped with the edge time, which
                                        // is the previous call's timestamp still held in
                                        // m_current_timestamp.
                                        CreateReceiveEndSyncTag(ref number_of_tags, m_current_timestamp);

                                        // The timeout check runs before the begin tag, so the tags
                                        // appear in the stream in event order: sync end, timeout,
                                        // then receive begin.
                                        if (m_receive_flags.CheckForTimeout13_5MS(latest_pulse_duration) == true)
                                        {
                                            CreateTimeout13_5MSTag(ref number_of_tags, m_receive_flags.GetTimeout13_5MSEventTime(), m_receive_flags.m_latest_edge_time);
                                        }

                                        // The edge just seen starts the frame. ReceiveBegin gets
                                        // the edge time as its event time and the start of the
                                        // idle pulse as its reference, so an idle pulse from 7000
                                        // to 10420 gives an idle-before-begin value of 3420.
                                        // PrepareForNextReceive stores both times for the later
                                        // tags and clears bits, verdicts and latches. That reset
                                        // must follow the tag, because the timeout check above
                                        // relies on the latch state of the idle pulse.
                                        CreateReceiveBeginTag(ref number_of_tags, m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                        m_receive_flags.PrepareForNextReceive(m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                        m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FIRST_HALFBIT;
                                    }
                                    else { /* do nothing and wait for next edge */ }
                                }
                                else
                                {
                                    // A low pulse ended while unsynchronised. Power down and
                                    // shortage are tagged only if the low lasted long enough and
                                    // the second pass of an earlier call has not already latched
                                    // them for this pulse. Their event times are derived from the
                                    // pulse's falling edge, not from the sample.
                                    if (m_receive_flags.CheckForBusPowerDown(latest_pulse_duration) == true)
                                    {
                                        CreateBusPowerDownTag(ref number_of_tags, m_receive_flags.GetBusPowerDownEventTime(), m_receive_flags.m_latest_edge_time);
                                    }

                                    if (m_receive_flags.CheckForBusShortage(latest_pulse_duration) == true)
                                    {
                                        CreateBusShortageTag(ref number_of_tags, m_receive_flags.GetBusShortageEventTime(), m_receive_flags.m_latest_edge_time);
                                    }
                                }
                            }
                            break;

                        // Only the second pass enters this state, and only after accepting a high
                        // pulse as idle or as a stop condition. A level change here is therefore
                        // taken as the falling start edge without testing the idle length again.
                        // The begin handling matches WAIT_FOR_SYNC.
                        case eFrameDetectionState3.WAIT_FOR_RECEIVE_BEGIN:
                            {
                                if (m_receive_flags.m_latest_edge_is_rising == true)
                                {
                                    if (m_receive_flags.CheckForTimeout13_5MS(latest_pulse_duration) == true)
                                    {
                                        CreateTimeout13_5MSTag(ref number_of_tags, m_receive_flags.GetTimeout13_5MSEventTime(), m_receive_flags.m_latest_edge_time);
                                    }

                                    CreateReceiveBeginTag(ref number_of_tags, m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                    m_receive_flags.PrepareForNextReceive(m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                    m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FIRST_HALFBIT;
                                }
                                else
                                {
                                    m_current_timestamp = new_current_timestamp;
                                    return StartResync(current_level_state);
                                }
                            }
                            break;

                        // The ended pulse should be the first half of a bit. Lengths up to 166.7
                        // are too short, and lengths from 166.7 to 750 are a halfbit. For a high
                        // pulse, anything longer is either a stop condition that ends the frame or
                        // a bit time violation; for a low pulse it is a violation.
                        case eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FIRST_HALFBIT:
                            {
                                if (m_receive_flags.m_latest_edge_is_rising == true)
                                {
                                    // A too-short first half makes the receive a framing error.
                                    // The violation is stamped at the previous call's time and its
                                    // edge is stored. The end of the errored receive is then
                                    // awaited in WAIT_FOR_RECEIVE_END__FRAMING_ERROR.
                                    if (m_receive_flags.m_detection_flags.IsLessFirstHalfbit(latest_pulse_duration) == true)
                                    {
                                        // Every violation and end tag repeats the receive begin
                                        // time and its idle length, recomputed from the two times
                                        // stored by PrepareForNextReceive.
                                        CreateBitTimeViolationTag(ref number_of_tags, m_current_timestamp, m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time);
                                        m_receive_flags.BitTimeViolationDetected(m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                        m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FRAMING_ERROR;
                                    }
                                    else if (m_receive_flags.m_detection_flags.IsFirstHalfbit(latest_pulse_duration) == true)
                                    {
                                        // A valid first half. The bit value is only decided when
                                        // the second half ends, in
                                        // WAIT_FOR_RECEIVE_END__LAST_HALFBIT, which measures this
                                        // pulse through the previous edge time.
                                        m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__LAST_HALFBIT;
                                    }
                                    else if (m_receive_flags.m_detection_flags.IsEnoughStopConditionAfterLastHalfbit(latest_pulse_duration) == true)
                                    {
                                        CreateReceiveEndTag_Frame(ref number_of_tags, m_receive_flags.GetReceiveEndEventTime_AfterLastHalfbit(), m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time,
                                            m_receive_flags.m_number_of_bits, m_receive_flags.GetFrameWithoutStartBit(), m_receive_flags.m_detection_flags);

                                        if (m_receive_flags.CheckForTimeout13_5MS(latest_pulse_duration) == true)
                                        {
                                            CreateTimeout13_5MSTag(ref number_of_tags, m_receive_flags.GetTimeout13_5MSEventTime(), m_receive_flags.m_latest_edge_time);
                                        }

                                        CreateReceiveBeginTag(ref number_of_tags, m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                        m_receive_flags.PrepareForNextReceive(m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                        m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FIRST_HALFBIT;
                                    }
                                    else
                                    {
                                        // A high pulse too long for a halfbit but not long enough
                                        // for a stop condition is a bit time violation stamped at
                                        // the previous call's time.
                                        CreateBitTimeViolationTag(ref number_of_tags, m_current_timestamp, m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time);
                                        m_receive_flags.BitTimeViolationDetected(m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                        m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FRAMING_ERROR;

                                        if (m_receive_flags.m_detection_flags.IsEnoughStopConditionAfterFramingError(latest_pulse_duration) == true)
                                        {
                                            CreateReceiveEndTag_FramingError(ref number_of_tags, m_receive_flags.GetReceiveEndEventTime_AfterFramingError(), m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time, m_receive_flags.m_last_bit_time_violation_event_time, m_receive_flags.m_last_bit_time_violation_edge_time);

                                            if (m_receive_flags.CheckForTimeout13_5MS(latest_pulse_duration) == true)
                                            {
                                                CreateTimeout13_5MSTag(ref number_of_tags, m_receive_flags.GetTimeout13_5MSEventTime(), m_receive_flags.m_latest_edge_time);
                                            }

                                            CreateReceiveBeginTag(ref number_of_tags, m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                            m_receive_flags.PrepareForNextReceive(m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                            m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FIRST_HALFBIT;
                                        }
                                    }
                                }
                                else
                                {
                                    // A low first half cannot be a stop condition. Too short, or
                                    // at least 750, is a violation; the range in between is a
                                    // valid halfbit.
                                    if (m_receive_flags.m_detection_flags.IsLessFirstHalfbit(latest_pulse_duration) == true)
                                    {
                                        CreateBitTimeViolationTag(ref number_of_tags, m_current_timestamp, m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time);
                                        m_receive_flags.BitTimeViolationDetected(m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                        m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FRAMING_ERROR;
                                    }
                                    else if (m_receive_flags.m_detection_flags.IsFirstHalfbit(latest_pulse_duration) == true)
                                    {
                                        m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__LAST_HALFBIT;
                                    }
                                    else
                                    {
                                        // A too-long low first half is stamped at the moment it
                                        // stopped fitting, 750 after its falling edge, rather than
                                        // at the edge that ended it. The same time becomes the
                                        // stored violation event time. This mirrors the
                                        // second-pass IsMoreFirstHalfbit test for the case where
                                        // no sample fell inside the pulse.
                                        CreateBitTimeViolationTag(ref number_of_tags, m_receive_flags.GetBitTimeViolationEventTime_TooLongFirstHalfbit(), m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time);
                                        m_receive_flags.BitTimeViolationDetected(m_receive_flags.GetBitTimeViolationEventTime_TooLongFirstHalfbit(), m_receive_flags.m_latest_edge_time);
                                        m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FRAMING_ERROR;

                                        // BitTimeViolationDetected has just cleared the latches,
                                        // so the same long low pulse can still be tagged as power
                                        // down and as shortage here.
                                        if (m_receive_flags.CheckForBusPowerDown(latest_pulse_duration) == true)
                                        {
                                            CreateBusPowerDownTag(ref number_of_tags, m_receive_flags.GetBusPowerDownEventTime(), m_receive_flags.m_latest_edge_time);
                                        }

                                        if (m_receive_flags.CheckForBusShortage(latest_pulse_duration) == true)
                                        {
                                            CreateBusShortageTag(ref number_of_tags, m_receive_flags.GetBusShortageEventTime(), m_receive_flags.m_latest_edge_time);
                                        }
                                    }
                                }
                            }
                            break;

                        // The ended pulse is the second half of a bit. Its level is the bit value
                        // stored: 1 when it was high (latest edge rising), 0 when low. The tests
                        // run upward through the length ranges: too short, halfbit, gap, double
                        // halfbit and, for a high pulse only, stop condition. Each later test
                        // therefore only sees lengths the earlier ones rejected.
                        case eFrameDetectionState3.WAIT_FOR_RECEIVE_END__LAST_HALFBIT:
                            {
                                // Length of the pulse before the one that just ended, used for the
                                // Ed1 logical-bit check. Example: edges at 10000 and 10400 with a
                                // previous call at 10820 give a first half of 400 and a second
                                // half of 420. After a double halfbit this is the double-length
                                // pulse, which the check halves.
                                UInt64 first_halfbit_duration = m_receive_flags.m_latest_edge_time - m_receive_flags.m_previous_latest_edge_time;

                                if (m_receive_flags.m_latest_edge_is_rising == true)
                                {
                                    // A second half at or below the LAST_HALFBITG_ED2_REC minimum
                                    // is too short and turns the receive into a framing error.
                                    if (m_receive_flags.m_detection_flags.IsLessLastHalfbit(latest_pulse_duration) == true)
                                    {
                                        CreateBitTimeViolationTag(ref number_of_tags, m_current_timestamp, m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time);
                                        m_receive_flags.BitTimeViolationDetected(m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                        m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FRAMING_ERROR;
                                    }
                                    else if (m_receive_flags.m_detection_flags.IsLastHalfbit(first_halfbit_duration, m_receive_flags.m_latest_pulse_is_double_halfbit, latest_pulse_duration) == true)
                                    {
                                        // A normal second half. The 1 bit is stored and the next
                                        // edge is expected to end the next bit's first half.
                                        // AddFrameBit also clears the double-halfbit marker for
                                        // the next Ed1 check.
                                        m_receive_flags.AddFrameBit(true, false);
                                        

                                        // More than 32 bits after the start bit, so
                                        // m_number_of_bits reaching 33, turns the receive into a
                                        // framing error instead of a longer frame.
                                        if (m_receive_flags.TooManyBitsReceived() == true)
                                        {
                                            CreateBitTimeViolationTag(ref number_of_tags, m_current_timestamp, m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time);
                                            m_receive_flags.BitTimeViolationDetected(m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                            m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FRAMING_ERROR;
                                        }
                                        else
                                        {
                                            m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FIRST_HALFBIT;
                                        }
                                    }
                                    else if (m_receive_flags.m_detection_flags.IsBetweenLastHalfbitAndDoubleHalfbit(first_halfbit_duration, m_receive_flags.m_latest_pulse_is_double_halfbit, latest_pulse_duration) == true)
                                    {
                                        CreateBitTimeViolationTag(ref number_of_tags, m_current_timestamp, m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time);
                                        m_receive_flags.BitTimeViolationDetected(m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                        m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FRAMING_ERROR;
                                    }
                                    else if (m_receive_flags.m_detection_flags.IsDoubleHalfbit(first_halfbit_duration, m_receive_flags.m_latest_pulse_is_double_halfbit, latest_pulse_duration) == true)
                                    {
                                        // A double-length pulse holds this bit's second half and
                                        // the next bit's first half at the same level. The bit is
                                        // stored and the double marker is kept for the next Ed1
                                        // check. The state stays in LAST_HALFBIT because the next
                                        // edge ends that next bit's second half. Example: a high
                                        // pulse of 840 stores a 1 and waits.
                                        m_receive_flags.AddFrameBit(true, true);

                                        if (m_receive_flags.TooManyBitsReceived() == true)
                                        {
                                            CreateBitTimeViolationTag(ref number_of_tags, m_current_timestamp, m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time);
                                            m_receive_flags.BitTimeViolationDetected(m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                            m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FRAMING_ERROR;
                                        }
                                        else
                                        {
                                            m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__LAST_HALFBIT;
                                        }
                                    }
                                    else if (m_receive_flags.m_detection_flags.IsEnoughStopConditionAfterFirstHalfbit(first_halfbit_duration, m_receive_flags.m_latest_pulse_is_double_halfbit, latest_pulse_duration) == true)
                                    {
                                        m_receive_flags.AddFrameBit(true, false);

                                        if (m_receive_flags.TooManyBitsReceived() == true)
                                        {
                                            // When that last bit exceeds the 32-bit limit, the
                                            // violation is stamped at the pulse's rising edge
                                            // rather than at the current time.
                                            CreateBitTimeViolationTag(ref number_of_tags, m_receive_flags.m_latest_edge_time, m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time);
                                            m_receive_flags.BitTimeViolationDetected(m_receive_flags.m_latest_edge_time, m_receive_flags.m_latest_edge_time);
                                            m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FRAMING_ERROR;

                                            // The pulse has already passed the same idle
                                            // comparison, so the errored receive ends here, and
                                            // the falling edge just seen opens the next receive.
                                            if (m_receive_flags.m_detection_flags.IsEnoughStopConditionAfterFramingError(latest_pulse_duration) == true)
                                            {
                                                CreateReceiveEndTag_FramingError(ref number_of_tags, m_receive_flags.GetReceiveEndEventTime_AfterFramingError(), m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time, m_receive_flags.m_last_bit_time_violation_event_time, m_receive_flags.m_last_bit_time_violation_edge_time);
                                                if (m_receive_flags.CheckForTimeout13_5MS(latest_pulse_duration) == true)
                                                {
                                                    CreateTimeout13_5MSTag(ref number_of_tags, m_receive_flags.GetTimeout13_5MSEventTime(), m_receive_flags.m_latest_edge_time);
                                                }
                                                CreateReceiveBeginTag(ref number_of_tags, m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                                m_receive_flags.PrepareForNextReceive(m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                                m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FIRST_HALFBIT;
                                            }
                                        }
                                        else
                                        {
                                            // Normal frame end. The tag gets the bit count after
                                            // the start bit and the data bits with the start bit
                                            // masked off.
                                            CreateReceiveEndTag_Frame(ref number_of_tags, m_receive_flags.GetReceiveEndEventTime_AfterFirstHalfbit(), m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time,
                                                m_receive_flags.m_number_of_bits, m_receive_flags.GetFrameWithoutStartBit(), m_receive_flags.m_detection_flags);
                                            if (m_receive_flags.CheckForTimeout13_5MS(latest_pulse_duration) == true)
                                            {
                                                CreateTimeout13_5MSTag(ref number_of_tags, m_receive_flags.GetTimeout13_5MSEventTime(), m_receive_flags.m_latest_edge_time);
                                            }
                                            CreateReceiveBeginTag(ref number_of_tags, m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                            m_receive_flags.PrepareForNextReceive(m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                            m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FIRST_HALFBIT;
                                        }
                                    }
                                    else
                                    {
                                        // A high pulse longer than a double halfbit but not past
                                        // the idle minimum is a violation stamped at the previous
                                        // call's time.
                                        CreateBitTimeViolationTag(ref number_of_tags, m_current_timestamp, m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time);
                                        m_receive_flags.BitTimeViolationDetected(m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                        m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FRAMING_ERROR;

                                        if (m_receive_flags.m_detection_flags.IsEnoughStopConditionAfterFramingError(latest_pulse_duration) == true)
                                        {
                                            CreateReceiveEndTag_FramingError(ref number_of_tags, m_receive_flags.GetReceiveEndEventTime_AfterFramingError(), m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time, m_receive_flags.m_last_bit_time_violation_event_time, m_receive_flags.m_last_bit_time_violation_edge_time);
                                            if (m_receive_flags.CheckForTimeout13_5MS(latest_pulse_duration) == true)
                                            {
                                                CreateTimeout13_5MSTag(ref number_of_tags, m_receive_flags.GetTimeout13_5MSEventTime(), m_receive_flags.m_latest_edge_time);
                                            }
                                            CreateReceiveBeginTag(ref number_of_tags, m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                            m_receive_flags.PrepareForNextReceive(m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                            m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FIRST_HALFBIT;
                                        }
                                    }
                                }
                                else
                                {
                                    // Same classification for a low second half, which stores a 0
                                    // bit. Because a low pulse cannot be a stop condition,
                                    // anything past the double-halfbit range is a violation.
                                    if (m_receive_flags.m_detection_flags.IsLessLastHalfbit(latest_pulse_duration) == true)
                                    {
                                        CreateBitTimeViolationTag(ref number_of_tags, m_current_timestamp, m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time);
                                        m_receive_flags.BitTimeViolationDetected(m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                        m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FRAMING_ERROR;
                                    }
                                    else if (m_receive_flags.m_detection_flags.IsLastHalfbit(first_halfbit_duration, m_receive_flags.m_latest_pulse_is_double_halfbit, latest_pulse_duration) == true)
                                    {
                                        m_receive_flags.AddFrameBit(false, false);

                                        if (m_receive_flags.TooManyBitsReceived() == true)
                                        {
                                            CreateBitTimeViolationTag(ref number_of_tags, m_current_timestamp, m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time);
                                            m_receive_flags.BitTimeViolationDetected(m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                            m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FRAMING_ERROR;
                                        }
                                        else
                                        {
                                            m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FIRST_HALFBIT;
                                        }
                                    }
                                    else if (m_receive_flags.m_detection_flags.IsBetweenLastHalfbitAndDoubleHalfbit(first_halfbit_duration, m_receive_flags.m_latest_pulse_is_double_halfbit, latest_pulse_duration) == true)
                                    {
                                        CreateBitTimeViolationTag(ref number_of_tags, m_current_timestamp, m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time);
                                        m_receive_flags.BitTimeViolationDetected(m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                        m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FRAMING_ERROR;
                                    }
                                    else if (m_receive_flags.m_detection_flags.IsDoubleHalfbit(first_halfbit_duration, m_receive_flags.m_latest_pulse_is_double_halfbit, latest_pulse_duration) == true)
                                    {
                                        m_receive_flags.AddFrameBit(false, true);

                                        if (m_receive_flags.TooManyBitsReceived() == true)
                                        {
                                            CreateBitTimeViolationTag(ref number_of_tags, m_current_timestamp, m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time);
                                            m_receive_flags.BitTimeViolationDetected(m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                            m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FRAMING_ERROR;
                                        }
                                        else
                                        {
                                            m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__LAST_HALFBIT;
                                        }
                                    }
                                    else
                                    {
                                        // Stamped 1200 after the pulse's falling edge, the point
                                        // where it stopped fitting a double halfbit. The
                                        // power-down and shortage checks follow on the same long
                                        // low pulse, with the latches freshly cleared.
                                        CreateBitTimeViolationTag(ref number_of_tags, m_receive_flags.GetBitTimeViolationEventTime_TooLongDoubleHalfbit(), m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time);
                                        m_receive_flags.BitTimeViolationDetected(m_receive_flags.GetBitTimeViolationEventTime_TooLongDoubleHalfbit(), m_receive_flags.m_latest_edge_time);
                                        m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FRAMING_ERROR;

                                        if (m_receive_flags.CheckForBusPowerDown(latest_pulse_duration) == true)
                                        {
                                            CreateBusPowerDownTag(ref number_of_tags, m_receive_flags.GetBusPowerDownEventTime(), m_receive_flags.m_latest_edge_time);
                                        }

                                        if (m_receive_flags.CheckForBusShortage(latest_pulse_duration) == true)
                                        {
                                            CreateBusShortageTag(ref number_of_tags, m_receive_flags.GetBusShortageEventTime(), m_receive_flags.m_latest_edge_time);
                                        }
                                    }
                                }
                            }
                            break;

                        // After a violation the bits are ignored until a high pulse exceeds the
                        // idle minimum. That pulse ends the errored receive: it is stamped 1401
                        // after its rising edge and carries the stored violation times. The
                        // falling edge that ended it then opens the next receive.
                        case eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FRAMING_ERROR:
                            {
                                if (m_receive_flags.m_latest_edge_is_rising == true)
                                {
                                    if (m_receive_flags.m_detection_flags.IsEnoughStopConditionAfterFramingError(latest_pulse_duration) == true)
                                    {
                                        CreateReceiveEndTag_FramingError(ref number_of_tags, m_receive_flags.GetReceiveEndEventTime_AfterFramingError(), m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time, m_receive_flags.m_last_bit_time_violation_event_time, m_receive_flags.m_last_bit_time_violation_edge_time);

                                        if (m_receive_flags.CheckForTimeout13_5MS(latest_pulse_duration) == true)
                                        {
                                            CreateTimeout13_5MSTag(ref number_of_tags, m_receive_flags.GetTimeout13_5MSEventTime(), m_receive_flags.m_latest_edge_time);
                                        }

                                        CreateReceiveBeginTag(ref number_of_tags, m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                        m_receive_flags.PrepareForNextReceive(m_current_timestamp, m_receive_flags.m_latest_edge_time);
                                        m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FIRST_HALFBIT;
                                    }
                                    else { /* do nothing and wait for next edge */ }
                                }
                                else
                                {
                                    // Low pulses during the error phase are only checked for power
                                    // down and shortage, each at most once per latch reset.
                                    if (m_receive_flags.CheckForBusPowerDown(latest_pulse_duration) == true)
                                    {
                                        CreateBusPowerDownTag(ref number_of_tags, m_receive_flags.GetBusPowerDownEventTime(), m_receive_flags.m_latest_edge_time);
                                    }

                                    if (m_receive_flags.CheckForBusShortage(latest_pulse_duration) == true)
                                    {
                                        CreateBusShortageTag(ref number_of_tags, m_receive_flags.GetBusShortageEventTime(), m_receive_flags.m_latest_edge_time);
                                    }
                                }
                            }
                            break;

                        default:
                            {
                                m_current_timestamp = new_current_timestamp;
                                return StartResync(current_level_state);
                            }
                    }


                    // The edge is recorded only after the switch, because every check above needs
                    // the old edge, its direction and the previous edge. The new edge time is the
                    // previous call's timestamp, and its direction follows the new level: LOW
                    // means falling, HIGH means rising. The old latest edge moves to
                    // m_previous_latest_edge_time for the next first-half measurement.
                    if (current_level_state == cReceiveFlags.eLevelState.LOW) { m_receive_flags.UpdateLatestEdge(m_current_timestamp, false); }
                    else if (current_level_state == cReceiveFlags.eLevelState.HIGH) { m_receive_flags.UpdateLatestEdge(m_current_timestamp, true); }
                    else { m_receive_flags.UpdateLatestEdge(m_current_timestamp, true); }

                }


                // Second pass. Saving the level and advancing the clock make pulse_duration the
                // running length of the pulse that began at the latest edge, whether that edge was
                // just recorded or is older. Example: an edge at 10420 and a sample at 10900 give
                // 480. Skipping the clock update would keep measuring against the previous sample.
                m_receive_flags.m_last_level_state = current_level_state;
                m_current_timestamp = new_current_timestamp;

                UInt64 pulse_duration = m_current_timestamp - m_receive_flags.m_latest_edge_time;

                switch (m_current_receive_state)
                {
                    // Sync is declared as soon as the running high pulse exceeds the idle minimum,
                    // without waiting for it to end. The machine then waits in
                    // WAIT_FOR_RECEIVE_BEGIN for the falling edge. Here ReceiveEndSync is stamped
                    // with the current sample time.
                    case eFrameDetectionState3.WAIT_FOR_SYNC:
                        {
                            if (m_receive_flags.m_latest_edge_is_rising == true)
                            {
                                if (m_receive_flags.m_detection_flags.IsEnoughIdle(pulse_duration) == true)
                                {
                                    CreateReceiveEndSyncTag(ref number_of_tags, m_current_timestamp);

                                    if (m_receive_flags.CheckForTimeout13_5MS(pulse_duration) == true)
                                    {
                                        CreateTimeout13_5MSTag(ref number_of_tags, m_receive_flags.GetTimeout13_5MSEventTime(), m_receive_flags.m_latest_edge_time);
                                    }

                                    m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_BEGIN;
                                }
                                else { /* do nothing and wait for next sample event */ }
                            }
                            else
                            {
                                // While unsynchronised and low, the running pulse is checked on
                                // every sample. The latches let power down and shortage each be
                                // tagged once for that pulse, instead of once per sample.
                                if (m_receive_flags.CheckForBusPowerDown(pulse_duration) == true)
                                {
                                    CreateBusPowerDownTag(ref number_of_tags, m_receive_flags.GetBusPowerDownEventTime(), m_receive_flags.m_latest_edge_time);
                                }

                                if (m_receive_flags.CheckForBusShortage(pulse_duration) == true)
                                {
                                    CreateBusShortageTag(ref number_of_tags, m_receive_flags.GetBusShortageEventTime(), m_receive_flags.m_latest_edge_time);
                                }
                            }
                        }
                        break;

                    // Idle continues between receives. Only the long-idle timeout is reported,
                    // once through its latch, with an event time derived from the rising edge
                    // rather than from the sample.
                    case eFrameDetectionState3.WAIT_FOR_RECEIVE_BEGIN:
                        {
                            if (m_receive_flags.m_latest_edge_is_rising == true)
                            {
                                if (m_receive_flags.CheckForTimeout13_5MS(pulse_duration) == true)
                                {
                                    CreateTimeout13_5MSTag(ref number_of_tags, m_receive_flags.GetTimeout13_5MSEventTime(), m_receive_flags.m_latest_edge_time);
                                }
                            }
                            else
                            {
                                m_current_timestamp = new_current_timestamp;
                                return StartResync(current_level_state);
                            }
                        }
                        break;

                    // In the first-half state, a running high pulse past the idle minimum ends the
                    // frame with the bits stored so far and waits for the next begin. A running
                    // low pulse that reaches 750 is already too long for a first half and becomes
                    // a violation without waiting for its edge.
                    case eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FIRST_HALFBIT:
                        {
                            if (m_receive_flags.m_latest_edge_is_rising == true)
                            {
                                if (m_receive_flags.m_detection_flags.IsEnoughStopConditionAfterLastHalfbit(pulse_duration) == true)
                                {
                                    CreateReceiveEndTag_Frame(ref number_of_tags, m_receive_flags.GetReceiveEndEventTime_AfterLastHalfbit(), m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time,
                                        m_receive_flags.m_number_of_bits, m_receive_flags.GetFrameWithoutStartBit(), m_receive_flags.m_detection_flags);
                                    if (m_receive_flags.CheckForTimeout13_5MS(pulse_duration) == true)
                                    {
                                        CreateTimeout13_5MSTag(ref number_of_tags, m_receive_flags.GetTimeout13_5MSEventTime(), m_receive_flags.m_latest_edge_time);
                                    }

                                    m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_BEGIN;
                                }
                                else { /* do nothing and wait for next sample event */ }
                            }
                            else if (m_receive_flags.m_detection_flags.IsMoreFirstHalfbit(pulse_duration) == true)
                            {
                                // The violation time is 750 after the low pulse's falling edge. It
                                // is also stored for the framing-error end tag, and the cleared
                                // latches let the power-down and shortage checks below fire for
                                // the same pulse.
                                CreateBitTimeViolationTag(ref number_of_tags, m_receive_flags.GetBitTimeViolationEventTime_TooLongFirstHalfbit(), m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time);
                                m_receive_flags.BitTimeViolationDetected(m_receive_flags.GetBitTimeViolationEventTime_TooLongFirstHalfbit(), m_receive_flags.m_latest_edge_time);
                                m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FRAMING_ERROR;

                                if (m_receive_flags.CheckForBusPowerDown(pulse_duration) == true)
                                {
                                    CreateBusPowerDownTag(ref number_of_tags, m_receive_flags.GetBusPowerDownEventTime(), m_receive_flags.m_latest_edge_time);
                                }

                                if (m_receive_flags.CheckForBusShortage(pulse_duration) == true)
                                {
                                    CreateBusShortageTag(ref number_of_tags, m_receive_flags.GetBusShortageEventTime(), m_receive_flags.m_latest_edge_time);
                                }
                            }
                            else { /* do nothing and wait for next sample event */ }
                        }
                        break;

                    // Here first_halfbit_duration is the pulse that ended at the latest edge. A
                    // running high pulse past the idle minimum means the last bit's second half
                    // ran into the stop condition, so a 1 bit is stored and the frame closes. A
                    // running low pulse reaching 1200 cannot be any valid second half and is a
                    // violation stamped at the edge plus 1200.
                    case eFrameDetectionState3.WAIT_FOR_RECEIVE_END__LAST_HALFBIT:
                        {
                            UInt64 first_halfbit_duration = m_receive_flags.m_latest_edge_time - m_receive_flags.m_previous_latest_edge_time;

                            if (m_receive_flags.m_latest_edge_is_rising == true)
                            {
                                if (m_receive_flags.m_detection_flags.IsEnoughStopConditionAfterFirstHalfbit(first_halfbit_duration, m_receive_flags.m_latest_pulse_is_double_halfbit, pulse_duration) == true)
                                {
                                    m_receive_flags.AddFrameBit(true, false);

                                    // If that bit exceeds the 32-bit limit, the violation is
                                    // stamped at the rising edge. The running pulse has already
                                    // passed the idle comparison, so the framing-error stop test
                                    // below passes too, and the errored receive ends in this same
                                    // call.
                                    if (m_receive_flags.TooManyBitsReceived() == true)
                                    {
                                        CreateBitTimeViolationTag(ref number_of_tags, m_receive_flags.m_latest_edge_time, m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time);
                                        m_receive_flags.BitTimeViolationDetected(m_receive_flags.m_latest_edge_time, m_receive_flags.m_latest_edge_time);
                                        m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FRAMING_ERROR;

                                        if (m_receive_flags.m_detection_flags.IsEnoughStopConditionAfterFramingError(pulse_duration) == true)
                                        {
                                            CreateReceiveEndTag_FramingError(ref number_of_tags, m_receive_flags.GetReceiveEndEventTime_AfterFramingError(), m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time, m_receive_flags.m_last_bit_time_violation_event_time, m_receive_flags.m_last_bit_time_violation_edge_time);

                                            if (m_receive_flags.CheckForTimeout13_5MS(pulse_duration) == true)
                                            {
                                                CreateTimeout13_5MSTag(ref number_of_tags, m_receive_flags.GetTimeout13_5MSEventTime(), m_receive_flags.m_latest_edge_time);
                                            }

                                            m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_BEGIN;
                                        }
                                    }
                                    else
                                    {
                                        // The frame ends at the rising edge plus 1401. The machine
                                        // then waits for the falling edge of the next receive
                                        // instead of opening it here, because the running pulse
                                        // has not ended yet.
                                        CreateReceiveEndTag_Frame(ref number_of_tags, m_receive_flags.GetReceiveEndEventTime_AfterFirstHalfbit(), m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time,
                                                m_receive_flags.m_number_of_bits, m_receive_flags.GetFrameWithoutStartBit(), m_receive_flags.m_detection_flags);

                                        if (m_receive_flags.CheckForTimeout13_5MS(pulse_duration) == true)
                                        {
                                            CreateTimeout13_5MSTag(ref number_of_tags, m_receive_flags.GetTimeout13_5MSEventTime(), m_receive_flags.m_latest_edge_time);
                                        }

                                        m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_BEGIN;
                                    }
                                }
                                else { /* do nothing and wait for next sample event */ }
                            }
                            else if (m_receive_flags.m_detection_flags.IsMoreDoubleHalfbit(pulse_duration) == true)
                            {
                                // The running low pulse reached 1200. The violation time is the
                                // edge plus 1200, and the cleared latches let power down and
                                // shortage be tagged for the same pulse.
                                CreateBitTimeViolationTag(ref number_of_tags, m_receive_flags.GetBitTimeViolationEventTime_TooLongDoubleHalfbit(), m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time);
                                m_receive_flags.BitTimeViolationDetected(m_receive_flags.GetBitTimeViolationEventTime_TooLongDoubleHalfbit(), m_receive_flags.m_latest_edge_time);
                                m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FRAMING_ERROR;

                                if (m_receive_flags.CheckForBusPowerDown(pulse_duration) == true)
                                {
                                    CreateBusPowerDownTag(ref number_of_tags, m_receive_flags.GetBusPowerDownEventTime(), m_receive_flags.m_latest_edge_time);
                                }

                                if (m_receive_flags.CheckForBusShortage(pulse_duration) == true)
                                {
                                    CreateBusShortageTag(ref number_of_tags, m_receive_flags.GetBusShortageEventTime(), m_receive_flags.m_latest_edge_time);
                                }
                            }
                            else { /* do nothing and wait for next sample event */ }
                        }
                        break;

                    // While in the error phase, a running high pulse past the idle minimum ends
                    // the errored receive with the stored violation times. The machine then waits
                    // in WAIT_FOR_RECEIVE_BEGIN for the next falling edge.
                    case eFrameDetectionState3.WAIT_FOR_RECEIVE_END__FRAMING_ERROR:
                        {
                            if (m_receive_flags.m_latest_edge_is_rising == true)
                            {
                                if (m_receive_flags.m_detection_flags.IsEnoughStopConditionAfterFramingError(pulse_duration) == true)
                                {
                                    CreateReceiveEndTag_FramingError(ref number_of_tags, m_receive_flags.GetReceiveEndEventTime_AfterFramingError(), m_receive_flags.m_latest_edge_time, m_receive_flags.m_last_receive_begin_event_time, m_receive_flags.m_last_receive_begin_event_time - m_receive_flags.m_last_receive_begin_reference_edge_time, m_receive_flags.m_last_bit_time_violation_event_time, m_receive_flags.m_last_bit_time_violation_edge_time);

                                    if (m_receive_flags.CheckForTimeout13_5MS(pulse_duration) == true)
                                    {
                                        CreateTimeout13_5MSTag(ref number_of_tags, m_receive_flags.GetTimeout13_5MSEventTime(), m_receive_flags.m_latest_edge_time);
                                    }

                                    m_current_receive_state = eFrameDetectionState3.WAIT_FOR_RECEIVE_BEGIN;
                                }
                                else { /* do nothing and wait for next edge */ }
                            }
                            else
                            {
                                // A running low pulse during the error phase is only checked for
                                // power down and shortage, each reported once per latch reset.
                                if (m_receive_flags.CheckForBusPowerDown(pulse_duration) == true)
                                {
                                    CreateBusPowerDownTag(ref number_of_tags, m_receive_flags.GetBusPowerDownEventTime(), m_receive_flags.m_latest_edge_time);
                                }

                                if (m_receive_flags.CheckForBusShortage(pulse_duration) == true)
                                {
                                    CreateBusShortageTag(ref number_of_tags, m_receive_flags.GetBusShortageEventTime(), m_receive_flags.m_latest_edge_time);
                                }
                            }
                        }
                        break;

                    default:
                        {
                            m_current_timestamp = new_current_timestamp;
                            return StartResync(current_level_state);
                        }
                }
            }

            return number_of_tags;
        }


        /// <summary>
        /// Common restart. It writes a ReceiveSync tag at the current clock, clears the per-receive
        /// data for the given level, and returns to WAIT_FOR_SYNC with a count of 1. Callers
        /// advance m_current_timestamp first, so the tag carries the new sample's time. Edge times
        /// are left unchanged.
        /// </summary>
        private int StartResync(cReceiveFlags.eLevelState current_level_state)
        {
            int number_of_tags = 0;

            CreateReceiveSyncTag(ref number_of_tags, m_current_timestamp);

            m_receive_flags.Resync(current_level_state);
            m_current_receive_state = eFrameDetectionState3.WAIT_FOR_SYNC;

            return number_of_tags;
        }


        /// <summary>
        /// Each tag helper builds a name/value list that starts with the wall-clock time, formatted
        /// with cGlobalProperties.STORE_CLOCK_TIME_FORMAT. It adds the list to the stream, keyed by
        /// m_current_timestamp, with its tag and the creator, then increments the caller's counter.
        /// The event time inside the data can differ from that key.
        /// </summary>
        private void CreateReceiveSyncTag(ref int number_of_tags, UInt64 event_time)
        {
            List<sData> reg_data = cList<sData>.CreateList(
                new sData("Clock", cTime.GetClockTimeNowString(cGlobalProperties.STORE_CLOCK_TIME_FORMAT)),
                new sData("Event time", event_time));

            m_dali_frames.AddElement(m_current_timestamp, eDALIEventTag.ReceiveSync1, m_creator, reg_data);

            ++number_of_tags;
        }


        /// <summary>
        /// Marks the point sync was reached. The first pass passes the edge time and the second
        /// pass the sample time; both are whatever m_current_timestamp holds at that moment.
        /// </summary>
        private void CreateReceiveEndSyncTag(ref int number_of_tags, UInt64 event_time)
        {
            List<sData> reg_data = cList<sData>.CreateList(
                new sData("Clock", cTime.GetClockTimeNowString(cGlobalProperties.STORE_CLOCK_TIME_FORMAT)),
                new sData("Event time", event_time));

            m_dali_frames.AddElement(m_current_timestamp, eDALIEventTag.ReceiveEndSync, m_creator, reg_data);

            ++number_of_tags;
        }


        /// <summary>
        /// The receive begin time repeats the event time. The idle time before begin is the event
        /// minus the reference edge, so a begin at 10420 after an idle pulse starting at 7000
        /// records 3420.
        /// </summary>
        private void CreateReceiveBeginTag(ref int number_of_tags, UInt64 event_time, UInt64 reference_edge_time)
        {
            List<sData> reg_data = cList<sData>.CreateList(
                new sData("Clock", cTime.GetClockTimeNowString(cGlobalProperties.STORE_CLOCK_TIME_FORMAT)),
                new sData("Event time", event_time),
                new sData("Reference edge time", reference_edge_time),
                new sData("Receive begin time", event_time),
                new sData("Idle time before begin", event_time - reference_edge_time));

            m_dali_frames.AddElement(m_current_timestamp, eDALIEventTag.ReceiveBegin, m_creator, reg_data);

            ++number_of_tags;
        }


        /// <summary>
        /// Nothing is written or counted when detection_flags is null or when not even the start
        /// bit was stored (number_of_bits -1). Callers compute idle_time_before_begin from the two
        /// times PrepareForNextReceive stored at the start of this receive.
        /// </summary>
        private void CreateReceiveEndTag_Frame(ref int number_of_tags, UInt64 event_time, UInt64 reference_edge_time, UInt64 receive_begin_time, UInt64 idle_time_before_begin,
            SByte number_of_bits, UInt32 frame, cDetectionFlags detection_flags)
        {
            if (detection_flags == null) { return; }

            if (number_of_bits < 0) { return; }

            // The hex width grows in whole bytes with the bit count. Eight bits with frame 0xA5
            // give "0xA5", ten bits with 0x2A5 give "0x02A5" through the X4 width, and 24 bits
            // give six digits.
            string frame_hex_string = "0x";

            if (number_of_bits <= 8) { frame_hex_string += frame.ToString("X2"); }
            else if (number_of_bits <= 16) { frame_hex_string += frame.ToString("X4"); }
            else if (number_of_bits <= 24) { frame_hex_string += frame.ToString("X6"); }
            else if (number_of_bits <= 32) { frame_hex_string += frame.ToString("X8"); }
            else if (number_of_bits <= 40) { frame_hex_string += frame.ToString("X10"); }
            else if (number_of_bits <= 48) { frame_hex_string += frame.ToString("X12"); }
            else if (number_of_bits <= 56) { frame_hex_string += frame.ToString("X14"); }
            else if (number_of_bits <= 64) { frame_hex_string += frame.ToString("X16"); }
            else { frame_hex_string += frame.ToString("X"); }

            // The verdict flags are copied as they stand after all the accepted halfbit and
            // stop-condition checks since PrepareForNextReceive reset them, so they describe this
            // receive only.
            List<sData> reg_data = cList<sData>.CreateList(
                new sData("Clock", cTime.GetClockTimeNowString(cGlobalProperties.STORE_CLOCK_TIME_FORMAT)),
                new sData("Event time", event_time),
                new sData("Reference edge time", reference_edge_time),
                new sData("Receive begin time", receive_begin_time),
                new sData("Idle time before begin", idle_time_before_begin),
                new sData("Frame number of bits", number_of_bits),
                new sData("Frame value", frame),
                new sData("Frame name", frame_hex_string),
                new sData("Receiver grey area C", detection_flags.m_ed2_grey_area_c),
                new sData("Receiver Ed1 logical bits ok", detection_flags.m_ed1_logical_bits),
                new sData("Receiver Ed1 bit timings ok", detection_flags.m_ed1_receiver),
                new sData("Transmitter Ed1 bit timings ok", detection_flags.m_ed1_transmitter),
                new sData("Receiver Ed2 bit timings ok", detection_flags.m_ed2_receiver),
                new sData("Transmitter Ed2 bit timings ok", detection_flags.m_ed2_transmitter),
                new sData("Multi Master Transmitter Ed2 bit timings ok", detection_flags.m_ed2_multi_transmitter));

            // The standard lengths of 8, 16, 24 and 32 bits get their own tags. Any other count,
            // for example 10, or 0 when only the start bit arrived, gets the generic
            // ReceiveEndFrame tag.
            if (number_of_bits == 8)
            { m_dali_frames.AddElement(m_current_timestamp, eDALIEventTag.ReceiveEndFrame1, m_creator, reg_data); }
            else if (number_of_bits == 16)
            { m_dali_frames.AddElement(m_current_timestamp, eDALIEventTag.ReceiveEndFrame2, m_creator, reg_data); }
            else if (number_of_bits == 24)
            { m_dali_frames.AddElement(m_current_timestamp, eDALIEventTag.ReceiveEndFrame3, m_creator, reg_data); }
            else if (number_of_bits == 32)
            { m_dali_frames.AddElement(m_current_timestamp, eDALIEventTag.ReceiveEndFrame4, m_creator, reg_data); }
            else { m_dali_frames.AddElement(m_current_timestamp, eDALIEventTag.ReceiveEndFrame, m_creator, reg_data); }

            ++number_of_tags;
        }


        /// <summary>
        /// Reports a receive that ended after a violation. The bit count is written as -1, and the
        /// stored violation event and edge times take the place of the frame data and verdicts.
        /// </summary>
        private void CreateReceiveEndTag_FramingError(ref int number_of_tags, UInt64 event_time, UInt64 reference_edge_time, UInt64 receive_begin_time, UInt64 idle_time_before_begin,
            UInt64 bit_time_violation_event_time, UInt64 bit_time_violation_edge_time)
        {
            List<sData> reg_data = cList<sData>.CreateList(
                new sData("Clock", cTime.GetClockTimeNowString(cGlobalProperties.STORE_CLOCK_TIME_FORMAT)),
                new sData("Event time", event_time),
                new sData("Reference edge time", reference_edge_time),
                new sData("Receive begin time", receive_begin_time),
                new sData("Idle time before begin", idle_time_before_begin),
                new sData("Frame number of bits", (SByte)(-1)),
                new sData("Bit time violation event time", bit_time_violation_event_time),
                new sData("Bit time violation edge time", bit_time_violation_edge_time));

            m_dali_frames.AddElement(m_current_timestamp, eDALIEventTag.ReceiveEndFramingError, m_creator, reg_data);

            ++number_of_tags;
        }


        /// <summary>
        /// Timeout, power-down and shortage tags carry an event time computed from the threshold
        /// and the edge that started the pulse. The stream key is the later sample time at which
        /// the crossing was noticed.
        /// </summary>
        private void CreateTimeout13_5MSTag(ref int number_of_tags, UInt64 event_time, UInt64 reference_edge_time)
        {
            List<sData> reg_data = cList<sData>.CreateList(
                new sData("Clock", cTime.GetClockTimeNowString(cGlobalProperties.STORE_CLOCK_TIME_FORMAT)),
                new sData("Event time", event_time),
                new sData("Reference edge time", reference_edge_time));

            m_dali_frames.AddElement(m_current_timestamp, eDALIEventTag.ReceiveTimeout13_5MS, m_creator, reg_data);

            ++number_of_tags;
        }


        /// <summary>
        /// The violation tag repeats the receive begin data so the violation can be placed inside
        /// its receive. The event time is either a sample time or an edge plus a threshold,
        /// depending on the caller.
        /// </summary>
        private void CreateBitTimeViolationTag(ref int number_of_tags, UInt64 event_time, UInt64 reference_edge_time, UInt64 receive_begin_time, UInt64 idle_time_before_begin)
        {
            List<sData> reg_data = cList<sData>.CreateList(
                new sData("Clock", cTime.GetClockTimeNowString(cGlobalProperties.STORE_CLOCK_TIME_FORMAT)),
                new sData("Event time", event_time),
                new sData("Reference edge time", reference_edge_time),
                new sData("Receive begin time", receive_begin_time),
                new sData("Idle time before begin", idle_time_before_begin));

            m_dali_frames.AddElement(m_current_timestamp, eDALIEventTag.ReceiveBitTimeViolation, m_creator, reg_data);

            ++number_of_tags;
        }


        /// <summary>
        /// Written at most once per latch reset through CheckForBusPowerDown, with an event time
        /// from GetBusPowerDownEventTime.
        /// </summary>
        private void CreateBusPowerDownTag(ref int number_of_tags, UInt64 event_time, UInt64 reference_edge_time)
        {
            List<sData> reg_data = cList<sData>.CreateList(
                new sData("Clock", cTime.GetClockTimeNowString(cGlobalProperties.STORE_CLOCK_TIME_FORMAT)),
                new sData("Event time", event_time),
                new sData("Reference edge time", reference_edge_time));

            m_dali_frames.AddElement(m_current_timestamp, eDALIEventTag.ReceiveBusPowerDown, m_creator, reg_data);

            ++number_of_tags;
        }


        /// <summary>
        /// Written at most once per latch reset through CheckForBusShortage, with an event time
        /// from GetBusShortageEventTime.
        /// </summary>
        private void CreateBusShortageTag(ref int number_of_tags, UInt64 event_time, UInt64 reference_edge_time)
        {
            List<sData> reg_data = cList<sData>.CreateList(
                new sData("Clock", cTime.GetClockTimeNowString(cGlobalProperties.STORE_CLOCK_TIME_FORMAT)),
                new sData("Event time", event_time),
                new sData("Reference edge time", reference_edge_time));

            m_dali_frames.AddElement(m_current_timestamp, eDALIEventTag.ReceiveBusShortage, m_creator, reg_data);

            ++number_of_tags;
        }


        /// <summary>
        /// Per-receive bookkeeping shared by both passes of Analyse. Init sets the starting values.
        /// Resync, PrepareForNextReceive and BitTimeViolationDetected each clear a different
        /// subset, so which data survives depends on how the last receive ended.
        /// </summary>
        private class cReceiveFlags
        {
            /// <summary>
            /// Duration classifier and verdict holder; the same instance is reused for every
            /// receive and only reset.
            /// </summary>
            public cDetectionFlags m_detection_flags = new cDetectionFlags();
            /// <summary>
            /// Received bits with the newest in bit 0. The start bit is the first one shifted in,
            /// so it ends up highest.
            /// </summary>
            public UInt64 m_frame_rxd_buffer;
            /// <summary>
            /// Number of bits after the start bit: -1 when the buffer is empty and 0 once the start
            /// bit is in, so eight data bits give 8.
            /// </summary>
            public SByte m_number_of_bits;
            /// <summary>
            /// Once-per-receive latches. Each is set when its Check method first meets its
            /// threshold and cleared by Resync, PrepareForNextReceive and BitTimeViolationDetected.
            /// </summary>
            public Boolean m_bus_power_down_seen;
            public Boolean m_bus_shortage_seen;
            public Boolean m_timeout_13_5ms_seen;
            /// <summary>
            /// True when the last stored bit ended in a double-length pulse. In that case the next
            /// first half measured spans two halves and is halved in the Ed1 logical-bit check.
            /// </summary>
            public Boolean m_latest_pulse_is_double_halfbit;
            /// <summary>
            /// Level of the previous sample. Comparing against it is how Analyse detects an edge.
            /// </summary>
            public eLevelState m_last_level_state;
            /// <summary>
            /// The difference between the latest and previous edge times is the length of the pulse
            /// before the running one, which the last-half state uses as the first half.
            /// </summary>
            public UInt64 m_previous_latest_edge_time;
            public UInt64 m_latest_edge_time;
            /// <summary>
            /// True when the latest edge went to HIGH, meaning the pulse that starts there is a
            /// high pulse.
            /// </summary>
            public Boolean m_latest_edge_is_rising;
            /// <summary>
            /// Time of the current receive's start edge and of the edge that began the idle before
            /// it; both are copied into the begin, violation and end tags.
            /// </summary>
            public UInt64 m_last_receive_begin_event_time;
            public UInt64 m_last_receive_begin_reference_edge_time;
            /// <summary>
            /// Written by BitTimeViolationDetected and reported by the framing-error end tag. Init
            /// does not set them, so they start at their default of 0.
            /// </summary>
            public UInt64 m_last_bit_time_violation_event_time;
            public UInt64 m_last_bit_time_violation_edge_time;

            public enum eLevelState
            {
                UNKOWN,
                HIGH,
                LOW
            }

            /// <summary>
            /// Starting values: no bits, all latches clear, unknown level, both edges at 0 and a
            /// rising latest edge. The verdict flags are reset through cDetectionFlags.Reset.
            /// </summary>
            public void Init()
            {
                m_detection_flags.Reset();
                m_frame_rxd_buffer = 0;
                m_number_of_bits = -1;
                m_bus_power_down_seen = false;
                m_bus_shortage_seen = false;
                m_timeout_13_5ms_seen = false;
                m_latest_pulse_is_double_halfbit = false;
                m_last_level_state = eLevelState.UNKOWN;

                m_previous_latest_edge_time = 0;
                m_latest_edge_time = 0;
                m_latest_edge_is_rising = true;

                m_last_receive_begin_event_time = 0;
                m_last_receive_begin_reference_edge_time = 0;
            }

            /// <summary>
            /// Shifts the edge history by one, so the old latest edge becomes the previous one.
            /// Example: edges 10000 and then 10400 leave previous 10000 and latest 10400.
            /// </summary>
            public void UpdateLatestEdge(UInt64 new_latest_edge_time, Boolean new_latest_edge_is_rising)
            {
                m_previous_latest_edge_time = m_latest_edge_time;
                m_latest_edge_time = new_latest_edge_time;
                m_latest_edge_is_rising = new_latest_edge_is_rising;
            }

            /// <summary>
            /// Stores the level and sets the edge direction: HIGH or UNKOWN records a falling
            /// latest edge, and LOW a rising one. Edge times are kept. With a falling edge
            /// recorded, WAIT_FOR_SYNC does not count any time before the next observed rising edge
            /// as idle. Bits, verdicts, latches and the double marker are cleared as for a new
            /// receive.
            /// </summary>
            public void Resync(eLevelState new_last_level_state)
            {
                m_last_level_state = new_last_level_state;

                if ((m_last_level_state == eLevelState.HIGH) || (m_last_level_state == eLevelState.UNKOWN))
                { m_latest_edge_is_rising = false; }
                else { m_latest_edge_is_rising = true; }

                m_detection_flags.Reset();
                m_frame_rxd_buffer = 0;
                m_number_of_bits = -1;
                m_bus_power_down_seen = false;
                m_bus_shortage_seen = false;
                m_timeout_13_5ms_seen = false;
                m_latest_pulse_is_double_halfbit = false;
            }

            /// <summary>
            /// Starts a new receive at the given begin time and reference edge. It clears bits,
            /// verdicts, latches and the double-halfbit marker, but keeps the edge history and the
            /// last violation times.
            /// </summary>
            public void PrepareForNextReceive(UInt64 receive_begin_event_timestamp, UInt64 last_edge_before_receive_begin_event_timestamp)
            {
                m_last_receive_begin_event_time = receive_begin_event_timestamp;
                m_last_receive_begin_reference_edge_time = last_edge_before_receive_begin_event_timestamp;

                m_detection_flags.Reset();
                m_frame_rxd_buffer = 0;
                m_number_of_bits = -1;
                m_bus_power_down_seen = false;
                m_bus_shortage_seen = false;
                m_timeout_13_5ms_seen = false;
                m_latest_pulse_is_double_halfbit = false;
            }

            /// <summary>
            /// Stores the violation times for the framing-error end tag. It clears the latches so a
            /// long pulse that caused the violation can still report power down, shortage or
            /// timeout. Bits and verdicts are left as they are.
            /// </summary>
            public void BitTimeViolationDetected(UInt64 bit_time_violation_event_time, UInt64 bit_time_violation_edge_time)
            {
                m_last_bit_time_violation_event_time = bit_time_violation_event_time;
                m_last_bit_time_violation_edge_time = bit_time_violation_edge_time;

                m_bus_power_down_seen = false;
                m_bus_shortage_seen = false;
                m_timeout_13_5ms_seen = false;
            }

            /// <summary>
            /// Clears the start bit, which sits at bit position m_number_of_bits. Example: a start
            /// bit of 1 followed by data 0xA5 gives buffer 0x1A5 and m_number_of_bits 8; the mask
            /// 0x100 leaves 0xA5. With at most 32 data bits the result fits the UInt32 conversion,
            /// and with no bits stored it returns 0.
            /// </summary>
            public UInt32 GetFrameWithoutStartBit()
            {
                if (m_number_of_bits > 32)
                {
                    return Convert.ToUInt32(m_frame_rxd_buffer & (UInt64)0xFFFFFFFF);
                }
                else if (m_number_of_bits < 0)
                {
                    return 0;
                }
                else
                {
                    UInt64 start_mask = ((UInt64)0x1) << m_number_of_bits;
                    return Convert.ToUInt32(m_frame_rxd_buffer & ~start_mask);
                }
            }

            /// <summary>
            /// Shifts the buffer left and puts the new bit into bit 0, so earlier bits move up.
            /// Example: buffer 0x1 (the start bit) plus a 0 gives 0x2, and then a 1 gives 0x5. The
            /// count rises from -1 to 0 with the start bit.
            /// </summary>
            public void AddFrameBit(Boolean a_logical_one, Boolean detected_pulse_is_double_halfbit)
            {
                m_latest_pulse_is_double_halfbit = detected_pulse_is_double_halfbit;

                if (a_logical_one == true)
                {
                    m_frame_rxd_buffer <<= 1;
                    m_frame_rxd_buffer |= 0x1;
                }
                else
                {
                    m_frame_rxd_buffer <<= 1;
                    m_frame_rxd_buffer |= 0x0;
                }
                m_number_of_bits++;
            }

            /// <summary>
            /// True once m_number_of_bits reaches 33, that is, from the 33rd bit after the start
            /// bit.
            /// </summary>
            public Boolean TooManyBitsReceived()
            {
                if (m_number_of_bits > 32)
                { return true; }
                else { return false; }
            }

            /// <summary>
            /// Returns true only on the call where the threshold is first met; afterwards it
            /// returns false until a reset clears the latch. Example: if three successive samples
            /// of one long low pulse all exceed the threshold, only the first returns true.
            /// </summary>
            public Boolean CheckForBusPowerDown(UInt64 pulse_duration)
            {
                if (m_bus_power_down_seen == false)
                {
                    m_bus_power_down_seen = m_detection_flags.IsEnoughForBusPowerDown(pulse_duration);
                    return m_bus_power_down_seen;
                }
                else { return false; }
            }

            /// <summary>
            /// Same latch pattern as CheckForBusPowerDown, applied to the shortage threshold
            /// NON_REC_PERIOD_DURATION__MIN.
            /// </summary>
            public Boolean CheckForBusShortage(UInt64 pulse_duration)
            {
                if (m_bus_shortage_seen == false)
                {
                    m_bus_shortage_seen = m_detection_flags.IsEnoughForBusShortage(pulse_duration);
                    return m_bus_shortage_seen;
                }
                else { return false; }
            }

            /// <summary>
            /// Same latch pattern, applied to SEARCH_WAIT_TWICE_MAX_DURATION__MIN. This is how a
            /// long idle gets one timeout tag although the second pass tests it on every sample.
            /// </summary>
            public Boolean CheckForTimeout13_5MS(UInt64 pulse_duration)
            {
                if (m_timeout_13_5ms_seen == false)
                {
                    m_timeout_13_5ms_seen = m_detection_flags.IsEnoughForTimeout13_5MS(pulse_duration);
                    return m_timeout_13_5ms_seen;
                }
                else { return false; }
            }

            /// <summary>
            /// Event time at which the pulse begun at the latest edge reached the power-down
            /// minimum: the edge time plus the rounded constant, whenever the sample noticed it.
            /// </summary>
            public UInt64 GetBusPowerDownEventTime()
            {
                return m_latest_edge_time + Convert.ToUInt64(cNumbers.Round(cDALITimings2.BUS_POWERDOWN_DURATION__MIN));
            }

            /// <summary>
            /// Edge time plus the rounded shortage minimum, the moment the running pulse first
            /// qualified.
            /// </summary>
            public UInt64 GetBusShortageEventTime()
            {
                return m_latest_edge_time + Convert.ToUInt64(cNumbers.Round(cDALITimings2.NON_REC_PERIOD_DURATION__MIN));
            }

            /// <summary>
            /// Edge time plus the rounded timeout minimum, so the tag marks when the threshold was
            /// crossed rather than when it was sampled.
            /// </summary>
            public UInt64 GetTimeout13_5MSEventTime()
            {
                return m_latest_edge_time + Convert.ToUInt64(cNumbers.Round(cDALITimings2.SEARCH_WAIT_TWICE_MAX_DURATION__MIN));
            }

            /// <summary>
            /// All three receive-end times are 1401 after the latest edge. For every caller this is
            /// the rising edge of the high pulse that ends the receive, so an edge at 20000 gives
            /// 21401.
            /// </summary>
            public UInt64 GetReceiveEndEventTime_AfterFramingError()
            {
                return m_latest_edge_time + Convert.ToUInt64(cNumbers.Round(1401.0));
            }

            public UInt64 GetReceiveEndEventTime_AfterFirstHalfbit()
            {
                return m_latest_edge_time + Convert.ToUInt64(cNumbers.Round(1401.0));
            }

            public UInt64 GetReceiveEndEventTime_AfterLastHalfbit()
            {
                return m_latest_edge_time + Convert.ToUInt64(cNumbers.Round(1401.0));
            }

            /// <summary>
            /// 750 after the falling edge of a low first half; 750 is the first length
            /// IsMoreFirstHalfbit rejects.
            /// </summary>
            public UInt64 GetBitTimeViolationEventTime_TooLongFirstHalfbit()
            {
                return m_latest_edge_time + Convert.ToUInt64(cNumbers.Round(750.0));
            }

            /// <summary>
            /// 1200 after the falling edge of a low second half; 1200 is where IsMoreDoubleHalfbit
            /// starts rejecting.
            /// </summary>
            public UInt64 GetBitTimeViolationEventTime_TooLongDoubleHalfbit()
            {
                return m_latest_edge_time + Convert.ToUInt64(cNumbers.Round(1200.0));
            }
        }

        /// <summary>
        /// Classifies pulse lengths. As a side effect, each accepting test ANDs the Ed1 and Ed2
        /// verdicts and ORs the grey-area C flag, while rejecting tests leave the flags alone. The
        /// verdicts therefore describe only the accepted pulses and the stop condition of one
        /// receive.
        /// </summary>
        class cDetectionFlags
        {
            /// <summary>
            /// Starts false and becomes true once any accepted second half falls in the grey-area C
            /// range. It stays true until Reset.
            /// </summary>
            public bool m_ed2_grey_area_c;
            /// <summary>
            /// These start true. Any checked pulse outside a window turns that verdict false for
            /// the rest of the receive.
            /// </summary>
            public bool m_ed1_logical_bits = true;
            public bool m_ed2_receiver = true;
            public bool m_ed1_receiver = true;
            public bool m_ed1_transmitter = true;
            public bool m_ed2_transmitter = true;
            public bool m_ed2_multi_transmitter = true;

            /// <summary>
            /// Tells IsEd1LogicalBit how to read each duration: a DOUBLEBIT value is halved, and a
            /// STOPCONDITION last value selects the stop-condition rule.
            /// </summary>
            enum eLogicalBitMode
            {
                FIRST_HALFBIT_IS_HALFBIT,
                FIRST_HALFBIT_IS_DOUBLEBIT,
                LAST_HALFBIT_IS_HALFBIT,
                LAST_HALFBIT_IS_DOUBLEBIT,
                LAST_HALFBIT_IS_STOPCONDITION
            }

            /// <summary>
            /// Same values as the field initialisers. It is called at every new receive and every
            /// resync.
            /// </summary>
            public void Reset()
            {
                m_ed2_grey_area_c = false;
                m_ed1_logical_bits = true;
                m_ed1_receiver = true;
                m_ed1_transmitter = true;
                m_ed2_receiver = true;
                m_ed2_transmitter = true;
                m_ed2_multi_transmitter = true;
            }

            /// <summary>
            /// Raw threshold test; callers go through CheckForTimeout13_5MS so the result is
            /// latched.
            /// </summary>
            public Boolean IsEnoughForTimeout13_5MS(UInt64 duration)
            {
                if (cDALITimings2.CheckDurationEqualOrMore(duration, cDALITimings2.SEARCH_WAIT_TWICE_MAX_DURATION__MIN) == true) { return true; }
                return false;
            }

            /// <summary>
            /// The stop-condition tests below use the same IDLE_DURATION__MIN comparison. A pulse
            /// accepted as idle therefore also passes their entry test.
            /// </summary>
            public Boolean IsEnoughIdle(UInt64 duration)
            {
                if (cDALITimings2.CheckDurationMore(duration, cDALITimings2.IDLE_DURATION__MIN) == true) { return true; }
                return false;
            }

            public Boolean IsEnoughForBusPowerDown(UInt64 duration)
            {
                if (cDALITimings2.CheckDurationEqualOrMore(duration, cDALITimings2.BUS_POWERDOWN_DURATION__MIN) == true) { return true; }
                return false;
            }

            public Boolean IsEnoughForBusShortage(UInt64 duration)
            {
                if (cDALITimings2.CheckDurationEqualOrMore(duration, cDALITimings2.NON_REC_PERIOD_DURATION__MIN) == true) { return true; }
                return false;
            }

            /// <summary>
            /// Accepts the same lengths as IsEnoughIdle and, when it accepts, narrows the verdicts
            /// against each stop-condition minimum. Example: an accepted 2000 keeps the Ed1
            /// receiver (1870) but turns the Ed2 receiver (2400) false.
            /// </summary>
            public Boolean IsEnoughStopConditionAfterFramingError(UInt64 duration)
            {
                if (cDALITimings2.CheckDurationMore(duration, cDALITimings2.IDLE_DURATION__MIN) == true)
                {
                    m_ed1_receiver &= (cDALITimings2.CheckDurationEqualOrMore(duration, 1870.0));
                    m_ed1_transmitter &= (cDALITimings2.CheckDurationEqualOrMore(duration, cDALITimings2.STOP_CONDITION_ED1_TRA_DURATION__MIN));
                    m_ed2_receiver &= (cDALITimings2.CheckDurationEqualOrMore(duration, 2400.0));
                    m_ed2_transmitter &= (cDALITimings2.CheckDurationEqualOrMore(duration, cDALITimings2.STOP_CONDITION_ED2_TRA_DURATION__MIN));
                    m_ed2_multi_transmitter &= (cDALITimings2.CheckDurationEqualOrMore(duration, cDALITimings2.STOP_CONDITION_ED2_TRA_DURATION__MIN));
                    return true;
                }
                return false;
            }

            /// <summary>
            /// The shortest lengths, up to 166.7, which no first-halfbit test accepts.
            /// </summary>
            public bool IsLessFirstHalfbit(UInt64 duration)
            {
                if (cDALITimings2.CheckDurationEqualOrLess(duration, 166.7) == true) { return true; }
                return false;
            }

            /// <summary>
            /// Accepts 166.7 to 750, then narrows the verdicts against tighter windows. Example:
            /// 480 keeps the Ed2 receiver (333.3 to 500) but fails the Ed2 transmitter bound 466.7
            /// and the multi-master bound 433.3.
            /// </summary>
            public bool IsFirstHalfbit(UInt64 duration)
            {
                if (cDALITimings2.CheckDurationBetween(duration,
                    166.7, 750.0) == true)
                {
                    m_ed1_receiver &= (cDALITimings2.CheckDurationEqualBetween(duration, cDALITimings2.FIRST_HALFBIT_ED1_REC_DURATION__MIN, 500.0));
                    m_ed1_transmitter &= (cDALITimings2.CheckDurationEqualBetween(duration, cDALITimings2.FIRST_HALFBIT_ED1_TRA_DURATION__MIN, 500.0));
                    m_ed2_receiver &= (cDALITimings2.CheckDurationEqualBetween(duration, 333.3, 500.0));
                    m_ed2_transmitter &= (cDALITimings2.CheckDurationEqualBetween(duration, cDALITimings2.FIRST_HALFBIT_ED2_TRA_DURATION__MIN, 466.7));
                    m_ed2_multi_transmitter &= (cDALITimings2.CheckDurationEqualBetween(duration, cDALITimings2.FIRST_HALFBIT_ED2_MULTITRA_DURATION__MIN, 433.3));
                    return true;
                }
                return false;
            }

            /// <summary>
            /// The top end of the first-half range, 750 and up, used by the second pass to flag a
            /// low first half that runs too long.
            /// </summary>
            public bool IsMoreFirstHalfbit(UInt64 duration)
            {
                if (cDALITimings2.CheckDurationEqualOrMore(duration, 750.0) == true) { return true; }
                return false;
            }

            /// <summary>
            /// Stop condition after a bit completed in the first-half state. The Ed1 verdicts need
            /// 1500 and the Ed2 receiver needs 2400.
            /// </summary>
            public bool IsEnoughStopConditionAfterLastHalfbit(UInt64 duration)
            {
                if (cDALITimings2.CheckDurationMore(duration, cDALITimings2.IDLE_DURATION__MIN) == true)
                {
                    m_ed1_receiver &= (cDALITimings2.CheckDurationEqualOrMore(duration, 1500.0));
                    m_ed1_transmitter &= (cDALITimings2.CheckDurationEqualOrMore(duration, 1500.0));
                    m_ed2_receiver &= (cDALITimings2.CheckDurationEqualOrMore(duration, 2400.0));
                    m_ed2_transmitter &= (cDALITimings2.CheckDurationEqualOrMore(duration, cDALITimings2.STOP_CONDITION_ED2_TRA_DURATION__MIN));
                    m_ed2_multi_transmitter &= (cDALITimings2.CheckDurationEqualOrMore(duration, cDALITimings2.STOP_CONDITION_ED2_TRA_DURATION__MIN));
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Too-short second halves: lengths at or below the LAST_HALFBITG_ED2_REC minimum.
            /// </summary>
            public bool IsLessLastHalfbit(UInt64 last_halfbit_duration)
            {
                if (cDALITimings2.CheckDurationEqualOrLess(last_halfbit_duration, cDALITimings2.LAST_HALFBITG_ED2_REC_DURATION__MIN) == true) { return true; }
                return false;
            }

            /// <summary>
            /// Accepts second halves between the LAST_HALFBITG_ED2_REC limits. It then narrows the
            /// verdicts with the same windows as a first half, updates grey area C and checks the
            /// Ed1 bit length. Example: a first half of 400 and a second half of 420 give 820 for
            /// the Ed1 window starting at 750.
            /// </summary>
            public bool IsLastHalfbit(UInt64 first_halfbit_duration, Boolean first_halfbit_is_a_doublebit, UInt64 last_halfbit_duration)
            {
                if (cDALITimings2.CheckDurationBetween(last_halfbit_duration, cDALITimings2.LAST_HALFBITG_ED2_REC_DURATION__MIN, cDALITimings2.LAST_HALFBITG_ED2_REC_DURATION__MAX) == true)
                {
                    m_ed1_receiver &= (cDALITimings2.CheckDurationEqualBetween(last_halfbit_duration, cDALITimings2.FIRST_HALFBIT_ED1_REC_DURATION__MIN, 500.0));
                    m_ed1_transmitter &= (cDALITimings2.CheckDurationEqualBetween(last_halfbit_duration, cDALITimings2.FIRST_HALFBIT_ED1_TRA_DURATION__MIN, 500.0));
                    m_ed2_receiver &= (cDALITimings2.CheckDurationEqualBetween(last_halfbit_duration, 333.3, 500.0));
                    m_ed2_transmitter &= (cDALITimings2.CheckDurationEqualBetween(last_halfbit_duration, cDALITimings2.FIRST_HALFBIT_ED2_TRA_DURATION__MIN, 466.7));
                    m_ed2_multi_transmitter &= (cDALITimings2.CheckDurationEqualBetween(last_halfbit_duration, cDALITimings2.FIRST_HALFBIT_ED2_MULTITRA_DURATION__MIN, 433.3));
                    IsEd2GreyAreaC(last_halfbit_duration);

                    if (first_halfbit_is_a_doublebit == true)
                    { m_ed1_logical_bits &= IsEd1LogicalBit(first_halfbit_duration, eLogicalBitMode.FIRST_HALFBIT_IS_DOUBLEBIT, last_halfbit_duration, eLogicalBitMode.LAST_HALFBIT_IS_HALFBIT); }
                    else
                    { m_ed1_logical_bits &= IsEd1LogicalBit(first_halfbit_duration, eLogicalBitMode.FIRST_HALFBIT_IS_HALFBIT, last_halfbit_duration, eLogicalBitMode.LAST_HALFBIT_IS_HALFBIT); }

                    return true;
                }
                return false;
            }

            /// <summary>
            /// The gap between the halfbit maximum and the double-halfbit minimum. The range test
            /// alone decides the return value; bit_mode only chooses which verdict updates run,
            /// halfbit rules for false and double-halfbit rules for true.
            /// </summary>
            public bool IsBetweenLastHalfbitAndDoubleHalfbit(UInt64 first_halfbit_duration, Boolean first_halfbit_is_a_doublebit, UInt64 last_halfbit_duration, Boolean? bit_mode = null)
            {
                if (cDALITimings2.CheckDurationEqualBetween(last_halfbit_duration,
                    cDALITimings2.LAST_HALFBITG_ED2_REC_DURATION__MAX, cDALITimings2.DOUBLE_HALFBIT_ED2_DURATION__MIN) == true)
                {
                    if (bit_mode == false)
                    {
                        m_ed1_receiver &= (cDALITimings2.CheckDurationEqualBetween(last_halfbit_duration, cDALITimings2.FIRST_HALFBIT_ED1_REC_DURATION__MIN, 500.0));
                        m_ed1_transmitter &= (cDALITimings2.CheckDurationEqualBetween(last_halfbit_duration, cDALITimings2.FIRST_HALFBIT_ED1_TRA_DURATION__MIN, 500.0));
                        m_ed2_receiver &= (cDALITimings2.CheckDurationEqualBetween(last_halfbit_duration, 333.3, 500.0));
                        m_ed2_transmitter &= (cDALITimings2.CheckDurationEqualBetween(last_halfbit_duration, cDALITimings2.FIRST_HALFBIT_ED2_TRA_DURATION__MIN, 466.7));
                        m_ed2_multi_transmitter &= (cDALITimings2.CheckDurationEqualBetween(last_halfbit_duration, cDALITimings2.FIRST_HALFBIT_ED2_MULTITRA_DURATION__MIN, 433.3));
                        IsEd2GreyAreaC(last_halfbit_duration);

                        if (first_halfbit_is_a_doublebit == true) { m_ed1_logical_bits &= IsEd1LogicalBit(first_halfbit_duration, eLogicalBitMode.FIRST_HALFBIT_IS_DOUBLEBIT, last_halfbit_duration, eLogicalBitMode.LAST_HALFBIT_IS_HALFBIT); }
                        else { m_ed1_logical_bits &= IsEd1LogicalBit(first_halfbit_duration, eLogicalBitMode.FIRST_HALFBIT_IS_HALFBIT, last_halfbit_duration, eLogicalBitMode.LAST_HALFBIT_IS_HALFBIT); }
                    }
                    else if (bit_mode == true)
                    {
                        m_ed1_receiver &= (cDALITimings2.CheckDurationEqualBetween(last_halfbit_duration, 666.7, 1000.0));
                        m_ed1_transmitter &= (cDALITimings2.CheckDurationEqualBetween(last_halfbit_duration, 666.7, 1000.0));
                        m_ed2_receiver &= (cDALITimings2.CheckDurationEqualBetween(last_halfbit_duration, 666.7, 1000.0));
                        m_ed2_transmitter &= (cDALITimings2.CheckDurationEqualBetween(last_halfbit_duration, 733.3, cDALITimings2.DOUBLE_HALFBIT_ED2_TRA_DURATION__MAX));
                        m_ed2_multi_transmitter &= (cDALITimings2.CheckDurationEqualBetween(last_halfbit_duration, 800.0, cDALITimings2.DOUBLE_HALFBIT_ED2_MULTITRA_DURATION__MAX));
                        IsEd2GreyAreaC(last_halfbit_duration);

                        if (first_halfbit_is_a_doublebit == true) { m_ed1_logical_bits &= IsEd1LogicalBit(first_halfbit_duration, eLogicalBitMode.FIRST_HALFBIT_IS_DOUBLEBIT, last_halfbit_duration, eLogicalBitMode.LAST_HALFBIT_IS_DOUBLEBIT); }
                        else { m_ed1_logical_bits &= IsEd1LogicalBit(first_halfbit_duration, eLogicalBitMode.FIRST_HALFBIT_IS_HALFBIT, last_halfbit_duration, eLogicalBitMode.LAST_HALFBIT_IS_DOUBLEBIT); }
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Accepts DOUBLE_HALFBIT_ED2_DURATION__MIN up to 1200, using double-length windows
            /// such as 666.7 to 1000 for Ed1. The Ed1 bit check halves this pulse: 840 becomes 420,
            /// and with a 400 first half the sum is 820.
            /// </summary>
            public bool IsDoubleHalfbit(UInt64 first_halfbit_duration, Boolean first_halfbit_is_a_doublebit, UInt64 last_halfbit_duration)
            {
                if (cDALITimings2.CheckDurationBetween(last_halfbit_duration,
                        cDALITimings2.DOUBLE_HALFBIT_ED2_DURATION__MIN, 1200.0) == true)
                {
                    m_ed1_receiver &= (cDALITimings2.CheckDurationEqualBetween(last_halfbit_duration, 666.7, 1000.0));
                    m_ed1_transmitter &= (cDALITimings2.CheckDurationEqualBetween(last_halfbit_duration, 666.7, 1000.0));
                    m_ed2_receiver &= (cDALITimings2.CheckDurationEqualBetween(last_halfbit_duration, 666.7, 1000.0));
                    m_ed2_transmitter &= (cDALITimings2.CheckDurationEqualBetween(last_halfbit_duration, 733.3, cDALITimings2.DOUBLE_HALFBIT_ED2_TRA_DURATION__MAX));
                    m_ed2_multi_transmitter &= (cDALITimings2.CheckDurationEqualBetween(last_halfbit_duration, 800.0, cDALITimings2.DOUBLE_HALFBIT_ED2_MULTITRA_DURATION__MAX));
                    IsEd2GreyAreaC(last_halfbit_duration);

                    if (first_halfbit_is_a_doublebit == true) { m_ed1_logical_bits &= IsEd1LogicalBit(first_halfbit_duration, eLogicalBitMode.FIRST_HALFBIT_IS_DOUBLEBIT, last_halfbit_duration, eLogicalBitMode.LAST_HALFBIT_IS_DOUBLEBIT); }
                    else { m_ed1_logical_bits &= IsEd1LogicalBit(first_halfbit_duration, eLogicalBitMode.FIRST_HALFBIT_IS_HALFBIT, last_halfbit_duration, eLogicalBitMode.LAST_HALFBIT_IS_DOUBLEBIT); }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Lengths of 1200 and up, which no second-half test accepts.
            /// </summary>
            public bool IsMoreDoubleHalfbit(UInt64 last_halfbit_duration)
            {
                if (cDALITimings2.CheckDurationEqualOrMore(last_halfbit_duration, 1200.0) == true) { return true; }
                return false;
            }

            /// <summary>
            /// Stop condition whose first part is the last bit's second half. Ed1 needs 1833.3, and
            /// the Ed1 bit check uses the stop-condition rule; the Ed2 limits match
            /// IsEnoughStopConditionAfterLastHalfbit.
            /// </summary>
            public bool IsEnoughStopConditionAfterFirstHalfbit(UInt64 first_halfbit_duration, Boolean first_halfbit_is_a_doublebit, UInt64 last_halfbit_duration)
            {
                if (cDALITimings2.CheckDurationMore(last_halfbit_duration, cDALITimings2.IDLE_DURATION__MIN) == true)
                {
                    m_ed1_receiver &= (cDALITimings2.CheckDurationEqualOrMore(last_halfbit_duration, 1833.3));
                    m_ed1_transmitter &= (cDALITimings2.CheckDurationEqualOrMore(last_halfbit_duration, 1833.3));
                    if (first_halfbit_is_a_doublebit == true)
                    {
                        m_ed1_logical_bits &= IsEd1LogicalBit(first_halfbit_duration, eLogicalBitMode.FIRST_HALFBIT_IS_DOUBLEBIT, last_halfbit_duration, eLogicalBitMode.LAST_HALFBIT_IS_STOPCONDITION);
                    }
                    else
                    {
                        m_ed1_logical_bits &= IsEd1LogicalBit(first_halfbit_duration, eLogicalBitMode.FIRST_HALFBIT_IS_HALFBIT, last_halfbit_duration, eLogicalBitMode.LAST_HALFBIT_IS_STOPCONDITION);
                    }
                    m_ed2_receiver &= (cDALITimings2.CheckDurationEqualOrMore(last_halfbit_duration, 2400.0));
                    m_ed2_transmitter &= (cDALITimings2.CheckDurationEqualOrMore(last_halfbit_duration, cDALITimings2.STOP_CONDITION_ED2_TRA_DURATION__MIN));
                    m_ed2_multi_transmitter &= (cDALITimings2.CheckDurationEqualOrMore(last_halfbit_duration, cDALITimings2.STOP_CONDITION_ED2_TRA_DURATION__MIN));
                    return true;
                }
                return false;
            }

            /// <summary>
            /// ORs range membership into m_ed2_grey_area_c, so once set the flag stays set until
            /// Reset.
            /// </summary>
            Boolean IsEd2GreyAreaC(UInt64 duration)
            {
                bool in_grey_area_c = cDALITimings2.CheckDurationBetween(duration,
                        cDALITimings2.LAST_HALFBITG_ED2_GREY_AREA_C__MIN, cDALITimings2.LAST_HALFBITG_ED2_GREY_AREA_C__MAX);
                m_ed2_grey_area_c |= in_grey_area_c;
                return in_grey_area_c;
            }

            /// <summary>
            /// Checks the length of one whole bit from its two halves. Double-length values are
            /// halved first, so both addends stand for single halves.
            /// </summary>
            Boolean IsEd1LogicalBit(UInt64 first_halfbit_duration, eLogicalBitMode first_halfbit_mode,
                UInt64 last_halfbit_duration, eLogicalBitMode last_halfbit_mode)
            {
                double adjusted_halfbit_duration_1 = Convert.ToDouble(first_halfbit_duration);
                double adjusted_halfbit_duration_2 = Convert.ToDouble(last_halfbit_duration);

                if (first_halfbit_mode == eLogicalBitMode.FIRST_HALFBIT_IS_DOUBLEBIT)
                { adjusted_halfbit_duration_1 /= 2; }

                switch (last_halfbit_mode)
                {
                    // Example: a first half of 800 read as double becomes 400, and a last half of
                    // 840 read as double becomes 420. The sum of 820 is tested against 750 up to
                    // BITRATE_ED1_TRA_MAX.
                    case eLogicalBitMode.LAST_HALFBIT_IS_DOUBLEBIT:
                        {
                            adjusted_halfbit_duration_2 /= 2;

                            if (cDALITimings2.CheckDurationEqualBetween((double)(adjusted_halfbit_duration_1 + adjusted_halfbit_duration_2),
                                    750.0, cDALITimings2.BITRATE_ED1_TRA_MAX) == true)
                            { return true; }
                            return false;
                        }

                    // For a stop condition, d1 is how far the high pulse exceeds 1500 and d2 is
                    // how far the first half falls short of 750, floored at
                    // FIRST_HALFBIT_ED1_TRA_DURATION__MIN. Example: a first half of 400 and a
                    // pulse of 2100 give d1 600 and d2 350, raised to that minimum if it is
                    // larger. The bit passes while d2 <= d1.
                    case eLogicalBitMode.LAST_HALFBIT_IS_STOPCONDITION:
                        {
                            double d1 = (adjusted_halfbit_duration_2 - 1500.0);
                            double d2 = (750.0 - adjusted_halfbit_duration_1);

                            if (d2 < cDALITimings2.FIRST_HALFBIT_ED1_TRA_DURATION__MIN)
                            { d2 = cDALITimings2.FIRST_HALFBIT_ED1_TRA_DURATION__MIN; }

                            if (d2 <= d1)
                            { return true; }
                            return false;
                        }

                    // LAST_HALFBIT_IS_HALFBIT ends up here: two single halves are summed, for
                    // example 400 + 420 = 820, and tested against the same window as the double
                    // case.
                    default:
                        {
                            if (cDALITimings2.CheckDurationEqualBetween((double)(adjusted_halfbit_duration_1 + adjusted_halfbit_duration_2),
                                    750.0, cDALITimings2.BITRATE_ED1_TRA_MAX) == true)
                            { return true; }
                            return false;
                        }
                }
            }
        }

    }
}
