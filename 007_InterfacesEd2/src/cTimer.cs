using System;
using SupportLibrary.Time;

namespace InterfacesEd2
{
    /// <summary>Timer to measure time differences by comparing two timestamps</summary>
    public class cTimer
    {
        /// <summary>
        /// Both stamps stay null until start or stop runs; GetRunTime before either returns
        /// a zero span.
        /// </summary>
        public cTimeValue m_start_timestamp;
        public cTimeValue m_stop_timestamp;
        bool m_running = false;
        public cTime.eDeltaFormat m_timer_format = cTime.eDeltaFormat.MILLISECONDS;

        /// <summary><br/>Constructor of the timer
        /// <br/><br/>start = Boolean indicating if timer shall be started directly</summary>
        public cTimer(bool start)
        {
            if (start)
                StartTimer();
        }

        /// <summary>
        /// The format fixes the unit of every stamp this timer takes, so all start, now and stop
        /// values share it.
        /// </summary>
        public cTimer(cTime.eDeltaFormat timer_format, bool start)
        {
            m_timer_format = timer_format;
            if (start)
                StartTimer();
        }

        /// <summary>Use this method to start the timer</summary>
        public void StartTimer()
        {
            // A second start while running is ignored, so the first start time is kept.
            if (!m_running)
            {
                m_start_timestamp = new cTimeValue(cTime.GetNow(m_timer_format), m_timer_format);
                m_running = true;
            }
        }

        /// <summary><br/>Get the current timespan of the timer
        /// <br/><br/>If timer was already stopped, the stop timestamp will be returned
        /// <br/><br/>If timer was not stopped, the current timestamp will be returned</summary>
        public cTimeValue GetRunTime()
        {
            // While running, the elapsed time is measured against the current time; once stopped,
            // the fixed stop stamp is used, so repeated calls return the same span.
            if (m_running)
            {
                cTimeValue tmp = new cTimeValue(cTime.GetNow(m_timer_format), m_timer_format);

                return tmp.Subtract(m_start_timestamp);
            }
            else if (m_stop_timestamp == null)
            {
                cTimeValue now = new cTimeValue(cTime.GetNow(m_timer_format), m_timer_format);
                return now.Subtract(now);
            }
            else
                return m_stop_timestamp.Subtract(m_start_timestamp);
        }

        /// <summary>Use this method to stop the timer</summary>
        public void StopTimer()
        {
            // Stopping twice keeps the first stop stamp; stopping a timer that never ran leaves
            // the stamps null.
            if (m_running)
            {
                m_stop_timestamp = new cTimeValue(cTime.GetNow(m_timer_format), m_timer_format);
                m_running = false;
            }
        }
    }
}
