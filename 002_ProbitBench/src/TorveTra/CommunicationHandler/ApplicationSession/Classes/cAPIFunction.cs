/*
 * Holds one API call to be made: the delegate to invoke, its name and argument array, per-call
 * retry, timeout and frame-id settings, and slots for the outcome once the call has run.
 */
using System;
using TorveTra.CommunicationHandler.Global.Defines;

namespace TorveTra.CommunicationHandler.ApplicationSession.Classes
{
    internal class cAPIFunction
    {
        internal dAPIFunction m_function;
        internal string m_name;
        internal object[] m_parameters;
        internal int m_api_retries;
        internal int m_api_timeout;
        internal UInt16 m_frame_id;
        internal eAPICallResult m_result;
        internal eAPICallbackResult m_answer_result;
        /// <summary>
        /// The constructor does not set this, so it stays null until result data is stored.
        /// </summary>
        internal object[] m_result_data;
        internal bool m_hide_parameters;
        internal cAPIFunction(dAPIFunction function, string name, object[] parameters, bool hide_parameters = false)
        {
            m_function = function;
            m_name = name;
            m_parameters = parameters;
            m_api_retries = 0;
            m_api_timeout = 0;
            m_frame_id = 0;
            // Both results start as UNKNOWN_ERROR, so a call that has not finished reads as
            // failed.
            m_result = eAPICallResult.UNKNOWN_ERROR;
            m_answer_result = eAPICallbackResult.UNKNOWN_ERROR;
            m_hide_parameters = hide_parameters;
        }
    }
}
