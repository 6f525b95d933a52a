using System.Threading;
using SequencesDLLInterface.Sequences;
using CommunicationHandler.ApplicationSession.Classes;
using static ProbitConstants.DALI.Constants;

namespace Wrapper 
{
    /// <summary>
    /// One queued bus job, with its frame counts, timing and stop condition.
    /// </summary>
    public class cTestsequenceTask {
        public eTaskType m_task_type;
        public int m_num_requested_frames;
        public long m_task_start_time;
        public long m_task_timeout;

        /// <summary>
        /// Starts unsignaled, and each Set releases only one waiting thread before it resets.
        /// </summary>
        public AutoResetEvent m_wake_up_event = new AutoResetEvent(false);

        public cDaliResultTestsequences m_dali_result;
        public cSessionResult m_current_session_result;
        public bool m_is_receiving;
        public byte m_break_answer;
        public byte m_break_mask;
        public uint m_loop_delay_in_ms;

        public int m_num_requested_start_frames;
        public uint m_wait_before_polling_in_ms;

        public cTestsequenceTask( eTaskType task_type, int timeout,
                                  cDaliResultTestsequences result,
                                  cSessionResult session_result,
                                  int num_frames, 
                                  bool is_receiving,
                                  byte break_answer,
                                  byte break_mask,
                                  uint loop_delay_in_us,
                                  int num_start_frames,
                                  uint wait_before_polling_in_us) {

            m_task_type = task_type;
            m_num_requested_frames = num_frames;
            m_task_timeout = timeout;
            m_dali_result = result;
            m_current_session_result = session_result;
            m_is_receiving = is_receiving;
            m_break_answer = break_answer;
            m_break_mask = break_mask;
            // Integer division drops the remainder and then 1 is added, so the delay is never
            // below 1 ms: 0 us gives 1 ms, 2500 us gives 3 ms, 2000 us gives 3 ms.
            m_loop_delay_in_ms = loop_delay_in_us / 1000 + 1; // convert us in ms and round up
            m_num_requested_start_frames = num_start_frames;
            // Same conversion as the loop delay, so polling never starts with zero wait.
            m_wait_before_polling_in_ms = wait_before_polling_in_us / 1000 + 1; // convert us in ms and round up

            // No frames expected -> no answers expected, so report number of result to be zero when no results 
            // are expected. Without this, a function waiting for result forever would be possible otherwise.
            if (m_num_requested_frames == 0) {
                // With zero frames the result is filled at once as a timeout entry with value 0,
                // so a waiter finds one finished result instead of blocking.
                m_dali_result.relevant_result = new sDaliResult( eDaliResult.dali_timeout_error, 0);
                m_dali_result.command_results.Add( m_dali_result.relevant_result);
            }
        }
    }
}
