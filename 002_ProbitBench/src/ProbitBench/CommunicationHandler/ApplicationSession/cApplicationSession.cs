/*
 * Describes one queued API call and groups such calls into an application session that hands them
 * out one at a time. A cAPIFunction holds the delegate, its boxed parameters and slots for
 * retries, timeout, frame id and results. cApplicationSession keeps an ordered list of these plus
 * a cursor that starts at -1, so the first GetNextFunction yields entry 0. RetrySession spends one
 * retry from the session's cSessionResult and rewinds the cursor so the whole list runs again from
 * the start.
 */
using System.Collections.Generic;

namespace ProbitBench.CommunicationHandler.ApplicationSession
{
    public class cAPIFunction
    {
        public dAPIFunction m_function;
        public string m_name;
        public object[] m_parameters;
        public int m_api_retries;
        public int m_api_timeout;
        public ushort m_frame_id;
        public eAPICallResult m_result;
        public eAPICallbackResult m_answer_result;
        public object[] m_result_data;
        public bool m_hide_parameters = false;

        public cAPIFunction(dAPIFunction function, string name, object[] parameters, bool hide_parameters = false)
        {
            m_function = function;
            m_name = name;
            m_parameters = parameters;
            m_api_retries = 0;
            m_api_timeout = 0;
            m_frame_id = 0;
            // Both results start as UNKNOWN_ERROR and keep that value until something records an
            // outcome for the call.
            m_result = eAPICallResult.UNKNOWN_ERROR;
            m_answer_result = eAPICallbackResult.UNKNOWN_ERROR;
            m_hide_parameters = hide_parameters;
        }
    }

    public class cApplicationSession
    {
        public readonly byte m_id;
        public List<cAPIFunction> m_session_api_list;
        /// <summary>
        /// Cursor into m_session_api_list; -1 means no entry has been handed out yet, both after
        /// construction and after RetrySession.
        /// </summary>
        private int m_session_index;
        public cSessionResult m_result;
        public bool m_fast_sending;
        public bool m_wait_for_answers;

        public cApplicationSession(byte id, int session_retries, bool wait_for_answers, bool fast_sending)
        {
            m_id = id;
            m_session_api_list = new List<cAPIFunction>();
            m_session_index = -1;
            m_wait_for_answers = wait_for_answers;
            m_fast_sending = fast_sending;
            m_result = new cSessionResult(session_retries, this);
        }

        public bool AddFunction(cAPIFunction function)
        {
            // Entries without a delegate are rejected, so every entry in the list has a delegate
            // that can be invoked.
            if (function != null && function.m_function != null)
            {
                m_session_api_list.Add(function);
                return true;
            }
            return false;
        }

        public bool RetrySession()
        {
            if (m_result.GetRetriesLeft() > 0)
            {
                m_result.SetRetriesLeftIncrement(-1);
                m_session_index = -1;
                return true;
            }
            return false;
        }

        public bool GetFunction(ref cAPIFunction function)
        {
            function = null;
            if (m_session_index >= 0 && m_session_index < m_session_api_list.Count)
            {
                function = m_session_api_list[m_session_index];
                return function != null;
            }
            return false;
        }

        public bool GetNextFunction(ref cAPIFunction function)
        {
            // The cursor is moved back if nothing is found, so repeated calls at the end keep
            // returning false without drifting past the list.
            m_session_index++;
            if (GetFunction(ref function))
            {
                return true;
            }
            m_session_index--;
            return false;
        }

        public bool IsSessionFinished()
        {
            // With 3 entries the session counts as finished once the cursor reaches 2; an empty
            // list gives Count - 1 = -1, so it counts as finished even at the initial cursor of
            // -1.
            return m_session_index >= (m_session_api_list.Count - 1);
        }

        public bool IsSessionEmpty()
        {
            return m_session_api_list.Count <= 0;
        }
    }
}
