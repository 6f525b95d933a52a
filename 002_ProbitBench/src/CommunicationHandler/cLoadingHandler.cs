using CommunicationHandler;
using TorveTra;
using SupportLibrary.Numbers;
using SupportLibrary.Time;
using System;
using System.Threading;

namespace CommunicationHandler
{
    /// <summary>
    /// Static loading state shared by the whole process, so only one loading sequence can be
    /// tracked at a time.
    /// </summary>
    public static class cLoadingHandler
    {
        private static bool m_open_calls;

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
            // Until SetTrigger runs, the polled string stays on the preload message and no
            // progress is computed.
            m_trigger_wait = true;
            m_loading_complete = false;
            
            // The window thread polls GetLoadingString, so every field above must be set before it
            // starts.
            cLoadingWindow.StartThread(new cLoadingWindow.dGetString(GetLoadingString));
        }

        public static void SetTrigger(bool open_calls)
        {
            m_open_calls = open_calls;
            if (m_handler != null)
            {
                if (m_open_calls)
                {
                    // Waits a second before counting open calls, so requests issued just before
                    // the trigger are included in the baseline.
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
                // With no handler the baseline is 1, so the percentage path divides by a non-zero
                // total.
                m_loading_requests = 1;
            }
            // Cleared last, so the poller never sees progress before the baseline count is set.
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

            // Progress is baseline minus still-pending calls, clipped to 0..baseline. Example:
            // baseline 10, 4 pending gives 6, or 60%.
            int progress_bar_value = m_loading_requests - loading_requests;
            cNumbers.Clip(ref progress_bar_value, m_loading_requests, 0);
            
            if (m_loading_complete)
            {
                // After completion the reset event is signalled only once the complete message has
                // been shown for more than 5000 ms.
                if (cTime.GetDelta(cTime.eDeltaFormat.Milliseconds, m_loading_timestamp) > 5000)
                {
                    try
                    {
                        if (m_reset_event != null)
                        {
                            m_reset_event.WaitOne(1000);
                            m_reset_event.Set();
                        }
                        // Nulled after the first signal so later polls never set the event again;
                        // any exception from the event is swallowed.
                        m_reset_event = null;
                    }
                    catch { }
                }
            }
            else if (loading_requests == 0)
            {
                m_loading_timestamp = cTime.GetNow(cTime.eDeltaFormat.Milliseconds);

                m_loading_complete = true;
            }


            if ( m_use_percentage  && ( ! m_loading_complete))
            {
                // A baseline of 0 counts as fully done (100%) rather than dividing by zero.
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
    }
}
