using TorveTra.CommunicationHandler.ApplicationSession.Defines;
using System.Threading;

namespace TorveTra.CommunicationHandler.ApplicationSession.Classes
{
    /// <summary>
    /// Holds the outcome of one application session; every field is read and written under a lock
    /// on this instance, except the event.
    /// </summary>
    internal class cSessionResult
    {
        private ulong m_start_timestamp;
        private ulong m_stop_timestamp;
        private AutoResetEvent m_event;
        private int m_retries;
        private int m_retries_left;
        private eSessionResult m_session_result;
        private cApplicationSession m_session;

        internal cSessionResult(int retries, cApplicationSession session)
        {
            m_start_timestamp = 0;
            m_stop_timestamp = 0;
            // Auto-reset, so each Set releases exactly one waiter and then resets; a second waiter
            // blocks until the next WakeUp.
            m_event = new AutoResetEvent(false);
            m_retries = retries;
            // Starts equal to the maximum, so retries occurred begins at zero.
            m_retries_left = retries;
            m_session_result = eSessionResult.OPENED;
            m_session = session;
        }



        // PUBLIC INTERFACE

        /// <summary>
        /// Returns result of session.
        /// </summary>
        public eSessionResult GetResult()
        {
            lock (this)
            {
                return m_session_result;
            }
        }

        /// <summary>
        /// Returns result data of last API call which was executed in session.
        /// </summary>
        public object[] GetLastAPIResult()
        {
            lock (this)
            {
                // Null or empty call list yields null, meaning no call has produced data yet.
                if (m_session.m_session_api_list != null &&
                    m_session.m_session_api_list.Count > 0)
                {
                    // Returns the last call's data array itself, so a caller's changes reach the
                    // session.
                    return m_session.m_session_api_list[m_session.m_session_api_list.Count - 1].m_result_data;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns start timestamp of session.
        /// </summary>
        public ulong GetStartTimestamp()
        {
            lock (this)
            {
                return m_start_timestamp;
            }
        }

        /// <summary>
        /// Returns stop timestamp of session.
        /// </summary>
        public ulong GetStopTimestamp()
        {
            lock (this)
            {
                return m_stop_timestamp;
            }
        }

        /// <summary>
        /// Returns max. retries of session.
        /// </summary>
        public int GetRetries()
        {
            lock (this)
            {
                return m_retries;
            }
        }

        /// <summary>
        /// Returns retries left of session.
        /// </summary>
        public int GetRetriesLeft()
        {
            lock (this)
            {
                return m_retries_left;
            }
        }

        /// <summary>
        /// Returns retries occured of session.
        /// </summary>
        public int GetRetriesOccured()
        {
            lock (this)
            {
                int retried = m_retries - m_retries_left;

                // Negative when more retries are left than the maximum, e.g. maximum 2 with 3 left
                // gives -1, which is reported as 0.
                if (retried >= 0)
                {
                    return retried;
                }
            }

            return 0;
        }

        /// <summary>
        /// Waits on the session event unless the session is still opened. Can take indefinite time.
        /// </summary>
        /// <returns>Returns TRUE on success. Otherwise FALSE.</returns>
        public bool WaitOne()
        {
            bool session_not_closed;

            lock (this)
            {
                // Read under the lock, but the wait below runs outside it, so the result may
                // change between the check and the wait.
                session_not_closed = m_session_result == eSessionResult.OPENED;
            }

            // Returns false at once while the session is still opened; otherwise blocks until
            // WakeUp is signalled.
            return !session_not_closed && m_event.WaitOne();
        }

        /// <summary>
        /// Waits on the session event unless the session is still opened.
        /// </summary>
        /// <returns>Returns TRUE on success. Otherwise FALSE.</returns>
        public bool WaitOne(int milliseconds)
        {
            bool session_not_closed;

            lock (this)
            {
                session_not_closed = m_session_result == eSessionResult.OPENED;
            }

            // Returns false while opened, or when the timeout elapses without a WakeUp.
            return !session_not_closed && m_event.WaitOne(milliseconds, false);
        }



        // PRIVATE INTERFACE

        internal void SetResult(eSessionResult session_result)
        {
            lock (this)
            {
                m_session_result = session_result;
            }
        }

        internal void SetStartTimestamp(ulong start_timestamp)
        {
            lock (this)
            {
                m_start_timestamp = start_timestamp;
            }
        }

        internal void SetStopTimestamp(ulong stop_timestamp)
        {
            lock (this)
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

        /// <summary>
        /// Increment may be negative to consume a retry, e.g. -1 turns 3 retries left into 2.
        /// </summary>
        internal void SetRetriesLeftIncrement(int increment)
        {
            lock (this)
            {
                m_retries_left += increment;
            }
        }

        /// <summary>
        /// Not locked; it only signals the event, so waiters see the result set before this call.
        /// </summary>
        internal void WakeUp()
        {
            m_event.Set();
        }

    }
}
