/*
 * Reports the progress and outcome of one application session to callers: the session state, start
 * and stop timestamps, retry counts and the result data of the last listed API call. Every getter
 * and setter locks on the instance, so values written internally by the session can be read from
 * other threads, while the AutoResetEvent is signalled outside that lock. Callers block in WaitOne
 * until WakeUp is called, but only once the state has left OPENED.
 */
using CommunicationHandler.ApplicationSession.Defines;

namespace CommunicationHandler.ApplicationSession.Classes
{
    public class cSessionResult
    {
        private ulong m_start_timestamp;
        private ulong m_stop_timestamp;

        private System.Threading.AutoResetEvent m_event;

        private int m_retries;
        private int m_retries_left;

        private eSessionResult m_session_result;

        private cApplicationSession m_session;

        internal cSessionResult(int retries, cApplicationSession session)
        {
            m_start_timestamp = 0;
            m_stop_timestamp = 0;

            m_event = new System.Threading.AutoResetEvent(false);

            m_retries = retries;
            m_retries_left = retries;

            // A new result starts in OPENED, which makes WaitOne return false at once until
            // SetResult moves it to another state.
            m_session_result = eSessionResult.OPENED;

            m_session = session;
        }

        public eSessionResult GetResult()
        {
            lock(this)
            {
                return m_session_result;
            }
        }

        public object[] GetLastAPIResult()
        {
            lock(this)
            {
                if (m_session.m_session_api_list != null && m_session.m_session_api_list.Count > 0)
                {
                    // Returns the data of the last function in the session list, regardless of
                    // where the session cursor stands; null when the list is missing or empty.
                    return m_session.m_session_api_list[m_session.m_session_api_list.Count - 1].m_result_data;
                }

                return null;
            }
        }

        public ulong GetStartTimestamp()
        {
            lock(this)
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
                // Retries used so far, clamped at zero: with 3 retries and 1 left this gives 2,
                // and if retries left was raised above the total the negative difference becomes
                // 0.
                int ret = m_retries - m_retries_left;

                return (ret < 0) ? 0 : ret;
            }
        }

        public bool WaitOne()
        {
            bool open;

            lock (this)
            {
                open = m_session_result == eSessionResult.OPENED ? false : true;
            }

            // The state is read under the lock but the wait happens after releasing it, so setters
            // and WakeUp are not blocked while a caller waits.
            return (open == true) ? m_event.WaitOne() : false;
        }

        public bool WaitOne(int milliseconds)
        {
            bool open;

            lock (this)
            {
                open = m_session_result == eSessionResult.OPENED ? false : true;
            }

            // Same check as WaitOne(); the timed wait also returns false when the timeout expires,
            // not only when the session is still OPENED.
            return (open == true) ? m_event.WaitOne(milliseconds, false) : false;
        }

        internal void SetResult(eSessionResult session_result)
        {
            lock(this)
            {
                m_session_result = session_result;
            }
        }

        internal void SetStartTimestamp(ulong start_timestamp)
        {
            lock(this)
            {
                m_start_timestamp = start_timestamp;
            }
        }

        internal void SetStopTimestamp(ulong stop_timestamp)
        {
            lock(this)
            {
                m_stop_timestamp = stop_timestamp;
            }
        }

        internal void SetRetries(int retries)
        {
            lock (this)
            {
                m_retries = retries;
            }
        }

        internal void SetRetriesLeft(int retries_left)
        {
            lock (this)
            {
                m_retries_left = retries_left;
            }
        }

        internal void SetRetriesLeftIncrement(int increment)
        {
            lock (this)
            {
                // Adds a signed delta; the session passes -1 here to consume one retry.
                m_retries_left += increment;
            }
        }

        internal void WakeUp()
        {
            // The AutoResetEvent releases one waiting thread and resets itself; if no thread is
            // waiting, the signal stays set and the next wait returns at once.
            m_event.Set();
        }
    }
}
