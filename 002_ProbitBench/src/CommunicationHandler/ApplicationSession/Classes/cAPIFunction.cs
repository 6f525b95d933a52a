/*
 * Holds one queued API call of an application session: the delegate to invoke, its name and
 * arguments, a retry counter and frame id, and the call and callback outcomes with any returned
 * data.
 */
using CommunicationHandler.Global;
using CommunicationHandler.Global.Defines;

namespace CommunicationHandler.ApplicationSession.Classes
{
    internal class cAPIFunction
    {
        internal dAPIFunction m_function;
        internal string m_name;
        internal object[] m_parameters;

        internal int m_api_retries;
        internal ushort m_frame_id;

        internal eAPICallResult m_result;
        internal eAPICallbackResult m_answer_result;
        internal object[] m_result_data;

        internal cAPIFunction(dAPIFunction function, string name, object[] parameters)
        {
            m_function = function;
            m_name = name;
            m_parameters = parameters;
            m_api_retries = 0;
            m_frame_id = 0;
            // Both outcomes start as UNKNOWN_ERROR, so a call that never reports back reads as an
            // error until something overwrites these fields.
            m_result = eAPICallResult.UNKNOWN_ERROR;
            m_answer_result = eAPICallbackResult.UNKNOWN_ERROR;
        }
    }
}
