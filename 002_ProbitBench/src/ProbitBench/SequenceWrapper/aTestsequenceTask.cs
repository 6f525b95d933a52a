/*
 * Abstract base for one test-sequence task. It holds the task kind, timing values, the session
 * result, a receive-first flag, the accumulated DALI result and a wake-up event that a waiting
 * thread can block on. SetTaskAsFailed records an EXECUTION_FAILED entry in two places: as the
 * relevant result and in the command list.
 */
namespace ProbitBench.SequenceWrapper
{
    using ProbitBench.CommunicationHandler.ApplicationSession;
    using ProbitConstants.DALI;
    using System;
    using System.Threading;

    internal abstract class aTestsequenceTask
    {
        internal enum eTaskType
        {
            // ED1
            ED1_SINGLE_LAST_RESULT = 0,
            ED1_SINGLE_COMMAND_IN_BETWEEN,
            ED1_LOOP,
            ED1_LOOP_BREAK,
            ED1_TIME_MEASURE,

            // ED2
            ED2_SINGLE_LAST_RESULT,
            ED2_TIME_MEASURE,
        }

        public eTaskType          m_task_type;
        public Int64              m_task_last_updated_time = 0;
        public Int64              m_task_timeout = 0;
        public cSessionResult     m_current_session_result = null;
        public Boolean            m_starting_with_receiving = false;

        /// <summary>
        /// The same failure value is stored as relevant_result and appended to command_results, so
        /// readers of either one see the failure. Each call appends one more entry.
        /// </summary>
        public void SetTaskAsFailed()
        {
            m_dali_result.relevant_result = new Constants.sDRSResult(Constants.eDRSResult.EXECUTION_FAILED, 0, 0);
            m_dali_result.command_results.Add(m_dali_result.relevant_result);
        }

        public cDALIResult     m_dali_result   = new cDALIResult();
        /// <summary>
        /// Starts unsignalled. Each Set releases one waiting thread and then resets by itself.
        /// </summary>
        public AutoResetEvent  m_wake_up_event = new AutoResetEvent(false);
    }
}
