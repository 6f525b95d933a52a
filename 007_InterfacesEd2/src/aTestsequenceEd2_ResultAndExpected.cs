/*
 * Builds paired "result" and "expected" report text for ED2 test sequences after a DALI command,
 * and converts a loop timeout into a repetition count. Each Get...ResultAndExpected method appends
 * one line to both caller-owned strings, so repeated calls on the same pair build a multi-line
 * report whose result and expected lines stay aligned. The result line describes a plain answer, a
 * loop's last or break answer, or a timed break answer. The expected line always comes from
 * GetExpected. The public MeasureTimeBetweenCommands only forwards to an overload that takes an
 * out parameter and an extra null argument.
 */
using System;

using ProbitConstants.DALI.Constants2;
using static ProbitConstants.DALI.Constants;

using ProbitConstants.DALI.Timings2;
using SupportLibrary.Numbers;
using SupportLibrary.Time;
using System.Runtime.CompilerServices;


namespace InterfacesEd2
{
    /// <summary>
    /// Base class for ED2 testsequences.
    /// </summary>
    public abstract partial class aTestsequenceEd2 : GeneralInterfaces.aTestsequence
    {

        /// <summary>
        /// The result wording depends on two flags: a matched break condition gives "break answer",
        /// an unmatched one gives "no break answer received" with the last loop answer, and no
        /// break condition gives only the last loop answer. break_condition_match is ignored when
        /// break_condition_exist is false.
        /// </summary>
        private void GetLoopResultAndExpected(eDALICommand6 command, eExceptionType[] accept_exceptions, System.Nullable<int> result, ref string result_str, ref string expected_str, bool break_condition_exist, bool break_condition_match)
        {
            // The CRLF goes in only when text is already present, so the first call adds no
            // leading blank line and later calls start a new line in both strings.
            if (result_str != "")
                result_str += "\r\n";
            if (expected_str != "")
                expected_str += "\r\n";

            if (break_condition_exist == true)
            {
                if (break_condition_match == true)
                {
                    result_str += "break answer = " + this.ValueStr(result);
                }
                else
                {
                    result_str += "no break answer received, last loop answer = " + this.ValueStr(result);
                }
            }
            else
            {
                result_str += "last loop answer = " + this.ValueStr(result);
            }

            expected_str += this.GetExpected(command, accept_exceptions);
        }

        /// <summary>
        /// Gets the time-measure result info string and the expected info string.
        /// </summary>
        private void GetTimeMeasureResultAndExpected(eDALICommand6 command, eExceptionType[] accept_exceptions, System.Nullable<int> result, ref string result_str, ref string expected_str, bool break_condition_exist, bool break_condition_match, cTimeValue measured_time, bool measure_ok)
        {
            if (result_str != "")
                result_str += "\r\n";
            if (expected_str != "")
                expected_str += "\r\n";

            if (break_condition_exist == true)
            {
                if (break_condition_match == true)
                {
                    // The elapsed time is printed only when the measurement succeeded and a time
                    // value exists. Otherwise the break answer is still reported, with a note that
                    // the timing failed.
                    if (measure_ok == true && measured_time != null)
                    {
                        result_str += "break answer = " + ValueStr(result) + " after " + measured_time.ToString(cTime.eDeltaFormat.TIMEDELTA_IN_MSEC) + " ms";
                    }
                    else
                    {
                        result_str += "break answer = " + ValueStr(result) + ", but time measurement failed";
                    }
                }
                else
                {
                    // Without a matched break, the timing values are not used at all.
                    result_str += "no break answer received, last loop answer = " + ValueStr(result);
                }
            }
            else
            {
                result_str += "last loop answer = " + ValueStr(result);
            }

            expected_str += this.GetExpected(command, accept_exceptions);
        }


        /// <summary>
        /// Starts from the expected range that the exception handler returns for the command, then
        /// appends the accepted exception types as ", "-separated names with underscores replaced
        /// by spaces. NONE and MISSING entries are skipped. For example, a value named A_B would
        /// appear as "A B". A null array, or one holding only NONE or MISSING, returns the range
        /// unchanged with no " + accept:" suffix.
        /// </summary>
        private string GetExpected(eDALICommand7 command, eExceptionType[] accept_exceptions)
        {
            string expected = m_testparameters.m_exception_handler7.GetExpectedRange(command);
            string accept = "";
            if (accept_exceptions != null)
            {
                for (int ix = 0; ix < accept_exceptions.Length; ix++)
                {
                    if (accept_exceptions[ix] != eExceptionType.NONE && accept_exceptions[ix] != eExceptionType.MISSING)
                    {
                        if (accept != "")
                            accept += ", ";

                        accept += accept_exceptions[ix].ToString().Replace("_", " ");
                    }
                }
                if (accept != "")
                {
                    expected += " + accept: " + accept;
                }
            }

            return expected;
        }

        /// <summary>
        /// The variant for a single, non-looping answer writes "answer = " followed by the value,
        /// with no break or timing wording.
        /// </summary>
        private void GetResultAndExpected(eDALICommand7 command, eExceptionType[] accept_exceptions, System.Nullable<int> result, ref string result_str, ref string expected_str)
        {
            if (result_str != "")
            {
                result_str += "\r\n";
            }
            if (expected_str != "")
            {
                expected_str += "\r\n";
            }

            result_str += "answer = " + ValueStr(result);

            expected_str += this.GetExpected(command, accept_exceptions);
        }

        private void GetLoopResultAndExpected(eDALICommand7 command, eExceptionType[] accept_exceptions, System.Nullable<int> result, ref string result_str, ref string expected_str, bool break_condition_exist, bool break_condition_match)
        {
            if (result_str != "")
                result_str += "\r\n";
            if (expected_str != "")
                expected_str += "\r\n";

            if (break_condition_exist == true)
            {
                if (break_condition_match == true)
                {
                    result_str += "break answer = " + this.ValueStr(result);
                }
                else
                {
                    result_str += "no break answer received, last loop answer = " + this.ValueStr(result);
                }
            }
            else
            {
                result_str += "last loop answer = " + this.ValueStr(result);
            }

            expected_str += this.GetExpected(command, accept_exceptions);
        }

        /// <summary>
        /// Gets the time-measure result info string and the expected info string.
        /// </summary>
        private void GetTimeMeasureResultAndExpected(eDALICommand7 command, eExceptionType[] accept_exceptions, System.Nullable<int> result, ref string result_str, ref string expected_str, bool break_condition_exist, bool break_condition_match, cTimeValue measured_time, bool measure_ok)
        {
            if (result_str != "")
                result_str += "\r\n";
            if (expected_str != "")
                expected_str += "\r\n";

            if (break_condition_exist == true)
            {
                if (break_condition_match == true)
                {
                    if (measure_ok == true && measured_time != null)
                    {
                        result_str += "break answer = " + ValueStr(result) + " after " + measured_time.ToString(cTime.eDeltaFormat.TIMEDELTA_IN_MSEC) + " ms";
                    }
                    else
                    {
                        result_str += "break answer = " + ValueStr(result) + ", but time measurement failed";
                    }
                }
                else
                {
                    result_str += "no break answer received, last loop answer = " + ValueStr(result);
                }
            }
            else
            {
                result_str += "last loop answer = " + ValueStr(result);
            }

            expected_str += this.GetExpected(command, accept_exceptions);
        }

        /// <summary>
        /// Returns true and sets required_loops to how many loop iterations are needed to cover the
        /// timeout left after the initial wait. When it returns false, required_loops is left as
        /// the caller passed it.
        /// </summary>
        private bool CalculateLoopRequest(long loop_wait_in_us, long loop_timeout_in_us, ref ushort required_loops)
        {
            long rest_timeout = loop_timeout_in_us - loop_wait_in_us;

            // If the wait is longer than the timeout, no loop count can be given.
            if (rest_timeout < 0)
                return false;

            // This default half-bit time is used unless the part type is _102 or _103. Those types
            // take the value from their own global settings.
            uint half_bit_time = 417;
            if (this.m_part_type == ePartType._102)
            {
                half_bit_time = (uint)this.m_global_102.halfBitTime;
            }
            else if (this.m_part_type == ePartType._103)
            {
                half_bit_time = (uint)this.m_global_103.halfBitTime;
            }

            // One loop iteration is treated as costing 34 half-bit times plus the rounded
            // recommended minimum loop timeout.
            long cDALITimings_34Tb = 34u * half_bit_time;
            // Convert.ToUInt32 throws an OverflowException if the rounded value is negative or too
            // large for a uint.
            long cDALITimings_medium = Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout()));

            // This is a ceiling division. With a half-bit time of 417 the frame part is 14178. If
            // the medium part were 1000, each loop would cost 15178, and a remaining timeout of
            // 30000 gives 1 with a remainder, so 2 loops.
            long need_loops = rest_timeout / (cDALITimings_34Tb + cDALITimings_medium);
            if (rest_timeout % (cDALITimings_34Tb + cDALITimings_medium) != 0)
            {
                need_loops++;
            }

            // A remaining timeout of exactly 0 yields 0 loops and is rejected. Counts are capped
            // at short.MaxValue (32767) even though they are stored in a ushort.
            if (need_loops < 1 || need_loops > short.MaxValue)
                return false;

            required_loops = (ushort)need_loops;
            return true;
        }




        /// <summary>
        /// Measures the time between the start and stop commands. Supported commands at the moment are: Step_Up, Step_Down, On_and_Step_Up, Down_and_Step_Off, On_and_Step_Up.
        /// </summary>
        /// <param name="mode">Enumeration value for the command timing selection.</param>
        /// <param name="start_cmd">DRS result struct of start command.</param>
        /// <param name="stop_cmd">DRS result struct of stop command.</param>
        /// <param name="result_time">Returns calculated time value from monitoring some specified events.</param>
        /// <returns>true, if analysis ok</returns>
        public bool MeasureTimeBetweenCommands(eTimeMeasurementMode mode, sDRSResult start_cmd, sDRSResult stop_cmd, ref cTimeValue result_time)
        {
            // Because the overload uses out, result_time is overwritten no matter what value the
            // caller passed in by ref.
            return this.MeasureTimeBetweenCommands(mode, start_cmd, stop_cmd, out result_time, null);
        }
    }

}
