/*
 * ED1 task that adds frame counts, break answer and mask, and millisecond delays to the base task
 * state. The constructor marks the task as failed at once when zero frames are requested.
 */
namespace ProbitBench.SequenceWrapper
{
    using ProbitBench.CommunicationHandler.ApplicationSession;
    using ProbitConstants.DALI;

    internal class cTestsequenceTaskEd1 : aTestsequenceTask
    {
        public int        m_num_requested_frames;
        public int        m_num_of_possible_frame_collisions = 0;

        public byte m_break_answer = 0;
        public byte m_break_mask   = 0;

        public uint m_loop_delay_in_ms = 0;
        public int  m_num_requested_start_frames = 0;
        public uint m_wait_before_polling_in_ms = 0;

        /// <summary>
        /// Private, so the task can only be built through the full constructor below.
        /// </summary>
        cTestsequenceTaskEd1()
        {
        }

        public cTestsequenceTaskEd1(aTestsequenceTask.eTaskType task_type, int timeout, cSessionResult session_result, int num_frames, bool starting_with_receiving, byte break_answer, byte break_mask, uint loop_delay_in_us, int num_start_frames, uint wait_before_polling_in_us, bool ignore_event_frames)
        {
            m_task_type = task_type;
            m_num_requested_frames = num_frames;
            m_num_of_possible_frame_collisions = 0;

            m_task_timeout = timeout;

            m_current_session_result = session_result;

            m_starting_with_receiving = starting_with_receiving;

            m_break_answer = break_answer;
            m_break_mask   = break_mask;

            // Microseconds are turned into milliseconds with integer division plus one, so the
            // result is never zero and rounds up. For example, 2500 µs gives 2 + 1 = 3 ms, 0 µs
            // gives 1 ms, and 3000 µs gives 4 ms.
            m_loop_delay_in_ms = loop_delay_in_us / 1000 + 1;
            m_num_requested_start_frames = num_start_frames;
            m_wait_before_polling_in_ms = wait_before_polling_in_us / 1000 + 1;

            // With no frames requested there is nothing to run. SetTaskAsFailed fills
            // m_dali_result with an EXECUTION_FAILED result during construction.
            if (m_num_requested_frames == 0)
            {
                SetTaskAsFailed();
            }
        }
    }
}
