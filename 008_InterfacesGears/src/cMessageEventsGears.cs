/*
 * Evaluates one gear reply per call against an expected value, an excluded value or an inclusive
 * range. Each evaluation is reported through the message control's MessageEventStepEvaluate with a
 * pass flag, the received answer text, the error message and the expected-solution text. Each
 * check first requires a valid result with exactly one entry, then runs cGearData.Compare against
 * an expected cGearData built by CreateFromVariable. The bool return gives this step's outcome.
 * The ref test_passed is only ever set to false, so it collects failures across several calls and
 * must start out true.
 */
using GeneralInterfaces;
using ProbitConstants.Probit.GearsDefines;

namespace InterfacesGears
{
    public static class cMessageEventsGears
    {
        /// <summary>
        /// Cast again on every access from the shared cBasicTestsequenceParameters field, so it
        /// reflects whatever control is set there when a message is sent.
        /// </summary>
        private static iMessageControl myMessageControl { get { return (iMessageControl)cBasicTestsequenceParameters.myMessageControl; } }
        
        public static bool ExpectAnswer(cGearsResultTestsequences gears_result, aGearDataValue expected_answer, string error_message, ref bool test_passed)
        {
            cGearData expected_gear_data = cGearData.CreateFromVariable(expected_answer);
            // Built before any check so that every report, read errors included, states what was
            // expected.
            string solution = cBasicMessageEvents.GetAnswerString(expected_gear_data.ToString());

            if (gears_result.valid && gears_result.data != null)
            {
                if (gears_result.data.Count == 1)
                {
                    int compare = gears_result.data[0].Compare(expected_gear_data);
                    // Only -3 is treated as a failed comparison here; every other nonzero code,
                    // negative ones included, is reported as a wrong answer showing the received
                    // value.
                    if (compare == -3) //not read or not valid data
                    {
                        string answer = "comparison of gear data failed";
                        test_passed = false;
                        myMessageControl.MessageEventStepEvaluate(false, answer, error_message, solution);
                        return false;
                    }
                    string answer_string = cBasicMessageEvents.GetAnswerString(gears_result.data[0].ToString());
                    if (compare == 0) //ok
                    {
                        // Passing reports carry an empty error message and leave test_passed
                        // untouched.
                        myMessageControl.MessageEventStepEvaluate(true, answer_string, "", solution);
                        return true;
                    }
                    else //wrong answer
                    {
                        test_passed = false;
                        myMessageControl.MessageEventStepEvaluate(false, answer_string, error_message, solution);
                        return false;
                    }
                }
                else
                {
                    // Reached for zero entries as well as several, since only a single reply is
                    // compared.
                    string answer = "number of received gear data does not match";
                    test_passed = false;
                    myMessageControl.MessageEventStepEvaluate(false, answer, error_message, solution);
                    return false;
                }
            }
            else //error in gear reply read
            {
                // An invalid result or null data is reported with the generic text from
                // GetAnswerError instead of a received value.
                string answer = cBasicMessageEvents.GetAnswerError();
                test_passed = false;
                myMessageControl.MessageEventStepEvaluate(false, answer, error_message, solution);
                return false;
            }
        }
        public static bool ExpectAnswerNot(cGearsResultTestsequences gears_result, aGearDataValue not_expected_answer, string error_message, ref bool test_passed)
        {
            cGearData expected_gear_data = cGearData.CreateFromVariable(not_expected_answer);
            // Unlike the other checks, this solution text is not passed through GetAnswerString.
            string solution = "answer != " + expected_gear_data.ToString();

            if (gears_result.valid && gears_result.data != null)
            {
                if (gears_result.data.Count == 1)
                {
                    int compare = gears_result.data[0].Compare(expected_gear_data);
                    if (compare == -3) //not read or not valid data
                    {
                        string answer = "comparison of gear data failed";
                        test_passed = false;
                        myMessageControl.MessageEventStepEvaluate(false, answer, error_message, solution);
                        return false;
                    }
                    string answer_string = cBasicMessageEvents.GetAnswerString(gears_result.data[0].ToString());
                    // Any code other than 0 and -3 counts as a pass, so -1, 1 and -2 all satisfy
                    // this check.
                    if (compare != 0) //ok
                    {
                        myMessageControl.MessageEventStepEvaluate(true, answer_string, "", solution);
                        return true;
                    }
                    else //wrong answer
                    {
                        test_passed = false;
                        myMessageControl.MessageEventStepEvaluate(false, answer_string, error_message, solution);
                        return false;
                    }
                }
                else
                {
                    string answer = "number of received gear data does not match";
                    test_passed = false;
                    myMessageControl.MessageEventStepEvaluate(false, answer, error_message, solution);
                    return false;
                }
            }
            else //error in gear reply read
            {
                string answer = cBasicMessageEvents.GetAnswerError();
                test_passed = false;
                myMessageControl.MessageEventStepEvaluate(false, answer, error_message, solution);
                return false;
            }
        }
        public static bool ExpectAnswerBetween(cGearsResultTestsequences gears_result, aGearDataValue expected_answer_low, aGearDataValue expected_answer_high, string error_message, ref bool test_passed)
        {
            cGearData expected_gear_data_low = cGearData.CreateFromVariable(expected_answer_low);
            cGearData expected_gear_data_high = cGearData.CreateFromVariable(expected_answer_high);
            string solution = cBasicMessageEvents.GetAnswerString(expected_gear_data_low.ToString())
                            + " <= answer <= "
                            + cBasicMessageEvents.GetAnswerString(expected_gear_data_high.ToString());

            if (gears_result.valid && gears_result.data != null)
            {
                if (gears_result.data.Count == 1)
                {
                    int compare_low = gears_result.data[0].Compare(expected_gear_data_low);
                    // Both bounds are compared first, and a -3 or -2 from either comparison fails
                    // the step before any range test.
                    int compare_high = gears_result.data[0].Compare(expected_gear_data_high);
                    if (compare_low == -3 || compare_high == -3 || compare_low == -2 || compare_high == -2) //not read or not valid data or data types do not match
                    {
                        string answer = "comparison of gear data failed";
                        test_passed = false;
                        myMessageControl.MessageEventStepEvaluate(false, answer, error_message, solution);
                        return false;
                    }
                    string answer_string = cBasicMessageEvents.GetAnswerString(gears_result.data[0].ToString());
                    // Bounds are inclusive: the reply needs compare_low 0 or 1 and compare_high 0
                    // or -1. Example: compare_low 1 with compare_high -1 passes, while compare_low
                    // -1 with compare_high -1 falls through and fails.
                    if (compare_low == 1 || compare_low == 0)
                    {
                        if (compare_high == -1 || compare_high == 0)
                        {
                            myMessageControl.MessageEventStepEvaluate(true, answer_string, "", solution);
                            return true;
                        }
                    }
                    //case that did not match before goes here
                    test_passed = false;
                    // Every combination not accepted above, such as a reply above the high bound,
                    // ends here with the received value in the report.
                    myMessageControl.MessageEventStepEvaluate(false, answer_string, error_message, solution);
                    return false;
                }
                else
                {
                    string answer = "number of received gear data does not match";
                    test_passed = false;
                    myMessageControl.MessageEventStepEvaluate(false, answer, error_message, solution);
                    return false;
                }
            }
            else //error in gear reply read
            {
                string answer = cBasicMessageEvents.GetAnswerError();
                test_passed = false;
                myMessageControl.MessageEventStepEvaluate(false, answer, error_message, solution);
                return false;
            }
        }
    }
}
