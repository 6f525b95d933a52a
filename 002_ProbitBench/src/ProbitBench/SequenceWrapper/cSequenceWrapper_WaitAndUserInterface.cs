/*
 * Implements the general, timing and user-interaction commands that test sequences call on the
 * sequence wrapper, plus the Ed1 relay commands that connect or short-circuit lamp outputs. Most
 * commands follow one pattern: log a step through MessageEventStep, do the work (sleep, show a
 * dialog, or send relay data over Primary_PBInterface), then log the outcome with
 * MessageEventStepResult or MessageEventStepEvaluate. Many commands skip their protocol entries
 * when m_suppress_messages_low_priority is set, while their dialogs and waits still happen. Waits
 * only sleep while cBasicTestsequenceParameters.m_current_test is set, and they sleep in
 * INTERVAL_CHECK slices so an aborted test ends them early. The relay commands record the last
 * requested relay states in shared static fields of cBasicTestsequenceParameters.
 */
using SupportLibrary.MessageBox;
using SupportLibrary.Numbers;
using SupportLibrary.Time;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GeneralInterfaces;
using InterfacesDSS;
using InterfacesEd1;
using InterfacesEd2;
using InterfacesGears;
using InterfacesKNX;
using ProbitBench.CommunicationHandler.ApplicationSession;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.Probit.Defines;
using SupportLibrary.Safe;


namespace ProbitBench.SequenceWrapper
{
  internal partial class cSequenceWrapper :
    iMessageControl,
    iSequencesControl_General,
    iSequencesControl_General2,
    iSequencesControlEd1,
    iSequencesControlEd2,
    iSequencesControlGears,
    iSequencesControlKNX,
    iSequencesControlDSS
  {

    #region General

    #region "Get" commands

    /// <summary>
    /// Formats a millisecond count for protocol text. When format is null, it is picked by size:
    /// 60000 ms and up as minutes, INTERVAL_CHECK and up as seconds, anything smaller as plain ms.
    /// Any format other than 1 or 2 falls back to ms.
    /// </summary>
    public string GetTime(int time, int? format)
    {
      string result = "";

      if (!format.HasValue)
      {
        if (time >= 60000)
        {
          format = 2;
        }
        else if (time >= INTERVAL_CHECK)
        {
          format = 1;
        }
        else
        {
          format = 0;
        }
      }

      switch (format)
      {
        case 1:
          // Seconds are rounded with cNumbers.Round to 4 places, e.g. 1500 gives "1.5 s".
          result = cNumbers.Round(Convert.ToDouble(time) / 1000.0, 4) + " s";
          break;

        case 2:
          // For example, 90000 ms gives quotient 1.5 and the text "1.5 minutes"; only a quotient
          // of exactly 1 gets the singular unit.
          double quotient = cNumbers.Round(Convert.ToDouble(time) / 60000.0, 4);
          string minutes = "";
          if (quotient == 1)
          {
            minutes = " minute";
          }
          else
          {
            minutes = " minutes";
          }
          result = quotient + minutes;
          break;

        default:  // = 0:
          result = time + " ms";
          break;
      }

      return result;
    }


    /// <summary>
    /// Delegates the DALI value text to cDALIConstants; the answer helpers below build on it.
    /// </summary>
    public string GetValue(byte value)
    {
      return cDALIConstants.GetValueAndValueBinary(value);
    }

    public string GetValueBinary(byte value, byte mask)
    {
      return cDALIConstants.GetValueBinary(value, mask);
    }

    #endregion "Get" commands


    #region Answers

    public string GetAnswerString(byte value)
    {
      return "answer = " + GetValue(value);
    }

    /// <summary>
    /// Joins every accepted byte with " or ", so two values give "answer = &lt;first&gt; or
    /// &lt;second&gt;". A null or empty array is reported the same way as GetAnswerAnyReply.
    /// </summary>
    public string GetAnswerString(byte[] value)
    {
      if (value == null)
      {
        return GetAnswerAnyReply();
      }
      else if (value.Length == 0)
      {
        return GetAnswerAnyReply();
      }

      string answer = "answer = " + GetValue(value[0]);
      for (int i = 1; i < value.Length; i++)
      {
        answer += " or " + GetValue(value[i]);
      }
      return answer;
    }

    public string GetAnswerString(string value)
    {
      return "answer = " + value;
    }


    public string GetAnswerFramingError()
    {
      return GetAnswerString("framing error");
    }

    public string GetAnswerTimeout()
    {
      return GetAnswerString("timeout");
    }

    /// <summary>
    /// Unlike the other answer helpers, this text has no "answer = " prefix.
    /// </summary>
    public string GetAnswerError()
    {
      return "interface error";
    }

    public string GetAnswerBusy()
    {
      return GetAnswerString("busy/error");
    }

    public string GetAnswerAnyReply()
    {
      return GetAnswerString("any reply");
    }

    public string GetAnswerNoErrors()
    {
      return GetAnswerString("no errors");
    }

    public string GetAnswerYes()
    {
      return GetAnswerString("YES");
    }

    public string GetAnswerNo()
    {
      return GetAnswerString("NO");
    }

    #endregion Answers


    #region "Wait" commands
    /// <summary>
    /// Walks a staged wait table of {span, step} entries. wait_counter is matched against the spans
    /// in order, and each span it passes is subtracted; the first span that still holds it decides
    /// how long to wait. Example: entries {10, 100} and {5, 1000} with wait_counter 12: 12 is not
    /// below 10, so the counter becomes 2; 2 &lt; 5, so it waits 1000 ms and returns true. With
    /// wait_counter 20 it passes the last entry and returns false without waiting.
    /// </summary>
    public bool Wait(List<int[]> time_list, string time_name, int wait_counter, bool create_message)
    {
      if ((time_list != null) && (time_list.Count > 0))
      {
        for (int i = 0; i < time_list.Count; i++)
        {
          // Each entry needs at least two elements: index 0 is the span and index 1 is the wait in
          // ms.
          int time = time_list[i][0];
          int step = time_list[i][1];

          if (wait_counter < time)
          {
            if (create_message)
            {
              Wait(step, time_name);
            }
            else
            {
              // Silent path: sleeps without logging a step.
              Wait(step, create_message);
            }
            return true;
          }
          else
          {
            // Past the final span there is nothing left to wait for, so false tells the caller the
            // table is exhausted.
            if (i + 1 == time_list.Count)
            {
              return false;
            }
            else
            {
              wait_counter -= time;
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Core logged wait. The step text is written before sleeping. The result is always logged as
    /// passed, whether the wait ran fully, was cut short by an abort, or was skipped because no
    /// test is active.
    /// </summary>
    public void Wait(int time_in_ms, string time_name, int? output_format, int offset_in_ms)
    {
      AddLongWaitTimeInfo(time_in_ms, ref time_name);
      MessageEventStep("wait " + GetTime(time_in_ms, output_format) + time_name);
      // Without a current test there is no abort flag to poll, so no sleep happens at all.
      if (cBasicTestsequenceParameters.m_current_test != null)
      {
        // offset_in_ms changes the actual sleep while the logged text still shows the nominal
        // time_in_ms. Clipping with bounds int.MaxValue and 0 keeps the total from going below
        // zero.
        time_in_ms = time_in_ms + offset_in_ms;
        cNumbers.Clip(ref time_in_ms, int.MaxValue, 0);
        // The remainder is slept first, which leaves a whole number of INTERVAL_CHECK slices. The
        // abort flag is then checked between slices, so an abort ends the wait within about one
        // slice.
        Thread.Sleep(time_in_ms % INTERVAL_CHECK);
        int steps = time_in_ms / INTERVAL_CHECK;
        for (int i = 0; i < steps; i++)
        {
          // test_aborted is read on every pass, so a change made while this thread sleeps stops
          // the wait at the next slice.
          if (cBasicTestsequenceParameters.m_current_test.test_aborted)
          {
            break; //--> exit loop
          }
          else
          {
            Thread.Sleep(INTERVAL_CHECK);
          }
        }
      }
      MessageEventStepResult(true);
    }

    public void Wait(int time_in_ms, string time_name)
    {
      Wait(time_in_ms, time_name, null, 0);
    }

    public void Wait(int time_in_ms)
    {
      Wait(time_in_ms, "", null, 0);
    }

    public void Wait(int time_in_ms, int offset_in_ms)
    {
      Wait(time_in_ms, "", null, offset_in_ms);
    }

    public void Wait(int time_in_ms, int? output_format)
    {
      Wait(time_in_ms, "", output_format, 0);
    }

    public void Wait(int time_in_ms, int? output_format, int offset_in_ms)
    {
      Wait(time_in_ms, "", output_format, offset_in_ms);
    }

    /// <summary>
    /// With create_message false, it sleeps without any step text.
    /// </summary>
    public void Wait(int time_in_ms, bool create_message)
    {
      Wait(time_in_ms, create_message, "");
    }

    /// <summary>
    /// For waits of a minute or more, appends the start and expected end clock times. For example,
    /// now 10:00:00 with 90000 ms appends " (10:00:00 - 10:01:30)".
    /// </summary>
    private void AddLongWaitTimeInfo(int time_in_ms, ref string time_name)
    {
      if (time_in_ms >= 60000)
      {
        DateTime now = DateTime.Now;
        DateTime target = now.AddMilliseconds(time_in_ms);
        time_name += " (" + cTime.GetClockTimeString(now, "HH:mm:ss") + " - " + cTime.GetClockTimeString(target, "HH:mm:ss") + ")";
      }
    }

    /// <summary>
    /// Same as the int overload, for the unrounded times that the dummy waits log.
    /// </summary>
    private void AddLongWaitTimeInfo(double time_in_ms, ref string time_name)
    {
      if (time_in_ms >= 60000)
      {
        DateTime now = DateTime.Now;
        DateTime target = now.AddMilliseconds(time_in_ms);
        time_name += " (" + cTime.GetClockTimeString(now, "HH:mm:ss") + " - " + cTime.GetClockTimeString(target, "HH:mm:ss") + ")";
      }
    }

    /// <summary>
    /// With create_message, the logged wait is used. Otherwise the same abort-aware slicing runs
    /// with no step text, no offset and no clipping.
    /// </summary>
    private void Wait(int time_in_ms, bool create_message, string time_name)
    {
      if (create_message)
      {
        Wait(time_in_ms, time_name);
      }
      else
      {
        if (cBasicTestsequenceParameters.m_current_test != null)
        {
          Thread.Sleep(time_in_ms % INTERVAL_CHECK);
          int steps = time_in_ms / INTERVAL_CHECK;
          for (int i = 0; i < steps; i++)
          {
            if (cBasicTestsequenceParameters.m_current_test.test_aborted)
            {
              break; //--> exit loop
            }
            else
            {
              Thread.Sleep(INTERVAL_CHECK);
            }
          }
        }
      }
    }
    #endregion "Wait" commands


    #region "User interface" commands

    /// <summary>
    /// Asks a Yes/No question and scores the answer against the expected one. The step passes when
    /// the answer equals the expectation (No if no_expected, otherwise Yes), and the return value
    /// is that same match. Example: with no_expected true, clicking Yes is evaluated as failed with
    /// expected "NO" and returns false. Suppression only hides the protocol entries; the dialog is
    /// always shown.
    /// </summary>
    public bool UserQuestion(string question, string test_name, string yes_comment, string no_comment, bool no_expected)
    {
      if (!m_suppress_messages_low_priority)
      {
        MessageEventStep(question);
      }

      // Blocks until the user answers the dialog.
      bool re = (cMessageBox.Show(question, test_name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);

      if (re)
      {
        if (!m_suppress_messages_low_priority)
        {
          if (no_expected)
          {
            MessageEventStepEvaluate(false, GetAnswerYes(), yes_comment, GetAnswerNo());
          }
          else
          {
            MessageEventStepEvaluate(true, GetAnswerYes(), yes_comment, GetAnswerYes());
          }
        }
        // Yes counts as a match only when No was not expected.
        return !no_expected;
      }
      else
      {
        if (!m_suppress_messages_low_priority)
        {
          if (no_expected)
          {
            MessageEventStepEvaluate(true, GetAnswerNo(), no_comment, GetAnswerNo());
          }
          else
          {
            MessageEventStepEvaluate(false, GetAnswerNo(), no_comment, GetAnswerYes());
          }
        }
        return no_expected;
      }
    }


    /// <summary>
    /// Shows an instruction and waits for OK. There is no failure path, so it always returns true.
    /// </summary>
    public bool UserAction(string action, string test_name)
    {
      if (!m_suppress_messages_low_priority)
      {
        MessageEventStep(action);
      }

      cMessageBox.Show(action, test_name, MessageBoxButtons.OK, MessageBoxIcon.Information);

      if (!m_suppress_messages_low_priority)
      {
        MessageEventStepResult(true);
      }

      return true;
    }


    /// <summary>
    /// Rounds to whole ms half away from zero (2.5 -&gt; 3); Convert.ToInt32 throws for values
    /// outside the int range. A real wait logs unless hide is set. A dummy wait only logs the step
    /// and never sleeps, and with hide it does nothing at all.
    /// </summary>
    public void Wait(double time_in_ms, bool dummy, bool hide)
    {
      int time_in_ms_int = Convert.ToInt32(Math.Round(time_in_ms, 0, MidpointRounding.AwayFromZero));
      if (!dummy)
      {
        Wait(time_in_ms_int, !hide, "");
      }
      else
      {
        if (!hide)
        {
          // The dummy path logs the unrounded double value.
          WaitDummy(time_in_ms, "", null);
        }
      }
    }


    /// <summary>
    /// Same as Wait(double, bool, bool), but logs the step as "wait at least".
    /// </summary>
    public void WaitMin(double time_in_ms, bool dummy, bool hide)
    {
      int time_in_ms_int = Convert.ToInt32(Math.Round(time_in_ms, 0, MidpointRounding.AwayFromZero));
      if (!dummy)
      {
        WaitMin(time_in_ms_int, !hide, "");
      }
      else
      {
        if (!hide)
        {
          WaitMinDummy(time_in_ms, "", null);
        }
      }
    }


    /// <summary>
    /// Variant of Wait(double, bool, bool) that adds time_name to the logged step.
    /// </summary>
    public void Wait(double time_in_ms, bool dummy, bool hide, string time_name)
    {
      int time_in_ms_int = Convert.ToInt32(Math.Round(time_in_ms, 0, MidpointRounding.AwayFromZero));
      if (!dummy)
      {
        Wait(time_in_ms_int, !hide, time_name);
      }
      else
      {
        if (!hide)
        {
          WaitDummy(time_in_ms, time_name, null);
        }
      }
    }


    public void WaitMin(double time_in_ms, bool dummy, bool hide, string time_name)
    {
      int time_in_ms_int = Convert.ToInt32(Math.Round(time_in_ms, 0, MidpointRounding.AwayFromZero));
      if (!dummy)
      {
        WaitMin(time_in_ms_int, !hide, time_name);
      }
      else
      {
        if (!hide)
        {
          WaitMinDummy(time_in_ms, time_name, null);
        }
      }
    }


    /// <summary>
    /// Logs a wait step and at once marks it passed without sleeping, so the protocol shows the
    /// timing without spending it.
    /// </summary>
    private void WaitDummy(double time_in_ms, string time_name, int? output_format)
    {
      AddLongWaitTimeInfo(time_in_ms, ref time_name);
      MessageEventStep("wait " + GetTime(time_in_ms, output_format) + time_name);
      MessageEventStepResult(true);
    }


    /// <summary>
    /// Identical to the core Wait apart from the "wait at least" wording; the sleep is the same
    /// abort-aware slicing with offset and clipping.
    /// </summary>
    private void WaitMin(int time_in_ms, string time_name, int? output_format, int offset_in_ms)
    {
      AddLongWaitTimeInfo(time_in_ms, ref time_name);
      MessageEventStep("wait at least " + GetTime(time_in_ms, output_format) + time_name);
      if (cBasicTestsequenceParameters.m_current_test != null)
      {
        time_in_ms = time_in_ms + offset_in_ms;
        cNumbers.Clip(ref time_in_ms, int.MaxValue, 0);
        Thread.Sleep(time_in_ms % INTERVAL_CHECK);
        int steps = time_in_ms / INTERVAL_CHECK;
        for (int i = 0; i < steps; i++)
        {
          if (cBasicTestsequenceParameters.m_current_test.test_aborted)
          {
            break; //--> exit loop
          }
          else
          {
            Thread.Sleep(INTERVAL_CHECK);
          }
        }
      }
      MessageEventStepResult(true);
    }


    private void WaitMin(int time_in_ms, string time_name)
    {
      WaitMin(time_in_ms, time_name, null, 0);
    }


    /// <summary>
    /// With create_message false, it sleeps silently in INTERVAL_CHECK slices, without offset or
    /// clipping.
    /// </summary>
    private void WaitMin(int time_in_ms, bool create_message, string time_name)
    {
      if (create_message)
      {
        WaitMin(time_in_ms, time_name);
      }
      else
      {
        if (cBasicTestsequenceParameters.m_current_test != null)
        {
          Thread.Sleep(time_in_ms % INTERVAL_CHECK);
          int steps = time_in_ms / INTERVAL_CHECK;
          for (int i = 0; i < steps; i++)
          {
            if (cBasicTestsequenceParameters.m_current_test.test_aborted)
            {
              break; //--> exit loop
            }
            else
            {
              Thread.Sleep(INTERVAL_CHECK);
            }
          }
        }
      }
    }


    private void WaitMinDummy(double time_in_ms, string time_name, int? output_format)
    {
      AddLongWaitTimeInfo(time_in_ms, ref time_name);
      MessageEventStep("wait at least " + GetTime(time_in_ms, output_format) + time_name);
      MessageEventStepResult(true);
    }


    /// <summary>
    /// The step is logged only after the dialog closes, and the dialog is shown even when
    /// low-priority messages are suppressed.
    /// </summary>
    public void UserInput_OK(string question)
    {
      cMessageBox.Show(question, m_current_test_name, MessageBoxButtons.OK, MessageBoxIcon.Question);
      UserInput_OKOutput(question);
    }


    /// <summary>
    /// Shows a Yes/No box and logs the answer with that answer's validity flag, so the caller
    /// decides for each answer whether it counts as passed. The return value is true for Yes.
    /// </summary>
    public bool UserInput_YesNo(string question, string yes_comment, bool yes_valid, string no_comment, bool no_valid, string expect_comment)
    {
      DialogResult result = cMessageBox.Show(question, m_current_test_name, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
      bool r = (result == DialogResult.Yes);
      UserInput_YesNoOutput(question, r, false, yes_comment, yes_valid, no_comment, no_valid, expect_comment);
      return r;
    }


    /// <summary>
    /// Both answers count as valid, so the logged step always passes.
    /// </summary>
    public bool UserInput_YesNo(string question)
    {
      return UserInput_YesNo(question, "", true, "", true, "");
    }


    /// <summary>
    /// Integers go through the generic prompt loop with an empty unit.
    /// </summary>
    public int UserInput_Number(string question)
    {
      return UserInput_Value<int>("", question);
    }


    public string UserInput_Text(string question)
    {
      return UserInput_Value<string>("", question);
    }

    /// <summary>
    /// The Auto counterparts log exactly what the interactive versions log, but take the answer
    /// from the caller instead of a dialog.
    /// </summary>
    public void AutoUserInput_OK(string question)
    {
      UserInput_OKOutput(question);
    }


    public bool AutoUserInput_YesNo(string question, string yes_comment, bool yes_valid, string no_comment, bool no_valid, string expect_comment, bool input_value)
    {
      bool r = input_value;
      UserInput_YesNoOutput(question, r, false, yes_comment, yes_valid, no_comment, no_valid, expect_comment);
      return r;
    }


    public bool AutoUserInput_YesNo(string question, bool input_value)
    {
      return AutoUserInput_YesNo(question, "", true, "", true, "", input_value);
    }


    public int AutoUserInput_Number(string question, int input_value)
    {
      return AutoUserInput_Value<int>("", question, input_value);
    }


    public string AutoUserInput_Text(string question, string input_value)
    {
      return AutoUserInput_Value<string>("", question, input_value);
    }

    private void UserInput_OKOutput(string question)
    {
      if (!m_suppress_messages_low_priority)
      {
        MessageEventStep(question);
        MessageEventStepResult(true);
      }
    }


    /// <summary>
    /// question_only true logs just the question. Otherwise the chosen answer is evaluated with its
    /// validity flag, and expect_comment is given as the expected text.
    /// </summary>
    private void UserInput_YesNoOutput(string question, bool question_result, bool question_only, string yes_comment, bool yes_valid, string no_comment, bool no_valid, string expect_comment)
    {
      if (!m_suppress_messages_low_priority)
      {
        MessageEventStep(question);
        if (!question_only)
        {
          if (question_result)
          {
            MessageEventStepEvaluate(yes_valid, "Yes", yes_comment, expect_comment);
          }
          else
          {
            MessageEventStepEvaluate(no_valid, "No", no_comment, expect_comment);
          }
        }
      }
    }


    /// <summary>
    /// Prompts repeatedly until the text converts to T. The loop ends only once a conversion
    /// succeeds, and the logged step then shows the converted value with unit appended.
    /// </summary>
    private T UserInput_Value<T>(string unit, string question)
    {
      string input = "";
      string extra_question = "";
      T re;
      re = default(T);

      bool finished = false;
      while (!finished)
      {
        // input is passed by ref and carried into the next attempt.
        cMessageBox.ShowInput(question + unit + extra_question, m_current_test_name, ref input);
        // Set after the first prompt so every retry shows a hint; the separator checks below may
        // replace it with a more specific one.
        extra_question = " (invalid input => please check entered text)";

        if (typeof(T) == typeof(string))
        {
          finished = cSafe.CastTo(input, ref re, true);
        }
        else if (typeof(T) == typeof(double) || typeof(T) == typeof(float))
        {
          // For floating types, the decimal separator of the current culture decides which
          // character is refused: with "." any comma is rejected, and with "," any dot is
          // rejected. Other cultures convert without this check.
          string commaOrDot = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
          if (commaOrDot == ".")
          {
            if (!input.Contains(","))
            {
              finished = cSafe.ConvertTo(input, ref re);
            }
            else
            {
              extra_question = " (invalid input => please remove any comma and use a dot as decimal separator)";
            }
          }
          else if (commaOrDot == ",")
          {
            if (!input.Contains("."))
            {
              finished = cSafe.ConvertTo(input, ref re);
            }
            else
            {
              extra_question = " (invalid input => please remove any dot and use a comma as decimal separator)";
            }
          }
          else
          {
            finished = cSafe.ConvertTo(input, ref re);
          }
        }
        else
        {
          finished = cSafe.ConvertTo(input, ref re);
        }

      }

      if (finished == true)
      {
        UserInput_ValueOutput(question, re, false, "", true, "", unit);
      }
      else
      {
        re = default(T);
        UserInput_ValueOutput(question, "n.a.", false, "invalid input", false, "", unit);
      }

      return re;

    }
    /// <summary>
    /// Logs input_value as the answer without showing a dialog and returns it unchanged.
    /// </summary>
    private T AutoUserInput_Value<T>(string unit, string question, T input_value)
    {
      T re = input_value;
      UserInput_ValueOutput(question, re, false, "", true, "", unit);

      return re;

    }


    /// <summary>
    /// Logs the question and, unless question_only is set, evaluates question_result.ToString()
    /// with unit appended.
    /// </summary>
    private void UserInput_ValueOutput<T>(string question, T question_result, bool question_only, string result_comment, bool result_valid, string expect_comment, string unit)
    {
      if (!m_suppress_messages_low_priority)
      {
        MessageEventStep(question);
        if (!question_only)
        {
          MessageEventStepEvaluate(result_valid, question_result.ToString() + unit, result_comment, expect_comment);
        }
      }
    }

    #endregion "User interface" commands


    #region "Control" commands

    /// <summary>
    /// Stores the extra per-task time in m_additional_task_time_in_ms. Null and negative values
    /// both become 0, e.g. -5 -&gt; 0 and 250 -&gt; 250. It always returns true.
    /// </summary>
    public bool SetAdditionalTaskTime(int? additional_task_time_in_ms)
    {
      if (!additional_task_time_in_ms.HasValue)
      {
        m_additional_task_time_in_ms = 0;
      }
      else
      {
        if (additional_task_time_in_ms < 0)
        {
          additional_task_time_in_ms = 0;
        }
        m_additional_task_time_in_ms = (int)additional_task_time_in_ms;
      }

      return true;
    }

    public bool IsDeveloperMode()
    {
      return (m_current_test_system_parameters.DeveloperMode == eFixedBool.YES);
    }

    /// <summary>
    /// Pauses the sequence with an OK dialog only when the system parameters enable a break for
    /// this reason (BreakOnError or BreakOnTestStart). break_information, when given, is appended
    /// after a blank line. Other reasons do nothing, and the method always returns true.
    /// </summary>
    public bool UserBreak(eBreakReason break_reason, string break_information = null)
    {
      switch (break_reason)
      {
        case eBreakReason.ERROR:
          if (m_current_test_system_parameters.BreakOnError == eFixedBool.YES)
          {
            string information = "An error has occured. Please check the test sequence protocol for latest error.";
            if (break_information != null)
            {
              information = information + "\r\n\r\n" + break_information;
            }
            cMessageBox.Show(information, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          break;

        case eBreakReason.TEST_START:
          if (m_current_test_system_parameters.BreakOnTestStart == eFixedBool.YES)
          {
            string information = "Test will start after pressing OK. Please check DUT and DUT wiring if needed before you proceed.";
            if (break_information != null)
            {
              information = information + "\r\n\r\n" + break_information;
            }
            cMessageBox.Show(information, "Test start", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
          break;

        default:
          break;
      }
      return true;
    }
    #endregion "Control" commands

    #endregion General

    #region Ed1

    /// <summary>
    /// Public entry for the all-outputs relay; passing null selects the default manual prompt.
    /// </summary>
    public bool ConnectAllLamps(eQool connect, string test_name)
    {
      return ConnectAllOutputs(connect, test_name, null);
    }  

    /// <summary>
    /// Sets the relay that connects all lamp outputs. NONE changes nothing and succeeds, and
    /// USE_DEFAULT is replaced by the sequence default first. A manual relay is handled by asking
    /// the operator and always succeeds. An automatic relay is switched through Primary_PBInterface
    /// and succeeds only if the device session finishes OK.
    /// </summary>
    private bool ConnectAllOutputs(eQool connect, string test_name = null, string manual_mode_user_action = null)
    {
      if (connect == eQool.NONE)
      {
        return true;
      }
      else
      {
        if (connect == eQool.USE_DEFAULT)
        {
          connect = cBoolHandler.ToQool(cBasicTestsequenceParameters.m_default_all_outputs_connected);
        }
        // Once NONE and USE_DEFAULT are handled, connect must map to a definite bool; .Value
        // throws if FromQool returns null.
        bool r = cBoolHandler.FromQool(connect).Value;
        

        if (!m_current_test_system_parameters.AllOutputsConnectRelay.IsAutomatic)
        {
          // The shared state is set before the operator confirms, so later steps see the requested
          // state.
          cBasicTestsequenceParameters.m_current_all_outputs_connected = r;
          if (cBasicTestsequenceParameters.m_current_all_outputs_connected)
          {
            // A null or empty prompt gets a default wording that matches the requested state.
            if ((manual_mode_user_action == null) || (manual_mode_user_action == ""))
            {
              manual_mode_user_action = "Connect all light outputs / lamps (remove full lamp failure)";
            }
          }
          else
          {
            if ((manual_mode_user_action == null) || (manual_mode_user_action == ""))
            {
              manual_mode_user_action = "Disconnect all light outputs / lamps (apply full lamp failure)";
            }
          }

          if (!m_suppress_messages_low_priority)
          {
            MessageEventStep(manual_mode_user_action);
          }

          cMessageBox.Show(manual_mode_user_action, test_name, MessageBoxButtons.OK, MessageBoxIcon.Information);

          if (!m_suppress_messages_low_priority)
          {
            // Logs the relay description as the comment, with "-" as both the answer and the
            // expected text.
            MessageEventStepEvaluate(true, "-", m_current_test_system_parameters.AllOutputsConnectRelay.ToString(), "-");
          }
          // The same triple is stored as the last action's extended result, in the same order as
          // the evaluation arguments.
          SetLastDoActionExtendedResult(new string[] { "-", m_current_test_system_parameters.AllOutputsConnectRelay.ToString(), "-" });
          return true;
        }
        else
        {
          if (!m_suppress_messages_low_priority)
          {
            if (r)
            {
              MessageEventStep("Connect all light outputs / lamps (remove full lamp failure)");
            }
            else
            {
              MessageEventStep("Disconnect all light outputs / lamps (apply full lamp failure)");
            }
          }
          // Stays false when Primary_PBInterface is null, so the step fails and the shared state
          // is left unchanged.
          bool re = false;
          if (Primary_PBInterface != null)
          {
            // Recorded before sending, so it holds the requested state even if the session later
            // fails.
            cBasicTestsequenceParameters.m_current_all_outputs_connected = r;
            // Translates the relay configuration and requested state into device data. An empty
            // list means nothing needs switching, which counts as success.
            List<cDeviceData> command_data_list = CreateMappingList(m_current_test_system_parameters.AllOutputsConnectRelay, cBasicTestsequenceParameters.m_current_all_outputs_connected, false);
            if (command_data_list.Count > 0)
            {
              ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult session_result = null;
              // The call fills session_result; the result is only waited on and read when the send
              // itself was accepted.
              re = Primary_PBInterface.SetDeviceDataValue(m_app_id, command_data_list, ref session_result);
              if (re)
              {
                // Blocks until the session completes; the step then passes only on FINISHED_OK.
                session_result.WaitOne();
              }
              if (re)
              {
                re = (session_result.GetResult() == eSessionResult.FINISHED_OK);
              }
            }
            else
            {
              re = true;
            }
          }
          if (!m_suppress_messages_low_priority)
          {
            MessageEventStepEvaluate(re, "-", m_current_test_system_parameters.AllOutputsConnectRelay.ToString(), "-");
          }
          SetLastDoActionExtendedResult(new string[] { "-", m_current_test_system_parameters.AllOutputsConnectRelay.ToString(), "-" });
          return re;
        }
      }
    }


    /// <summary>
    /// Same flow as ConnectAllOutputs, for the relay that connects only part of the outputs, with
    /// its own default and shared state fields.
    /// </summary>
    private bool ConnectSomeOutputs(eQool connect, string test_name = null, string manual_mode_user_action = null)
    {
      if (connect == eQool.NONE)
      {
        return true;
      }
      else
      {
        if (connect == eQool.USE_DEFAULT)
        {
          connect = cBoolHandler.ToQool(cBasicTestsequenceParameters.m_default_some_outputs_connected);
        }
        bool r = cBoolHandler.FromQool(connect).Value;

        if (!m_current_test_system_parameters.SomeOutputsConnectRelay.IsAutomatic)
        {
          cBasicTestsequenceParameters.m_current_some_outputs_connected = r;
          if (cBasicTestsequenceParameters.m_current_some_outputs_connected)
          {
            if ((manual_mode_user_action == null) || (manual_mode_user_action == ""))
            {
              manual_mode_user_action = "Connect some light outputs / lamps only (remove partial lamp failure)";
            }
          }
          else
          {
            if ((manual_mode_user_action == null) || (manual_mode_user_action == ""))
            {
              manual_mode_user_action = "Disconnect some light outputs / lamps only (apply partial lamp failure)";
            }
          }

          if (!m_suppress_messages_low_priority)
          {
            MessageEventStep(manual_mode_user_action);
          }

          cMessageBox.Show(manual_mode_user_action, test_name, MessageBoxButtons.OK, MessageBoxIcon.Information);

          if (!m_suppress_messages_low_priority)
          {
            MessageEventStepEvaluate(true, "-", m_current_test_system_parameters.SomeOutputsConnectRelay.ToString(), "-");
          }
          SetLastDoActionExtendedResult(new string[] { "-", m_current_test_system_parameters.SomeOutputsConnectRelay.ToString(), "-" });
          return true;
        }
        else
        {
          if (!m_suppress_messages_low_priority)
          {
            if (r)
            {
              MessageEventStep("Connect some light outputs / lamps only (remove partial lamp failure)");
            }
            else
            {
              MessageEventStep("Disconnect some light outputs / lamps only (apply partial lamp failure)");
            }
          }
          bool re = false;
          if (Primary_PBInterface != null)
          {
            cBasicTestsequenceParameters.m_current_some_outputs_connected = r;
            List<cDeviceData> command_data_list = CreateMappingList(m_current_test_system_parameters.SomeOutputsConnectRelay, cBasicTestsequenceParameters.m_current_some_outputs_connected, false);
            if (command_data_list.Count > 0)
            {
              ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult session_result = null;
              re = Primary_PBInterface.SetDeviceDataValue(m_app_id, command_data_list, ref session_result);
              if (re)
              {
                session_result.WaitOne();
              }
              if (re)
              {
                re = (session_result.GetResult() == eSessionResult.FINISHED_OK);
              }
            }
            else
            {
              re = true;
            }
          }
          if (!m_suppress_messages_low_priority)
          {
            MessageEventStepEvaluate(re, "-", m_current_test_system_parameters.SomeOutputsConnectRelay.ToString(), "-");
          }
          SetLastDoActionExtendedResult(new string[] { "-", m_current_test_system_parameters.SomeOutputsConnectRelay.ToString(), "-" });
          return re;
        }
      }
    }


    /// <summary>
    /// Public entry for the short-circuit relay, using the default manual prompt.
    /// </summary>
    public bool ShortCircuitAllLamps(eQool short_circuit, string test_name)
    {
      return ShortCircuitAllOutputs(short_circuit, test_name, null);
    }

    /// <summary>
    /// Same flow as ConnectAllOutputs, for the relay that short-circuits all outputs: true applies
    /// the short circuit and false removes it.
    /// </summary>
    private bool ShortCircuitAllOutputs(eQool short_circuit, string test_name = null, string manual_mode_user_action = null)
    {
      if (short_circuit == eQool.NONE)
      {
        return true;
      }
      else
      {
        if (short_circuit == eQool.USE_DEFAULT)
        {
          short_circuit = cBoolHandler.ToQool(cBasicTestsequenceParameters.m_default_all_outputs_short_circuit);
        }

        bool r = cBoolHandler.FromQool(short_circuit).Value;

        if (!m_current_test_system_parameters.AllOutputsShortCircuitRelay.IsAutomatic)
        {
          cBasicTestsequenceParameters.m_current_all_outputs_short_circuit = r;
          if (cBasicTestsequenceParameters.m_current_all_outputs_short_circuit)
          {
            if ((manual_mode_user_action == null) || (manual_mode_user_action == ""))
            {
              manual_mode_user_action = "Apply short circuit to all light outputs / lamps";
            }
          }
          else
          {
            if ((manual_mode_user_action == null) || (manual_mode_user_action == ""))
            {
              manual_mode_user_action = "Remove short circuit from all light outputs / lamps";
            }
          }

          if (!m_suppress_messages_low_priority)
          {
            MessageEventStep(manual_mode_user_action);
          }

          cMessageBox.Show(manual_mode_user_action, test_name, MessageBoxButtons.OK, MessageBoxIcon.Information);

          if (!m_suppress_messages_low_priority)
          {
            MessageEventStepEvaluate(true, "-", m_current_test_system_parameters.AllOutputsShortCircuitRelay.ToString(), "-");
          }
          SetLastDoActionExtendedResult(new string[] { "-", m_current_test_system_parameters.AllOutputsShortCircuitRelay.ToString(), "-" });
          return true;
        }
        else
        {
          if (!m_suppress_messages_low_priority)
          {
            if (r)
            {
              MessageEventStep("Apply short circuit to all lights output / lamps");
            }
            else
            {
              MessageEventStep("Remove short circuit from all light outputs / lamps");
            }
          }
          bool re = false;
          if (Primary_PBInterface != null)
          {
            cBasicTestsequenceParameters.m_current_all_outputs_short_circuit = r;
            List<cDeviceData> command_data_list = CreateMappingList(m_current_test_system_parameters.AllOutputsShortCircuitRelay, cBasicTestsequenceParameters.m_current_all_outputs_short_circuit, false);
            // An empty mapping list means there is no device data to send, and it is treated as
            // success.
            if (command_data_list.Count > 0)
            {
              ProbitBench.CommunicationHandler.ApplicationSession.cSessionResult session_result = null;
              re = Primary_PBInterface.SetDeviceDataValue(m_app_id, command_data_list, ref session_result);
              if (re)
              {
                // Blocks this thread until the device session ends.
                session_result.WaitOne();
              }
              if (re)
              {
                re = (session_result.GetResult() == eSessionResult.FINISHED_OK);
              }
            }
            else
            {
              re = true;
            }
          }
          if (!m_suppress_messages_low_priority)
          {
            MessageEventStepEvaluate(re, "-", m_current_test_system_parameters.AllOutputsShortCircuitRelay.ToString(), "-");
          }
          SetLastDoActionExtendedResult(new string[] { "-", m_current_test_system_parameters.AllOutputsShortCircuitRelay.ToString(), "-" });
          return re;
        }
      }
    }

    #endregion Ed1
  }
}
