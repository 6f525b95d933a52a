/*
 * Checks a read-back result against an expected answer and reports each check as one evaluated
 * step through the shared message control. Each of the three checks first builds the
 * expected-answer text, then tests the result's valid flag, and only then compares the low byte of
 * the value. A pass reports with an empty error message and returns true. A mismatch or an invalid
 * result reports error_message, clears the caller's test_passed flag and returns false.
 */
using static GeneralInterfaces.cBasicMessageEvents;
using GeneralInterfaces;

namespace InterfacesDSS
{
  public static class cMessageEventsDSS
  {
    /// <summary>
    /// Resolved on every access from the shared test-sequence parameters, so it must be set there
    /// before any check runs.
    /// </summary>
    private static iMessageControl myMessageControl { get { return (iMessageControl)cBasicTestsequenceParameters.myMessageControl; } }

    /// <summary>
    /// test_passed is only ever cleared, never set, so one flag can gather the outcome of several
    /// checks in a row.
    /// </summary>
    public static bool ExpectAnswer(cDSSResultTestsequences dss_result, byte expected_answer, string error_message, ref bool test_passed)
    {
      string expected_answer_string = GetAnswerString(expected_answer);
      if (dss_result.valid)
      {
        string returned = GetAnswerString((byte)(dss_result.value & 0xff));
        // Only the low byte counts: a value of 0x1FF is compared as 0xFF, which matches an
        // expected answer of 0xFF.
        if ((dss_result.value & 0xff) == expected_answer)
        {
          myMessageControl.MessageEventStepEvaluate(true, returned, "", expected_answer_string);
          return true;
        }
        else
        {
          test_passed = false;
          myMessageControl.MessageEventStepEvaluate(false, returned, error_message, expected_answer_string);
          return false;
        }
      }
      else
      {
        // An invalid result fails whatever value it holds, and it is reported with the error text
        // instead of a number.
        string returned = GetAnswerError();
        test_passed = false;
        myMessageControl.MessageEventStepEvaluate(false, returned, error_message, expected_answer_string);
        return false;
      }
    }

    /// <summary>
    /// Both bounds are inclusive: with low 10 and high 20, the answers 10 and 20 pass and 21 fails.
    /// </summary>
    public static bool ExpectAnswerBetween(cDSSResultTestsequences dss_result, byte expected_answer_low, byte expected_answer_high, string error_message, ref bool test_passed)
    {
      string expected_answer_string = GetValue(expected_answer_low) + " <= answer <= " + GetValue(expected_answer_high);
      if (dss_result.valid)
      {
        string returned = GetAnswerString((byte)(dss_result.value & 0xff));
        if ((dss_result.value & 0xff) >= expected_answer_low && (dss_result.value & 0xff) <= expected_answer_high)
        {
          myMessageControl.MessageEventStepEvaluate(true, returned, "", expected_answer_string);
          return true;
        }
        else
        {
          test_passed = false;
          myMessageControl.MessageEventStepEvaluate(false, returned, error_message, expected_answer_string);
          return false;
        }
      }
      else
      {
        string returned = GetAnswerError();
        test_passed = false;
        myMessageControl.MessageEventStepEvaluate(false, returned, error_message, expected_answer_string);
        return false;
      }
    }

    /// <summary>
    /// Passes for any valid low byte other than not_expected_answer, but an invalid result still
    /// fails.
    /// </summary>
    public static bool ExpectAnswerNot(cDSSResultTestsequences dss_result, byte not_expected_answer, string error_message, ref bool test_passed)
    {
      string not_expected_answer_string = GetValue(not_expected_answer);
      string expected_answer_string = "answer != " + not_expected_answer_string;
      if (dss_result.valid)
      {
        string returned = GetAnswerString((byte)(dss_result.value & 0xff));
        if ((dss_result.value & 0xff) != not_expected_answer)
        {
          myMessageControl.MessageEventStepEvaluate(true, returned, "", expected_answer_string);
          return true;
        }
        else
        {
          test_passed = false;
          myMessageControl.MessageEventStepEvaluate(false, returned, error_message, expected_answer_string);
          return false;
        }
      }
      else
      {
        string returned = GetAnswerError();
        test_passed = false;
        myMessageControl.MessageEventStepEvaluate(false, returned, error_message, expected_answer_string);
        return false;
      }
    }
  }
}
