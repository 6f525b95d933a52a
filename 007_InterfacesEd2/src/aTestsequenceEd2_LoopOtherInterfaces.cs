using ProbitConstants.DALI.Constants2;
using SupportLibrary.List;
using GeneralInterfaces;
using System.Collections.Generic;
using SupportLibrary.Time;

namespace InterfacesEd2
{
    /// <summary>
    /// Class from witch tests for the DALI2 instrumentation should be derived.
    /// </summary>
    public abstract partial class aTestsequenceEd2 : aTestsequence
    {
        /// <summary>
        /// Fallback for interfaces that cannot run the command loop. It never sends anything: it
        /// halts the test and always returns the interface error answer. The out lists and the
        /// match flag are left as the caller passed them.
        /// </summary>
        protected virtual int? SendCommandLoopUntilBreak_OtherDALIInterfaces(

            eTimeMeasurementMode measurement_mode,

            int measure_reference_command_position,

            List<cCommandElementBase> preloop_command_list,

            uint wait_before_loop_in_us,

            uint loop_timeout_in_us,

            cCommandElementBase loop_command,

            List<cBreakCondition> break_conditions,

            ref List<int?> loop_command_answers,

            ref List<cTimeValue> loop_command_answer_timestamps,

            ref bool any_break_condition_match)
        {

            int dummy_answer = cDALIAnswer.TEST_SYSTEM_NOTHING_EXECUTED;

            // Expected "Yes" against the actual "No" records why the test stopped.
            this.UnexpectedHalt("Used DALI interface supported?", "No", "",

                "Yes");

            // A derived class must override this method to support a further interface.
            return cDALIAnswer.TEST_SYSTEM_INTERFACE_ERROR;
        }

        /// <summary>
        /// Sends a trigger command to the DUT, followed by a loop command that is repeated until both lists of break conditions are met or the timeout elapses.
        /// If both break conditions match, the last timestamp of the second break is returned; otherwise the timeout is returned.
        /// </summary>
        /// <param name="measurment_mode">Time measurement mode for the end of the measured interval.</param>
        /// <param name="trigger_command">Trigger command.</param>
        /// <param name="wait_before_loop_in_us">Supported width: 0 ... (2^32)-1 us.</param>
        /// <param name="loop_timeout_in_us"> Supported width: 0 ... (2^32)-1 us. Like your plc timeout.</param>
        /// <param name="loop_command">Command</param>
        /// <param name="break_conditions1">First list of break conditions.</param>
        /// <param name="break_conditions2">Second list of break conditions.</param>
        /// <returns>Measured time, or the timeout if the break conditions were not both met.</returns>
        public cTimeValue SendCommandTimeMeasureDoubleBreak(
            
            eTimeMeasurementMode measurment_mode,

            cCommandElementBase trigger_command,

            uint wait_before_loop_in_us,

            uint loop_timeout_in_us,

            cCommandElementBase loop_command,

           List<cBreakCondition> break_conditions1,

            List<cBreakCondition> break_conditions2
            )
        {

            // The trigger is the only command sent before the loop starts.
            List<cCommandElementBase> preloop_command_list = cList<cCommandElementBase>.CreateList(

              trigger_command

             );

            // The answer and timestamp lists start as null and are filled through the ref
            // parameters. They are read only after the call returns.
            List<int?> loop_command_answers1 = null;

            List<int?> loop_command_answers2 = null;

            List<cTimeValue> loop_answer_and_break_timestamps1 = null;

            List<cTimeValue> loop_answer_and_break_timestamps2 = null;

            bool any_break_condition_match1 = false;

            bool any_break_condition_match2 = false;

            // The start of the measured interval is fixed to FFSC_TO_BFFE. Only the mode for the
            // end of the interval comes from the caller.
            SendCommandLoopUntilDoubleBreak(

                eTimeMeasurementMode.FFSC_TO_BFFE,

                measurment_mode,        

                preloop_command_list,

                wait_before_loop_in_us,

                loop_timeout_in_us,

                loop_command,

                break_conditions1,

                break_conditions2,

                ref loop_command_answers1,

                ref loop_command_answers2,

                ref loop_answer_and_break_timestamps1,

                ref loop_answer_and_break_timestamps2,

                ref any_break_condition_match1,

                ref any_break_condition_match2

                );

            // The default result is the loop timeout in microseconds, for example 2000000 us for a
            // 2 s timeout. It stays the result unless both break conditions were met.
            cTimeValue timeout_as_time = new cTimeValue(loop_timeout_in_us, cTime.eDeltaFormat._us);

            // Both matches are needed. If either list never matched, or the second timestamp list
            // is empty, the timeout value is returned instead of a measured time.
            if (any_break_condition_match1&&any_break_condition_match2)

                if (loop_answer_and_break_timestamps2.Count>0)

                    timeout_as_time = loop_answer_and_break_timestamps2[loop_answer_and_break_timestamps2.Count-1];

            return timeout_as_time;

        }
    }
}
