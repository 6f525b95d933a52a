using System;
using System.Linq;
using GeneralInterfaces;

namespace InterfacesEd1
{
    // this static class is used to check special conditions in the commands like expect answer or checkConditions
    public static class cMessageEvents
    {
        // get the message control of the test sequences
        private static iMessageControl myMessageControl
        {
            // The message control is read on every access, so whatever
            // cBasicTestsequenceParameters holds at the time of the call is used.
            get
            {
                return (iMessageControl)cBasicTestsequenceParameters.myMessageControl;
            }
        } // end of myMessageControl

        #region messages and checks with dali_result and error message
        // get the string of the relevant answer
        public static string GetAnswerString(cDaliResultTestsequences dali_result)
        {
                // This converts the raw reply value even when no valid reply arrived. Callers
                // decide separately, through IsAnswer(), whether the text is meaningful.
                return myMessageControl.GetAnswerString(dali_result.relevant_result.GetAnswer());
        } // end of GetAnswerString

        // error message on causing reason : any answer expected an error comes back (true false)
        // or answer instead of another answer
        public static void MessageErrorOnFailingAnswer(cDaliResultTestsequences dali_result, string error_message, string expected_message)
        {
                // The order of the checks matters. A valid reply is reported first, then a framing
                // error, then a timeout. Any other state is reported as a generic answer error.
                string answer_message = "";
                if (dali_result.relevant_result.IsAnswer())
                {
                    answer_message = GetAnswerString(dali_result);
                }
                else if (dali_result.relevant_result.IsAnswerFramingError())
                {
                    answer_message = cBasicMessageEvents.GetAnswerFramingError();
                }
                else if(dali_result.relevant_result.IsAnswerTimeout())
                {
                    answer_message = cBasicMessageEvents.GetAnswerTimeout();
                }
                else
                {
                    answer_message = cBasicMessageEvents.GetAnswerError();
                }
                // This always reports the step as failed. Callers set test_passed themselves
                // before calling it.
                myMessageControl.MessageEventStepEvaluate(false, answer_message, error_message, expected_message);
            
        } // end of MessageErrorOnFailingAnswer

        // expects an answer that is the same as the expected answer , TRUE FALSE
        public static bool ExpectAnswer(cDaliResultTestsequences dali_result, byte expected_answer, string error_message, ref bool test_passed)
        {
            // Mask 255 keeps all eight bits, so this is an exact comparison. Passing a null
            // expected_string makes the report show the plain value instead of a binary mask
            // pattern.
            return ExpectAnswer(dali_result, expected_answer, 255, null, error_message , ref test_passed);
        } // end of ExpectAnswer TRUE FALSE

        // expects an answer that is the same as the expected answer , TRUE FALSE
        public static bool ExpectAnswer(cDaliResultTestsequences dali_result, byte[] expected_answers, string error_message, ref bool test_passed)
        {
            // A null or empty list is treated as "any reply is acceptable" instead of failing, so
            // a list with no entries cannot make the step fail on content.
            if (expected_answers == null) return ExpectAnyAnswer(dali_result, error_message, ref test_passed); // no expected answers given, instead any answer
            if (expected_answers.Length == 0) return ExpectAnyAnswer(dali_result, error_message, ref test_passed); // no expected answers given, instead any answer
            // calculate expected answers message
            string expected_message = cBasicMessageEvents.GetAnswerString(expected_answers);

            // answer message
            string answer_message = GetAnswerString(dali_result);

            // check if answer is in list
            bool is_in_list = false;
            // GetAnswer() is compared against every list entry even when no reply arrived. Only
            // the IsAnswer() test below decides whether the value counts. The loop does not stop
            // at the first match, so duplicate entries in the list change nothing.
            for (int i = 0; i < expected_answers.Length; i++) is_in_list |= (dali_result.relevant_result.GetAnswer() == expected_answers[i]);


                // expected answer
                if ((dali_result.relevant_result.IsAnswer()) & is_in_list)
                {
                    // answer message
                    myMessageControl.MessageEventStepEvaluate(true, answer_message, "", expected_message);
                    return true;
                }
                else
                {
                    test_passed = false;
                    MessageErrorOnFailingAnswer(dali_result, error_message , expected_message);
                    return false;
                }
            
        } // end of ExpectAnswer list TRUE FALSE



        // expects an answer that is the same as the expected answer , TRUE FALSE
        public static bool ExpectAnswer(cDaliResultTestsequences dali_result, byte expected_answer, byte mask, string error_message, ref bool test_passed)
        {
            // expected message
            string expected_message = cBasicMessageEvents.GetValueBinary(expected_answer, mask);
            return ExpectAnswer(dali_result, expected_answer, mask, expected_message, error_message, ref test_passed);
        } // end of ExpectAnswer TRUE FALSE

        // expects an answer masked that is the same as the expected answer masked , TRUE FALSE
        private static bool ExpectAnswer(cDaliResultTestsequences dali_result, byte expected_answer, byte mask, string expected_string, string error_message, ref bool test_passed)
        {
            string expected_message = "";
            if (expected_string != null)
                expected_message = cBasicMessageEvents.GetAnswerString(expected_string);
            else
                expected_message = cBasicMessageEvents.GetAnswerString(expected_answer);

            string answer_message = GetAnswerString(dali_result);

            // expected answer
            if ((dali_result.relevant_result.IsAnswer()) && ((dali_result.relevant_result.GetAnswer() & mask) == expected_answer))
            {
                // answer message
                myMessageControl.MessageEventStepEvaluate(true, answer_message, "", expected_message);
                return true;
            }
            else
            {
                test_passed = false;
                MessageErrorOnFailingAnswer(dali_result, error_message, expected_message);
                return false;
            }
            
        } // end of ExpectAnswer TRUE FALSE

        // expects an answer that is greater than the expected answer , TRUE FALSE
        public static bool ExpectAnswerGreaterThan(cDaliResultTestsequences dali_result, byte expected_answer, string error_message, ref bool test_passed)
        {
            string expected_value = cBasicMessageEvents.GetValue(expected_answer);
            string expected_message = "answer > " + expected_value;


            // answer message
            string answer_message = GetAnswerString(dali_result);

            // expected answer
            if ((dali_result.relevant_result.IsAnswer()) && (dali_result.relevant_result.GetAnswer() > expected_answer))
            {
                // answer message
                myMessageControl.MessageEventStepEvaluate(true, answer_message, "", expected_message);
                return true;
            }
            else
            {
                test_passed = false;
                MessageErrorOnFailingAnswer(dali_result, error_message , expected_message);
                return false;
            }

        } // end of ExpectAnswerGreaterThan TRUE FALSE

        // expects an answer that is equal to or greater than the expected answer , TRUE FALSE
        public static bool ExpectAnswerEqualOrGreaterThan(cDaliResultTestsequences dali_result, byte expected_answer, string error_message, ref bool test_passed)
        {
            string expected_value = cBasicMessageEvents.GetValue(expected_answer);
            string expected_message = "answer >= " + expected_value;

            // answer message
            string answer_message = GetAnswerString(dali_result);

            //expected answer
            if ((dali_result.relevant_result.IsAnswer()) && (dali_result.relevant_result.GetAnswer() >= expected_answer))
            {
                // answer message
                myMessageControl.MessageEventStepEvaluate(true, answer_message, "", expected_message);
                return true;
            }
            else
            {
                test_passed = false;
                MessageErrorOnFailingAnswer(dali_result, error_message , expected_message);
                return false;
            }
            
        } // end of ExpectAnswerEqualOrGreaterThan TRUE FALSE

        // expects an answer that is different from the expected answer , TRUE FALSE
        public static bool ExpectAnswerNot(cDaliResultTestsequences dali_result, byte not_expected_answer, string error_message, ref bool test_passed)
        {
            // expected message
            string not_expected_value = cBasicMessageEvents.GetValue(not_expected_answer);
            string expected_message = "answer != " + not_expected_value;

            // answer message
            string answer_message = GetAnswerString(dali_result);
            
            //expected answer
            if ((dali_result.relevant_result.IsAnswer()) && (dali_result.relevant_result.GetAnswer() != not_expected_answer))
            {
                // answer message
                myMessageControl.MessageEventStepEvaluate(true, answer_message, "", expected_message);
                return true;
            }
            else
            {
                test_passed = false;
                MessageErrorOnFailingAnswer(dali_result , error_message, expected_message);
                return false;
            }
           
        } // end of ExpectAnswerNot TRUE FALSE

        // error message on causing reason : any answer expected an error comes back
        // or answer instead of another answer
        public static void MessageErrorOnFailingAnswer(cDaliResultTestsequences dali_result, string error_message , string expected_message , ref byte answer)
        {
            // answer ok
            if (dali_result.relevant_result.IsAnswer())
            {
                answer = dali_result.relevant_result.GetAnswer();
            }

            // error message
            MessageErrorOnFailingAnswer(dali_result , error_message , expected_message);
            
        } // end of MessageErrorOnFailingAnswer

        // expects an answer that is the same as the expected answer , TRUE FALSE
        public static bool ExpectAnswer(cDaliResultTestsequences dali_result, byte expected_answer, string error_message, ref bool test_passed, ref byte answer)
        {
            // Mask 255 gives an exact byte match. The null expected_string selects the plain value
            // text for the report.
            return ExpectAnswer(dali_result, expected_answer, 255, null, error_message , ref test_passed , ref answer);
        } // end of ExpectAnswer TRUE FALSE

        // expects an answer that is the same as the expected answer , TRUE FALSE
        public static bool ExpectAnswer(cDaliResultTestsequences dali_result, byte[] expected_answers, string error_message, ref bool test_passed, ref byte answer)
        {
            // A null or empty list falls back to accepting any reply, and that reply is still
            // returned through answer.
            if (expected_answers == null) return ExpectAnyAnswer(dali_result, error_message, ref test_passed, ref answer); // no expected answers given, instead any answer
            if (expected_answers.Length == 0) return ExpectAnyAnswer(dali_result, error_message, ref test_passed, ref answer); // no expected answers given, instead any answer
            // calculate expected answers message
            string expected_message = cBasicMessageEvents.GetAnswerString(expected_answers);

            // answer message
            string answer_message = GetAnswerString(dali_result);

            // check if answer is in list
            bool is_in_list = false;
            // This works the same way as the list check without an answer out-parameter. A value
            // read from a missing reply can set is_in_list, but the IsAnswer() test below keeps
            // such a step failed.
            for (int i = 0; i < expected_answers.Length; i++) is_in_list |= (dali_result.relevant_result.GetAnswer() == expected_answers[i]);


            // expected answer
            if ((dali_result.relevant_result.IsAnswer()) & is_in_list)
            {
                answer = dali_result.relevant_result.GetAnswer();

                // answer message
                myMessageControl.MessageEventStepEvaluate(true, answer_message, "", expected_message);
                return true;
            }
            else
            {
                test_passed = false;
                // On failure the out answer is forced to 0, so callers cannot tell a real 0 reply
                // from a failure by the value alone. They must use the return value.
                answer = 0;
                MessageErrorOnFailingAnswer(dali_result, error_message, expected_message);
                return false;
            }

        } // end of ExpectAnswer list TRUE FALSE



        // expects an answer that is the same as the expected answer , TRUE FALSE
        public static bool ExpectAnswer(cDaliResultTestsequences dali_result, byte expected_answer, byte mask, string error_message, ref bool test_passed, ref byte answer)
        {
            // expected message
            string expected_message = cBasicMessageEvents.GetValueBinary(expected_answer, mask);
            return ExpectAnswer(dali_result, expected_answer, mask, expected_message, error_message, ref test_passed, ref answer);
        } // end of ExpectAnswer TRUE FALSE

        // expects an answer masked that is the same as the expected answer masked , TRUE FALSE
        private static bool ExpectAnswer(cDaliResultTestsequences dali_result, byte expected_answer, byte mask, string expected_string, string error_message, ref bool test_passed, ref byte answer)
        {
            string expected_message = "";
            if (expected_string != null)
                expected_message = cBasicMessageEvents.GetAnswerString(expected_string);
            else
                expected_message = cBasicMessageEvents.GetAnswerString(expected_answer);

            string answer_message = GetAnswerString(dali_result);

            // expected answer
            if ((dali_result.relevant_result.IsAnswer()) && ((dali_result.relevant_result.GetAnswer() & mask) == expected_answer))
            {
                answer = dali_result.relevant_result.GetAnswer();

                // answer message
                myMessageControl.MessageEventStepEvaluate(true, answer_message, "", expected_message);
                return true;
            }
            else
            {
                // The answer is reset to 0 before the error report. The ref overload of
                // MessageErrorOnFailingAnswer then copies the raw reply back in whenever one
                // arrived, so a reply that did not match the mask still reaches the caller.
                answer = 0;
                test_passed = false;
                MessageErrorOnFailingAnswer(dali_result, error_message, expected_message, ref answer);
                return false;
            }

        } // end of ExpectAnswer TRUE FALSE

        // expects an answer that is greater than the expected answer , TRUE FALSE
        public static bool ExpectAnswerGreaterThan(cDaliResultTestsequences dali_result, byte expected_answer, string error_message, ref bool test_passed, ref byte answer)
        {
            string expected_value = cBasicMessageEvents.GetValue(expected_answer);
            string expected_message = "answer > " + expected_value;

            // answer message
            string answer_message = GetAnswerString(dali_result);

            // expected answer
            if ((dali_result.relevant_result.IsAnswer()) && (dali_result.relevant_result.GetAnswer() > expected_answer))
            {
                answer = dali_result.relevant_result.GetAnswer();

                // answer message
                myMessageControl.MessageEventStepEvaluate(true, answer_message, "", expected_message);
                return true;
            }
            else
            {
                answer = 0;
                test_passed = false;
                MessageErrorOnFailingAnswer(dali_result, error_message, expected_message , ref answer);
                return false;
            }

        } // end of ExpectAnswerGreaterThan TRUE FALSE

        // expects an answer that is equal to or greater than the expected answer , TRUE FALSE
        public static bool ExpectAnswerEqualOrGreaterThan(cDaliResultTestsequences dali_result, byte expected_answer, string error_message, ref bool test_passed, ref byte answer)
        {
            string expected_value = cBasicMessageEvents.GetValue(expected_answer);
            string expected_message = "answer >= " + expected_value;

            // answer message
            string answer_message = GetAnswerString(dali_result);

            // expected answer
            if ((dali_result.relevant_result.IsAnswer()) && (dali_result.relevant_result.GetAnswer() >= expected_answer))
            {
                answer = dali_result.relevant_result.GetAnswer();

                // answer message
                myMessageControl.MessageEventStepEvaluate(true, answer_message, "", expected_message);
                return true;
            }
            else
            {
                answer = 0;
                test_passed = false;
                MessageErrorOnFailingAnswer(dali_result, error_message, expected_message , ref answer);
                return false;
            }

        } // end of ExpectAnswerEqualOrGreaterThan TRUE FALSE

        // expects an answer that is different from the expected answer , TRUE FALSE
        public static bool ExpectAnswerNot(cDaliResultTestsequences dali_result, byte not_expected_answer, string error_message, ref bool test_passed, ref byte answer)
        {
            // expected message
            string not_expected_value = cBasicMessageEvents.GetValue(not_expected_answer);
            string expected_message = "answer != " + not_expected_value;

            // answer message
            string answer_message = GetAnswerString(dali_result);

            //expected answer
            if ((dali_result.relevant_result.IsAnswer()) && (dali_result.relevant_result.GetAnswer() != not_expected_answer))
            {
                answer = dali_result.relevant_result.GetAnswer();

                // answer message
                myMessageControl.MessageEventStepEvaluate(true, answer_message, "", expected_message);
                return true;
            }
            else
            {
                answer = 0;
                test_passed = false;
                MessageErrorOnFailingAnswer(dali_result, error_message, expected_message , ref answer);
                return false;
            }

        } // end of ExpectAnswerNot TRUE FALSE



        // error message on causing reason : any answer expected an error comes back (true false)
        // or answer instead of another answer
        public static void MessageErrorOnFailingNoAnswer(cDaliResultTestsequences dali_result, string error_message, string expected_message)
        {
                // Timeout is not checked here on purpose. This is the failure path of
                // ExpectNoAnswer, where a timeout would have been success, so any non-reply state
                // other than a framing error is reported as a generic error.
                string answer_message = "";
                if (dali_result.relevant_result.IsAnswer())
                {
                    answer_message = GetAnswerString(dali_result);
                }
                else if (dali_result.relevant_result.IsAnswerFramingError())
                {
                    answer_message = cBasicMessageEvents.GetAnswerFramingError();
                }
                else
                {
                    answer_message = cBasicMessageEvents.GetAnswerError();
                }
                myMessageControl.MessageEventStepEvaluate(false, answer_message, error_message, expected_message);
        } // end of MessageErrorOnFailingNoAnswer

        // expects NO answer , TRUE FALSE
        public static bool ExpectNoAnswer(cDaliResultTestsequences dali_result, string error_message, ref bool test_passed)
        {
            // expected message
            string expected_message = cBasicMessageEvents.GetAnswerTimeout();
            // answer message
            string answer_message = cBasicMessageEvents.GetAnswerTimeout();

            // expected answer
            if (dali_result.relevant_result.IsAnswerTimeout())
            {
                // answer message
                myMessageControl.MessageEventStepEvaluate(true, answer_message, "", expected_message);
                return true;
            }
            else
            {
                test_passed = false;
                MessageErrorOnFailingNoAnswer(dali_result, error_message, expected_message);
                return false;
            }

        } // end of ExpectNoAnswer TRUE FALSE



        // error message on causing reason : any answer expected an error comes back (true false)
        // or answer instead of another answer
        public static void MessageErrorOnAnyAnswer(cDaliResultTestsequences dali_result, string error_message, string expected_message)
        {
                // This is the failure path for "any reply expected", so a valid reply cannot
                // arrive here. Only framing error, timeout or another error is reported.
                string answer_message = "";
                if (dali_result.relevant_result.IsAnswerFramingError())
                {
                    answer_message = cBasicMessageEvents.GetAnswerFramingError();
                }
                else if (dali_result.relevant_result.IsAnswerTimeout())
                {
                    answer_message = cBasicMessageEvents.GetAnswerTimeout();
                }
                else
                {
                    answer_message = cBasicMessageEvents.GetAnswerError();
                }
                myMessageControl.MessageEventStepEvaluate(false, answer_message, error_message, expected_message);
        } // end of MessageErrorOnAnyAnswer

        // expects any answer, TRUE FALSE
        public static bool ExpectAnyAnswer(cDaliResultTestsequences dali_result, string error_message, ref bool test_passed, ref byte answer)
        {
            // expected message
            string expected_message = cBasicMessageEvents.GetAnswerAnyReply();

            // answer message
            string answer_message = GetAnswerString(dali_result);

            // expected answer
            if (dali_result.relevant_result.IsAnswer())
            {
                answer = dali_result.relevant_result.GetAnswer();
                // answer message
                myMessageControl.MessageEventStepEvaluate(true, answer_message, "", expected_message);
                return true;
            }
            else
            {
                test_passed = false;
                answer = 0;
                MessageErrorOnAnyAnswer(dali_result , error_message, expected_message);
                return false;
            }
            
        } // end of ExpectAnyAnswer TRUE FALSE

        // expects any answer, TRUE FALSE
        public static bool ExpectAnyAnswer(cDaliResultTestsequences dali_result, string error_message, ref bool test_passed)
        {
            // A local variable receives the reply and is then discarded. Callers of this overload
            // get only pass or fail.
            byte answer = 0;
            return ExpectAnyAnswer(dali_result, error_message, ref test_passed , ref answer);
        } // end of ExpectAnyAnswer TRUE FALSE


        // error message on causing reason : any answer expected an error comes back (true false)
        // or answer instead of another answer
        public static void MessageErrorOnNoError(cDaliResultTestsequences dali_result, string error_message, string expected_message)
        {
                // This is reached only when the reply was neither valid nor a timeout, so the
                // report is limited to framing error versus other error.
                string answer_message = "";
                if (dali_result.relevant_result.IsAnswerFramingError())
                {
                    answer_message = cBasicMessageEvents.GetAnswerFramingError();
                }
                else
                {
                    answer_message = cBasicMessageEvents.GetAnswerError();
                }
                myMessageControl.MessageEventStepEvaluate(false, answer_message, error_message, expected_message);
        } // end of MessageErrorOnNoError

        // expects no framing errors, TRUE FALSE
        // if no answer and no framing errors it returns TRUE and error because of the timeout
        // if any answer it returns TRUE and error because of answer
        public static bool ExpectNoErrors(cDaliResultTestsequences dali_result, string error_message, ref bool test_passed, ref byte answer, ref bool no_answer)
        {
            // expected message
            string expected_message = cBasicMessageEvents.GetAnswerNoErrors();

            // expected answer
            if (dali_result.relevant_result.IsAnswer()) // answer ?
            {
                // answer message
                string answer_message = GetAnswerString(dali_result);
                answer = dali_result.relevant_result.GetAnswer();
                no_answer = false;

                myMessageControl.MessageEventStepEvaluate(true, answer_message, "", expected_message);
                return true;
            }
            else if (dali_result.relevant_result.IsAnswerTimeout()) // no answer ?
            {
                // answer message
                string answer_message = cBasicMessageEvents.GetAnswerTimeout();
                answer = 0;
                no_answer = true;

                myMessageControl.MessageEventStepEvaluate(true, answer_message, "", expected_message);
                return true;
            }
            else // in case of any framing error
            {
                test_passed = false;
                answer = 0;
                // no_answer is also set to true on an error, so callers cannot use no_answer alone
                // to tell a timeout from a failure.
                no_answer = true;

                MessageErrorOnNoError(dali_result, error_message, expected_message);
                return false;
            }

        } // end of ExpectNoErrors TRUE FALSE

        // expects no framing errors, TRUE FALSE
        // if no answer and no framing errors it returns TRUE and error because of the timeout
        // if any answer it returns TRUE and error because of answer
        public static bool ExpectNoErrors(cDaliResultTestsequences dali_result, string error_message, ref bool test_passed)
        {
            // Local out-values are discarded. The starting value true for no_answer is overwritten
            // on every path anyway.
            byte answer = 0;
            bool no_answer = true;
            return ExpectNoErrors(dali_result, error_message, ref test_passed, ref answer, ref no_answer);
        }

        // expects the given device type to have device type version number, TRUE FALSE
        public static bool ExpectDeviceTypeVersionNumber(cDaliResultTestsequences dali_result, int current_device_type, int expected_device_type,string fail_message, string answer_comment, string timeout_comment, string error_message, ref bool test_passed, ref bool device_type_supported)
        {
            // expected message
            string expected_message = cBasicMessageEvents.GetAnswerAnyReply();
            // answer message
            string answer_message = GetAnswerString(dali_result);

            // expected answer
            if (dali_result.relevant_result.IsAnswer())
            {
                if (current_device_type == expected_device_type)
                {
                    device_type_supported = true;
                    // answer message
                    myMessageControl.MessageEventStepEvaluate(true, answer_message, answer_comment, expected_message);
                    return true;
                }
                // A reply for a different device type is reported as passed with no expected text.
                // It still returns false, because this is not the device type being looked for.
                myMessageControl.MessageEventStepEvaluate(true, answer_message, answer_comment, "");
                return false;
            }
            else if (dali_result.relevant_result.IsAnswerTimeout())
            {
                if (current_device_type == expected_device_type)
                {
                    // A timeout for the expected device type means the type is not supported, and
                    // this fails the test. A timeout for any other device type is reported as
                    // passed.
                    device_type_supported = false;
                    test_passed = false;
                    MessageErrorOnAnyAnswer(dali_result, error_message, expected_message);
                }
                else
                {
                    // answer message
                    myMessageControl.MessageEventStepEvaluate(true, cBasicMessageEvents.GetAnswerTimeout(), timeout_comment, "");
                }
            }
            else
            {
                // A bus or framing error fails the test whatever the device type.
                // device_type_supported is only touched when the types match, and then it is set
                // to true.
                test_passed = false;
                if (current_device_type == expected_device_type)
                {
                    device_type_supported = true;
                    // The device type is still marked as supported here, so the following steps
                    // will run even though the query itself failed.
                    MessageErrorOnAnyAnswer(dali_result, "Error : QUERY EXTENDED VERSION NUMBER failed", expected_message);
                }
                else
                {
                    MessageErrorOnAnyAnswer(dali_result, "Error : QUERY EXTENDED VERSION NUMBER failed", "");
                }
            }
            return false;
        }   // end of ExpectDeviceTypeVersionNumber

        // checks if the given device type has device type version number
        public static void CheckDeviceTypeVersionNumber(cDaliResultTestsequences dali_result,string fail_message, string answer_comment, string timeout_comment, ref bool test_passed, ref bool device_type_supported)
        {
            string expected_message = cBasicMessageEvents.GetAnswerAnyReply();
            CheckDeviceTypeVersionNumber(dali_result, fail_message, answer_comment, timeout_comment, expected_message, ref test_passed, ref device_type_supported);
        } // end of CheckDeviceTypeVersionNumber

        // checks if the given device type has device type version number with expected message
        public static void CheckDeviceTypeVersionNumber(cDaliResultTestsequences dali_result, string fail_message, string answer_comment, string timeout_comment,string expected_message , ref bool test_passed, ref bool device_type_supported)
        {
            // answer message
            string answer_message = GetAnswerString(dali_result);

            // expected answer
            if (dali_result.relevant_result.IsAnswer())
            {
                // Any valid reply marks the device type as supported, and a timeout marks it as
                // unsupported. Both are reported as passed. Only a bus or framing error fails the
                // test.
                device_type_supported = true;
                // answer message
                myMessageControl.MessageEventStepEvaluate(true, answer_message, answer_comment, expected_message);
            }
            else if (dali_result.relevant_result.IsAnswerTimeout())
            {
                device_type_supported = false;
                // answer message
                myMessageControl.MessageEventStepEvaluate(true, cBasicMessageEvents.GetAnswerTimeout(), timeout_comment, expected_message);
            }
            else
            {
                test_passed = false;
                // On an error the device type is treated as supported, so the sequence keeps
                // testing it instead of skipping it.
                device_type_supported = true;
                MessageErrorOnAnyAnswer(dali_result, fail_message, expected_message);
            }
        }   // end of CheckDeviceTypeVersionNumber with expected message

        // checks if it is dimmable control gear and evaluates phm
        public static void CheckDimmable(cDaliResultTestsequences dali_result, ref bool test_passed, ref bool dimmable, ref byte phm , bool msg_1_5)
        {
            // answer message
            string answer_message = GetAnswerString(dali_result);
            string put_out_message = "";
            // The comment text is chosen from the raw value before the IsAnswer() test. When no
            // reply came the text stays empty, because the error branch below does not use it.
            // msg_1_5 only switches between the two wordings.
            if (msg_1_5 && (dali_result.relevant_result.GetAnswer() == 0xFE))
            {
                put_out_message = "Non dimmable control gear";
            }
            else if (!msg_1_5 && (dali_result.relevant_result.GetAnswer() == 0xFE))
            {
                put_out_message = "Control gear not dimmable";
            }

            // expected answer
            if (dali_result.relevant_result.IsAnswer())
            {
                phm = dali_result.relevant_result.GetAnswer();
                // The reply value 0xFE is taken to mean not dimmable. Any other valid reply counts
                // as dimmable.
                dimmable = (phm != 0xFE);
                // answer message
                myMessageControl.MessageEventStepEvaluate(true, answer_message, put_out_message, "");
            }
            else
            {
                test_passed = false;
                // On failure phm is set to 0xFE and dimmable to false, so later steps treat the
                // gear as not dimmable.
                phm = 0xFE;
                dimmable = false;
                MessageErrorOnAnyAnswer(dali_result,"Error : QUERY PHYSICAL MINIMUM LEVEL failed" , "");
            }
        } // end of CheckDimmable

        // gets PHM TRUE FALSE
        public static void GetPHM(cDaliResultTestsequences dali_result, ref bool test_passed, ref byte physical_min_level)
        {
            ExpectAnyAnswer(dali_result , "Error : QUERY PHYSICAL MINIMUM LEVEL failed", ref test_passed, ref physical_min_level);
            
        } // end of GetPHM TRUE FALSE

        // gets PHM TRUE FALSE and if it is dimmable
        public static void GetPHM(cDaliResultTestsequences dali_result, ref bool test_passed, ref bool dimmable, ref byte physical_min_level)
        {
            bool answer = ExpectAnyAnswer(dali_result , "Error : QUERY PHYSICAL MINIMUM LEVEL failed", ref test_passed, ref physical_min_level);
            // The gear counts as dimmable only when a reply arrived and that reply was not 0xFE.
            // If ExpectAnyAnswer failed it has set physical_min_level to 0.
            dimmable = answer && (physical_min_level != 0xFE);
        } // end of GetPHM TRUE FALSE dimmable
        #endregion messages and checks with dali_ressult

        #region condition checks with result
        // check if an answer is equal to the expected answer
        public static bool CheckConditionEqual(ushort? answer, ushort expected_answer, ushort mask, string step_name, string ok_comment, string notok_comment)
        {
            // The step header is written before the check, so every call adds a step to the
            // report, even when answer is null.
            myMessageControl.MessageEventStep(step_name);

            // answer message
            if (answer != null)
            {
                // The null test inside the condition is always true at this point because the
                // outer if already excludes null. Both sides are widened to int before masking, so
                // 16-bit values are masked correctly.
                if ((((int?)answer & (int)mask) == (expected_answer & (int)mask)) && (((int?)answer & (int)mask) != null))
                {
                    myMessageControl.MessageEventStepEvaluate(true, "YES", ok_comment, "");
                    return true;
                }
                else
                {
                    // A failed comparison is still logged as a passed step. Only the return value
                    // carries the outcome, so the caller decides what it means for the test.
                    myMessageControl.MessageEventStepEvaluate(true, "NO", notok_comment, "");
                    return false;
                }
            }
            else
            {
                // A null answer is reported as "not valid" but still with passed set to true. The
                // result is false.
                myMessageControl.MessageEventStepEvaluate(true, "not valid", notok_comment, "");
                return false;
            }
            
        } // end of CheckConditionEqual
        // check if an answer is equal to the expected answer
        public static bool CheckConditionEqual(ushort? answer, ushort expected_answer, string ok_comment, string notok_comment)
        {
            // step name
            string step_name = "answer = " + expected_answer.ToString() +" ?";

            // Mask 65535 keeps all 16 bits, so this is an exact comparison. The step name shows
            // the value in decimal, for example "answer = 5 ?".
            return CheckConditionEqual(answer, expected_answer, 65535, step_name, ok_comment, notok_comment);
        } // end of CheckConditionEqual

        // check if an answer is equal to the expected answer
        public static bool CheckConditionEqual(byte? answer, byte expected_answer, byte mask, string step_name, string ok_comment, string notok_comment)
        {
            myMessageControl.MessageEventStep(step_name);

            // answer message
            if (answer != null)
            {
                // Unlike the ExpectAnswer variants, this check masks both sides. With mask 0x0F, a
                // reply of 0x13 and an expected value of 0x23 therefore match.
                if (((( answer & mask) == (expected_answer & mask)) && (((byte?)(answer & mask)) != null)))
                {
                    myMessageControl.MessageEventStepEvaluate(true, "YES", ok_comment, "");
                    return true;
                }
                else
                {
                    myMessageControl.MessageEventStepEvaluate(true, "NO", notok_comment, "");
                    return false;
                }
            }
            else
            {
                myMessageControl.MessageEventStepEvaluate(true, "not valid", notok_comment, "");
                return false;
            }
            
        } // end of CheckConditionEqual
        // check if an answer is equal to the expected answer
        public static bool CheckConditionEqual(byte? answer, byte expected_answer, string ok_comment, string notok_comment)
        {
            // step name
            string step_name = "answer = " + expected_answer.ToString() + " ?";

            return CheckConditionEqual(answer, expected_answer, (byte)255, step_name, ok_comment, notok_comment);
        } // end of CheckConditionEqual
        public static bool CheckConditionEqual(byte? answer, byte expected_answer, string step_name, string ok_comment, string notok_comment)
        {
            return CheckConditionEqual(answer, expected_answer, (byte)255, step_name, ok_comment, notok_comment);
        }

        // check if an answer is not equal to the expected answer
        public static bool CheckConditionNotEqual(byte? answer, byte expected_answer, byte mask, string step_name, string ok_comment, string notok_comment)
        {
            myMessageControl.MessageEventStep(step_name);

            // answer message
            if (answer != null)
            {
                // The comparison is on masked bits. Differences only outside the mask count as
                // "equal" and give false.
                if (((answer & mask) != (expected_answer & mask)) && (((byte?)(answer & mask)) != null))
                {
                    myMessageControl.MessageEventStepEvaluate(true, "YES", ok_comment, "");
                    return true;
                }
                else
                {
                    myMessageControl.MessageEventStepEvaluate(true, "NO", notok_comment, "");
                    return false;
                }
            }
            else
            {
                myMessageControl.MessageEventStepEvaluate(true, "not valid", notok_comment, "");
                return false;
            }
            
        } // end of CheckConditionNotEqual
        public static bool CheckConditionNotEqual(byte? answer, byte expected_answer, string step_name, string ok_comment, string notok_comment)
        {
            return CheckConditionNotEqual(answer, expected_answer, 255, step_name, ok_comment, notok_comment);
        } // end of CheckConditionNotEqual

        // check if an answer is lower than the expected answer
        public static bool CheckConditionLower(byte? answer, byte expected_answer, string step_name, string ok_comment, string notok_comment)
        {
            // answer message
            myMessageControl.MessageEventStep(step_name);

            if (answer != null)
            {
                // The test is strictly less than, so an answer equal to expected_answer gives
                // "NO".
                if (((int?)answer < expected_answer) && (((int?)answer) != null))
                {
                    myMessageControl.MessageEventStepEvaluate(true, "YES", ok_comment, "");
                    return true;
                }
                else
                {
                    myMessageControl.MessageEventStepEvaluate(true, "NO", notok_comment, "");
                    return false;
                }
            }
            else
            {
                myMessageControl.MessageEventStepEvaluate(true, "not valid", notok_comment, "");
                return false;
            }
        } // end of CheckConditionLower
        // check if an answer is between the expected answer low and the expected answer high
        public static bool CheckConditionBetween(byte? answer, byte expected_answer_low, byte expected_answer_high, string step_name, string ok_comment, string notok_comment)
        {
            return CheckConditionBetween(answer, expected_answer_low, expected_answer_high, step_name, ok_comment, notok_comment, true, true);
        } // end of CheckConditionBetween
        // check if an answer is between the expected answer low and the expected answer high
        public static bool CheckConditionBetween(byte? answer, byte expected_answer_low, byte expected_answer_high, string step_name, string ok_comment, string notok_comment , bool is_ok_passed , bool is_notok_passed)
        {
            // answer message
            myMessageControl.MessageEventStep(step_name);

            if (answer != null)
            {
                // Both bounds are exclusive. For example, low 10 and high 20 accept only 11 to 19.
                // If low is greater than or equal to high, nothing can pass.
                if ((expected_answer_low < (int?)answer) && ((int?)answer) != null)
                {
                    if (((int?)answer < expected_answer_high) && (((int?)answer) != null))
                    {
                        // Whether the logged step counts as passed is set by the caller through
                        // is_ok_passed and is_notok_passed. The returned bool still gives the
                        // range result alone.
                        myMessageControl.MessageEventStepEvaluate(is_ok_passed, "YES", ok_comment, "");
                        return true;
                    }
                }
                myMessageControl.MessageEventStepEvaluate(is_notok_passed, "NO", notok_comment, "");
                return false;
            }
            else
            {
                myMessageControl.MessageEventStepEvaluate(is_notok_passed, "not valid", notok_comment, "");
                return false;
            }
        } // end of CheckConditionBetween

        // check if an answer is lower than the expected answer
        public static bool CheckConditionLower(double? answer, double expected_answer, string step_name, string ok_comment, string notok_comment)
        {
            // answer message
            myMessageControl.MessageEventStep(step_name);

            if (answer != null)
            {
                // Strict comparison. For a double, a NaN answer is not null and fails every
                // comparison, so it gives "NO".
                if (((double?)answer < expected_answer) && (((double?)answer) != null))
                {
                    myMessageControl.MessageEventStepEvaluate(true, "YES", ok_comment, "");
                    return true;
                }
                else
                {
                    myMessageControl.MessageEventStepEvaluate(true, "NO", notok_comment, "");
                    return false;
                }
            }
            else
            {
                myMessageControl.MessageEventStepEvaluate(true, "not valid", notok_comment, "");
                return false;
            }
        } // end of CheckConditionLower

        // check if an answer is higher than the expected answer
        public static bool CheckConditionHigher(double? answer, double expected_answer, string step_name, string ok_comment, string notok_comment)
        {
            // answer message
            myMessageControl.MessageEventStep(step_name);

            if (answer != null)
            {
                // Strict comparison, so an answer equal to expected_answer gives "NO".
                if (((double?)answer > expected_answer) && (((double?)answer) != null))
                {
                    myMessageControl.MessageEventStepEvaluate(true, "YES", ok_comment, "");
                    return true;
                }
                else
                {
                    myMessageControl.MessageEventStepEvaluate(true, "NO", notok_comment, "");
                    return false;
                }
            }
            else
            {
                myMessageControl.MessageEventStepEvaluate(true, "not valid", notok_comment, "");
                return false;
            }
        } // end of CheckConditionHigher

        // check if an answer is between the expected answer low and the expected answer high
        public static bool CheckConditionBetween(double? answer, double expected_answer_low, double expected_answer_high, string step_name, string ok_comment, string notok_comment)
        {
            return CheckConditionBetween(answer, expected_answer_low , expected_answer_high , step_name , ok_comment , notok_comment , true , true);
        } // end of CheckConditionBetween
        // check if an answer is between the expected answer low and the expected answer high
        public static bool CheckConditionBetween(double? answer, double expected_answer_low, double expected_answer_high, string step_name, string ok_comment, string notok_comment , bool is_ok_passed , bool is_notok_passed)
        {
            // answer message
            myMessageControl.MessageEventStep(step_name);

            if (answer != null)
            {
                // Both bounds are exclusive, so values equal to either limit are reported as "NO".
                if ((expected_answer_low < (double?)answer) && ((double?)answer) != null)
                {
                    if (((double?)answer < expected_answer_high) && (((double?)answer) != null))
                    {
                        myMessageControl.MessageEventStepEvaluate(is_ok_passed, "YES", ok_comment, "");
                        return true;
                    }
                }
                myMessageControl.MessageEventStepEvaluate(is_notok_passed, "NO", notok_comment, "");
                return false;
            }
            else
            {
                myMessageControl.MessageEventStepEvaluate(is_notok_passed, "not valid", notok_comment, "");
                return false;
            }
        } // end of CheckConditionBetween
        #endregion result checks

        // checks the relevant answer check for memory bank accessible  (false,true) and memory location not implemented as ok result, everything else not ok
        public static bool? ExpectAnyAnswerAndCheckConditionEqual(cDaliResultTestsequences dali_result, string error_msg, ref bool test_passed, bool ok_path_on_error, byte expected_answer, byte mask, string step_name, string ok_comment, string notok_comment)
        {
            // get the answer
            byte answer = 0;
            // The byte answer converts implicitly to byte? here, so the overload that takes a mask
            // is called.
            if (ExpectAnyAnswer(dali_result, error_msg, ref test_passed , ref answer))
            {
                // check answer
                if (CheckConditionEqual(answer, expected_answer, mask, step_name, ok_comment, notok_comment))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            else
            {
                if (ok_path_on_error)
                    myMessageControl.MessageEventStepEvaluate(false, "not valid", ok_comment, "");
                else
                    myMessageControl.MessageEventStepEvaluate(false, "not valid", notok_comment, "");
                
            }
            return null;
        } // end of ExpectAnyAnswerAndCheckConditionEqual

        public static bool ExpectAnyAnswerAndCheckMemoryBank1(cDaliResultTestsequences dali_result, string error_message, ref bool test_passed)
        {
            // The reply is compared with 0 using a full mask. A reply of 0 (true) is treated as an
            // unimplemented location, and any other reply (false) as accessible and implemented.
            bool? memory_bank_accessible = ExpectAnyAnswerAndCheckConditionEqual(dali_result, error_message, ref test_passed, true, 0 , 255 , "answer > 0?", "Memory bank 1 not accessible", "");
            // The result is inverted on purpose. Only a nonzero reply returns true. A reply of 0
            // and a missing reply both return false, so callers cannot tell them apart without
            // test_passed.
            if (memory_bank_accessible == true) return false; // not implemented memory location
            else if (memory_bank_accessible == false) return true; // accessible and implemented
            return false; // message not valid
        } // end of ExpectAnyAnswerAndCheckMemoryBank1

    } // end of cMessageEvents
}
