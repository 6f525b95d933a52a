/*
 * Keeps one application's id, its open session and its registered callbacks, and dispatches events
 * to them. The constructor copies the given sAppCallback entries into m_callback_list in their
 * given order. DoCallback walks that list for entries of the requested eCallbackType and filters
 * each by its eCallbackMode against the caller's ids. It then invokes the first entry that passes
 * and completes without throwing. Registration order therefore decides which of several matching
 * callbacks runs.
 */
using System.Collections.Generic;

using SupportLibrary.Delegates;

using ProbitBench.CommunicationHandler.ApplicationHandler.Defines;
using ProbitBench.CommunicationHandler.ApplicationSession;

namespace ProbitBench.CommunicationHandler.ApplicationHandler.Classes
{
    internal class cApplicationInfo
    {
        // ####################################################################################################
        // ####################################################################################################
        // ####################################################################################################

        internal enum eCallbackType : int
        {
            /// <summary>
            /// Values run from 0 in declaration order, so inserting a member shifts the number of
            /// every member after it.
            /// </summary>
            PROBIT_SESSION_CHANGE = 0,
            PROBIT_DALI_FRAME_RECEIVE,
            PROBIT_FUNCTION_CALL,
            PROBIT_SPECIAL,
            PROBIT_VALUE_CHANGE,
            PROBIT_SECONDARY_SESSION_CHANGE,
            PROBIT_SECONDARY_DALI_FRAME_RECEIVE,
            PROBIT_SECONDARY_FUNCTION_CALL,
            PROBIT_SECONDARY_SPECIAL,
            PROBIT_SECONDARY_VALUE_CHANGE,
            MEASURE_SPECIAL,
            MEASURE_LIGHT,
            MEASURE_COLOR
        };

        /// <summary>
        /// One registration: DoCallback matches m_type, filters by m_mode and calls m_callback with
        /// the event's argument array.
        /// </summary>
        internal struct sAppCallback
        {
            internal eCallbackType m_type;
            internal eCallbackMode m_mode;
            internal dVoidMethodObjectArray m_callback;

            public sAppCallback(eCallbackType type, eCallbackMode mode, dVoidMethodObjectArray callback)
            {
                m_type = type;
                m_mode = mode;
                m_callback = callback;
            }
        };

        /// <summary>
        /// Set once in the constructor; DoCallback compares it with each id the caller passes when
        /// an entry is registered APP_ONLY.
        /// </summary>
        internal readonly byte m_id;

        internal cApplicationSession m_open_session = null;
        internal List<sAppCallback> m_callback_list = null;

        internal cApplicationInfo(byte id, params sAppCallback[] callback_array)
        {
            m_id = id;

            m_callback_list = new List<sAppCallback>();

            // An explicit null array leaves the list empty, and so does calling with no callbacks,
            // which passes an empty array; duplicate entries are kept as given.
            if (callback_array != null)
            {
                m_callback_list.AddRange(callback_array);
            }

            m_open_session = null;
        }

        // ####################################################################################################
        // ####################################################################################################
        // ####################################################################################################

        internal bool DoCallback(eCallbackType type, object[] callback_arguments, params byte[] ids)
        {
            // Returns true as soon as one matching callback runs without throwing. A callback that
            // throws is skipped and the search goes on with later entries; false comes back when
            // none ran. An entry in NONE mode never sets use_cb, so it never runs.
            if (m_callback_list == null)
                return false;

            foreach (sAppCallback cb in m_callback_list)
            {
                if (cb.m_type == type)
                {
                    bool use_cb = false;

                    if (cb.m_mode == eCallbackMode.ALL)
                    {
                        use_cb = true;
                    }
                    else if (cb.m_mode == eCallbackMode.APP_ONLY)
                    {
                        // With m_id 3, ids {1, 3} lets an APP_ONLY callback run and ids {1, 2}
                        // skips it. Calling with no ids yields an empty params array, not null, so
                        // the entry is skipped; only an explicit null lets every APP_ONLY entry
                        // through.
                        if (ids != null)
                        {
                            foreach (byte id in ids)
                            {
                                if (this.m_id == id)
                                {
                                    use_cb = true;
                                    break;
                                }

                            }

                        }
                        else
                        {
                            use_cb = true;
                        }
                    }

                    // A null delegate counts as not run, so the loop moves on to the next matching
                    // entry.
                    if ((use_cb == true) && (cb.m_callback != null))
                    {
                        try
                        {
                            cb.m_callback.Invoke(callback_arguments);

                            return true;
                        }
                        catch
                        {

                        }
                    }
                }
            }

            return false;
        }

        // ####################################################################################################
        // ####################################################################################################
        // ####################################################################################################
    }
}
