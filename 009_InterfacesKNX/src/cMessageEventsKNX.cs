/*
 * Checks a KNX read result against an expectation and reports each check as one step through the
 * iMessageControl held by cBasicTestsequenceParameters. Each method first looks at the valid flag:
 * an invalid result is reported with cBasicMessageEvents.GetAnswerError and fails the check. A
 * valid result is compared on its low one, two or four bytes and formatted with
 * cBasicMessageEvents.GetAnswerString for the report. The ref outcome flags are only moved toward
 * failure, never reset, so one test_passed variable can collect failures across many calls.
 */
using GeneralInterfaces;
using System;

namespace InterfacesKNX
{
    public static class cMessageEventsKNX
    {
        /// <summary>
        /// Looked up on every access rather than cached, so a control replaced in
        /// cBasicTestsequenceParameters is picked up; the as cast yields null if the object is not
        /// an iMessageControl.
        /// </summary>
        static private iMessageControl myMessageControl
        {
            get { return cBasicTestsequenceParameters.myMessageControl as iMessageControl; }
        }

        /// <summary>
        /// Passes when the low byte of value equals expected_answer and higher bytes are ignored,
        /// so value 0x1234 with expected 0x34 passes.
        /// </summary>
        static public Boolean ExpectAnswer(cKNXResultTestsequences knx_result, Byte expected_answer, String error_message, ref Boolean test_passed)
        {
            String expected_answer_str = cBasicMessageEvents.GetAnswerString(expected_answer);
            String answer_str;

            if (knx_result.valid == true)
            {
                answer_str = cBasicMessageEvents.GetAnswerString((Byte)(knx_result.value & 0x000000FF));

                if ((knx_result.value & 0x000000FF) == expected_answer)
                {
                    myMessageControl.MessageEventStepEvaluate(true, answer_str, "", expected_answer_str);
                    return true;
                }
                else
                {
                    test_passed = false;
                    myMessageControl.MessageEventStepEvaluate(false, answer_str, error_message, expected_answer_str);
                    return false;
                }
            }
            else
            {
                String answer_str_error = cBasicMessageEvents.GetAnswerError();

                test_passed = false;
                myMessageControl.MessageEventStepEvaluate(false, answer_str_error, error_message, expected_answer_str);
                return false;
            }
        }

        /// <summary>
        /// Returns true or false for a valid answer, reporting either as a passed step with the
        /// matching comment, and returns null for an invalid result after marking the state failed
        /// and aborted; callers must test for null before branching on the value.
        /// </summary>
        static public Boolean? ExpectAnyAnswerAndReturnEqual(cKNXResultTestsequences knx_result, Byte expected_answer, String true_comment, String false_comment, ref cTestState test_state)
        {
            if (knx_result.valid == true)
            {
                String answer_str = cBasicMessageEvents.GetAnswerString((Byte)(knx_result.value & 0x000000FF));

                if ((knx_result.value & 0x000000FF) == expected_answer)
                {
                    myMessageControl.MessageEventStepEvaluate(true, answer_str, true_comment, "");
                    return true;
                }
                else
                {
                    myMessageControl.MessageEventStepEvaluate(true, answer_str, false_comment, "");
                    return false;
                }
            }
            else
            {
                String answer_str_error = cBasicMessageEvents.GetAnswerError();

                test_state.test_passed = false;
                test_state.test_aborted = true;
                myMessageControl.MessageEventStepEvaluate(false, answer_str_error, "Sequence Aborted due to fatal error!", "");
                return null;
            }
        }

        /// <summary>
        /// The expected column reads "answer != " followed by the value formatted through GetValue
        /// rather than GetAnswerString.
        /// </summary>
        static public Boolean ExpectAnswerNot(cKNXResultTestsequences knx_result, Byte not_expected_answer, String error_message, ref Boolean test_passed)
        {
            String not_expected_answer_str = cBasicMessageEvents.GetValue(not_expected_answer);
            String expected_answer_str = "answer != " + not_expected_answer_str;
            String answer_str;

            if (knx_result.valid == true)
            {
                answer_str = cBasicMessageEvents.GetAnswerString((Byte)(knx_result.value & 0x000000FF));

                if ((knx_result.value & 0x000000FF) != not_expected_answer)
                {
                    myMessageControl.MessageEventStepEvaluate(true, answer_str, "", expected_answer_str);
                    return true;
                }
                else
                {
                    test_passed = false;
                    myMessageControl.MessageEventStepEvaluate(false, answer_str , error_message, expected_answer_str);
                    return false;
                }
            }
            else
            {
                String answer_str_error = cBasicMessageEvents.GetAnswerError();

                test_passed = false;
                myMessageControl.MessageEventStepEvaluate(false, answer_str_error, error_message, expected_answer_str);
                return false;
            }
        }

        /// <summary>
        /// The display lists the high byte first while the comparison masks value to its low 16
        /// bits: value 0x0001ABCD with expected 0xABCD passes and shows as {0xAB, 0xCD}.
        /// </summary>
        static public Boolean ExpectAnswer2Bytes(cKNXResultTestsequences knx_result, UInt16 expected_answer, String error_message, ref Boolean test_passed)
        {
            String expected_answer_str = cBasicMessageEvents.GetAnswerString(new Byte[2] { (Byte)((expected_answer >> 8) & 0x00FF), (Byte)(expected_answer & 0x00FF) });
            String answer_str;

            if (knx_result.valid == true)
            {
                answer_str = cBasicMessageEvents.GetAnswerString(new Byte[2] { (Byte)((knx_result.value >> 8) & 0x00FF), (Byte)(knx_result.value & 0x00FF) });

                if ((knx_result.value & 0x0000FFFF) == expected_answer)
                {
                    myMessageControl.MessageEventStepEvaluate(true, answer_str, "", expected_answer_str);
                    return true;
                }
                else
                {
                    test_passed = false;
                    myMessageControl.MessageEventStepEvaluate(false, answer_str, error_message, expected_answer_str);
                    return false;
                }
            }
            else
            {
                String answer_str_error = cBasicMessageEvents.GetAnswerError();

                test_passed = false;
                myMessageControl.MessageEventStepEvaluate(false, answer_str_error, error_message, expected_answer_str);
                return false;
            }
        }

        static public Boolean ExpectAnswer4Bytes(cKNXResultTestsequences knx_result, UInt32 expected_answer, String error_message, ref Boolean test_passed)
        {
            // Expected and actual values are both split most significant byte first for display.
            String expected_answer_str = cBasicMessageEvents.GetAnswerString(new Byte[4] { (Byte)((expected_answer >> 24) & 0xFF), (Byte)((expected_answer >> 16) & 0xFF), (Byte)((expected_answer >> 8) & 0xFF), (Byte)(expected_answer & 0xFF) });
            String answer_str;

            if (knx_result.valid == true)
            {
                answer_str = cBasicMessageEvents.GetAnswerString(new Byte[4] { (Byte)((knx_result.value >> 24) & 0x00FF), (Byte)((knx_result.value >> 16) & 0x00FF), (Byte)((knx_result.value >> 8) & 0x00FF), (Byte)(knx_result.value & 0x00FF) });

                // The cast keeps only the low 32 bits of the Int64, so 0x100000005 matches
                // expected 5.
                if ((UInt32)knx_result.value == expected_answer)
                {
                    myMessageControl.MessageEventStepEvaluate(true, answer_str, "", expected_answer_str);
                    return true;
                }
                else
                {
                    test_passed = false;
                    myMessageControl.MessageEventStepEvaluate(false, answer_str, error_message, expected_answer_str);
                    return false;
                }
            }
            else
            {
                String answer_str_error = cBasicMessageEvents.GetAnswerError();

                test_passed = false;
                myMessageControl.MessageEventStepEvaluate(false, answer_str_error, error_message, expected_answer_str);
                return false;
            }
        }
    }
}
