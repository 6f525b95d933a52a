/*
 * Keeps the registry of applications as a list of cApplicationInfo records matched by their byte
 * id. AddApplication appends a record only when no record with that id is found, RemoveApplication
 * drops the first match, and GetApplicationInfo returns the match or null. Each of these methods
 * scans the list from the front. Init and Uninit both just empty the list, so the handler can be
 * reset and filled again.
 */
using System.Collections.Generic;
using SupportLibrary;
using CommunicationHandler.ApplicationHandler.Classes;
using SupportLibrary.Delegates;
using CommunicationHandler.ApplicationHandler.Defines;

namespace CommunicationHandler.ApplicationHandler
{
    public class cApplicationHandler
    {
        /// <summary>
        /// Kept in insertion order; every lookup walks it front to back and stops at the first
        /// record whose id matches.
        /// </summary>
        internal List<cApplicationInfo> m_application_list;

        internal cApplicationHandler()
        {
            m_application_list = new List<cApplicationInfo>();
        }

        internal bool Init()
        {
            m_application_list.Clear();

            return true;
        }

        /// <summary>
        /// Teardown is the same as Init: clear the list and report true.
        /// </summary>
        internal bool Uninit()
        {
            return Init();
        }

        public bool AddApplication(byte id,eCallbackMode session_change_mode,dVoidMethodObjectArray callback_session_change,
            eCallbackMode dali_mode, dVoidMethodObjectArray callback_dali,
            eCallbackMode probit_mode, dVoidMethodObjectArray callback_probit,
            eCallbackMode special_mode, dVoidMethodObjectArray callback_special,
            eCallbackMode value_change_mode, dVoidMethodObjectArray callback_value_change)
        {
            bool exists = false;
            // The scan sits inside an empty catch, so if enumeration throws, exists stays false
            // and the record is still added below.
            try
            {
                foreach (cApplicationInfo appInfo in m_application_list)
                {
                    if (appInfo.m_id == id)
                    {
                        exists = true;
                        break;
                    }
                }
            }
            catch { }
            
            if (!exists)
            {
                cApplicationInfo new_info = new cApplicationInfo(id, session_change_mode, callback_session_change,
                    dali_mode,callback_dali,
                    probit_mode,callback_probit,
                    special_mode,callback_special,
                    value_change_mode,callback_value_change);

                m_application_list.Add(new_info);
            }

            // True means the record was added and false means the id was already taken; for
            // example, adding id 5 twice returns true, then false, and leaves one record.
            return !exists;
        }

        public bool RemoveApplication(byte id)
        {
            cApplicationInfo GUI_Info = null;
            try
            {
                foreach (cApplicationInfo Info in m_application_list)
                {
                    if (Info.m_id == id)
                    {
                        GUI_Info = Info;
                        break;
                    }
                }
            }
            catch { }

            // Remove runs only for a record that was found, so an unknown id leaves the list
            // unchanged and the method returns false.
            if(GUI_Info != null)
            {
                m_application_list.Remove(GUI_Info);
            }

            return GUI_Info != null;
        }

        /// <summary>
        /// Uses the same first-match scan as RemoveApplication; the caller gets null when no record
        /// has this id, or when the scan throws before a match is found.
        /// </summary>
        internal cApplicationInfo GetApplicationInfo(byte id)
        {
            cApplicationInfo GUI_Info = null;
            try
            {
                foreach (cApplicationInfo Info in m_application_list)
                {
                    if (Info.m_id == id)
                    {
                        GUI_Info = Info;
                        break;
                    }
                }
            }
            catch { }

            return GUI_Info;
        }
    }
}
