/*
 * Keeps the ordered list of API calls of one session and a cursor over it, which the caller
 * advances with GetNextFunction and re-reads with GetFunction. The cursor starts at -1, before the
 * first entry, and RetrySession puts it back there while consuming one retry from the shared
 * cSessionResult, which itself reads this list for its last result data.
 */
using CommunicationHandler.Global;
using System;
using System.Collections.Generic;
using CommunicationHandler.Global.DataStructures;
using CommunicationHandler.ApplicationSession.Classes;

namespace CommunicationHandler.ApplicationSession
{
    internal class cApplicationSession
    {
        internal readonly byte m_id;
        internal List<cAPIFunction> m_session_api_list;
        private int m_session_index;
        internal cSessionResult m_result;

        internal bool m_fast_sending;
        internal bool m_wait_for_answers;

        internal cApplicationSession(byte id, int session_retries, bool wait_for_answers, bool fast_sending)
        {
            m_id = id;
            m_session_api_list = new List<cAPIFunction>();
            // -1 means no function has been taken yet; the first GetNextFunction moves it to 0.
            m_session_index = -1;
            m_wait_for_answers = wait_for_answers;
            m_fast_sending = fast_sending;
            m_result = new cSessionResult(session_retries, this);
        }

        internal bool AddFunction(cAPIFunction function)
        {
            // Entries without a delegate are rejected so every listed function has something to
            // invoke.
            if (function != null && function.m_function != null)
            {
                m_session_api_list.Add(function);
                return true;
            }

            return false;
        }

        internal bool RetrySession()
        {
            if (m_result.GetRetriesLeft() > 0)
            {
                m_result.SetRetriesLeftIncrement(-1);
                m_session_index = -1;
                return true;
            }

            return false;
        }

        internal bool GetFunction(ref cAPIFunction function)
        {
            function = null;
            if (m_session_index >= 0 && m_session_index < m_session_api_list.Count)
            {
                function = m_session_api_list[m_session_index];
                return (function == null) ? false : true;
            }

            return false;
        }

        internal bool GetNextFunction(ref cAPIFunction function)
        {
            m_session_index++;

            if (GetFunction(ref function))
            {
                return true;
            }

            // Undo the step so a failed fetch past the end leaves the cursor on the last valid
            // entry.
            m_session_index--;

            return false;
        }

        internal bool IsSessionFinished()
        {
            // True once the cursor sits on the last entry, not after it has run: with three
            // functions this holds at index 2, and an empty list counts as finished because -1 >=
            // -1.
            return m_session_index >= m_session_api_list.Count - 1;
        }

        internal bool IsSessionEmpty()
        {
            return m_session_api_list.Count <= 0;
        }
    }
}
