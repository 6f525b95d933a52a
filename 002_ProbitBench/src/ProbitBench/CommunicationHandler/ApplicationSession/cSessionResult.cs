/*
 * Tracks the outcome of one application session: start and stop timestamps, the retry budget, the
 * result state and an auto-reset event that lets a waiting thread be woken. Every getter and
 * setter locks the instance, so one thread can update the state while another reads it. The event
 * is signalled outside any lock through WakeUp. It also reads back into its owning session to
 * return the result data of the last queued call.
 */
using System.Threading;

namespace ProbitBench.CommunicationHandler.ApplicationSession
{
    public class cSessionResult
    {
        private ulong m_start_timestamp;
        private ulong m_stop_timestamp;
        private AutoResetEvent m_event;
        private int m_retries;
        /// <summary>
        /// Counts down from m_retries as RetrySession spends retries through
        /// SetRetriesLeftIncrement(-1).
        /// </summary>
        private int m_retries_left;
        private eSessionResult m_session_result;
        private cApplicationSession m_session;

        public cSessionResult(int retries, cApplicationSession session)
        {
            m_start_timestamp = 0;
            m_stop_timestamp = 0;
            m_event = new AutoResetEvent(false);
            m_retries = retries;
            m_retries_left = retries;
            m_session_result = eSessionResult.OPENED;
            m_session = session;
        }

        public eSessionResult GetResult()
        {
            lock (this)
            {
                return m_session_result;
            }
        }

        public object[] GetLastAPIResult()
        {
            lock (this)
            {
                if (m_session.m_session_api_list != null && m_session.m_session_api_list.Count > 0)
                {
                    // Takes the final list entry regardless of the session cursor; with no entries
                    // the method falls through to return null.
                    return m_session.m_session_api_list[m_session.m_session_api_list.Count - 1].m_result_data;
                }
            }
            return null;
        }

        public ulong GetStartTimestamp()
        {
            lock (this)
            {
                return m_start_timestamp;
            }
        }

        public ulong GetStopTimestamp()
        {
            lock (this)
            {
                return m_stop_timestamp;
            }
        }

        public int GetRetries()
        {
            lock (this)
            {
                return m_retries;
            }
        }

        public int GetRetriesLeft()
        {
            lock (this)
            {
                return m_retries_left;
            }
        }

        public int GetRetriesOccured()
        {
            lock (this)
            {
                // Clamped at zero: retries 3 with 1 left gives 2, while a left count raised above
                // the total through SetRetriesLeft or a positive increment gives 0 instead of a
                // negative number.
                int res = m_retries - m_retries_left;
                return res >= 0 ? res : 0;
            }
        }

        public bool WaitOne()
        {
            bool opened = true;
            lock (this)
            {
                // The state is only sampled under the lock; the wait itself happens outside it, so
                // setters on other threads are not blocked while this thread waits.
                opened = m_session_result == eSessionResult.OPENED;
            }
            // While the result is still OPENED this returns false at once without waiting; for any
            // other state it blocks until WakeUp signals the event.
            if (!opened)
            {
                return m_event.WaitOne();
            }
            return false;
        }

        public bool WaitOne(int milliseconds)
        {
            bool opened = true;
            lock (this)
            {
                opened = m_session_result == eSessionResult.OPENED;
            }
            if (!opened)
            {
                // Returns false if the event is not signalled within the given span, and true if
                // it is.
                return m_event.WaitOne(milliseconds, false);
            }
            return false;
        }



        public void SetResult(eSessionResult session_result)
        {
            lock (this)
            {
                m_session_result = session_result;
            }
        }


        public void SetStartTimestamp(ulong start_timestamp)
        {
            lock (this)
            {
                m_start_timestamp = start_timestamp;
            }
        }

        public void SetStopTimestamp(ulong stop_timestamp)
        {
            lock (this)
            {
                m_stop_timestamp = stop_timestamp;
            }
        }

        public void SetRetries(int retries)
        {
            lock (this)
            {
                m_retries = retries;
            }
        }

        public void SetRetriesLeft(int retries_left)
        {
            lock (this)
            {
                m_retries_left = retries_left;
            }
        }

        public void SetRetriesLeftIncrement(int increment)
        {
            lock (this)
            {
                m_retries_left = m_retries_left + increment;
            }
        }



        public void WakeUp()
        {
            // An AutoResetEvent releases a single waiter and then resets itself; a Set with no
            // thread waiting stays latched, so the next WaitOne returns at once.
            m_event.Set();
        }
    }
}
