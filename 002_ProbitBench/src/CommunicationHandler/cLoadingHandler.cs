/*
 * Drives the text of a loading window from static state: cLoadingWindow.StartThread is handed a
 * callback that returns the string to show. In the first mode, progress comes from the open or
 * closed call count of a cCommunicationHandler, measured against a baseline taken in SetTrigger.
 * In the second, handle-based mode, a caller-supplied status delegate reports percentage,
 * completion and an optional message. Both modes share the message, preload, completion and
 * reset-event fields, so a new StartLoading replaces whatever the previous one set. Callers run
 * StartLoading, then SetTrigger or SetPreloadComplete to end the preload message, then StopLoading
 * or SetLoadingComplete.
 */
using SupportLibrary.Numbers;
using SupportLibrary.Time;
using System;
using System.Threading;
using ProbitBench.CommunicationHandler;

namespace ProbitBench
{
    internal static class cLoadingHandler
    {
        private static bool m_open_calls;

        /// <summary>
        /// Baseline call count set by SetTrigger; progress is this baseline minus the current
        /// count.
        /// </summary>
        private static int m_loading_requests = 0;
        private static bool m_loading_complete = false;
        private static long m_loading_timestamp = 0;
        private static bool m_use_percentage;
        private static bool m_trigger_wait;

        private static cCommunicationHandler m_handler = null;
        private static string m_preload_message = "";
        private static string m_percentage_message = "";
        private static string m_complete_message = "";
        private static AutoResetEvent m_reset_event = null;

        public static void StartLoading(cCommunicationHandler handler, string preload_message, string complete_message, string percentage_message, bool use_percentage, AutoResetEvent reset_event)
        {
            m_handler = handler;
            m_preload_message = preload_message;
            m_complete_message = complete_message;
            m_percentage_message = percentage_message;
            m_use_percentage = use_percentage;
            m_reset_event = reset_event;
            // The preload message is shown until SetTrigger clears this flag.
            m_trigger_wait = true;
            m_loading_complete = false;
            
            cLoadingWindow.StartThread(new cLoadingWindow.dGetString(GetLoadingString));
        }

        /// <summary>
        /// With a handler, takes the current call count as the baseline, reading the open count
        /// after a one-second sleep. Without a handler the baseline is 1.
        /// </summary>
        public static void SetTrigger(bool open_calls)
        {
            m_open_calls = open_calls;
            if (m_handler != null)
            {
                if (m_open_calls)
                {
                    System.Threading.Thread.Sleep(1000);
                    m_loading_requests = m_handler.GetNumberOfOpenCalls();
                }
                else
                {
                    m_loading_requests = m_handler.GetNumberOfClosedCalls();
                }
            }
            else
            {
                m_loading_requests = 1;
            }
            m_trigger_wait = false;
        }

        public static void StopLoading()
        {
            cLoadingWindow.StopThread();
        }

        private static string GetLoadingString()
        {
            if(m_trigger_wait)
            {
                return m_preload_message;
            }

            int loading_requests = 0;
            if (m_handler != null)
            {
                if (m_open_calls)
                {
                    loading_requests = m_handler.GetNumberOfOpenCalls();
                }
                else
                {
                    loading_requests = m_handler.GetNumberOfClosedCalls();
                }
            }

            // Progress is the calls finished since the baseline, clipped with bounds
            // m_loading_requests and 0: a baseline of 40 with 10 calls left gives 30, shown as
            // 75%.
            int progress_bar_value = m_loading_requests - loading_requests;
            cNumbers.Clip(ref progress_bar_value, m_loading_requests, 0);
            
            // Once complete and more than 5000 ms later, waits on the reset event for up to 1000
            // ms, then sets it and drops it, so later polls leave it alone.
            if (m_loading_complete)
            {
                if (cTime.GetDelta(cTime.eDeltaFormat.Milliseconds, m_loading_timestamp) > 5000)
                {
                    try
                    {
                        if (m_reset_event != null)
                        {
                            m_reset_event.WaitOne(1000);
                            m_reset_event.Set();
                        }
                        m_reset_event = null;
                    }
                    catch { }
                }
            }
            else if (loading_requests == 0)
            {
                // The first poll that sees no remaining calls marks completion and starts the 5000
                // ms timer. With no handler the count is always 0, so this happens on the first
                // poll after SetTrigger.
                m_loading_timestamp = cTime.GetNow(cTime.eDeltaFormat.Milliseconds);

                m_loading_complete = true;
            }


            if ( m_use_percentage  && ( ! m_loading_complete))
            {
                // With a baseline of 0 the percentage stays 1 and shows as 100%.
                double percentage = 1;
                if (m_loading_requests > 0)
                {
                    percentage = Convert.ToDouble(progress_bar_value) / Convert.ToDouble(m_loading_requests);
                }
                percentage *= 100;
                percentage = cNumbers.Round(percentage, 0);
                return percentage.ToString() + "%" + m_percentage_message;
            }
            return m_complete_message;
            
        }

        // Loadings of the program: each StartLoading returns a handle; only the latest loading
        // is shown, and calls with an older handle are ignored.

        /// <summary>
        /// Returns a percentage (null = none) and sets is_complete once the loading has finished.
        /// </summary>
        public delegate double? dGetStatusForLoading(ref bool is_complete, ref string overwrite_loading_message);

        /// <summary>
        /// Incremented by each handle-based StartLoading; only calls carrying the latest value take
        /// effect.
        /// </summary>
        private static int m_loading_handle = 0;
        private static dGetStatusForLoading m_get_status = null;
        private static string m_loading_message = "";

        /// <summary>
        /// Sets m_handler to null so the call-count mode stops counting, then starts a window
        /// thread that polls GetStatusString.
        /// </summary>
        public static int StartLoading(string preload_message, string loading_message, string complete_message, dGetStatusForLoading get_status = null, AutoResetEvent reset_event = null)
        {
            lock (typeof(cLoadingHandler))
            {
                m_loading_handle++;
                m_handler = null;
                m_preload_message = preload_message;
                m_loading_message = loading_message;
                m_complete_message = complete_message;
                m_get_status = get_status;
                m_reset_event = reset_event;
                m_trigger_wait = true;
                m_loading_complete = false;
            }

            cLoadingWindow.StartThread(new cLoadingWindow.dGetString(GetStatusString));
            return m_loading_handle;
        }

        public static void SetPreloadComplete(int handle)
        {
            // Ends the preload message for the latest loading only; a stale handle is ignored.
            if (handle == m_loading_handle)
            {
                m_trigger_wait = false;
            }
        }

        /// <summary>
        /// The complete message stays for complete_duration_in_ms, then the window closes.
        /// </summary>
        public static void SetLoadingComplete(int handle, uint complete_duration_in_ms = 0)
        {
            // Sleeps on the calling thread for complete_duration_in_ms while the window shows the
            // complete message, so this call blocks for that long.
            if (handle == m_loading_handle)
            {
                m_loading_complete = true;
                if (complete_duration_in_ms > 0)
                {
                    Thread.Sleep((int)complete_duration_in_ms);
                }
                // A loading started meanwhile keeps the window.
                if (handle == m_loading_handle)
                {
                    cLoadingWindow.StopThread();
                }
            }
        }

        private static string GetStatusString()
        {
            // Checks run in order: complete message first, then the status delegate, whose
            // overwrite message wins over preload and percentage. After that come the preload
            // message, then the percentage with the loading message, then the loading message
            // alone.
            if (m_loading_complete)
            {
                return m_complete_message;
            }

            double? percentage = null;
            if (m_get_status != null)
            {
                bool is_complete = false;
                string overwrite_loading_message = null;
                // The delegate is called on every poll, including while the preload message is
                // still shown.
                percentage = m_get_status(ref is_complete, ref overwrite_loading_message);

                // The waiting caller is released once, when the status reports the end.
                if (is_complete && m_reset_event != null)
                {
                    m_reset_event.Set();
                    m_reset_event = null;
                }
                if (overwrite_loading_message != null)
                {
                    return overwrite_loading_message;
                }
            }

            if (m_trigger_wait)
            {
                return m_preload_message;
            }
            if (percentage.HasValue)
            {
                // The value is not scaled here, unlike in GetLoadingString, so the delegate must
                // return it already in the 0 to 100 range.
                return cNumbers.Round(percentage.Value, 0).ToString() + "%" + m_loading_message;
            }
            return m_loading_message;
        }
    }
}
