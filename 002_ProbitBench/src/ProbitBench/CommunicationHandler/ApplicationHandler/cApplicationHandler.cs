/*
 * Keeps a registry of applications keyed by a byte id, each with a list of typed callbacks.
 * cApplicationHandler adds, removes and looks up entries, and AddApplication refuses an id already
 * present, so ids stay unique. To dispatch an event, a caller fetches an entry with
 * GetApplicationInfo and calls DoCallback, which runs at most one matching callback.
 * m_open_session is only set to null here and is otherwise left for callers to assign.
 */
using System.Collections.Generic;

using Delegates = SupportLibrary.Delegates;
using ProbitBench.CommunicationHandler.ApplicationSession;

namespace ProbitBench.CommunicationHandler.ApplicationHandler
{
    public class cApplicationInfo
    {
        public enum eCallbackType
        {
            PROBIT_SESSION_CHANGE,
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
            MEASURE_COLOR,
        }

        /// <summary>
        /// Application id of the DRS (the same id cDRS registers).
        /// </summary>
        public enum eAppType
        {
            SINGLE_APPLICATION = 128
        }

        /// <summary>
        /// Pairs an event type with a mode and a delegate. The mode decides whether this
        /// application's id must appear among the target ids of an event.
        /// </summary>
        public struct sAppCallback
        {
            internal eCallbackType  m_type;
            internal eCallbackMode  m_mode;
            internal Delegates.dVoidMethodObjectArray m_callback;

            public sAppCallback( eCallbackType  type,
                                 eCallbackMode mode,
                                 Delegates.dVoidMethodObjectArray callback )
            {
                this.m_type     = type;
                this.m_mode     = mode;
                this.m_callback = callback;
            }
        }

        public readonly byte m_id;
        public cApplicationSession m_open_session;

        private List<sAppCallback> m_callback_list;

        /// <summary>
        /// With no callbacks the params array is empty. A null array is skipped, so the list always
        /// exists even when empty.
        /// </summary>
        public cApplicationInfo( byte id, params sAppCallback[] callback_array )
        {
            this.m_id   = id;
            this.m_callback_list = new List<sAppCallback>();
            if( callback_array != null )
            {
                this.m_callback_list.AddRange( callback_array );
            }
            this.m_open_session = null;
        }

        /// <summary>
        /// Scans callbacks in insertion order and returns true after the first one of the matching
        /// type that is allowed and runs without throwing. Modes other than ALL and APP_ONLY never
        /// invoke anything. If no callback runs, it returns false.
        /// </summary>
        public bool DoCallback( eCallbackType type, object[] callback_arguments, params byte[] ids )
        {
            if( m_callback_list == null )
            {
                return false;
            }
            foreach( sAppCallback ac in m_callback_list )
            {
                if( ac.m_type == type )
                {
                    bool directInvoke = false;
                    if( ac.m_mode == eCallbackMode.ALL )
                    {
                        directInvoke = true;
                    }
                    else if( ac.m_mode == eCallbackMode.APP_ONLY )
                    {
                        // Calling with no ids passes an empty array, not null, so APP_ONLY
                        // callbacks are skipped in that case. Only an explicit null targets every
                        // application. For example, with m_id 5, ids {3,5} invokes the callback,
                        // while {3} or an empty array does not.
                        if( ids != null )
                        {
                            foreach( byte id in ids )
                            {
                                if( m_id == id )
                                {
                                    directInvoke = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            directInvoke = true;
                        }
                    }

                    if( directInvoke && ac.m_callback != null )
                    {
                        // An exception from a callback is swallowed, and the scan moves on to
                        // later callbacks of the same type, so a second handler may still run.
                        try
                        {
                            ac.m_callback( callback_arguments );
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


    }

    public class cApplicationHandler
    {
        public List<cApplicationInfo> m_application_list;

        public cApplicationHandler()
        {
            m_application_list = new List<cApplicationInfo>();
        }

        /// <summary>
        /// Drops every registered application. Uninit does the same, so Init can be called again to
        /// reset the handler.
        /// </summary>
        public bool Init()
        {
            m_application_list.Clear();
            return true;
        }

        public bool Uninit()
        {
            return Init();
        }

        /// <summary>
        /// Returns false on a duplicate id and keeps the existing entry and its callbacks
        /// unchanged. A new entry is appended at the end of the list.
        /// </summary>
        public bool AddApplication( byte id, params cApplicationInfo.sAppCallback[] callback_array )
        {
            bool exists = false;
            if( m_application_list != null )
            {
                foreach( cApplicationInfo ai in m_application_list )
                {
                    if( ai.m_id == id )
                    {
                        exists = true;
                        break;
                    }
                }
            }
            if( !exists )
            {
                cApplicationInfo nai = new cApplicationInfo( id, callback_array );
                m_application_list.Add( nai );
            }
            return !exists;
        }

        /// <summary>
        /// Removes only the first entry with this id. Since AddApplication keeps ids unique, that
        /// is the only such entry. Returns whether anything was removed.
        /// </summary>
        public bool RemoveApplication( byte id )
        {
            cApplicationInfo found = null;
            if (m_application_list != null)
            {
                foreach (cApplicationInfo ai in m_application_list)
                {
                    if (ai.m_id == id)
                    {
                        found = ai;
                        break;
                    }
                }
            }
            if (found != null)
            {
                m_application_list.Remove(found);
            }
            return found != null;
        }

        /// <summary>
        /// Linear lookup by id. Returns null when no entry has this id, so callers must check the
        /// result before calling DoCallback.
        /// </summary>
        public cApplicationInfo GetApplicationInfo( byte id )
        {
            if( m_application_list != null )
            {
                foreach( cApplicationInfo ai in m_application_list )
                {
                    if( ai.m_id == id )
                    {
                        return ai;
                    }
                }
            }
            return null;
        }

    }
}
