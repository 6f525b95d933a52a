/*
 * Builds and sends DALI sessions for a test sequence through mySequenceControl2, but only while
 * DALIInterfaceType is NONE; other interface types get false or TEST_SYSTEM_INTERFACE_ERROR. The
 * usual order is to fill the session buffer with the Build* methods, optionally clearing it first,
 * and then transmit it with SendBuildedSession. SendBuildedSession checks each command's result,
 * stores the outcome in the shared answer field and fills dali_result. CreateLowPulse and
 * CreateHighPhase produce raw timing word lists in the form that BuildTimingToSession accepts. The
 * SendAnswerToFrame methods set up frame-detect compares on PROBIT_LAB2 hardware, and the
 * GetExpected / Get*ResultAndExpected overloads format the result and expected report text for
 * each command set.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;


using ProbitConstants.DALI.Constants2;
using ProbitConstants.DALI.Helper2;

using ProbitConstants.Probit.Defines;

using SupportLibrary.List;
using SupportLibrary.Numbers;
using SupportLibrary.Time;

using GeneralInterfaces;

#endregion

namespace InterfacesEd2
{
  public abstract partial class aTestsequenceEd2 : aTestsequence
  {
    /// <summary>
    /// Default for interfaces this class cannot drive. It halts with an interface question and
    /// returns TEST_SYSTEM_INTERFACE_ERROR without sending anything, and it leaves every ref answer
    /// list, timestamp list and match flag exactly as the caller passed them in. A derived class
    /// can override it to add support for another interface.
    /// </summary>
    protected virtual int? SendCommandLoopUntilDoubleBreak_OtherDALIInterfaces(
      eTimeMeasurementMode measurement_mode1, eTimeMeasurementMode measurement_mode2,
      List<cCommandElementBase> preloop_command_list, 
      uint wait_before_loop_in_us, uint loop_timeout_in_us, cCommandElementBase loop_command,
      List<cBreakCondition> break_conditions1, List<cBreakCondition> break_conditions2,
      ref List<int?> loop_command_answers1, ref List<int?> loop_command_answers2,
      ref List<cTimeValue> loop_command_answer1_timestamps, ref List<cTimeValue> loop_command_answer2_timestamps,
      ref bool any_break_condition_match1, ref bool any_break_condition_match2)
    {
      UnexpectedHalt("Used DALI interface supported?", "No", "", "Yes");
      return cDALIAnswer.TEST_SYSTEM_INTERFACE_ERROR;
    }
    public bool BuildDefaultMinimumIdleToSession(int? priority, bool clear_buffer_before_build, string msg)
    {
      // This is the same gate as the other build methods: session building exists only for
      // interface type NONE (= ED2_PROBIT64, the bench's own). Other types return false without a halt.
      if (DALIInterfaceType != eDALIInterfaceType.NONE)
      {
        return false;
      }
      else
      {
        // Priority, buffer-clear flag and message are passed on unchanged, so the sequence control
        // decides what the default minimum idle is.
        return mySequenceControl2.BuildDefaultMinimumIdleToSession(priority, clear_buffer_before_build, msg);
      }
    }
    /// <summary>
    /// Adds an idle phase of idle_duration to the session buffer. Pass clear_buffer_before_build =
    /// false to append it after commands that were built earlier.
    /// </summary>
    public bool BuildIdleStateToSession(uint idle_duration, bool clear_buffer_before_build, string msg = null)
    {
      if (DALIInterfaceType != eDALIInterfaceType.NONE)
      {
        return false;
      }
      else
      {
        return mySequenceControl2.BuildIdleStateToSession(idle_duration, clear_buffer_before_build, msg);
      }
    }
    /// <summary>
    /// Adds a raw timing word list, such as one from CreateLowPulse or CreateHighPhase, to the
    /// session buffer. The list is passed by ref, so the sequence control can modify the same list
    /// object.
    /// </summary>
    public bool BuildTimingToSession(List<ushort> timing_list, bool clear_buffer_before_build, string msg)
    {
      if (DALIInterfaceType != eDALIInterfaceType.NONE)
      {
        return false;
      }
      else
      {
        return mySequenceControl2.BuildTimingToSession(ref timing_list, clear_buffer_before_build, msg);
      }
    }
    /// <summary>
    /// Wraps the single command in a one-element list. By default it clears the buffer first, so
    /// calling it twice in a row keeps only the second command unless false is passed.
    /// </summary>
    public bool BuildCommandToSession(cCommandElementBase command, bool clear_buffer_before_build = true, string msg = null, bool cmd_msg = true)
    {
      return BuildCommandListToSession(cList<cCommandElementBase>.CreateList(new cCommandElementBase[] { command }), clear_buffer_before_build, msg, cmd_msg);
    }
    /// <summary>
    /// Returns true only when the interface type is NONE and the sequence control builds at least
    /// one command. A null list, a list left empty after CleanUpList, or a failed build all halt
    /// with "Building command(s) ok?" and return false.
    /// </summary>
    public bool BuildCommandListToSession(List<cCommandElementBase> command_list, bool clear_buffer_before_build, string msg, bool cmd_msg)
    {
      if (DALIInterfaceType != eDALIInterfaceType.NONE)
      {
        return false;
      }
      else
      {
        if (command_list != null)
        {
          // The list is cleaned before it is counted, so a list that holds only entries removed by
          // CleanUpList counts as empty and ends in the halt below.
          cList<cCommandElementBase>.CleanUpList(ref command_list, null);
          if (command_list.Count > 0)
          {
            if (mySequenceControl2.BuildCommandListToSession(ref command_list, clear_buffer_before_build, msg, cmd_msg))
            {
              return true;
            }
          }
        }
        UnexpectedHalt("Building command(s) ok?", "No", "", "Yes");
      }
      return false;
    }
    /// <summary>
    /// Convenience overload: the single reference command becomes a list, and its expected transmit
    /// frames are derived by the list overload below.
    /// </summary>
    public int? SendBuildedSession(cCommandElementBase command_as_reference, cSessionControl session_control = null, string msg = null)
    {
      return SendBuildedSession(cList<cCommandElementBase>.CreateList(new cCommandElementBase[] { command_as_reference }), session_control, msg);
    }
    /// <summary>
    /// Overload for a caller that already knows the expected transmit frame. Both the command and
    /// the frame are wrapped in one-element lists, so the command and frame lists stay aligned by
    /// index.
    /// </summary>
    public int? SendBuildedSession(cCommandElementBase command_as_reference, cExpectedTransmitFrames expected_transmit_frame, cSessionControl session_control, string msg)
    {
      return SendBuildedSession(cList<cCommandElementBase>.CreateList(new cCommandElementBase[] { command_as_reference }),
        cList<cExpectedTransmitFrames>.CreateList(new cExpectedTransmitFrames[] { expected_transmit_frame }), session_control, msg);
    }
    /// <summary>
    /// Derives the expected transmit frames from the reference commands with cDALIHelper, then
    /// hands over to the full overload.
    /// </summary>
    public int? SendBuildedSession(List<cCommandElementBase> command_list_as_reference, cSessionControl session_control, string msg)
    {
      return SendBuildedSession(command_list_as_reference, cDALIHelper.GetExpectedTransmitFrames(command_list_as_reference), session_control, msg);
    }
    /// <summary>
    /// Sends whatever was built into the session buffer and then checks it against the reference
    /// commands. Every exit path writes the returned value into the answer field as well, so answer
    /// always holds the outcome of the last call, including interface and communication errors.
    /// </summary>
    public int? SendBuildedSession(List<cCommandElementBase> command_list_as_reference,
                                   List<cExpectedTransmitFrames> expected_transmit_frames,
                                   cSessionControl session_control, string msg)
    {
      // Only interface type NONE (= ED2_PROBIT64) is handled here. Other types halt and report an interface error
      // instead of sending anything.
      if (DALIInterfaceType != eDALIInterfaceType.NONE)
      {
        UnexpectedHalt("Used DALI interface supported?", "No", "", "Yes");
        answer = cDALIAnswer.TEST_SYSTEM_INTERFACE_ERROR;
        return cDALIAnswer.TEST_SYSTEM_INTERFACE_ERROR;
      }
      // This starting value is overwritten on every path below; it only shows through if the
      // branches are changed.
      int? res_val = cDALIAnswer.TEST_SYSTEM_NOTHING_EXECUTED;
      if (session_control == null)
      {
        // A missing session control is replaced with a default one, so callers may pass null for a
        // plain single send.
        session_control = new cSessionControl(0, 1, null, null, 0, 0);
      }
      // A loop count of 0 is treated as 1. Callers therefore always get at least one transmission,
      // and the caller's own session_control object is changed too.
      if (session_control.m_session_loops == 0)
      {
        session_control.m_session_loops = 1;
      }
      // dali_result is filled by ref here, and the evaluation below reads its relevant_result and
      // command_results.
      if (mySequenceControl2.SendBuildedSession(ref expected_transmit_frames, session_control, msg, ref dali_result))
      {
        if (command_list_as_reference != null)
        {
          if (command_list_as_reference.Count > 0)
          {
            bool ok = true;
            // First check: the last reference command is compared with relevant_result, the answer
            // the sequence control treats as relevant for the whole session.
            if (IsException(command_list_as_reference[command_list_as_reference.Count - 1], dali_result.relevant_result))
            {
              ok = false;
            }
            // Second check: every resolved reference command is compared with its own entry in
            // command_results. Either check alone is enough to fail the session.
            if (IsException(ResolveCommandList(command_list_as_reference), dali_result.command_results, false))
            {
              ok = false;
            }
            // Runs whether or not the checks passed, so the per-command evaluation is reported
            // even for a failing session.
            DoCommandListEvaluation(ok, command_list_as_reference, dali_result.command_results, null);
            if (ok)
            {
              res_val = mySequenceControl2.GetAnswerValue(dali_result.relevant_result, null);
            }
            else
            {
              // A failed check halts and returns UNEXPECTED_DUT_COMMUNICATION instead of the
              // decoded answer. This lets callers tell a wrong answer from a bad exchange.
              UnexpectedHalt("Unexpected communication behaviour detected?", "Yes", "", "No");
              res_val = cDALIAnswer.UNEXPECTED_DUT_COMMUNICATION;
            }
          }
          else
          {
            // With no reference commands nothing is checked, and the relevant result is decoded as
            // it is.
            res_val = mySequenceControl2.GetAnswerValue(dali_result.relevant_result, null);
          }
        }
        else
        {
          res_val = mySequenceControl2.GetAnswerValue(dali_result.relevant_result, null);
        }
      }
      else
      {
        // A failed transmission gives TEST_SYSTEM_INTERFACE_ERROR, the same code a wrong interface
        // type gives.
        UnexpectedHalt("Executing builded command(s) ok?", "No", "", "Yes");
        res_val = cDALIAnswer.TEST_SYSTEM_INTERFACE_ERROR;
      }
      answer = res_val;
      return res_val;
    }
    /// <summary>
    /// Sets up the hardware to transmit answer_frame once compare_frame has been detected
    /// compare_number_of_frames times. Null frames, a count of 0, a wrong interface type or any
    /// hardware other than PROBIT_LAB2 all return false without a halt.
    /// </summary>
    public bool SendAnswerToFrame(cCommandElementBase answer_frame, cCommandElementBase compare_frame, byte compare_number_of_frames)
    {
      if (DALIInterfaceType != eDALIInterfaceType.NONE)
      {
        return false;
      }
      if (answer_frame == null)
      {
        return false;
      }
      if (compare_frame == null)
      {
        return false;
      }
      if (compare_number_of_frames == 0)
      {
        return false;
      }
      if (HardwareType == eHardwareType.PROBIT_LAB2)
      {
        // The idle times before and after the session loops default to 2450. Each one is replaced
        // only when the answer frame's transmit info gives a non-null value for it, so values that
        // are not set keep the default.
        cSessionControl res_session_control = new cSessionControl(1, cDALIHelper.GetNumberOfTransmits(answer_frame), 2450, 2450, 0, 0);
        if (answer_frame.m_transmit_info != null)
        {
          if (answer_frame.m_transmit_info.m_min_idle_time_before_first_session_loop != null)
          {
            res_session_control.m_minimum_idle_time_before_first_session_loop = answer_frame.m_transmit_info.m_min_idle_time_before_first_session_loop;
          }
          if (answer_frame.m_transmit_info.m_min_idle_time_before_other_session_loops != null)
          {
            res_session_control.m_minimum_idle_time_before_other_session_loops = answer_frame.m_transmit_info.m_min_idle_time_before_other_session_loops;
          }
          if (answer_frame.m_transmit_info.m_min_idle_time_after_last_session_loop != null)
          {
            res_session_control.m_minimum_idle_time_after_last_session_loop = answer_frame.m_transmit_info.m_min_idle_time_after_last_session_loop;
          }
          if (answer_frame.m_transmit_info.m_min_idle_time_after_other_session_loops != null)
          {
            res_session_control.m_minimum_idle_time_after_other_session_loops = answer_frame.m_transmit_info.m_min_idle_time_after_other_session_loops;
          }
        }
        List<cCommandElementBase> send_command_list = cList<cCommandElementBase>.CreateList(new cCommandElementBase[] { answer_frame });
        // The answer frame is built into a freshly cleared buffer, and the compare-and-trigger
        // action is then armed to transmit it. The single & evaluates both calls even when
        // building fails, so the trigger is armed either way, and the result is true only when
        // both succeed.
        return mySequenceControl2.BuildCommandListToSession(ref send_command_list, true, "Prepare answer frame", false) &
               mySequenceControl2.DoAction(null, eDoActions.SETUP_FRAME_DETECT_COMPARE_AND_TRIGGER_TRANSMIT,
                                           compare_number_of_frames, compare_frame, false, res_session_control);
      }
      return false;
    }
    /// <summary>
    /// Variant that uses a specific compare slot. Here the answer frame goes straight to the
    /// DoAction call as a bit frame instead of being built into the session buffer first, so the
    /// buffer is left untouched.
    /// </summary>
    public bool SendAnswerToFrame(cCommandElementBase answer_frame, byte compare_slot, cCommandElementBase compare_frame, byte compare_number_of_frames)
    {
      if (DALIInterfaceType != eDALIInterfaceType.NONE)
      {
        return false;
      }
      if (answer_frame == null)
      {
        return false;
      }
      if (compare_frame == null)
      {
        return false;
      }
      if (compare_number_of_frames == 0)
      {
        return false;
      }
      if (HardwareType == eHardwareType.PROBIT_LAB2)
      {
        // Idle-time defaults and overrides follow the same rules as the slot-less overload above.
        cSessionControl res_session_control = new cSessionControl(1, cDALIHelper.GetNumberOfTransmits(answer_frame), 2450, 2450, 0, 0);
        if (answer_frame.m_transmit_info != null)
        {
          if (answer_frame.m_transmit_info.m_min_idle_time_before_first_session_loop != null)
          {
            res_session_control.m_minimum_idle_time_before_first_session_loop = answer_frame.m_transmit_info.m_min_idle_time_before_first_session_loop;
          }
          if (answer_frame.m_transmit_info.m_min_idle_time_before_other_session_loops != null)
          {
            res_session_control.m_minimum_idle_time_before_other_session_loops = answer_frame.m_transmit_info.m_min_idle_time_before_other_session_loops;
          }
          if (answer_frame.m_transmit_info.m_min_idle_time_after_last_session_loop != null)
          {
            res_session_control.m_minimum_idle_time_after_last_session_loop = answer_frame.m_transmit_info.m_min_idle_time_after_last_session_loop;
          }
          if (answer_frame.m_transmit_info.m_min_idle_time_after_other_session_loops != null)
          {
            res_session_control.m_minimum_idle_time_after_other_session_loops = answer_frame.m_transmit_info.m_min_idle_time_after_other_session_loops;
          }
        }
        return mySequenceControl2.DoAction(null, eDoActions.SETUP_FRAME_DETECT_COMPARE_AND_TRIGGER_BIT_FRAME,
                                           compare_slot, compare_number_of_frames, compare_frame,
                                           res_session_control, answer_frame);
      }
      return false;
    }
    public bool StopAllFrameDetectCompares()
    {
      if (DALIInterfaceType != eDALIInterfaceType.NONE)
      {
        return false;
      }
      // The && stops before DoAction on hardware other than PROBIT_LAB2, so the call returns false
      // there without touching the sequence control.
      return (HardwareType == eHardwareType.PROBIT_LAB2) && mySequenceControl2.DoAction(null, eDoActions.STOP_ALL_FRAME_DETECT_COMPARES, null);
    }
    /// <summary>
    /// Builds a timing word list for one low pulse. In each word the low 15 bits hold a rounded
    /// duration of at most 0x7FFF, and bit 15 is clear for the falling slope and low pulse words
    /// and set for the rest. The two slopes are clipped with bounds 32767 and 1 before rounding, so
    /// each fits in one word. The pulse and wait times are not clipped. Instead they are split
    /// across as many words as needed, and a value of 0 or less adds no words for that part.
    /// </summary>
    public List<ushort> CreateLowPulse(double falling_slope_duration_in_us, double rising_slope_duration_in_us,
      double low_pulse_duration_in_us, double wait_time_after_pulse_in_us)
    {
      falling_slope_duration_in_us = cNumbers.Clip(falling_slope_duration_in_us, 32767, 1);
      // MidpointRounding.AwayFromZero makes 2.5 give 3 rather than the default banker's rounding,
      // which would give 2.
      long fallt = Convert.ToInt64(Math.Round(falling_slope_duration_in_us, MidpointRounding.AwayFromZero));
      rising_slope_duration_in_us = cNumbers.Clip(rising_slope_duration_in_us, 32767, 1);
      long riset = Convert.ToInt64(Math.Round(rising_slope_duration_in_us, MidpointRounding.AwayFromZero));
      long lowpt = Convert.ToInt64(Math.Round(low_pulse_duration_in_us, MidpointRounding.AwayFromZero));
      long waitt = Convert.ToInt64(Math.Round(wait_time_after_pulse_in_us, MidpointRounding.AwayFromZero));
      List<ushort> timing_list = new List<ushort>();
      // Every list starts with this fixed word, ahead of the falling slope.
      timing_list.Add(0x8001);
      timing_list.Add((ushort)(fallt & 0x7FFF));
      // Long pulses are split into full 0x7FFF words with the remainder last. For example, 70000
      // gives 0x7FFF, 0x7FFF and then 4466, because 70000 - 32767 - 32767 = 4466.
      while (lowpt > 0x7FFF)
      {
        timing_list.Add(0x7FFF);
        lowpt -= 0x7FFF;
      }
      if (lowpt > 0)
      {
        timing_list.Add((ushort)lowpt);
      }
      // The rising slope word carries bit 15, and the wait words after it do as well.
      timing_list.Add((ushort)(0x8000 | (riset & 0x7FFF)));
      while (waitt > 0x7FFF)
      {
        // A full wait chunk is 0x7FFF with bit 15 set, which gives 0xFFFF. A wait of 1000.4 rounds
        // to 1000 and ends as the single word 0x83E8.
        timing_list.Add(0xFFFF);
        waitt -= 0x7FFF;
      }
      if (waitt > 0)
      {
        timing_list.Add((ushort)((ushort)waitt | 0x8000));
      }
      return timing_list;
    }
    /// <summary>
    /// Uses the shortest allowed slopes of 1 for both edges.
    /// </summary>
    public List<ushort> CreateLowPulse(double low_pulse_duration_in_us, double wait_time_after_pulse_in_us)
    {
      return CreateLowPulse(1, 1, low_pulse_duration_in_us, wait_time_after_pulse_in_us);
    }
    /// <summary>
    /// Builds the timing words for a high phase only: the fixed leading word, then the duration
    /// split into chunks with bit 15 set, as in the wait part of CreateLowPulse. A duration of 0 or
    /// less returns just the leading word.
    /// </summary>
    public List<ushort> CreateHighPhase(double high_phase_duration_in_us)
    {
      long waitt = Convert.ToInt64(Math.Round(high_phase_duration_in_us, MidpointRounding.AwayFromZero));
      List<ushort> timing_list = new List<ushort>();
      timing_list.Add(0x8001);
      while (waitt > 0x7FFF)
      {
        timing_list.Add(0xFFFF);
        waitt -= 0x7FFF;
      }
      if (waitt > 0)
      {
        timing_list.Add((ushort)((ushort)waitt | 0x8000));
      }
      return timing_list;
    }
    /// <summary>
    /// Hides the base class member with new. Entries 0 and 1 are null, so each index from 2 to 7
    /// lines up with the address information type and the GetStandardAddress method of the same
    /// number.
    /// </summary>
    protected new object[] GetAllStandardAddresses()
    {
      return new object[] { null, null,
        new cAddressInformation2(mySequenceControl2.GetStandardAddress2()), new cAddressInformation3(mySequenceControl2.GetStandardAddress3()),
        new cAddressInformation4(mySequenceControl2.GetStandardAddress4()), new cAddressInformation5(mySequenceControl2.GetStandardAddress5()),
        new cAddressInformation6(mySequenceControl2.GetStandardAddress6()), new cAddressInformation7(mySequenceControl2.GetStandardAddress7()) };
    }
    /// <summary>
    /// Takes the expected range text for the command from m_exception_handler2 and appends " +
    /// accept: " and the names of the accepted exceptions, with underscores turned into spaces.
    /// NONE and INDEPENDENT entries are left out. When the array is null, or gives no names, only
    /// the range text is returned.
    /// </summary>
    string GetExpected(eDALICommand2 command, eExceptionType[] accept_exceptions)
    {
      string expected_str = m_testparameters.m_exception_handler2.GetExpectedRange(command);
      string accept_str = "";
      if (accept_exceptions != null)
      {
        for (int i = 0; i < accept_exceptions.Length; i++)
        {
          if (accept_str != "")
          {
            accept_str += ", ";
          }
          if ((accept_exceptions[i] != eExceptionType.NONE) && (accept_exceptions[i] != eExceptionType.INDEPENDENT))
          {
            accept_str += accept_exceptions[i].ToString().Replace("_", " ");
          }
        }
        if (accept_str != "")
        {
          expected_str += " + accept: " + accept_str;
        }
      }
      return expected_str;
    }
    /// <summary>
    /// Adds one "answer = ..." line to result_str and the matching expected line to expected_str. A
    /// CRLF goes before each line only when the string already has text, so repeated calls build
    /// aligned multi-line reports without a leading blank line.
    /// </summary>
    void GetResultAndExpected(eDALICommand2 command, eExceptionType[] accept_exceptions, int? result, ref string result_str, ref string expected_str)
    {
      if (result_str != "")
      {
        result_str = result_str + "\r\n";
      }
      if (expected_str != "")
      {
        expected_str = expected_str + "\r\n";
      }
      result_str = result_str + "answer = " + ValueStr(result);
      expected_str = expected_str + GetExpected(command, accept_exceptions);
    }
    /// <summary>
    /// Loop variant of the report line. The wording shows whether a break condition existed and
    /// whether an answer met it. Without a match, result is reported as the last loop answer.
    /// </summary>
    void GetLoopResultAndExpected(eDALICommand2 command, eExceptionType[] accept_exceptions, int? result,
                                  ref string result_str, ref string expected_str, bool break_condition_exist,
                                  bool break_condition_match)
    {
      if (result_str != "")
      {
        result_str = result_str + "\r\n";
      }
      if (expected_str != "")
      {
        expected_str = expected_str + "\r\n";
      }
      if (break_condition_exist)
      {
        if (break_condition_match)
        {
          result_str = result_str + "break answer = " + ValueStr(result);
        }
        else
        {
          result_str = result_str + "no break answer received, last loop answer = " + ValueStr(result);
        }
      }
      else
      {
        result_str = result_str + "last loop answer = " + ValueStr(result);
      }
      expected_str = expected_str + GetExpected(command, accept_exceptions);
    }
    /// <summary>
    /// Adds the measured time in milliseconds to a break answer only when measure_ok is true and
    /// measured_time is not null. Otherwise a matched break is marked as a failed measurement, and
    /// the two no-match cases use the same wording as the loop variant.
    /// </summary>
    void GetTimeMeasureResultAndExpected(eDALICommand2 command, eExceptionType[] accept_exceptions, int? result,
                                         ref string result_str, ref string expected_str,
                                         bool break_condition_exist, bool break_condition_match,
                                         cTimeValue measured_time, bool measure_ok)
    {
      if (result_str != "")
      {
        result_str = result_str + "\r\n";
      }
      if (expected_str != "")
      {
        expected_str = expected_str + "\r\n";
      }
      if (break_condition_exist)
      {
        if (break_condition_match)
        {
          if (measure_ok && (measured_time != null))
          {
            result_str = result_str + "break answer = " + ValueStr(result) + " after " + measured_time.ToString(cTime.eDeltaFormat.MILLISECONDS) + " ms";
          }
          else
          {
            result_str = result_str + "break answer = " + ValueStr(result) + ", but time measurement failed";
          }
        }
        else
        {
          result_str = result_str + "no break answer received, last loop answer = " + ValueStr(result);
        }
      }
      else
      {
        result_str = result_str + "last loop answer = " + ValueStr(result);
      }
      expected_str = expected_str + GetExpected(command, accept_exceptions);
    }
    /// <summary>
    /// Same formatting as the eDALICommand2 version, with the expected range taken from
    /// m_exception_handler3.
    /// </summary>
    string GetExpected(eDALICommand3 command, eExceptionType[] accept_exceptions)
    {
      string expected_str = m_testparameters.m_exception_handler3.GetExpectedRange(command);
      string accept_str = "";
      if (accept_exceptions != null)
      {
        for (int i = 0; i < accept_exceptions.Length; i++)
        {
          if (accept_str != "")
          {
            accept_str += ", ";
          }
          if ((accept_exceptions[i] != eExceptionType.NONE) && (accept_exceptions[i] != eExceptionType.INDEPENDENT))
          {
            accept_str += accept_exceptions[i].ToString().Replace("_", " ");
          }
        }
        if (accept_str != "")
        {
          expected_str += " + accept: " + accept_str;
        }
      }
      return expected_str;
    }
    /// <summary>
    /// Single answer line for eDALICommand3 commands; the CRLF joining rule is the same as above.
    /// </summary>
    void GetResultAndExpected(eDALICommand3 command, eExceptionType[] accept_exceptions, int? result, ref string result_str, ref string expected_str)
    {
      if (result_str != "")
      {
        result_str = result_str + "\r\n";
      }
      if (expected_str != "")
      {
        expected_str = expected_str + "\r\n";
      }
      result_str = result_str + "answer = " + ValueStr(result);
      expected_str = expected_str + GetExpected(command, accept_exceptions);
    }
    /// <summary>
    /// Loop report line for eDALICommand3, with the same three wordings as the eDALICommand2
    /// version.
    /// </summary>
    void GetLoopResultAndExpected(eDALICommand3 command, eExceptionType[] accept_exceptions, int? result,
                                  ref string result_str, ref string expected_str, bool break_condition_exist,
                                  bool break_condition_match)
    {
      if (result_str != "")
      {
        result_str = result_str + "\r\n";
      }
      if (expected_str != "")
      {
        expected_str = expected_str + "\r\n";
      }
      if (break_condition_exist)
      {
        if (break_condition_match)
        {
          result_str = result_str + "break answer = " + ValueStr(result);
        }
        else
        {
          result_str = result_str + "no break answer received, last loop answer = " + ValueStr(result);
        }
      }
      else
      {
        result_str = result_str + "last loop answer = " + ValueStr(result);
      }
      expected_str = expected_str + GetExpected(command, accept_exceptions);
    }
    /// <summary>
    /// Time-measure report line for eDALICommand3. The time is shown only when the measurement
    /// succeeded and returned a value.
    /// </summary>
    void GetTimeMeasureResultAndExpected(eDALICommand3 command, eExceptionType[] accept_exceptions, int? result,
                                         ref string result_str, ref string expected_str,
                                         bool break_condition_exist, bool break_condition_match,
                                         cTimeValue measured_time, bool measure_ok)
    {
      if (result_str != "")
      {
        result_str = result_str + "\r\n";
      }
      if (expected_str != "")
      {
        expected_str = expected_str + "\r\n";
      }
      if (break_condition_exist)
      {
        if (break_condition_match)
        {
          if (measure_ok && (measured_time != null))
          {
            result_str = result_str + "break answer = " + ValueStr(result) + " after " + measured_time.ToString(cTime.eDeltaFormat.MILLISECONDS) + " ms";
          }
          else
          {
            result_str = result_str + "break answer = " + ValueStr(result) + ", but time measurement failed";
          }
        }
        else
        {
          result_str = result_str + "no break answer received, last loop answer = " + ValueStr(result);
        }
      }
      else
      {
        result_str = result_str + "last loop answer = " + ValueStr(result);
      }
      expected_str = expected_str + GetExpected(command, accept_exceptions);
    }
    /// <summary>
    /// Expected range text for eDALICommand4 commands, taken from m_exception_handler4, with the
    /// accepted exceptions appended as above.
    /// </summary>
    string GetExpected(eDALICommand4 command, eExceptionType[] accept_exceptions)
    {
      string expected_str = m_testparameters.m_exception_handler4.GetExpectedRange(command);
      string accept_str = "";
      if (accept_exceptions != null)
      {
        for (int i = 0; i < accept_exceptions.Length; i++)
        {
          if (accept_str != "")
          {
            accept_str += ", ";
          }
          if ((accept_exceptions[i] != eExceptionType.NONE) && (accept_exceptions[i] != eExceptionType.INDEPENDENT))
          {
            accept_str += accept_exceptions[i].ToString().Replace("_", " ");
          }
        }
        if (accept_str != "")
        {
          expected_str += " + accept: " + accept_str;
        }
      }
      return expected_str;
    }
    /// <summary>
    /// Single answer line for eDALICommand4 commands, joined with CRLF only after existing text.
    /// </summary>
    void GetResultAndExpected(eDALICommand4 command, eExceptionType[] accept_exceptions, int? result, ref string result_str, ref string expected_str)
    {
      if (result_str != "")
      {
        result_str = result_str + "\r\n";
      }
      if (expected_str != "")
      {
        expected_str = expected_str + "\r\n";
      }
      result_str = result_str + "answer = " + ValueStr(result);
      expected_str = expected_str + GetExpected(command, accept_exceptions);
    }
    /// <summary>
    /// Loop report line for eDALICommand4. The break wording depends on break_condition_exist first
    /// and on break_condition_match second.
    /// </summary>
    void GetLoopResultAndExpected(eDALICommand4 command, eExceptionType[] accept_exceptions, int? result,
                                  ref string result_str, ref string expected_str, bool break_condition_exist,
                                  bool break_condition_match)
    {
      if (result_str != "")
      {
        result_str = result_str + "\r\n";
      }
      if (expected_str != "")
      {
        expected_str = expected_str + "\r\n";
      }
      if (break_condition_exist)
      {
        if (break_condition_match)
        {
          result_str = result_str + "break answer = " + ValueStr(result);
        }
        else
        {
          result_str = result_str + "no break answer received, last loop answer = " + ValueStr(result);
        }
      }
      else
      {
        result_str = result_str + "last loop answer = " + ValueStr(result);
      }
      expected_str = expected_str + GetExpected(command, accept_exceptions);
    }
    /// <summary>
    /// Time-measure report line for eDALICommand4. A matched break without a usable time still
    /// reports the answer value.
    /// </summary>
    void GetTimeMeasureResultAndExpected(eDALICommand4 command, eExceptionType[] accept_exceptions, int? result,
                                         ref string result_str, ref string expected_str,
                                         bool break_condition_exist, bool break_condition_match,
                                         cTimeValue measured_time, bool measure_ok)
    {
      if (result_str != "")
      {
        result_str = result_str + "\r\n";
      }
      if (expected_str != "")
      {
        expected_str = expected_str + "\r\n";
      }
      if (break_condition_exist)
      {
        if (break_condition_match)
        {
          if (measure_ok && (measured_time != null))
          {
            result_str = result_str + "break answer = " + ValueStr(result) + " after " + measured_time.ToString(cTime.eDeltaFormat.MILLISECONDS) + " ms";
          }
          else
          {
            result_str = result_str + "break answer = " + ValueStr(result) + ", but time measurement failed";
          }
        }
        else
        {
          result_str = result_str + "no break answer received, last loop answer = " + ValueStr(result);
        }
      }
      else
      {
        result_str = result_str + "last loop answer = " + ValueStr(result);
      }
      expected_str = expected_str + GetExpected(command, accept_exceptions);
    }
    /// <summary>
    /// Expected range text for eDALICommand5 commands, taken from m_exception_handler5.
    /// </summary>
    string GetExpected(eDALICommand5 command, eExceptionType[] accept_exceptions)
    {
      string expected_str = m_testparameters.m_exception_handler5.GetExpectedRange(command);
      string accept_str = "";
      if (accept_exceptions != null)
      {
        for (int i = 0; i < accept_exceptions.Length; i++)
        {
          if (accept_str != "")
          {
            accept_str += ", ";
          }
          if ((accept_exceptions[i] != eExceptionType.NONE) && (accept_exceptions[i] != eExceptionType.INDEPENDENT))
          {
            accept_str += accept_exceptions[i].ToString().Replace("_", " ");
          }
        }
        if (accept_str != "")
        {
          expected_str += " + accept: " + accept_str;
        }
      }
      return expected_str;
    }
    /// <summary>
    /// Single answer line for eDALICommand5 commands, kept aligned with its expected line.
    /// </summary>
    void GetResultAndExpected(eDALICommand5 command, eExceptionType[] accept_exceptions, int? result, ref string result_str, ref string expected_str)
    {
      if (result_str != "")
      {
        result_str = result_str + "\r\n";
      }
      if (expected_str != "")
      {
        expected_str = expected_str + "\r\n";
      }
      result_str = result_str + "answer = " + ValueStr(result);
      expected_str = expected_str + GetExpected(command, accept_exceptions);
    }
    /// <summary>
    /// Loop report line for eDALICommand5, with the same wording rules as the other command sets.
    /// </summary>
    void GetLoopResultAndExpected(eDALICommand5 command, eExceptionType[] accept_exceptions, int? result,
                                  ref string result_str, ref string expected_str, bool break_condition_exist,
                                  bool break_condition_match)
    {
      if (result_str != "")
      {
        result_str = result_str + "\r\n";
      }
      if (expected_str != "")
      {
        expected_str = expected_str + "\r\n";
      }
      if (break_condition_exist)
      {
        if (break_condition_match)
        {
          result_str = result_str + "break answer = " + ValueStr(result);
        }
        else
        {
          result_str = result_str + "no break answer received, last loop answer = " + ValueStr(result);
        }
      }
      else
      {
        result_str = result_str + "last loop answer = " + ValueStr(result);
      }
      expected_str = expected_str + GetExpected(command, accept_exceptions);
    }
    /// <summary>
    /// Time-measure report line for eDALICommand5, with the time in milliseconds after a successful
    /// measurement.
    /// </summary>
    void GetTimeMeasureResultAndExpected(eDALICommand5 command, eExceptionType[] accept_exceptions, int? result,
                                         ref string result_str, ref string expected_str,
                                         bool break_condition_exist, bool break_condition_match,
                                         cTimeValue measured_time, bool measure_ok)
    {
      if (result_str != "")
      {
        result_str = result_str + "\r\n";
      }
      if (expected_str != "")
      {
        expected_str = expected_str + "\r\n";
      }
      if (break_condition_exist)
      {
        if (break_condition_match)
        {
          if (measure_ok && (measured_time != null))
          {
            result_str = result_str + "break answer = " + ValueStr(result) + " after " + measured_time.ToString(cTime.eDeltaFormat.MILLISECONDS) + " ms";
          }
          else
          {
            result_str = result_str + "break answer = " + ValueStr(result) + ", but time measurement failed";
          }
        }
        else
        {
          result_str = result_str + "no break answer received, last loop answer = " + ValueStr(result);
        }
      }
      else
      {
        result_str = result_str + "last loop answer = " + ValueStr(result);
      }
      expected_str = expected_str + GetExpected(command, accept_exceptions);
    }
    /// <summary>
    /// Expected range text for eDALICommand6 commands, taken from m_exception_handler6.
    /// </summary>
    string GetExpected(eDALICommand6 command, eExceptionType[] accept_exceptions)
    {
      string expected_str = m_testparameters.m_exception_handler6.GetExpectedRange(command);
      string accept_str = "";
      if (accept_exceptions != null)
      {
        for (int i = 0; i < accept_exceptions.Length; i++)
        {
          if (accept_str != "")
          {
            accept_str += ", ";
          }
          if ((accept_exceptions[i] != eExceptionType.NONE) && (accept_exceptions[i] != eExceptionType.INDEPENDENT))
          {
            accept_str += accept_exceptions[i].ToString().Replace("_", " ");
          }
        }
        if (accept_str != "")
        {
          expected_str += " + accept: " + accept_str;
        }
      }
      return expected_str;
    }
    /// <summary>
    /// Single answer line for eDALICommand6 commands. Like the other overloads, it changes both ref
    /// strings, so the result and expected reports keep the same number of lines.
    /// </summary>
    void GetResultAndExpected(eDALICommand6 command, eExceptionType[] accept_exceptions, int? result, ref string result_str, ref string expected_str)
    {
      if (result_str != "")
      {
        result_str = result_str + "\r\n";
      }
      if (expected_str != "")
      {
        expected_str = expected_str + "\r\n";
      }
      result_str = result_str + "answer = " + ValueStr(result);
      expected_str = expected_str + GetExpected(command, accept_exceptions);
    }
  }
}
