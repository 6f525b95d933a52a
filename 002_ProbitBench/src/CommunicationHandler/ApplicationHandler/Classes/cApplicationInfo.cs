/*
 * Holds the record for one registered application: a byte id, five callback delegates each paired
 * with an eCallbackMode, and a slot for an open session. The id and the callback pairs are set
 * once in the constructor and stay fixed after that. Only m_open_session can be written later, and
 * it starts out null. cApplicationHandler creates these records in AddApplication and finds them
 * by id.
 */
using SupportLibrary;
using CommunicationHandler.ApplicationSession;
using SupportLibrary.Delegates;
using CommunicationHandler.ApplicationHandler.Defines;
using CommunicationHandler.ApplicationHandler;

namespace CommunicationHandler.ApplicationHandler.Classes
{
    internal class cApplicationInfo
    {
        /// <summary>
        /// The key that cApplicationHandler matches on to find, remove or reject a record, so
        /// AddApplication keeps only one record per value.
        /// </summary>
        internal readonly byte                  m_id;
        /// <summary>
        /// Each mode field goes with the callback field of the same topic below; both are stored
        /// exactly as given, with no null check on the delegate.
        /// </summary>
        internal readonly eCallbackMode         m_session_change_mode;
        internal readonly eCallbackMode         m_dali_mode;
        internal readonly eCallbackMode         m_probit_mode;
        internal readonly eCallbackMode         m_special_mode;
        internal readonly eCallbackMode         m_value_change_mode;
        internal readonly dVoidMethodObjectArray m_callback_session_change;
        internal readonly dVoidMethodObjectArray m_callback_dali;
        internal readonly dVoidMethodObjectArray m_callback_probit;
        internal readonly dVoidMethodObjectArray m_callback_special;
        internal readonly dVoidMethodObjectArray m_callback_value_change;

        /// <summary>
        /// The only field that is not readonly; null means this application has no open session,
        /// which is its state right after construction.
        /// </summary>
        internal cApplicationSession             m_open_session;

        internal cApplicationInfo(byte id, eCallbackMode session_change_mode, dVoidMethodObjectArray callback_session_change,
            eCallbackMode dali_mode, dVoidMethodObjectArray callback_dali,
            eCallbackMode probit_mode, dVoidMethodObjectArray callback_probit,
            eCallbackMode special_mode, dVoidMethodObjectArray callback_special,
            eCallbackMode value_change_mode, dVoidMethodObjectArray callback_value_change)
        {
            m_id                        = id;
            m_session_change_mode       = session_change_mode;
            m_dali_mode                 = dali_mode;
            m_probit_mode               = probit_mode;
            m_special_mode              = special_mode;
            m_value_change_mode         = value_change_mode;
            m_callback_session_change   = callback_session_change;
            m_callback_dali             = callback_dali;
            m_callback_probit           = callback_probit;
            m_callback_special          = callback_special;
            m_callback_value_change     = callback_value_change;

            m_open_session              = null;
        }
    }
}
