/*
 * Keeps one recording's stream handles and its overall time range in shared static state, and
 * answers window queries against them. For any start time and duration it reports the level,
 * session, DALI frame and measured time event found in that window. Init takes four streams from
 * the communication handler and calls LoadData, which sets the absolute start, stop and duration
 * from the timing and time-event streams. Each Get...Segment call rejects a window outside that
 * range, then walks elements forward from the index the stream gives for the window start. The
 * first and last contributing indices are recorded in the segment, so callers can pass them to
 * GetElement, or pass timing-stream indices to GetDuration. Because the fields are static and
 * shared, Init or LoadData must run before any query gives a result, and a later Init replaces
 * everything.
 */
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Timings2;
using ProbitConstants.Probit.Defines;
using ProbitConstants.Tag.Defines;
using ProbitConstants.TimeElement;
using SupportLibrary.Numbers;
using ProbitBench.CommunicationHandler.TimeStream;
using ProbitBench.CommunicationHandler;
using System;

namespace ProbitBench.Bitscope
{
    /// <summary>
    /// Being static, the class holds exactly one set of streams and one time range for the whole
    /// program. Every caller sees the same fields, and nothing here locks them, so loading a new
    /// recording changes the answers every other caller gets from then on.
    /// </summary>
    static class cBitscopeData
    {
        /// <summary>
        /// Timing (level) stream. It is the main source of the absolute range in LoadData, and
        /// GetLevelSegment, GetDuration and the LEVEL case of GetElement read it. While it is null,
        /// LoadData changes nothing at all.
        /// </summary>
        private static cTimeStream m_timingstream = null;
        /// <summary>
        /// Session stream, read only by GetSessionSegment and by the SESSION case of GetElement;
        /// while it is null, session queries return false.
        /// </summary>
        private static cTimeStream m_sessionstream = null;
        /// <summary>
        /// Frame stream, read by GetFrameSegment and the FRAME case of GetElement. It is internal,
        /// so other code in the assembly can read or replace it directly, and doing so bypasses
        /// Init.
        /// </summary>
        internal static cTimeStream m_framestream = null;
        /// <summary>
        /// Time-event stream. It is internal like the frame stream. It widens or supplies the
        /// absolute range in LoadData and feeds GetTimeEventSegment and the TIME_EVENT case of
        /// GetElement.
        /// </summary>
        internal static cTimeStream m_timeeventstream = null;

        /// <summary>
        /// Lower bound of the loaded range. Every segment query checks its window against it.
        /// LoadData sets it, LoadData(start, duration) can narrow it, and Uninit puts it back to
        /// zero.
        /// </summary>
        private static long m_absolute_start_time = 0;

        /// <summary>
        /// Wherever this class sets the range, it sets the duration as stop minus start, so the
        /// three fields stay consistent after each call here.
        /// </summary>
        private static long m_absolute_duration = 0;
        /// <summary>
        /// Upper bound of the loaded range. For timing data it includes a fixed padding past the
        /// last timing element; with only time events it is the last event's time.
        /// </summary>
        private static long m_absolute_stop_time = 0;


        /// <summary>
        /// Rebinds the class to a new communication handler and recomputes the time range. With a
        /// null handler all streams and times end up cleared, so every later query returns false or
        /// null until Init is called again with a real handler.
        /// </summary>
        public static void Init(cCommunicationHandler com_handler)
        {
            // Clearing first matters because LoadData leaves the time fields untouched when no
            // timing stream exists. Without this call, a handler whose timing stream is null would
            // keep the previous recording's range.
            Uninit();

            if (com_handler != null)
            {
                // Streams are fetched by casting the eTimeStreamID values to int. Every method
                // below checks its stream for null before use, so a handler without one of these
                // streams only disables the matching query.
                m_timingstream = com_handler.m_timestream_handler.GetStream((int)eTimeStreamID.TIMING_DATA);
                m_sessionstream = com_handler.m_timestream_handler.GetStream((int)eTimeStreamID.SESSION_DATA);
                m_framestream = com_handler.m_timestream_handler.GetStream((int)eTimeStreamID.DALI_DATA);
                m_timeeventstream = com_handler.m_timestream_handler.GetStream((int)eTimeStreamID.TIME_EVENT_DATA);
            }
            else
            {
                // Same clearing as Uninit; with every stream null, the LoadData call below finds
                // no timing stream and leaves all the zeros in place.
                m_timingstream = null;
                m_sessionstream = null;
                m_framestream = null;
                m_timeeventstream = null;

                m_absolute_start_time = 0;
                m_absolute_stop_time = 0;
                m_absolute_duration = 0;
            }


            // Computes the absolute start, stop and duration from the streams just bound.
            LoadData();
        }


        /// <summary>
        /// Drops the stream references and zeros the range. After this, every segment query returns
        /// false, GetDuration returns null and GetElement returns false until Init binds streams
        /// again.
        /// </summary>
        public static void Uninit()
        {
            m_timingstream = null;
            m_sessionstream = null;
            m_framestream = null;
            m_timeeventstream = null;

            m_absolute_start_time = 0;
            m_absolute_stop_time = 0;
            m_absolute_duration = 0;
        }


        /// <summary>
        /// Derives the full time range. The timing stream is preferred, and time events can only
        /// widen its range. If timing data can't give a first and last element, time events alone
        /// set the range, and if neither can, the range becomes zero. Nothing happens when the
        /// timing stream is null.
        /// </summary>
        public static void LoadData()
        {
            // Because the whole body sits under this check, a recording with only a time-event
            // stream but no timing stream never gets a range from this method. The fields then
            // keep whatever Init or Uninit set.
            if (m_timingstream != null)
            {
                cTimeElement first_timing_element = new cTimeElement();
                cTimeElement last_timing_element = new cTimeElement();

                // Both ends must be readable. If only one is, control goes to the time-event
                // fallback below instead of using a half-known range.
                if (m_timingstream.GetFirstElement(ref first_timing_element) &&
                    m_timingstream.GetLastElement(ref last_timing_element))
                {
                    // The start is the first timing element's time exactly, with no padding before
                    // it.
                    m_absolute_start_time = Convert.ToInt64(first_timing_element.GetTime());

                    // Padding after the last timing element depends on the edition mode: the
                    // rounded 2400 in edition-2 mode, otherwise the rounded 1870. For example, a
                    // last element at 50000 gives a stop of 52400 or 51870, provided Round returns
                    // those whole values unchanged.
                    if (cGlobalProbit.EDITION2_MODE)
                    {
                        m_absolute_stop_time = Convert.ToInt64(last_timing_element.GetTime()) + Convert.ToInt64(cNumbers.Round(2400d));
                    }
                    else
                    {
                        m_absolute_stop_time = Convert.ToInt64(last_timing_element.GetTime()) + Convert.ToInt64(cNumbers.Round(1870d));
                    }

                    // Time events can only extend the range here, never shrink it. An earlier
                    // first event lowers the start, and a later last event raises the stop past
                    // the padded timing end.
                    if (m_timeeventstream != null)
                    {
                        cTimeElement first_time_event_element = new cTimeElement();
                        cTimeElement last_time_event_element = new cTimeElement();

                        if (m_timeeventstream.GetFirstElement(ref first_time_event_element) &&
                            m_timeeventstream.GetLastElement(ref last_time_event_element))
                        {
                            // Example: timing from 1000 to 9000 in edition-2 mode gives
                            // 1000..11400. Time events from 500 to 12000 then widen it to
                            // 500..12000, and the duration below becomes 11500.
                            if (Convert.ToInt64(first_time_event_element.GetTime()) < m_absolute_start_time)
                            {
                                m_absolute_start_time = Convert.ToInt64(first_time_event_element.GetTime());
                            }

                            if (Convert.ToInt64(last_time_event_element.GetTime()) > m_absolute_stop_time)
                            {
                                m_absolute_stop_time = Convert.ToInt64(last_time_event_element.GetTime());
                            }
                        }
                    }

                    // Computed only after both possible adjustments, so the duration always
                    // matches the final start and stop of this branch.
                    m_absolute_duration = m_absolute_stop_time - m_absolute_start_time;
                }
                else if (m_timeeventstream != null)
                {
                    cTimeElement first_time_event_element = new cTimeElement();
                    cTimeElement last_time_event_element = new cTimeElement();

                    if (m_timeeventstream.GetFirstElement(ref first_time_event_element) &&
                        m_timeeventstream.GetLastElement(ref last_time_event_element))
                    {
                        // Unlike the timing case, no padding is added after the last time event.
                        m_absolute_start_time = Convert.ToInt64(first_time_event_element.GetTime());
                        m_absolute_stop_time = Convert.ToInt64(last_time_event_element.GetTime());
                        m_absolute_duration = m_absolute_stop_time - m_absolute_start_time;
                    }
                    else
                    {
                        // Neither stream can give both ends, so the range collapses to zero. Any
                        // later segment query then only passes its range check for a window of
                        // exactly 0 to 0.
                        m_absolute_start_time = 0;
                        m_absolute_stop_time = 0;
                        m_absolute_duration = 0;
                    }
                }
                else
                {
                    // The timing stream exists but is unusable and there is no time-event stream,
                    // so the range is zeroed the same way.
                    m_absolute_start_time = 0;
                    m_absolute_stop_time = 0;
                    m_absolute_duration = 0;
                }
            }
        }


        /// <summary>
        /// Narrows the loaded range to a requested window, clipped to the full range. Example: a
        /// full range of 1000..5000 and a request of start 500 with duration 10000 gives a start of
        /// 1000 and a requested stop of 10500, which is cut to 5000, for a duration of 4000.
        /// </summary>
        public static void LoadData(long start_time, long duration)
        {
            // Reloading first restores the full range. Without it, a second call could never widen
            // the range beyond the window set by the previous call.
            LoadData();

            long stop_time = start_time + duration;

            // Only the lower edge of the start is clamped. A start beyond the loaded stop is kept
            // as given.
            if (start_time < m_absolute_start_time)
            {
                start_time = m_absolute_start_time;
            }

            // Start plus duration of the freshly loaded range is its stop, so this clips the
            // requested stop to the loaded stop.
            if (stop_time > (m_absolute_start_time + m_absolute_duration))
            {
                stop_time = m_absolute_stop_time;
            }

            // No check orders the two values. If the requested start lies after the loaded stop,
            // start ends up above stop and the duration comes out negative; every window check of
            // the segment queries then fails.
            m_absolute_start_time = start_time;
            m_absolute_stop_time = stop_time;
            m_absolute_duration = m_absolute_stop_time - m_absolute_start_time;
        }


        /// <summary>
        /// Returns the current start, which reflects the last LoadData call, possibly narrowed, and
        /// is zero before any loading.
        /// </summary>
        public static long GetAbsoluteStartTime()
        {
            return m_absolute_start_time;
        }


        /// <summary>
        /// Returns the current duration, which LoadData always sets as stop minus start; it is zero
        /// when nothing is loaded.
        /// </summary>
        public static long GetAbsoluteDuration()
        {
            return m_absolute_duration;
        }




        /// <summary>
        /// Levels stored outside overflow mode carry FIRST_LOW / FIRST_HIGH; they are the same
        /// levels as LOW / HIGH.
        /// </summary>
        private static eTimingTag GetLevelTag(cTimeElement element)
        {
            // The stored tag number is cast straight to eTimingTag, and any value outside the
            // FIRST_ variants passes through unchanged.
            eTimingTag tag = (eTimingTag)element.GetTag();
            // Example: FIRST_LOW comes back as LOW, FIRST_HIGH as HIGH, and an overflow tag is
            // returned as is. The callers below can then compare against LOW and HIGH only.
            return tag == eTimingTag.FIRST_LOW ? eTimingTag.LOW : (tag == eTimingTag.FIRST_HIGH ? eTimingTag.HIGH : tag);
        }

        /// <summary>
        /// Classifies the timing elements near a window as LOW, HIGH, HIGH_AND_LOW, OVERFLOW or
        /// UNKNOWN. It returns true when the element at the window's start index can be read, even
        /// if the level stays UNKNOWN. Any mixed or overflow result returns as soon as it is seen,
        /// with the start and end indices at -1.
        /// </summary>
        public static bool GetLevelSegment(long start_time, long duration, ref sLevelSegment segment)
        {
            // Only level and the two indices are reset. ref_first_found_index and start_time keep
            // the caller's values until a branch below writes them, so callers should not read
            // them after a false return.
            segment.level = eLevel.UNKNOWN;
            segment.ref_start_index = -1;
            segment.ref_end_index = -1;


            if (m_timingstream != null)
            {

                // The stop time is start plus duration; a negative duration gives a stop before
                // the start.
                long stop_time = start_time + duration;

                // The whole window must lie inside the loaded absolute range, including the padded
                // stop. A window that sticks out on either side returns false without reading the
                // stream.
                if (start_time >= m_absolute_start_time &&
                    stop_time >= m_absolute_start_time &&
                    start_time <= m_absolute_stop_time &&
                    stop_time <= m_absolute_stop_time)
                {
                    bool valid_loop = true;
                    bool found = false;

                    cTimeElement ref_element = new cTimeElement();
                    cTimeElement element = new cTimeElement();

                    // The stream picks the starting index for the window start. The element there
                    // may lie before or after start_time, which is why the two branches below test
                    // its time.
                    int index = m_timingstream.GetZeroIndexOfTime(Convert.ToUInt64(start_time));

                    // If even this element can't be read, found stays false and the method returns
                    // false with the level UNKNOWN.
                    if (m_timingstream.GetElementByZeroIndex(index, ref ref_element))
                    {
                        found = true;

                        eTimingTag tag = GetLevelTag(ref_element);
                        long time = Convert.ToInt64(ref_element.GetTime());

                        // The two branches treat LOW and HIGH the same way. They differ only for
                        // any other tag: an element at or after the start with an overflow-type
                        // tag returns OVERFLOW at once. One before the start leaves the level
                        // UNKNOWN and indices at -1, so the loop decides.
                        if (time >= start_time)
                        {
                            if (tag == eTimingTag.LOW)
                            {
                                segment.level = eLevel.LOW;
                                segment.ref_start_index = index;
                                segment.ref_end_index = index;
                                segment.ref_first_found_index = index;
                                segment.start_time = time;
                            }
                            else if (tag == eTimingTag.HIGH)
                            {
                                segment.level = eLevel.HIGH;
                                segment.ref_start_index = index;
                                segment.ref_end_index = index;
                                segment.ref_first_found_index = index;
                                segment.start_time = time;
                            }
                            else
                            {
                                // For OVERFLOW the start and end indices are -1, but
                                // ref_first_found_index still points at the element that caused
                                // it, so callers can find it.
                                segment.level = eLevel.OVERFLOW;
                                segment.ref_start_index = -1;
                                segment.ref_end_index = -1;
                                segment.ref_first_found_index = index;
                                segment.start_time = time;

                                return found;
                            }
                        }
                        else
                        {
                            if (tag == eTimingTag.LOW)
                            {
                                segment.level = eLevel.LOW;
                                segment.ref_start_index = index;
                                segment.ref_end_index = index;
                                segment.ref_first_found_index = index;
                                segment.start_time = time;
                            }
                            else if (tag == eTimingTag.HIGH)
                            {
                                segment.level = eLevel.HIGH;
                                segment.ref_start_index = index;
                                segment.ref_end_index = index;
                                segment.ref_first_found_index = index;
                                segment.start_time = time;
                            }
                        }


                        // The loop begins with the element after the starting one; the starting
                        // element has already been classified above.
                        index++;

                        // The non-short-circuit & still evaluates both sides. The loop keeps going
                        // while the last time read is at or before stop_time, so it always reads
                        // one element past the window before it ends, and that element feeds the
                        // UNKNOWN case further down.
                        while ((time <= stop_time) & valid_loop)
                        {
                            // Once any index can't be read (the end of the stream), valid_loop
                            // stays false and the loop ends after this pass without using the
                            // element.
                            valid_loop &= m_timingstream.GetElementByZeroIndex(index, ref element);

                            time = Convert.ToInt64(element.GetTime());

                            if (valid_loop)
                            {
                                tag = GetLevelTag(element);

                                // Elements inside the window drive the state machine. From UNKNOWN
                                // a LOW or HIGH edge sets the level. A second, different edge
                                // makes it HIGH_AND_LOW, and an overflow tag makes it OVERFLOW;
                                // both return immediately.
                                if (time <= stop_time)
                                {
                                    // ref_start_index is set only while still negative, so it
                                    // keeps the first contributing index. ref_end_index and
                                    // start_time follow the latest edge.
                                    if (segment.level == eLevel.UNKNOWN)
                                    {
                                        if (tag == eTimingTag.LOW)
                                        {
                                            segment.level = eLevel.LOW;

                                            if (segment.ref_start_index < 0)
                                            {
                                                segment.ref_start_index = index;
                                            }

                                            segment.ref_end_index = index;
                                            segment.start_time = time;
                                        }
                                        else if (tag == eTimingTag.HIGH)
                                        {
                                            segment.level = eLevel.HIGH;

                                            if (segment.ref_start_index < 0)
                                            {
                                                segment.ref_start_index = index;
                                            }

                                            segment.ref_end_index = index;
                                            segment.start_time = time;
                                        }
                                        else
                                        {
                                            segment.level = eLevel.OVERFLOW;
                                            segment.ref_start_index = -1;
                                            segment.ref_end_index = -1;
                                            segment.start_time = time;

                                            return found;
                                        }
                                    }
                                    else if (segment.level == eLevel.LOW)
                                    {
                                        if (tag == eTimingTag.AMBIGIOUS_OVERFLOW ||
                                            tag == eTimingTag.AMBIGIOUS_OVERFLOW_LAST_EDGE ||
                                            tag == eTimingTag.OVERFLOW ||
                                            tag == eTimingTag.OVERFLOW_LAST_EDGE)
                                        {
                                            segment.level = eLevel.OVERFLOW;
                                            segment.ref_start_index = -1;
                                            segment.ref_end_index = -1;
                                            segment.start_time = time;
                                            return found;
                                        }
                                        else if (tag == eTimingTag.HIGH)
                                        {
                                            segment.level = eLevel.HIGH_AND_LOW;
                                            segment.ref_start_index = -1;
                                            segment.ref_end_index = -1;
                                            segment.start_time = time;
                                            return found;
                                        }
                                    }
                                    else if (segment.level == eLevel.HIGH)
                                    {
                                        if (tag == eTimingTag.AMBIGIOUS_OVERFLOW ||
                                            tag == eTimingTag.AMBIGIOUS_OVERFLOW_LAST_EDGE ||
                                            tag == eTimingTag.OVERFLOW ||
                                            tag == eTimingTag.OVERFLOW_LAST_EDGE)
                                        {
                                            segment.level = eLevel.OVERFLOW;
                                            segment.ref_start_index = -1;
                                            segment.ref_end_index = -1;
                                            segment.start_time = time;
                                            return found;
                                        }
                                        else if (tag == eTimingTag.LOW)
                                        {
                                            segment.level = eLevel.HIGH_AND_LOW;
                                            segment.ref_start_index = -1;
                                            segment.ref_end_index = -1;
                                            segment.start_time = time;
                                            return found;
                                        }
                                    }
                                    else if (segment.level == eLevel.HIGH_AND_LOW)
                                    {
                                        if (tag == eTimingTag.AMBIGIOUS_OVERFLOW ||
                                            tag == eTimingTag.AMBIGIOUS_OVERFLOW_LAST_EDGE ||
                                            tag == eTimingTag.OVERFLOW)
                                        {
                                            segment.level = eLevel.OVERFLOW;
                                            segment.ref_start_index = -1;
                                            segment.ref_end_index = -1;
                                            segment.start_time = time;
                                            return found;
                                        }
                                    }
                                }
                                else if (segment.level == eLevel.UNKNOWN)
                                {
                                    if (tag == eTimingTag.LOW)
                                    {
                                        segment.level = eLevel.HIGH;

                                        if (segment.ref_start_index < 0)
                                        {
                                            segment.ref_start_index = index;
                                        }

                                        segment.ref_end_index = index;
                                        segment.start_time = time;
                                    }
                                    else if (tag == eTimingTag.HIGH)
                                    {
                                        segment.level = eLevel.LOW;

                                        if (segment.ref_start_index < 0)
                                        {
                                            segment.ref_start_index = index;
                                        }

                                        segment.ref_end_index = index;
                                        segment.start_time = time;
                                    }
                                }

                                ref_element = element;
                            }

                            index++;
                        }
                    }

                    // true here only means the starting element was readable; the caller must look
                    // at segment.level to learn whether anything was classified.
                    return found;
                }
            }

            // Reached when the timing stream is null or the window falls outside the loaded range;
            // the segment keeps UNKNOWN and -1 indices.
            return false;
        }




        /// <summary>
        /// Classifies session elements near a window as SYSTEM, APPLICATION, SYSTEM_AND_APPLICATION
        /// or UNKNOWN. It returns true when the element at the start index can be read. Unlike the
        /// level query it never returns early; it scans until the window is passed or the stream
        /// ends.
        /// </summary>
        public static bool GetSessionSegment(long start_time, long duration, ref sSessionSegment segment)
        {
            // Only the session and the two indices are reset; the segment has nothing else that
            // this method writes.
            segment.session = eSession.UNKNOWN;
            segment.ref_start_index = -1;
            segment.ref_end_index = -1;


            if (m_sessionstream != null)
            {

                long stop_time = start_time + duration;

                // Same containment rule as the level query: the whole window must lie inside the
                // loaded absolute range, or the method returns false without reading anything.
                if (start_time >= m_absolute_start_time &&
                    stop_time >= m_absolute_start_time &&
                    start_time <= m_absolute_stop_time &&
                    stop_time <= m_absolute_stop_time)
                {
                    bool valid_loop = true;
                    bool found = false;

                    cTimeElement ref_element = new cTimeElement();
                    cTimeElement element = new cTimeElement();

                    // The starting element may come before start_time. It still counts, so a
                    // session that began earlier and is still active in the window is reported.
                    int index = m_sessionstream.GetZeroIndexOfTime(Convert.ToUInt64(start_time));

                    if (m_sessionstream.GetElementByZeroIndex(index, ref ref_element))
                    {
                        found = true;

                        eSessionTag tag = (eSessionTag)ref_element.GetTag();


                        // Both branches classify the same way. A SYSTEM or APPLICATION tag sets
                        // the session and both indices to this index, and any other tag leaves it
                        // UNKNOWN with indices at -1.
                        if (Convert.ToInt64(ref_element.GetTime()) >= start_time)
                        {
                            if (tag == eSessionTag.SYSTEM)
                            {
                                segment.session = eSession.SYSTEM;
                                segment.ref_start_index = index;
                                segment.ref_end_index = index;
                            }
                            else if (tag == eSessionTag.APPLICATION)
                            {
                                segment.session = eSession.APPLICATION;
                                segment.ref_start_index = index;
                                segment.ref_end_index = index;
                            }
                        }
                        else
                        {
                            if (tag == eSessionTag.SYSTEM)
                            {
                                segment.session = eSession.SYSTEM;
                                segment.ref_start_index = index;
                                segment.ref_end_index = index;
                            }
                            else if (tag == eSessionTag.APPLICATION)
                            {
                                segment.session = eSession.APPLICATION;
                                segment.ref_start_index = index;
                                segment.ref_end_index = index;
                            }
                        }

                        index++;

                        // The loop condition reads the time of ref_element, which is updated after
                        // each successful read. As with the level query, one element past
                        // stop_time is read before the loop ends, but elements past the window
                        // change nothing.
                        while ((Convert.ToInt64(ref_element.GetTime()) <= stop_time) & valid_loop)
                        {
                            valid_loop &= m_sessionstream.GetElementByZeroIndex(index, ref element);

                            if (valid_loop)
                            {
                                tag = (eSessionTag)element.GetTag();

                                // Only elements at or before stop_time affect the result. Later
                                // ones merely end the loop.
                                if (Convert.ToInt64(element.GetTime()) <= stop_time)
                                {
                                    // From UNKNOWN, the first SYSTEM or APPLICATION element sets
                                    // the session. ref_start_index is taken only if still unset,
                                    // and ref_end_index follows it.
                                    if (segment.session == eSession.UNKNOWN)
                                    {
                                        if (tag == eSessionTag.SYSTEM)
                                        {
                                            segment.session = eSession.SYSTEM;

                                            if (segment.ref_start_index < 0)
                                            {
                                                segment.ref_start_index = index;
                                            }

                                            segment.ref_end_index = index;
                                        }
                                        else if (tag == eSessionTag.APPLICATION)
                                        {
                                            segment.session = eSession.APPLICATION;

                                            if (segment.ref_start_index < 0)
                                            {
                                                segment.ref_start_index = index;
                                            }

                                            segment.ref_end_index = index;
                                        }
                                    }
                                    else if ((segment.session == eSession.SYSTEM && tag == eSessionTag.APPLICATION) ||
                                             (segment.session == eSession.APPLICATION && tag == eSessionTag.SYSTEM))
                                    {
                                        segment.session = eSession.SYSTEM_AND_APPLICATION;

                                        if (segment.ref_start_index < 0)
                                        {
                                            segment.ref_start_index = index;
                                        }

                                        segment.ref_end_index = index;
                                    }
                                    else
                                    {
                                        if (segment.ref_start_index < 0)
                                        {
                                            segment.ref_start_index = index;
                                        }

                                        segment.ref_end_index = index;
                                    }
                                }

                                ref_element = element;
                            }

                            index++;
                        }
                    }

                    // As with the level query, true only says that the starting element was
                    // readable; the session itself may still be UNKNOWN.
                    return found;
                }
            }

            return false;
        }




        /// <summary>
        /// Finds the first DALI frame that overlaps a window and fills the segment with its kind,
        /// value, timing and validity flags. Kinds are UF, BF, FF, FF24, FF32 or FE. Any further
        /// frame overlapping the window turns the kind into COM and moves ref_end_index. It returns
        /// true when the starting index is readable.
        /// </summary>
        public static bool GetFrameSegment(long start_time, long duration, ref sFrameSegment segment)
        {
            // The reset covers kind, indices, data, duration, start timestamp, delta and time
            // only. Validity flags, device types, backward-frame and bit-violation fields keep the
            // caller's values unless the chosen branch writes them.
            segment.frame = eFrame.UNKNOWN;
            segment.ref_start_index = -1;
            segment.ref_end_index = -1;
            segment.frame_data = 0;
            segment.frame_data_size = 0;

            segment.duration = -1;
            segment.start_timestamp = -1;
            segment.delta = 0;

            segment.time = null;


            if (m_framestream != null)
            {

                long stop_time = start_time + duration;

                // The window must lie inside the loaded absolute range; otherwise the method
                // returns false without touching the frame stream.
                if (start_time >= m_absolute_start_time &&
                    stop_time >= m_absolute_start_time &&
                    start_time <= m_absolute_stop_time &&
                    stop_time <= m_absolute_stop_time)
                {
                    bool found = false;

                    cTimeElement element = new cTimeElement();

                    // Scanning starts at the index the stream reports for start_time, and that
                    // element is read again at the top of the loop.
                    int index = m_framestream.GetZeroIndexOfTime(Convert.ToUInt64(start_time));

                    // This first read only decides found. If it fails, no scanning happens and the
                    // segment stays UNKNOWN.
                    if (m_framestream.GetElementByZeroIndex(index, ref element))
                    {
                        found = true;

                        cTimeElement ref_element = element;

                        bool correct_frame_found = false;
                        // time is declared outside the loop, so a frame element without a readable
                        // Clock entry keeps the time left by an earlier element in this call.
                        System.DateTime? time;

                        time = null;

                        // These per-frame values are overwritten for each frame element.
                        // first_edge also drives the loop exit, and stop_condition_end is derived
                        // from last_edge below.
                        ulong first_edge = 0;
                        ulong last_edge = 0;
                        ulong stop_condition_end = 0;
                        ulong delta = 0;

                        uint frame_value = 0;
                        // -1 marks a frame error. In the placement code, any count outside 8, 16,
                        // 24, 32 and 0..31 falls into the FE kind as well.
                        sbyte frame_bits = -1;

                        // Everything starts as true. The bit-timing flags are read from each frame
                        // element, but the interframe flags are only ever set to false in this
                        // method. Once one frame clears them, they stay false for every later
                        // frame in the same call.
                        bool valid_ed1_logical_bits_receiver = true;
                        bool valid_ed1_bit_timings_receiver = true;
                        bool valid_ed1_bit_timings_transmitter = true;
                        bool valid_ed1_interframe_timing_receiver = true;
                        bool valid_ed1_interframe_timing_transmitter = true;

                        bool valid_ed2_bit_timings_receiver = true;
                        bool valid_ed2_bit_timings_transmitter = true;
                        bool valid_ed2_bit_timings_multi_master_transmitter = true;
                        bool valid_ed2_interframe_timing_receiver = true;
                        bool valid_ed2_interframe_timing_transmitter = true;
                        bool valid_ed2_interframe_timing_multi_master_transmitter = true;

                        ulong bit_violation_start = 0;
                        ulong bit_violation_end = 0;

                        // Filled for each 16-bit frame, and copied into the segment only when the
                        // FF kind is chosen.
                        int? ff_device_type = null;

                        // Filled only when an 8-bit frame's preceding frame within 10 elements is
                        // 16 bits; copied into the segment only with the BF kind. Like the flags,
                        // they persist across frames in this call.
                        uint bf_prev_frame_data = 0;
                        sbyte bf_prev_frame_data_size = -1;
                        int? bf_prev_frame_device_type = null;

                        bool valid_loop = true;

                        // Until a frame element appears, the loop ignores time entirely and keeps
                        // scanning. After that it continues while the last frame's first_edge is
                        // at or before stop_time, so one frame starting past the window is read
                        // and then ends the loop. A failed read also ends it.
                        while ((!correct_frame_found || Convert.ToInt64(first_edge) <= stop_time) && valid_loop)
                        {
                            valid_loop &= m_framestream.GetElementByZeroIndex(index, ref element);

                            if (valid_loop)
                            {
                                bool frame_ok = false;
                                bool interframe_idletime_range_ok = false;

                                // Two element formats are handled. Backward-compatible elements
                                // name the frame kind in the tag and use the ED1 data keys;
                                // otherwise cDALIFrameInfo decides the bit count and the newer
                                // keys are read.
                                if (cBackwardCompatibility.IsBackwardCompatibility())
                                {
                                    eDALIFrameTag tag = (eDALIFrameTag)element.GetTag();

                                    // Elements with any other tag, such as the start condition
                                    // looked for below, are not frames. frame_ok stays false and
                                    // they are skipped.
                                    if (tag == eDALIFrameTag.ED1_UNKNOWN_8BIT_FRAME ||
                                        tag == eDALIFrameTag.ED1_UNKNOWN_16BIT_FRAME ||
                                        tag == eDALIFrameTag.ED1_UNKNOWN_24BIT_FRAME ||
                                        tag == eDALIFrameTag.ED1_UNKNOWN_32BIT_FRAME ||
                                        tag == eDALIFrameTag.ED1_UNKNOWN_13BIT_FRAME ||
                                        tag == eDALIFrameTag.ED1_FRAME_ERROR)
                                    {
                                        correct_frame_found = true;

                                        // The 8, 16, 24 and 32 bit tags and the error tag fix the
                                        // count directly. Of the listed tags, only
                                        // ED1_UNKNOWN_13BIT_FRAME reaches the final else and takes
                                        // its count from the "Number of bits" entry.
                                        if (tag == eDALIFrameTag.ED1_UNKNOWN_8BIT_FRAME)
                                        {
                                            frame_bits = 8;
                                        }
                                        else if (tag == eDALIFrameTag.ED1_UNKNOWN_16BIT_FRAME)
                                        {
                                            frame_bits = 16;
                                        }
                                        else if (tag == eDALIFrameTag.ED1_UNKNOWN_24BIT_FRAME)
                                        {
                                            frame_bits = 24;
                                        }
                                        else if (tag == eDALIFrameTag.ED1_UNKNOWN_32BIT_FRAME)
                                        {
                                            frame_bits = 32;
                                        }
                                        else if (tag == eDALIFrameTag.ED1_FRAME_ERROR)
                                        {
                                            frame_bits = -1;
                                        }
                                        else
                                        {
                                            byte bits = 0;

                                            element.GetData("Number of bits", ref bits);

                                            frame_bits = (sbyte)bits;
                                        }


                                        // Timing is read under the ED1 key names; these become the
                                        // same locals that the newer format fills from its own
                                        // keys.
                                        element.GetData("First edge", ref first_edge);
                                        element.GetData("Last edge", ref last_edge);
                                        element.GetData("Delta", ref delta);

                                        // This format reads no logical-bits entry, so that flag
                                        // keeps its initial true for these elements.
                                        if (frame_bits != -1)
                                        {
                                            element.GetData("Frame", ref frame_value);

                                            element.GetData("Receiver Ed1 bit timings ok", ref valid_ed1_bit_timings_receiver);
                                            element.GetData("Transmitter Ed1 bit timings ok", ref valid_ed1_bit_timings_transmitter);
                                            element.GetData("Receiver Ed2 bit timings ok", ref valid_ed2_bit_timings_receiver);
                                            element.GetData("Transmitter Ed2 bit timings ok", ref valid_ed2_bit_timings_transmitter);
                                            element.GetData("Multi Master Transmitter Ed2 bit timings ok", ref valid_ed2_bit_timings_multi_master_transmitter);
                                        }
                                        else
                                        {
                                            // An error frame carries no value. The violation end
                                            // comes from the nearest start-condition element, or
                                            // from the element's own stop entry when none is
                                            // found.
                                            frame_value = 0;

                                            element.GetData("Bit violation start", ref bit_violation_start);

                                            cTimeElement test_element = new cTimeElement();
                                            bool found_test_element = false;

                                            // Looks at most 10 elements back, starting with the
                                            // error element itself at test_index 0. The search
                                            // stops at the first element tagged
                                            // ED1_START_CONDITION.
                                            for (int test_index = 0; (test_index < 10) && !found_test_element; test_index++)
                                            {
                                                if (m_framestream.GetElementByZeroIndex(index - test_index, ref test_element))
                                                {
                                                    if ((eDALIFrameTag)test_element.GetTag() == eDALIFrameTag.ED1_START_CONDITION)
                                                    {
                                                        found_test_element = true;
                                                    }
                                                }
                                            }

                                            if (found_test_element)
                                            {
                                                // The start condition's time becomes the violation
                                                // end; the FE branches later subtract the violation
                                                // start from it.
                                                bit_violation_end = test_element.GetTime();
                                            }
                                            else
                                            {
                                                element.GetData("Bit violation stop", ref bit_violation_end);
                                            }
                                        }

                                        frame_ok = true;
                                    }
                                }
                                else
                                {
                                    // GetFrameNumberOfBits returns false for non-frame elements,
                                    // which are then skipped, and otherwise gives the bit count,
                                    // -1 meaning an error frame.
                                    if (cDALIFrameInfo.GetFrameNumberOfBits(element, ref frame_bits))
                                    {
                                        correct_frame_found = true;

                                        // The newer keys map onto the same meanings as the ED1
                                        // ones: receive begin becomes first_edge, reference edge
                                        // becomes last_edge, and idle time before begin becomes
                                        // delta.
                                        element.GetData("Receive begin time", ref first_edge);
                                        element.GetData("Reference edge time", ref last_edge);
                                        element.GetData("Idle time before begin", ref delta);

                                        if (frame_bits != -1)
                                        {
                                            element.GetData("Frame value", ref frame_value);
                                            element.GetData("Receiver Ed1 logical bits ok", ref valid_ed1_logical_bits_receiver);
                                            element.GetData("Receiver Ed1 bit timings ok", ref valid_ed1_bit_timings_receiver);
                                            element.GetData("Transmitter Ed1 bit timings ok", ref valid_ed1_bit_timings_transmitter);
                                            element.GetData("Receiver Ed2 bit timings ok", ref valid_ed2_bit_timings_receiver);
                                            element.GetData("Transmitter Ed2 bit timings ok", ref valid_ed2_bit_timings_transmitter);
                                            element.GetData("Multi Master Transmitter Ed2 bit timings ok", ref valid_ed2_bit_timings_multi_master_transmitter);
                                        }
                                        else
                                        {
                                            frame_value = 0;
                                            // For error frames the violation start and end come
                                            // straight from the element's two violation entries,
                                            // with no backward search.
                                            element.GetData("Bit time violation edge time", ref bit_violation_start);
                                            element.GetData("Bit time violation event time", ref bit_violation_end);
                                        }

                                        frame_ok = true;
                                    }
                                }

                                // DateTime.Parse uses the current culture; any parse failure is
                                // caught and leaves time null rather than ending the scan.
                                string time_string = "";

                                if (element.GetData("Clock", ref time_string))
                                {
                                    try
                                    {
                                        time = DateTime.Parse(time_string);
                                    }
                                    catch
                                    {
                                        time = null;
                                    }
                                }


                                // stop_condition_end is last_edge plus a fixed padding. Edition-2
                                // mode always adds the rounded 2400. Otherwise valid frames add
                                // 1833.3 or 1500, rounded, chosen by Ed1_Is5TEStopCondition on the
                                // frame value, and error frames add the rounded 1870, the same
                                // padding LoadData uses.
                                if (frame_ok)
                                {
                                    if (frame_bits != -1)
                                    {
                                        if (cGlobalProbit.EDITION2_MODE)
                                        {
                                            stop_condition_end = last_edge + Convert.ToUInt64(cNumbers.Round(2400d));
                                        }
                                        else
                                        {
                                            // Example: with last_edge at 17000 in edition-1 mode,
                                            // a frame value the check accepts ends at 17000 plus
                                            // rounded 1833.3, and any other value at 18500.
                                            if (cDALITimings2.Ed1_Is5TEStopCondition(true, frame_value))
                                            {
                                                stop_condition_end = last_edge + Convert.ToUInt64(cNumbers.Round(1833.3));
                                            }
                                            else
                                            {
                                                stop_condition_end = last_edge + Convert.ToUInt64(cNumbers.Round(1500d));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (cGlobalProbit.EDITION2_MODE)
                                        {
                                            stop_condition_end = last_edge + Convert.ToUInt64(cNumbers.Round(2400d));
                                        }
                                        else
                                        {
                                            stop_condition_end = last_edge + Convert.ToUInt64(cNumbers.Round(1870d));
                                        }
                                    }

                                    // 8-bit frames are split by their idle time delta.
                                    // interframe_idletime_range_ok is true when CheckDurationMore
                                    // finds delta above the limit, and such frames become UF
                                    // later; the others become BF. The limit is 10500 in edition-2
                                    // mode and otherwise comes from
                                    // Ed1Max_MaxBackwardFrameIdleTime.
                                    if (frame_bits == 8)
                                    {
                                        bool frame_after_bf_found = false;
                                        uint prev_frame_data = 0;
                                        int prev_frame_bits = -1;
                                        // This overload looks back up to 10 elements for the
                                        // preceding frame. It returns its index, or a negative
                                        // value when there is none, and reports its bit count and
                                        // data through the ref arguments.
                                        int frame_after_bf = cGlobalProbit.GetPreviousFrame(m_framestream, index, false, 10, false, ref prev_frame_bits, ref frame_after_bf_found, ref prev_frame_data);

                                        if (frame_after_bf >= 0)
                                        {
                                            // Only a 16-bit predecessor is stored. Its device type
                                            // is looked up at the predecessor's own index, and the
                                            // BF kind carries these values into the segment.
                                            if (prev_frame_bits == 16)
                                            {
                                                bf_prev_frame_data = prev_frame_data;
                                                bf_prev_frame_data_size = (sbyte)prev_frame_bits;
                                                bf_prev_frame_device_type = cGlobalProbit.GetDeviceTypeOfFrame(m_framestream, prev_frame_data, frame_after_bf, true);
                                            }
                                        }

                                        interframe_idletime_range_ok = false;

                                        if (cGlobalProbit.EDITION2_MODE)
                                        {
                                            interframe_idletime_range_ok = cDALITimings2.CheckDurationMore(delta, 10500d);
                                        }
                                        else
                                        {
                                            interframe_idletime_range_ok = cDALITimings2.CheckDurationMore(delta, cDALITimings2.Ed1Max_MaxBackwardFrameIdleTime(frame_after_bf_found, prev_frame_data));
                                        }

                                        // For a long gap the frame is judged against minimums. In
                                        // edition-2 mode, less than 13500 clears both transmitter
                                        // flags and less than 2400 clears the receiver flag. In
                                        // edition-1 mode, falling below
                                        // Ed1Min_MinForwardFrameIdleTime clears both ED1 flags.
                                        if (interframe_idletime_range_ok)
                                        {
                                            if (cGlobalProbit.EDITION2_MODE)
                                            {
                                                if (cDALITimings2.CheckDurationLess(delta, 13500d))
                                                {
                                                    valid_ed2_interframe_timing_transmitter = false;
                                                    valid_ed2_interframe_timing_multi_master_transmitter = false;
                                                }

                                                if (cDALITimings2.CheckDurationLess(delta, 2400d))
                                                {
                                                    valid_ed2_interframe_timing_receiver = false;
                                                }
                                            }
                                            else
                                            {
                                                if (cDALITimings2.CheckDurationLess(delta, cDALITimings2.Ed1Min_MinForwardFrameIdleTime(frame_after_bf_found, prev_frame_data)))
                                                {
                                                    valid_ed1_interframe_timing_transmitter = false;
                                                    valid_ed1_interframe_timing_receiver = false;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (cGlobalProbit.EDITION2_MODE)
                                            {
                                                if (cDALITimings2.CheckDurationMore(delta, 10500d))
                                                {
                                                    valid_ed2_interframe_timing_transmitter = false;
                                                    valid_ed2_interframe_timing_multi_master_transmitter = false;
                                                }
                                                else if (cDALITimings2.CheckDurationLess(delta, 5500d))
                                                {
                                                    valid_ed2_interframe_timing_transmitter = false;
                                                    valid_ed2_interframe_timing_multi_master_transmitter = false;
                                                }

                                                if (cDALITimings2.CheckDurationMore(delta, 12400d))
                                                {
                                                    valid_ed2_interframe_timing_receiver = false;
                                                }
                                                else if (cDALITimings2.CheckDurationLess(delta, 2400d))
                                                {
                                                    valid_ed2_interframe_timing_receiver = false;
                                                }
                                            }
                                            else
                                            {
                                                if (cDALITimings2.CheckDurationMore(delta, cDALITimings2.Ed1Max_MaxBackwardFrameIdleTime(frame_after_bf_found, prev_frame_data)))
                                                {
                                                    valid_ed1_interframe_timing_transmitter = false;
                                                    valid_ed1_interframe_timing_receiver = false;
                                                }
                                                else if (cDALITimings2.CheckDurationLess(delta, cDALITimings2.Ed1Min_MinBackwardFrameIdleTime(frame_after_bf_found, prev_frame_data)))
                                                {
                                                    valid_ed1_interframe_timing_transmitter = false;
                                                    valid_ed1_interframe_timing_receiver = false;
                                                }
                                            }
                                        }
                                    }
                                    else if (frame_bits == 16)
                                    {
                                        // The device type is looked up for every 16-bit frame,
                                        // with false as the last argument, unlike the BF lookup
                                        // above; only the FF kind stores it.
                                        ff_device_type = cGlobalProbit.GetDeviceTypeOfFrame(m_framestream, frame_value, index, false);



                                        // Edition-2 mode uses the same fixed minimums as the
                                        // long-gap 8-bit case: less than 13500 clears the
                                        // transmitter flags and less than 2400 clears the receiver
                                        // flag.
                                        if (cGlobalProbit.EDITION2_MODE)
                                        {
                                            if (cDALITimings2.CheckDurationLess(delta, 13500d))
                                            {
                                                valid_ed2_interframe_timing_transmitter = false;
                                                valid_ed2_interframe_timing_multi_master_transmitter = false;
                                            }

                                            if (cDALITimings2.CheckDurationLess(delta, 2400d))
                                            {
                                                valid_ed2_interframe_timing_receiver = false;
                                            }
                                        }
                                        else
                                        {
                                            bool prev_found = false;
                                            uint prev_frame_value = 0;

                                            // This overload reports only whether a preceding frame
                                            // was found within 10 elements, and its value. The
                                            // minimum forward idle time depends on both.
                                            cGlobalProbit.GetPreviousFrame(m_framestream, index, false, 10, false, ref prev_found, ref prev_frame_value);

                                            if (cDALITimings2.CheckDurationLess(delta, cDALITimings2.Ed1Min_MinForwardFrameIdleTime(prev_found, prev_frame_value)))
                                            {
                                                valid_ed1_interframe_timing_transmitter = false;
                                                valid_ed1_interframe_timing_receiver = false;
                                            }
                                        }
                                    }
                                    else if (frame_bits == 24)
                                    {
                                        // 24-bit frames get exactly the same interframe checks as
                                        // 16-bit frames, minus the device-type lookup.
                                        if (cGlobalProbit.EDITION2_MODE)
                                        {
                                            if (cDALITimings2.CheckDurationLess(delta, 13500d))
                                            {
                                                valid_ed2_interframe_timing_transmitter = false;
                                                valid_ed2_interframe_timing_multi_master_transmitter = false;
                                            }

                                            if (cDALITimings2.CheckDurationLess(delta, 2400d))
                                            {
                                                valid_ed2_interframe_timing_receiver = false;
                                            }
                                        }
                                        else
                                        {
                                            bool prev_found = false;
                                            uint prev_frame_value = 0;

                                            cGlobalProbit.GetPreviousFrame(m_framestream, index, false, 10, false, ref prev_found, ref prev_frame_value);

                                            if (cDALITimings2.CheckDurationLess(delta, cDALITimings2.Ed1Min_MinForwardFrameIdleTime(prev_found, prev_frame_value)))
                                            {
                                                valid_ed1_interframe_timing_transmitter = false;
                                                valid_ed1_interframe_timing_receiver = false;
                                            }
                                        }
                                    }
                                    else if (frame_bits == 32)
                                    {
                                        // 32-bit frames also get the 16-bit checks unchanged.
                                        if (cGlobalProbit.EDITION2_MODE)
                                        {
                                            if (cDALITimings2.CheckDurationLess(delta, 13500d))
                                            {
                                                valid_ed2_interframe_timing_transmitter = false;
                                                valid_ed2_interframe_timing_multi_master_transmitter = false;
                                            }

                                            if (cDALITimings2.CheckDurationLess(delta, 2400d))
                                            {
                                                valid_ed2_interframe_timing_receiver = false;
                                            }
                                        }
                                        else
                                        {
                                            bool prev_found = false;
                                            uint prev_frame_value = 0;

                                            cGlobalProbit.GetPreviousFrame(m_framestream, index, false, 10, false, ref prev_found, ref prev_frame_value);

                                            if (cDALITimings2.CheckDurationLess(delta, cDALITimings2.Ed1Min_MinForwardFrameIdleTime(prev_found, prev_frame_value)))
                                            {
                                                valid_ed1_interframe_timing_transmitter = false;
                                                valid_ed1_interframe_timing_receiver = false;
                                            }
                                        }
                                    }
                                    else if (frame_bits > -1 && frame_bits < 32)
                                    {
                                        if (cGlobalProbit.EDITION2_MODE)
                                        {
                                            if (cDALITimings2.CheckDurationLess(delta, 13500d))
                                            {
                                                valid_ed2_interframe_timing_transmitter = false;
                                                valid_ed2_interframe_timing_multi_master_transmitter = false;
                                            }

                                            if (cDALITimings2.CheckDurationLess(delta, 2400d))
                                            {
                                                valid_ed2_interframe_timing_receiver = false;
                                            }
                                        }
                                        else
                                        {
                                            bool prev_found = false;
                                            uint prev_frame_value = 0;

                                            cGlobalProbit.GetPreviousFrame(m_framestream, index, false, 10, false, ref prev_found, ref prev_frame_value);

                                            if (cDALITimings2.CheckDurationLess(delta, cDALITimings2.Ed1Min_MinForwardFrameIdleTime(prev_found, prev_frame_value)))
                                            {
                                                valid_ed1_interframe_timing_transmitter = false;
                                                valid_ed1_interframe_timing_receiver = false;
                                            }
                                        }
                                    }
                                }


                                // Placement depends on when the frame starts. A frame starting
                                // inside the window counts. A frame starting before start_time
                                // counts only if its stop_condition_end reaches start_time. A
                                // frame that ends earlier is skipped without touching the segment.
                                if (frame_ok)
                                {
                                    if (Convert.ToInt64(first_edge) >= start_time)
                                    {
                                        if (Convert.ToInt64(first_edge) <= stop_time)
                                        {
                                            // Only the first qualifying frame fills the detailed
                                            // fields; every later one takes the COM branch.
                                            if (segment.frame == eFrame.UNKNOWN)
                                            {
                                                // The choice between UF and BF rests only on the
                                                // long-gap test made above.
                                                if (frame_bits == 8)
                                                {
                                                    if (interframe_idletime_range_ok)
                                                    {
                                                        segment.frame = eFrame.UF;

                                                        if (segment.ref_start_index < 0)
                                                        {
                                                            segment.ref_start_index = index;
                                                        }

                                                        segment.ref_end_index = index;
                                                        segment.frame_data = frame_value;
                                                        segment.frame_data_size = frame_bits;

                                                        // Duration spans from the first edge to the padded
                                                        // stop condition. Example: first_edge 10000 and
                                                        // last_edge 17000 in edition-2 mode give a stop
                                                        // condition of 19400 and a duration of 9400,
                                                        // provided Round leaves 2400 unchanged.
                                                        segment.duration = Convert.ToInt64(stop_condition_end - first_edge);
                                                        segment.start_timestamp = Convert.ToInt64(first_edge);
                                                        segment.delta = delta;

                                                        segment.time = time;

                                                        segment.valid_receiver_ed1_logical_bits = valid_ed1_logical_bits_receiver;

                                                        segment.valid_receiver_ed1_bit_timings = valid_ed1_bit_timings_receiver;
                                                        segment.valid_transmitter_ed1_bit_timings = valid_ed1_bit_timings_transmitter;

                                                        segment.valid_receiver_ed1_interframe_timing = valid_ed1_interframe_timing_receiver;
                                                        segment.valid_transmitter_ed1_interframe_timing = valid_ed1_interframe_timing_transmitter;

                                                        segment.valid_receiver_ed2_bit_timings = valid_ed2_bit_timings_receiver;
                                                        segment.valid_transmitter_ed2_bit_timings = valid_ed2_bit_timings_transmitter;
                                                        segment.valid_multi_transmitter_ed2_bit_timings = valid_ed2_bit_timings_multi_master_transmitter;

                                                        segment.valid_receiver_ed2_interframe_timing = valid_ed2_interframe_timing_receiver;
                                                        segment.valid_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_transmitter;
                                                        segment.valid_multi_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_multi_master_transmitter;
                                                    }
                                                    else
                                                    {
                                                        // BF is the only kind that copies the bf_prev
                                                        // values, which describe a 16-bit frame found
                                                        // shortly before this one.
                                                        segment.frame = eFrame.BF;

                                                        if (segment.ref_start_index < 0)
                                                        {
                                                            segment.ref_start_index = index;
                                                        }

                                                        segment.ref_end_index = index;
                                                        segment.frame_data = frame_value;
                                                        segment.frame_data_size = frame_bits;

                                                        segment.duration = Convert.ToInt64(stop_condition_end - first_edge);
                                                        segment.start_timestamp = Convert.ToInt64(first_edge);
                                                        segment.delta = delta;
                                                        segment.time = time;

                                                        segment.valid_receiver_ed1_logical_bits = valid_ed1_logical_bits_receiver;

                                                        segment.valid_receiver_ed1_bit_timings = valid_ed1_bit_timings_receiver;
                                                        segment.valid_transmitter_ed1_bit_timings = valid_ed1_bit_timings_transmitter;

                                                        segment.valid_receiver_ed1_interframe_timing = valid_ed1_interframe_timing_receiver;
                                                        segment.valid_transmitter_ed1_interframe_timing = valid_ed1_interframe_timing_transmitter;

                                                        segment.valid_receiver_ed2_bit_timings = valid_ed2_bit_timings_receiver;
                                                        segment.valid_transmitter_ed2_bit_timings = valid_ed2_bit_timings_transmitter;
                                                        segment.valid_multi_transmitter_ed2_bit_timings = valid_ed2_bit_timings_multi_master_transmitter;

                                                        segment.valid_receiver_ed2_interframe_timing = valid_ed2_interframe_timing_receiver;
                                                        segment.valid_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_transmitter;
                                                        segment.valid_multi_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_multi_master_transmitter;

                                                        segment.bf_prev_frame_data = bf_prev_frame_data;
                                                        segment.bf_prev_frame_data_size = bf_prev_frame_data_size;
                                                        segment.bf_prev_frame_device_type = bf_prev_frame_device_type;
                                                    }
                                                }
                                                else if (frame_bits == 16)
                                                {
                                                    // FF is the only kind that copies ff_device_type.
                                                    segment.frame = eFrame.FF;

                                                    if (segment.ref_start_index < 0)
                                                    {
                                                        segment.ref_start_index = index;
                                                    }

                                                    segment.ref_end_index = index;
                                                    segment.frame_data = frame_value;
                                                    segment.frame_data_size = frame_bits;

                                                    segment.duration = Convert.ToInt64(stop_condition_end - first_edge);
                                                    segment.start_timestamp = Convert.ToInt64(first_edge);
                                                    segment.delta = delta;
                                                    segment.time = time;

                                                    segment.valid_receiver_ed1_logical_bits = valid_ed1_logical_bits_receiver;

                                                    segment.valid_receiver_ed1_bit_timings = valid_ed1_bit_timings_receiver;
                                                    segment.valid_transmitter_ed1_bit_timings = valid_ed1_bit_timings_transmitter;

                                                    segment.valid_receiver_ed1_interframe_timing = valid_ed1_interframe_timing_receiver;
                                                    segment.valid_transmitter_ed1_interframe_timing = valid_ed1_interframe_timing_transmitter;

                                                    segment.valid_receiver_ed2_bit_timings = valid_ed2_bit_timings_receiver;
                                                    segment.valid_transmitter_ed2_bit_timings = valid_ed2_bit_timings_transmitter;
                                                    segment.valid_multi_transmitter_ed2_bit_timings = valid_ed2_bit_timings_multi_master_transmitter;

                                                    segment.valid_receiver_ed2_interframe_timing = valid_ed2_interframe_timing_receiver;
                                                    segment.valid_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_transmitter;
                                                    segment.valid_multi_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_multi_master_transmitter;

                                                    segment.ff_device_type = ff_device_type;
                                                }
                                                else if (frame_bits == 24)
                                                {
                                                    // FF24 gets the same fields as FF, without a device
                                                    // type.
                                                    segment.frame = eFrame.FF24;

                                                    if (segment.ref_start_index < 0)
                                                    {
                                                        segment.ref_start_index = index;
                                                    }

                                                    segment.ref_end_index = index;
                                                    segment.frame_data = frame_value;
                                                    segment.frame_data_size = frame_bits;

                                                    segment.duration = Convert.ToInt64(stop_condition_end - first_edge);
                                                    segment.start_timestamp = Convert.ToInt64(first_edge);
                                                    segment.delta = delta;
                                                    segment.time = time;

                                                    segment.valid_receiver_ed1_logical_bits = valid_ed1_logical_bits_receiver;

                                                    segment.valid_receiver_ed1_bit_timings = valid_ed1_bit_timings_receiver;
                                                    segment.valid_transmitter_ed1_bit_timings = valid_ed1_bit_timings_transmitter;

                                                    segment.valid_receiver_ed1_interframe_timing = valid_ed1_interframe_timing_receiver;
                                                    segment.valid_transmitter_ed1_interframe_timing = valid_ed1_interframe_timing_transmitter;

                                                    segment.valid_receiver_ed2_bit_timings = valid_ed2_bit_timings_receiver;
                                                    segment.valid_transmitter_ed2_bit_timings = valid_ed2_bit_timings_transmitter;
                                                    segment.valid_multi_transmitter_ed2_bit_timings = valid_ed2_bit_timings_multi_master_transmitter;

                                                    segment.valid_receiver_ed2_interframe_timing = valid_ed2_interframe_timing_receiver;
                                                    segment.valid_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_transmitter;
                                                    segment.valid_multi_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_multi_master_transmitter;
                                                }
                                                else if (frame_bits == 32)
                                                {
                                                    // FF32 is filled like FF24.
                                                    segment.frame = eFrame.FF32;

                                                    if (segment.ref_start_index < 0)
                                                    {
                                                        segment.ref_start_index = index;
                                                    }

                                                    segment.ref_end_index = index;
                                                    segment.frame_data = frame_value;
                                                    segment.frame_data_size = frame_bits;

                                                    segment.duration = Convert.ToInt64(stop_condition_end - first_edge);
                                                    segment.start_timestamp = Convert.ToInt64(first_edge);
                                                    segment.delta = delta;
                                                    segment.time = time;

                                                    segment.valid_receiver_ed1_logical_bits = valid_ed1_logical_bits_receiver;

                                                    segment.valid_receiver_ed1_bit_timings = valid_ed1_bit_timings_receiver;
                                                    segment.valid_transmitter_ed1_bit_timings = valid_ed1_bit_timings_transmitter;

                                                    segment.valid_receiver_ed1_interframe_timing = valid_ed1_interframe_timing_receiver;
                                                    segment.valid_transmitter_ed1_interframe_timing = valid_ed1_interframe_timing_transmitter;

                                                    segment.valid_receiver_ed2_bit_timings = valid_ed2_bit_timings_receiver;
                                                    segment.valid_transmitter_ed2_bit_timings = valid_ed2_bit_timings_transmitter;
                                                    segment.valid_multi_transmitter_ed2_bit_timings = valid_ed2_bit_timings_multi_master_transmitter;

                                                    segment.valid_receiver_ed2_interframe_timing = valid_ed2_interframe_timing_receiver;
                                                    segment.valid_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_transmitter;
                                                    segment.valid_multi_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_multi_master_transmitter;
                                                }
                                                else if (frame_bits > -1 && frame_bits < 32)
                                                {
                                                    // Any other count from 0 to 31 (8, 16 and 24 were
                                                    // taken above) is reported as UF, with the same
                                                    // fields as an 8-bit UF.
                                                    segment.frame = eFrame.UF;

                                                    if (segment.ref_start_index < 0)
                                                    {
                                                        segment.ref_start_index = index;
                                                    }

                                                    segment.ref_end_index = index;
                                                    segment.frame_data = frame_value;
                                                    segment.frame_data_size = frame_bits;

                                                    segment.duration = Convert.ToInt64(stop_condition_end - first_edge);
                                                    segment.start_timestamp = Convert.ToInt64(first_edge);
                                                    segment.delta = delta;
                                                    segment.time = time;

                                                    segment.valid_receiver_ed1_logical_bits = valid_ed1_logical_bits_receiver;

                                                    segment.valid_receiver_ed1_bit_timings = valid_ed1_bit_timings_receiver;
                                                    segment.valid_transmitter_ed1_bit_timings = valid_ed1_bit_timings_transmitter;

                                                    segment.valid_receiver_ed1_interframe_timing = valid_ed1_interframe_timing_receiver;
                                                    segment.valid_transmitter_ed1_interframe_timing = valid_ed1_interframe_timing_transmitter;

                                                    segment.valid_receiver_ed2_bit_timings = valid_ed2_bit_timings_receiver;
                                                    segment.valid_transmitter_ed2_bit_timings = valid_ed2_bit_timings_transmitter;
                                                    segment.valid_multi_transmitter_ed2_bit_timings = valid_ed2_bit_timings_multi_master_transmitter;

                                                    segment.valid_receiver_ed2_interframe_timing = valid_ed2_interframe_timing_receiver;
                                                    segment.valid_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_transmitter;
                                                    segment.valid_multi_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_multi_master_transmitter;
                                                }
                                                else
                                                {
                                                    // Bit time violation
                                                    segment.frame = eFrame.FE;

                                                    // No validity flags are copied for FE, so they keep
                                                    // the caller's values. The violation duration is end
                                                    // minus start; for example, a start of 12000 and an
                                                    // end of 12800 give 800.
                                                    if (segment.ref_start_index < 0)
                                                    {
                                                        segment.ref_start_index = index;
                                                    }

                                                    segment.ref_end_index = index;
                                                    segment.frame_data = frame_value;
                                                    segment.frame_data_size = frame_bits;

                                                    segment.duration = Convert.ToInt64(stop_condition_end - first_edge);
                                                    segment.start_timestamp = Convert.ToInt64(first_edge);
                                                    segment.delta = delta;
                                                    segment.time = time;

                                                    segment.bit_time_violation_duration = Convert.ToInt64(bit_violation_end - bit_violation_start);
                                                    segment.bit_time_violation_start_time = Convert.ToInt64(bit_violation_start);
                                                }
                                            }
                                            else
                                            {
                                                // communication
                                                segment.frame = eFrame.COM;

                                                // A second overlapping frame only relabels the
                                                // segment as COM, clears data and size and moves
                                                // ref_end_index. Duration, timestamps and flags of
                                                // the first frame stay in the segment. Further
                                                // frames keep COM and keep extending ref_end_index.
                                                if (segment.ref_start_index < 0)
                                                {
                                                    segment.ref_start_index = index;
                                                }

                                                segment.ref_end_index = index;
                                                segment.frame_data = 0;
                                                segment.frame_data_size = 0;
                                            }
                                        }
                                    }
                                    else if (Convert.ToInt64(stop_condition_end) >= start_time)
                                    {
                                        // Classification here mirrors the in-window branch field
                                        // for field, so a change to one branch needs the same
                                        // change in the other.
                                        if (segment.frame == eFrame.UNKNOWN)
                                        {
                                            if (frame_bits == 8)
                                            {
                                                if (interframe_idletime_range_ok)
                                                {
                                                    segment.frame = eFrame.UF;

                                                    if (segment.ref_start_index < 0)
                                                    {
                                                        segment.ref_start_index = index;
                                                    }

                                                    segment.ref_end_index = index;
                                                    segment.frame_data = frame_value;
                                                    segment.frame_data_size = frame_bits;

                                                    segment.duration = Convert.ToInt64(stop_condition_end - first_edge);
                                                    segment.start_timestamp = Convert.ToInt64(first_edge);
                                                    segment.delta = delta;

                                                    segment.time = time;

                                                    segment.valid_receiver_ed1_logical_bits = valid_ed1_logical_bits_receiver;

                                                    segment.valid_receiver_ed1_bit_timings = valid_ed1_bit_timings_receiver;
                                                    segment.valid_transmitter_ed1_bit_timings = valid_ed1_bit_timings_transmitter;

                                                    segment.valid_receiver_ed1_interframe_timing = valid_ed1_interframe_timing_receiver;
                                                    segment.valid_transmitter_ed1_interframe_timing = valid_ed1_interframe_timing_transmitter;

                                                    segment.valid_receiver_ed2_bit_timings = valid_ed2_bit_timings_receiver;
                                                    segment.valid_transmitter_ed2_bit_timings = valid_ed2_bit_timings_transmitter;
                                                    segment.valid_multi_transmitter_ed2_bit_timings = valid_ed2_bit_timings_multi_master_transmitter;

                                                    segment.valid_receiver_ed2_interframe_timing = valid_ed2_interframe_timing_receiver;
                                                    segment.valid_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_transmitter;
                                                    segment.valid_multi_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_multi_master_transmitter;
                                                }
                                                else
                                                {
                                                    segment.frame = eFrame.BF;

                                                    if (segment.ref_start_index < 0)
                                                    {
                                                        segment.ref_start_index = index;
                                                    }

                                                    segment.ref_end_index = index;
                                                    segment.frame_data = frame_value;
                                                    segment.frame_data_size = frame_bits;

                                                    segment.duration = Convert.ToInt64(stop_condition_end - first_edge);
                                                    segment.start_timestamp = Convert.ToInt64(first_edge);
                                                    segment.delta = delta;
                                                    segment.time = time;

                                                    segment.valid_receiver_ed1_logical_bits = valid_ed1_logical_bits_receiver;

                                                    segment.valid_receiver_ed1_bit_timings = valid_ed1_bit_timings_receiver;
                                                    segment.valid_transmitter_ed1_bit_timings = valid_ed1_bit_timings_transmitter;

                                                    segment.valid_receiver_ed1_interframe_timing = valid_ed1_interframe_timing_receiver;
                                                    segment.valid_transmitter_ed1_interframe_timing = valid_ed1_interframe_timing_transmitter;

                                                    segment.valid_receiver_ed2_bit_timings = valid_ed2_bit_timings_receiver;
                                                    segment.valid_transmitter_ed2_bit_timings = valid_ed2_bit_timings_transmitter;
                                                    segment.valid_multi_transmitter_ed2_bit_timings = valid_ed2_bit_timings_multi_master_transmitter;

                                                    segment.valid_receiver_ed2_interframe_timing = valid_ed2_interframe_timing_receiver;
                                                    segment.valid_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_transmitter;
                                                    segment.valid_multi_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_multi_master_transmitter;

                                                    segment.bf_prev_frame_data = bf_prev_frame_data;
                                                    segment.bf_prev_frame_data_size = bf_prev_frame_data_size;
                                                    segment.bf_prev_frame_device_type = bf_prev_frame_device_type;
                                                }
                                            }
                                            else if (frame_bits == 16)
                                            {
                                                segment.frame = eFrame.FF;

                                                if (segment.ref_start_index < 0)
                                                {
                                                    segment.ref_start_index = index;
                                                }

                                                segment.ref_end_index = index;
                                                segment.frame_data = frame_value;
                                                segment.frame_data_size = frame_bits;

                                                segment.duration = Convert.ToInt64(stop_condition_end - first_edge);
                                                segment.start_timestamp = Convert.ToInt64(first_edge);
                                                segment.delta = delta;
                                                segment.time = time;

                                                segment.valid_receiver_ed1_logical_bits = valid_ed1_logical_bits_receiver;

                                                segment.valid_receiver_ed1_bit_timings = valid_ed1_bit_timings_receiver;
                                                segment.valid_transmitter_ed1_bit_timings = valid_ed1_bit_timings_transmitter;

                                                segment.valid_receiver_ed1_interframe_timing = valid_ed1_interframe_timing_receiver;
                                                segment.valid_transmitter_ed1_interframe_timing = valid_ed1_interframe_timing_transmitter;

                                                segment.valid_receiver_ed2_bit_timings = valid_ed2_bit_timings_receiver;
                                                segment.valid_transmitter_ed2_bit_timings = valid_ed2_bit_timings_transmitter;
                                                segment.valid_multi_transmitter_ed2_bit_timings = valid_ed2_bit_timings_multi_master_transmitter;

                                                segment.valid_receiver_ed2_interframe_timing = valid_ed2_interframe_timing_receiver;
                                                segment.valid_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_transmitter;
                                                segment.valid_multi_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_multi_master_transmitter;

                                                segment.ff_device_type = ff_device_type;
                                            }
                                            else if (frame_bits == 24)
                                            {
                                                segment.frame = eFrame.FF24;

                                                if (segment.ref_start_index < 0)
                                                {
                                                    segment.ref_start_index = index;
                                                }

                                                segment.ref_end_index = index;
                                                segment.frame_data = frame_value;
                                                segment.frame_data_size = frame_bits;

                                                segment.duration = Convert.ToInt64(stop_condition_end - first_edge);
                                                segment.start_timestamp = Convert.ToInt64(first_edge);
                                                segment.delta = delta;
                                                segment.time = time;

                                                segment.valid_receiver_ed1_logical_bits = valid_ed1_logical_bits_receiver;

                                                segment.valid_receiver_ed1_bit_timings = valid_ed1_bit_timings_receiver;
                                                segment.valid_transmitter_ed1_bit_timings = valid_ed1_bit_timings_transmitter;

                                                segment.valid_receiver_ed1_interframe_timing = valid_ed1_interframe_timing_receiver;
                                                segment.valid_transmitter_ed1_interframe_timing = valid_ed1_interframe_timing_transmitter;

                                                segment.valid_receiver_ed2_bit_timings = valid_ed2_bit_timings_receiver;
                                                segment.valid_transmitter_ed2_bit_timings = valid_ed2_bit_timings_transmitter;
                                                segment.valid_multi_transmitter_ed2_bit_timings = valid_ed2_bit_timings_multi_master_transmitter;

                                                segment.valid_receiver_ed2_interframe_timing = valid_ed2_interframe_timing_receiver;
                                                segment.valid_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_transmitter;
                                                segment.valid_multi_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_multi_master_transmitter;
                                            }
                                            else if (frame_bits == 32)
                                            {
                                                segment.frame = eFrame.FF32;

                                                if (segment.ref_start_index < 0)
                                                {
                                                    segment.ref_start_index = index;
                                                }

                                                segment.ref_end_index = index;
                                                segment.frame_data = frame_value;
                                                segment.frame_data_size = frame_bits;

                                                segment.duration = Convert.ToInt64(stop_condition_end - first_edge);
                                                segment.start_timestamp = Convert.ToInt64(first_edge);
                                                segment.delta = delta;
                                                segment.time = time;

                                                segment.valid_receiver_ed1_logical_bits = valid_ed1_logical_bits_receiver;

                                                segment.valid_receiver_ed1_bit_timings = valid_ed1_bit_timings_receiver;
                                                segment.valid_transmitter_ed1_bit_timings = valid_ed1_bit_timings_transmitter;

                                                segment.valid_receiver_ed1_interframe_timing = valid_ed1_interframe_timing_receiver;
                                                segment.valid_transmitter_ed1_interframe_timing = valid_ed1_interframe_timing_transmitter;

                                                segment.valid_receiver_ed2_bit_timings = valid_ed2_bit_timings_receiver;
                                                segment.valid_transmitter_ed2_bit_timings = valid_ed2_bit_timings_transmitter;
                                                segment.valid_multi_transmitter_ed2_bit_timings = valid_ed2_bit_timings_multi_master_transmitter;

                                                segment.valid_receiver_ed2_interframe_timing = valid_ed2_interframe_timing_receiver;
                                                segment.valid_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_transmitter;
                                                segment.valid_multi_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_multi_master_transmitter;
                                            }
                                            else if (frame_bits > -1 && frame_bits < 32)
                                            {
                                                segment.frame = eFrame.UF;

                                                if (segment.ref_start_index < 0)
                                                {
                                                    segment.ref_start_index = index;
                                                }

                                                segment.ref_end_index = index;
                                                segment.frame_data = frame_value;
                                                segment.frame_data_size = frame_bits;

                                                segment.duration = Convert.ToInt64(stop_condition_end - first_edge);
                                                segment.start_timestamp = Convert.ToInt64(first_edge);
                                                segment.delta = delta;
                                                segment.time = time;

                                                segment.valid_receiver_ed1_logical_bits = valid_ed1_logical_bits_receiver;

                                                segment.valid_receiver_ed1_bit_timings = valid_ed1_bit_timings_receiver;
                                                segment.valid_transmitter_ed1_bit_timings = valid_ed1_bit_timings_transmitter;

                                                segment.valid_receiver_ed1_interframe_timing = valid_ed1_interframe_timing_receiver;
                                                segment.valid_transmitter_ed1_interframe_timing = valid_ed1_interframe_timing_transmitter;

                                                segment.valid_receiver_ed2_bit_timings = valid_ed2_bit_timings_receiver;
                                                segment.valid_transmitter_ed2_bit_timings = valid_ed2_bit_timings_transmitter;
                                                segment.valid_multi_transmitter_ed2_bit_timings = valid_ed2_bit_timings_multi_master_transmitter;

                                                segment.valid_receiver_ed2_interframe_timing = valid_ed2_interframe_timing_receiver;
                                                segment.valid_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_transmitter;
                                                segment.valid_multi_transmitter_ed2_interframe_timing = valid_ed2_interframe_timing_multi_master_transmitter;
                                            }
                                            else
                                            {
                                                // Bit time violation
                                                segment.frame = eFrame.FE;

                                                if (segment.ref_start_index < 0)
                                                {
                                                    segment.ref_start_index = index;
                                                }

                                                segment.ref_end_index = index;
                                                segment.frame_data = frame_value;
                                                segment.frame_data_size = frame_bits;

                                                segment.duration = Convert.ToInt64(stop_condition_end - first_edge);
                                                segment.start_timestamp = Convert.ToInt64(first_edge);
                                                segment.delta = delta;
                                                segment.time = time;

                                                segment.bit_time_violation_duration = Convert.ToInt64(bit_violation_end - bit_violation_start);
                                                segment.bit_time_violation_start_time = Convert.ToInt64(bit_violation_start);
                                            }
                                        }
                                        else
                                        {
                                            // communication
                                            segment.frame = eFrame.COM;

                                            if (segment.ref_start_index < 0)
                                            {
                                                segment.ref_start_index = index;
                                            }

                                            segment.ref_end_index = index;
                                            segment.frame_data = 0;
                                            segment.frame_data_size = 0;
                                        }
                                    }
                                }


                                ref_element = element;
                            }

                            // The index advances on every pass, including passes over non-frame
                            // elements, so scanning continues until the exit rule in the loop
                            // condition holds.
                            index++;
                        }
                    }

                    // true means the starting index was readable; the kind may still be UNKNOWN if
                    // no frame overlapped the window.
                    return found;
                }
            }

            return false;
        }


        /// <summary>
        /// Only MEASURE_EVENT elements have times here. The event ends at the element's own time
        /// and starts Time window earlier; for example, a time of 5000 and a window of 300 give
        /// 4700..5000. For any other tag it returns false and leaves both refs untouched.
        /// </summary>
        private static bool ExtractTimeEventTimes(cTimeElement element, ref ulong start_time, ref ulong end_time)
        {
            if ((eTimeEventTag)element.GetTag() == eTimeEventTag.MEASURE_EVENT)
            {
                uint time_window = 0;

                element.GetData("Time window", ref time_window);

                end_time = element.GetTime();
                // The subtraction is on unsigned values, so end_time minus time_window stays a
                // ulong.
                start_time = end_time - time_window;

                return true;
            }

            return false;
        }



        /// <summary>
        /// Finds the measure events that overlap a window. It first searches backward and forward
        /// from the start index for a good place to begin, then scans forward from there. One
        /// overlapping event gives EVENT with its details, and more than one gives MULTIPLE_EVENTS.
        /// It returns true when the chosen start element is readable.
        /// </summary>
        public static bool GetTimeEventSegment(long start_time, long duration, ref sTimeEventSegment segment)
        {
            // Only the kind and the indices are reset; start_time, detection_duration, source and
            // data keep the caller's values unless an event is found.
            segment.time_event = eTimeEvent.UNKNOWN;
            segment.ref_start_index = -1;
            segment.ref_end_index = -1;


            if (m_timeeventstream != null)
            {

                long stop_time = start_time + duration;

                // The window must lie inside the loaded absolute range, or the method returns
                // false without reading the stream.
                if (start_time >= m_absolute_start_time &&
                    stop_time >= m_absolute_start_time &&
                    start_time <= m_absolute_stop_time &&
                    stop_time <= m_absolute_stop_time)
                {
                    bool found = false;

                    // The stream's index for start_time is only a first guess. The search below
                    // moves it and commits a new value only when it settles on a position.
                    int ref_index = m_timeeventstream.GetZeroIndexOfTime(Convert.ToUInt64(start_time));

                    bool index_found = false;
                    bool index_not_found = false;

                    int index = ref_index;
                    cTimeElement element = new cTimeElement();

                    // The search steps back while the current event still reaches start_time, and
                    // forward while the next one ends before it. It settles on the last event that
                    // ends before start_time. Example: events ending at 50, 80, 120 and 160 with a
                    // start of 100 and an initial guess at the third event move back once, then
                    // settle on the event ending at 80.
                    while (!index_found && !index_not_found)
                    {
                        // get element at index
                        if (m_timeeventstream.GetElementByZeroIndex(index, ref element))
                        {
                            ulong event_start_time = 0;
                            ulong event_stop_time = 0;

                            if (ExtractTimeEventTimes(element, ref event_start_time, ref event_stop_time))
                            {
                                // The current event ends before the window, so the next one
                                // decides whether to move forward or stop here.
                                if (Convert.ToInt64(event_stop_time) < start_time)
                                {
                                    // get next element
                                    cTimeElement next_element = new cTimeElement();

                                    // With no next element the search settles on the current
                                    // index.
                                    if (m_timeeventstream.GetElementByZeroIndex(index + 1, ref next_element))
                                    {
                                        // A next element that is not a measure event also settles
                                        // the search on the current index.
                                        if (ExtractTimeEventTimes(next_element, ref event_start_time, ref event_stop_time))
                                        {
                                            if (Convert.ToInt64(event_stop_time) < start_time)
                                            {
                                                index++;
                                            }
                                            else
                                            {
                                                index_found = true;
                                                ref_index = index;
                                            }
                                        }
                                        else
                                        {
                                            index_found = true;
                                            ref_index = index;
                                        }
                                    }
                                    else
                                    {
                                        index_found = true;
                                        ref_index = index;
                                    }
                                }
                                else
                                {
                                    // The current event reaches the window, so an earlier event
                                    // might too; the search steps back one index.
                                    index--;
                                }
                            }
                            else
                            {
                                // Hitting a non-measure element, or an index that can't be read,
                                // such as stepping back before the first element, ends the search.
                                // ref_index then keeps its last committed value, which is the
                                // initial guess if the search never settled.
                                index_not_found = true;
                            }
                        }
                        else
                        {
                            index_not_found = true;
                        }
                    }

                    // Phase two scans forward from the chosen index and classifies each measure
                    // event against the window.
                    cTimeElement ref_element = new cTimeElement();

                    if (m_timeeventstream.GetElementByZeroIndex(ref_index, ref ref_element))
                    {
                        found = true;

                        ulong event_start_time = 0;
                        ulong event_stop_time = 0;

                        // These hold the current event's source and data, read from its element,
                        // and are copied into the segment only for the first event.
                        cTimeEventEnums.eEventSource event_source = cTimeEventEnums.eEventSource.UNKNOWN;
                        uint event_data = 0;

                        bool valid_loop = true;

                        while (valid_loop)
                        {
                            bool frame_ok = false;

                            // Elements that are not measure events leave frame_ok false and are
                            // passed over without ending the scan.
                            if ((eTimeEventTag)ref_element.GetTag() == eTimeEventTag.MEASURE_EVENT)
                            {
                                ExtractTimeEventTimes(ref_element, ref event_start_time, ref event_stop_time);

                                ref_element.GetData("Event source", ref event_source);
                                ref_element.GetData("Event data", ref event_data);

                                frame_ok = true;
                            }

                            if (frame_ok)
                            {
                                // An event that starts inside the window counts. An event that
                                // starts after stop_time ends the scan, since events are walked in
                                // stream order.
                                if (Convert.ToInt64(event_start_time) >= start_time)
                                {
                                    if (Convert.ToInt64(event_start_time) <= stop_time)
                                    {
                                        // The first counted event fills the segment's start time,
                                        // detection duration, source and data.
                                        if (segment.time_event == eTimeEvent.UNKNOWN)
                                        {
                                            segment.time_event = eTimeEvent.EVENT;

                                            if (segment.ref_start_index < 0)
                                            {
                                                segment.ref_start_index = ref_index;
                                            }

                                            segment.ref_end_index = ref_index;
                                            segment.start_time = Convert.ToInt64(event_start_time);
                                            segment.detection_duration = Convert.ToInt64(event_stop_time - event_start_time);
                                            segment.event_source = event_source;
                                            segment.event_data = event_data;
                                        }
                                        else
                                        {
                                            // A second event turns the kind into MULTIPLE_EVENTS
                                            // and clears source and data, but start_time and
                                            // detection_duration still describe the first event.
                                            // ref_end_index follows the latest event.
                                            segment.time_event = eTimeEvent.MULTIPLE_EVENTS;

                                            if (segment.ref_start_index < 0)
                                            {
                                                segment.ref_start_index = ref_index;
                                            }

                                            segment.ref_end_index = ref_index;
                                            segment.event_source = cTimeEventEnums.eEventSource.UNKNOWN;
                                            segment.event_data = 0;
                                        }
                                    }
                                    else
                                    {
                                        valid_loop = false;
                                    }
                                }
                                else if (Convert.ToInt64(event_stop_time) >= start_time)
                                {
                                    if (segment.time_event == eTimeEvent.UNKNOWN)
                                    {
                                        segment.time_event = eTimeEvent.EVENT;

                                        if (segment.ref_start_index < 0)
                                        {
                                            segment.ref_start_index = ref_index;
                                        }

                                        segment.ref_end_index = ref_index;
                                        segment.start_time = Convert.ToInt64(event_start_time);
                                        segment.detection_duration = Convert.ToInt64(event_stop_time - event_start_time);
                                        segment.event_source = event_source;
                                        segment.event_data = event_data;
                                    }
                                    else
                                    {
                                        segment.time_event = eTimeEvent.MULTIPLE_EVENTS;

                                        if (segment.ref_start_index < 0)
                                        {
                                            segment.ref_start_index = ref_index;
                                        }

                                        segment.ref_end_index = ref_index;
                                        segment.event_source = cTimeEventEnums.eEventSource.UNKNOWN;
                                        segment.event_data = 0;
                                    }
                                }
                            }

                            // The index moves on only while the scan is still valid. A failed read
                            // at the next index ends the loop, so the end of the stream stops the
                            // scan.
                            if (valid_loop)
                            {
                                ref_index++;
                                valid_loop &= m_timeeventstream.GetElementByZeroIndex(ref_index, ref ref_element);
                            }
                        }
                    }

                    // Example: a window of 100..200 and events covering 90..120 and 150..170 give
                    // MULTIPLE_EVENTS with start_time 90 and detection duration 30, assuming the
                    // search settled on the earlier event.
                    return found;
                }
            }

            return false;
        }






        /// <summary>
        /// Measures the time between two timing-stream indices, as recorded in a level segment. A
        /// missing end is replaced by the loaded absolute range: only start readable gives absolute
        /// stop minus start, and only stop readable gives stop minus absolute start. Example: start
        /// at 1000 and stop at 4500 give 3500.
        /// </summary>
        public static long? GetDuration(int start_index, int stop_index)
        {
            if (m_timingstream != null)
            {
                cTimeElement start = new cTimeElement();
                bool start_valid = m_timingstream.GetElementByZeroIndex(start_index, ref start);

                cTimeElement stop = new cTimeElement();
                bool stop_valid = m_timingstream.GetElementByZeroIndex(stop_index, ref stop);

                if (start_valid && stop_valid)
                {
                    // Both ends readable gives the plain time difference, which is negative if
                    // stop_index refers to an earlier element than start_index.
                    return (Convert.ToInt64(stop.GetTime()) - Convert.ToInt64(start.GetTime()));
                }
                else if (start_valid)
                {
                    return (m_absolute_stop_time - Convert.ToInt64(start.GetTime()));
                }
                else if (stop_valid)
                {
                    return (Convert.ToInt64(stop.GetTime()) - m_absolute_start_time);
                }
            }

            // null means either that no timing stream is bound or that neither index could be
            // read; callers must check for it before using the value.
            return null;
        }



        /// <summary>
        /// Reads one element by index from the stream of the chosen layer. It returns false when
        /// that stream is null, when the index can't be read, or when the layer is not one of the
        /// four handled cases.
        /// </summary>
        public static bool GetElement(eLayer selected_layer, int ref_index, ref cTimeElement element)
        {
            switch (selected_layer)
            {
                case eLayer.TIME_EVENT:
                    {
                        if (m_timeeventstream != null)
                        {
                            if (m_timeeventstream.GetElementByZeroIndex(ref_index, ref element))
                            {
                                return true;
                            }
                        }
                    }
                    break;
                case eLayer.FRAME:
                    {
                        if (m_framestream != null)
                        {
                            if (m_framestream.GetElementByZeroIndex(ref_index, ref element))
                            {
                                return true;
                            }
                        }
                    }
                    break;
                case eLayer.SESSION:
                    {
                        if (m_sessionstream != null)
                        {
                            if (m_sessionstream.GetElementByZeroIndex(ref_index, ref element))
                            {
                                return true;
                            }
                        }
                    }
                    break;
                case eLayer.LEVEL:
                    {
                        if (m_timingstream != null)
                        {
                            if (m_timingstream.GetElementByZeroIndex(ref_index, ref element))
                            {
                                return true;
                            }
                        }
                    }
                    break;
            }

            return false;
        }
    }
}
