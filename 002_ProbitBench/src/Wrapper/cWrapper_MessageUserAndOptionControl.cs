/*
 * Implements the wrapper's iSequencesControl entry points for test messages, operator interaction,
 * bench options and DRS transmission settings. A test's start and end are written as
 * BEGIN_SEQUENCE and END_SEQUENCE elements into the shared sequence stream, under locks on the
 * current test and then the stream, and the stream's callback parameters are passed to the message
 * callback afterwards. The option methods either drive the bench through the communication handler
 * and wait on each session result, or, when automatic switching is off, ask the operator through a
 * message box. Step messages are gated by m_suppress_auto_messages, while the m_suppress_messages
 * counter, raised around nested calls, mutes the test-level events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ProbitConstants;

using DRS;

using CommunicationHandler;
using CommunicationHandler.TimeStream;
using CommunicationHandler.ApplicationSession.Classes;
using ProbitConstants.TimeElement;

using SupportLibrary;
using SupportLibrary.MessageBox;
using SupportLibrary.Numbers;
using SupportLibrary.Time;
using SupportLibrary.Enum;
using SupportLibrary.Delegates;

using SequencesDLLInterface.MessageControl;

using SequencesDLLInterface.DLLDataExchange;

using SequencesDLLInterface.Sequences;
using SequencesDLLInterface.SequenceControl;

namespace Wrapper
{
  public partial class cWrapper : iSequencesControl
  {
    #region - Functions -
    #region - Interface : iFirstMessageEvent -
    /// <summary>
    /// Starts a new test record. It advances the shared test counter and resets the step counter.
    /// If the stream, handler and current test all exist and m_suppress_messages is zero, it
    /// appends a BEGIN_SEQUENCE element describing the test, versions, standard supply settings and
    /// DUT, then notifies the message callback.
    /// </summary>
    public void MessageEventTest(string dll_version, string part, string chapter, string name)
    {
      // The counters change before the suppression and null checks, so a suppressed or skipped
      // call still uses up a test ID; MessageEventTestResult later reports this same ID. The step
      // counter restarts at -1 for the new test.
      cTestparameters.m_current_test_id++;
      cTestparameters.m_current_step_id = -1;

      object[] callbackValues;
      // Zero means no caller currently holds suppression; in this file the counter is always
      // raised and lowered in pairs around nested calls.
      if (m_suppress_messages == 0)
      {
        if (m_sequencestream != null)
          if (m_com_handler != null)
            if (cTestparameters.m_current_test != null)
            {
              // Locks are taken in the order current test, then stream, the same order
              // MessageEventTestResult uses. Keeping one order avoids two threads each holding one
              // lock while waiting for the other.
              lock (cTestparameters.m_current_test)
              {
                // Each name is the key under which its value is stored in the stream element.
                List<sData> test_data = new List<sData>();

                test_data.Add(new sData("Name", name));
                test_data.Add(new sData("Chapter", chapter));
                test_data.Add(new sData("Part", part));
                test_data.Add(new sData("Date", cTime.GetClockTime()));
                test_data.Add(new sData("TestID", cTestparameters.m_current_test_id));

                test_data.Add(new sData("Program version", CommonApplicationExchange.cCommonApplicationData.m_program_version));
                test_data.Add(new sData("Firmware version", ProbitBench.cProbitBenchCF.cProbitDeviceInformation.FWVersion));
                test_data.Add(new sData("DLL version", dll_version));

                test_data.Add(new sData("Default config", cTestparameters.m_current_default_config));

                test_data.Add(new sData("High voltage", cTestparameters.m_standard_high_voltage));
                test_data.Add(new sData("Low voltage", cTestparameters.m_standard_low_voltage));
                test_data.Add(new sData("Rise time", cTestparameters.m_standard_rise_time));
                test_data.Add(new sData("Fall time", cTestparameters.m_standard_fall_time));
                test_data.Add(new sData("Current limit", cTestparameters.m_standard_current_limit));

                test_data.Add(new sData("DUT name", cTestparameters.m_current_dut_name));
                test_data.Add(new sData("DUT manufacturer", cTestparameters.m_current_dut_manufacturer));
                test_data.Add(new sData("DUT version", cTestparameters.m_current_dut_version));
                test_data.Add(new sData("DUT comment", cTestparameters.m_current_dut_comment));

                lock (m_sequencestream)
                {
                  // Reading the timestamp inside the stream lock means no other writer using this
                  // lock can append between the time read and this element.
                  UInt64 timestamp = m_com_handler.GetCurrentTimestamp();
                  m_sequencestream.AddElement(timestamp, Tag.Defines.eSequenceEventTag.BEGIN_SEQUENCE, Tag.Defines.eCreator.SEQUENCE, test_data);

                  // The callback values are captured while the lock is still held, so they match
                  // the stream including this element; the callback itself runs outside both
                  // locks.
                  callbackValues = m_com_handler.GetCallbackParameters(m_sequencestream);
                }
              }

              // With no callback registered, the element is still in the stream; only the
              // notification is skipped.
              if (m_message_callback != null)
                m_message_callback(callbackValues);
            }
      }
    }

    /// <summary>
    /// Closes the current test by appending an END_SEQUENCE element with the current test ID and
    /// the result. It uses the same conditions and lock order as MessageEventTest, then notifies
    /// the callback.
    /// </summary>
    public void MessageEventTestResult(eTestResult result, string test_result_comment)
    {
      object[] callbackValues;
      if (m_suppress_messages == 0)
      {
        if (m_sequencestream != null)
          if (m_com_handler != null)
            if (cTestparameters.m_current_test != null)
            {
              lock (cTestparameters.m_current_test)
              {
                List<sData> test_data = new List<sData>();

                test_data.Add(new sData("TestID", cTestparameters.m_current_test_id));
                test_data.Add(new sData("Result", cEnum.GetValue(result)));

                // A null or empty comment adds no Comment entry, so the element then holds only
                // TestID and Result.
                if (test_result_comment != "" && test_result_comment != null)
                  test_data.Add(new sData("Comment", test_result_comment));

                lock (m_sequencestream)
                {
                  UInt64 timestamp = m_com_handler.GetCurrentTimestamp();
                  m_sequencestream.AddElement(timestamp, Tag.Defines.eSequenceEventTag.END_SEQUENCE, Tag.Defines.eCreator.SEQUENCE, test_data);

                  callbackValues = m_com_handler.GetCallbackParameters(m_sequencestream);
                }
              }

              if (m_message_callback != null)
                m_message_callback(callbackValues);
            }
      }
    }

    /// <summary>
    /// Maps the two flags onto a result. Aborted and not passed gives ABORTED, aborted and passed
    /// gives UNKNOWN_ABORT, passed without abort gives PASSED, and neither gives FAILED. Every
    /// branch overwrites the initial UNKNOWN, and the empty comment means no Comment entry is
    /// written.
    /// </summary>
    public void MessageEventTestResult(bool passed, bool aborted)  // ABGELÖST DURCH AUFGABENSPEZIFISCHE FUNKTIONEN -> MessageEventTestResultSkip(), MessageEventTestResultReplace(), MessageEventTestResultInsufficientSpecified()
    {
      eTestResult result = eTestResult.UNKNOWN;

      if (aborted && !passed)
        result = eTestResult.ABORTED;
      else if (aborted && passed)
        result = eTestResult.UNKNOWN_ABORT;
      else if (!aborted && passed)
        result = eTestResult.PASSED;
      else
        result = eTestResult.FAILED;

      MessageEventTestResult(result, "");
    }

    /// <summary>
    /// The Skip, Replace and InsufficientSpecified variants each fix the result value and pass
    /// their comment through unchanged.
    /// </summary>
    public void MessageEventTestResultSkip(string skip_comment)
    {
      MessageEventTestResult(eTestResult.SKIPPED, skip_comment);
    }

    public void MessageEventTestResultReplace(string replace_comment)
    {
      MessageEventTestResult(eTestResult.REPLACED, replace_comment);
    }

    public void MessageEventTestResultInsufficientSpecified(string insufficient_specified_comment)
    {
      MessageEventTestResult(eTestResult.INSUFFICIENT_SPECIFIED, insufficient_specified_comment);
    }
    #endregion

    #region - Interface : iMessageControl -
    /// <summary>
    /// Only sets the flag; every step message call in this file checks it first.
    /// </summary>
    public void SuppressAutoMessages(bool suppress)
    {
      m_suppress_auto_messages = suppress;
    }
    #endregion

    #region - Interface : iUserInteractionControl -
    /// <summary>
    /// Has no influence on the program execution inside testsequence
    /// </summary>
    public bool ErrorBreak(string notice, string test_name)
    {
      // Blocks on the dialog only when m_break_on_error is set; the return value is true in both
      // cases.
      if (cTestparameters.m_break_on_error)
        cMessageBox.Show(notice, test_name, MessageBoxButtons.OK, MessageBoxIcon.Error);

      return true;
    }

    /// <summary>
    /// Returns true when the operator's answer matches the expected one: Yes with no_expected
    /// false, or No with no_expected true. The step evaluation receives the pass flag, the given
    /// answer, that answer's comment and the expected answer.
    /// </summary>
    public bool UserQuestion(string question, string test_name, string yes_comment, string no_comment, bool no_expected)
    {
      if (!m_suppress_auto_messages)
        MessageEventStep(question, false);

      if (cMessageBox.Show(question, test_name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        if (!m_suppress_auto_messages)
        {
          // Example: with no_expected true and the operator clicking Yes, the step is logged as
          // failed with answer Yes, yes_comment and expected No, and the method returns false.
          if (no_expected)
            MessageEventStepEvaluate(false, cMessageEvents.GetAnswerYes(), yes_comment, cMessageEvents.GetAnswerNo());
          else
            MessageEventStepEvaluate(true, cMessageEvents.GetAnswerYes(), yes_comment, cMessageEvents.GetAnswerYes());
        }

        return !no_expected;
      }
      else
      {
        if (!m_suppress_auto_messages)
        {
          if (no_expected)
            MessageEventStepEvaluate(true, cMessageEvents.GetAnswerNo(), no_comment, cMessageEvents.GetAnswerNo());
          else
            MessageEventStepEvaluate(false, cMessageEvents.GetAnswerNo(), no_comment, cMessageEvents.GetAnswerYes());
        }

        return no_expected;
      }
    }

    /// <summary>
    /// Logs a step, shows the dialog, then records the step as passed once the dialog returns; the
    /// result is always true.
    /// </summary>
    public bool UserAction(string action, string test_name)
    {
      if (!m_suppress_auto_messages)
        MessageEventStep(action, false);

      cMessageBox.Show(action, test_name, MessageBoxButtons.OK, MessageBoxIcon.Information, null, 150);

      if (!m_suppress_auto_messages)
        MessageEventStepResult(true);

      return true;
    }
    #endregion

    #region - Interface : iOptionControl -
    /// <summary>
    /// With automatic lamp switching, the relay is driven through the communication handler and the
    /// hardware result is returned. Otherwise the operator is asked by dialog and the method
    /// returns true. A null argument takes the standard lamp state from cTestparameters.
    /// </summary>
    public bool DisconnectLamps(bool? disconnect, string test_name)
    {
      if (cTestparameters.m_automatic_lamp_disconnect)
      {
        // Null is replaced before the step message, so the message text matches the state that is
        // then sent.
        if (disconnect == null)
          disconnect = cTestparameters.m_standard_lamp_disconnected;

        if (!m_suppress_auto_messages)
        {
          if ((bool)disconnect)
            MessageEventStep("Disconnect lamp(s)", false);
          else
            MessageEventStep("Reconnect lamp(s)", false);
        }

        bool success = false;
        
        // Without a handler, the current lamp state is not updated and the method returns false.
        if (m_com_handler != null)
        {
          // The current state is stored before the command is sent, so it holds the requested
          // value even when the command or session fails.
          cTestparameters.m_current_lamp_disconnected = (bool)disconnect;

          cSessionResult sresult = null;
          // The relay gets the inverse of the disconnected state, so disconnect true passes false.
          // Success needs the command to be accepted and, after WaitOne blocks on the session, a
          // FINISHED_OK result.
          success = m_com_handler.m_probit_interface.SetDigitalSwitch(m_app_id, cTestparameters.m_disconnect_lamp_relay_number, !cTestparameters.m_current_lamp_disconnected, ref sresult);
          // If the call returned false, the session is not waited on and success stays false.
          if (success)
            sresult.WaitOne();

          if (success)
            success = sresult.GetResult() == CommunicationHandler.ApplicationSession.Defines.eSessionResult.FINISHED_OK;
        }

        if (!m_suppress_auto_messages)
        {
          if (cTestparameters.m_current_lamp_disconnected)
            MessageEventStepResult(success);
          else
            MessageEventStepResult(success);
        }

        return success;
      }
      else
      {
        if (disconnect == null)
          disconnect = cTestparameters.m_standard_lamp_disconnected;

        // In the manual path the requested state is recorded first, the dialog is the only action,
        // and the step is logged as passed.
        cTestparameters.m_current_lamp_disconnected = (bool)disconnect;

        if (cTestparameters.m_current_lamp_disconnected)
        {
          if (!m_suppress_auto_messages)
            MessageEventStep("Disconnect lamp(s)", false);

          cMessageBox.Show("Disconnect lamp(s)", test_name, MessageBoxButtons.OK, MessageBoxIcon.Information);

          if (!m_suppress_auto_messages)
            MessageEventStepResult(true);
        }
        else
        {
          if (!m_suppress_auto_messages)
            MessageEventStep("Reconnect lamp(s)", false);

          cMessageBox.Show("Reconnect lamp(s)", test_name, MessageBoxButtons.OK, MessageBoxIcon.Information);

          if (!m_suppress_auto_messages)
            MessageEventStepResult(true);
        }

        return true;
      }
    }

    /// <summary>
    /// Uses the same two paths as DisconnectLamps, with the battery flags and battery relay number;
    /// null again selects the standard state.
    /// </summary>
    public bool DisconnectBattery(bool? disconnect, string test_name)
    {
      if (cTestparameters.m_automatic_battery_disconnect)
      {
        if (disconnect == null)
          disconnect = cTestparameters.m_standard_battery_disconnected;

        if (!m_suppress_auto_messages)
        {
          if ((bool)disconnect)
            MessageEventStep("Disconnect battery", false);
          else
            MessageEventStep("Reconnect battery", false);
        }

        bool success = false;

        if (m_com_handler != null)
        {
          cTestparameters.m_current_battery_disconnected = (bool)disconnect;

          cSessionResult sresult = null;
          // As with the lamp relay, the inverse of the disconnected state is sent, and the result
          // only counts when the session ends with FINISHED_OK.
          success = m_com_handler.m_probit_interface.SetDigitalSwitch(m_app_id, cTestparameters.m_disconnect_battery_relay_number, !cTestparameters.m_current_battery_disconnected, ref sresult);
          if (success)
            sresult.WaitOne();

          if (success)
            success = sresult.GetResult() == CommunicationHandler.ApplicationSession.Defines.eSessionResult.FINISHED_OK;
        }

        if (!m_suppress_auto_messages)
        {
          if (cTestparameters.m_current_battery_disconnected)
            MessageEventStepResult(success);
          else
            MessageEventStepResult(success);
        }

        return success;
      }
      else
      {
        if (disconnect == null)
          disconnect = cTestparameters.m_standard_battery_disconnected;

        // Manual battery path: the requested state is stored before the dialog, and the step is
        // logged as passed once the dialog returns.
        cTestparameters.m_current_battery_disconnected = (bool)disconnect;

        if (cTestparameters.m_current_battery_disconnected)
        {
          if (!m_suppress_auto_messages)
            MessageEventStep("Disconnect battery", false);

          cMessageBox.Show("Disconnect battery", test_name, MessageBoxButtons.OK, MessageBoxIcon.Information);

          if (!m_suppress_auto_messages)
            MessageEventStepResult(true);
        }
        else
        {
          if (!m_suppress_auto_messages)
            MessageEventStep("Reconnect battery", false);

          cMessageBox.Show("Reconnect battery", test_name, MessageBoxButtons.OK, MessageBoxIcon.Information);

          if (!m_suppress_auto_messages)
            MessageEventStepResult(true);
        }

        return true;
      }
    }

    /// <summary>
    /// This function will disconnect the power from the ProbitController!!!
    /// </summary>
    /// <returns></returns>
    public bool DisconnectDALI(bool? disconnect, bool? use_connect_delay)
    {
        // Unlike lamps and battery, there is no manual path. Without a handler, the step is
        // logged, the current state stays unchanged and the method returns false.
        if (disconnect == null)
          disconnect = cTestparameters.m_standard_dali_disconnected;

        if (!m_suppress_auto_messages)
        {
          if ((bool)disconnect)
            MessageEventStep("Disconnect interface", false);
          else
            MessageEventStep("Reconnect interface", false);
        }

        bool success = false;

        if (m_com_handler != null)
        {
          cTestparameters.m_current_dali_disconnected = (bool)disconnect;

          cSessionResult sresult = null;
          // The switch takes two commands with Wait(100) between them. Disconnect sets the level
          // to 0, then selects the MANUAL stage. Reconnect selects the NULL stage, then restores
          // the level to m_current_high_voltage.
          if (cTestparameters.m_current_dali_disconnected)
            success = m_com_handler.m_probit_interface.SetActualLevel(m_app_id, 0, ref sresult);
          else
            success = m_com_handler.m_probit_interface.SetStageSelect(m_app_id, (byte)SequencesDLLInterface.Enum.eStageSelect.NULL, ref sresult);
          if (success)
            sresult.WaitOne();

          if (success)
            success = sresult.GetResult() == CommunicationHandler.ApplicationSession.Defines.eSessionResult.FINISHED_OK;

          // Raising the counter for the wait silences the test-level events that need it at zero.
          // The decrement restores the caller's level, so nested suppression stays balanced.
          m_suppress_messages++;
          Wait(100, false);
          m_suppress_messages--;

          // The compound &= still sends the second command when the first failed, but then WaitOne
          // and the result check are skipped and success stays false. The same sresult variable is
          // reused, so the second check reads the second session's result.
          if (cTestparameters.m_current_dali_disconnected)
            success &= m_com_handler.m_probit_interface.SetStageSelect(m_app_id, (byte)SequencesDLLInterface.Enum.eStageSelect.MANUAL, ref sresult);
          else
            success &= m_com_handler.m_probit_interface.SetActualLevel(m_app_id, cTestparameters.m_current_high_voltage, ref sresult);
          if (success)
            sresult.WaitOne();

          if (success)
            success = sresult.GetResult() == CommunicationHandler.ApplicationSession.Defines.eSessionResult.FINISHED_OK;
        }

        if (!m_suppress_auto_messages)
        {
          if (cTestparameters.m_current_dali_disconnected)
            MessageEventStepResult(success);
          else
            MessageEventStepResult(success);
        }

        if (use_connect_delay != null)
          if ((bool)use_connect_delay && use_connect_delay != null)
          {
            m_suppress_messages++;
            m_suppress_messages--;
          }

        return success;
    }

    /// <summary>
    /// Selects inverted or normal data-wire polarity through the handler; null takes the standard
    /// polarity. When use_switch_delay is true, the method waits INTERVAL_CHECK before returning,
    /// with the counter raised during the wait.
    /// </summary>
    public bool ChangePolarity(bool? invert, bool? use_switch_delay)
    {
      if (invert == null)
        invert = cTestparameters.m_standard_polarity_inverted;

      if (!m_suppress_auto_messages)
      {
        if ((bool)invert)
          MessageEventStep("data wire change polarity a <-> b", false);
        else
          MessageEventStep("data wire change normal polarity", false);
      }

      bool success = false;

      if (m_com_handler != null)
      {
        cTestparameters.m_current_polarity_inverted = (bool)invert;

        cSessionResult sresult = null;
        success = m_com_handler.m_probit_interface.SetPolaritySelect(m_app_id, cTestparameters.m_current_polarity_inverted, ref sresult);
        if (success)
          sresult.WaitOne();

        if (success)
          success = sresult.GetResult() == CommunicationHandler.ApplicationSession.Defines.eSessionResult.FINISHED_OK;
      }

      if (!m_suppress_auto_messages)
      {
        if (cTestparameters.m_current_polarity_inverted)
          MessageEventStepResult(success);
        else
          MessageEventStepResult(success);
      }

      if (use_switch_delay != null)
        if ((bool)use_switch_delay && use_switch_delay != null)
        {
          m_suppress_messages++;
          Wait(INTERVAL_CHECK, false);
          m_suppress_messages--;
        }

      return success;
    }

    /// <summary>
    /// Both single-argument overloads forward with the fixed name "Test sequence instruction".
    /// </summary>
    public bool SupplyOnDALI(bool? on)  // NICHT MEHR PUBLIC NUTZEN
    {
      return SupplyOnDALI(on, "Test sequence instruction");
    }

    public bool SupplyOnDUT(bool? on)  // NICHT MEHR PUBLIC NUTZEN
    {
      return SupplyOnDUT(on, "Test sequence instruction");
    }

    /// <summary>
    /// Sends the supply-on select with on or, when null, the standard value. There is no manual
    /// path, so a missing handler gives false and leaves the current state unchanged.
    /// </summary>
    public bool SupplyOnDALI(bool? on, string test_name)
    {
      if (on == null)
        on = cTestparameters.m_standard_supply_on_dali;

      if (!m_suppress_auto_messages)
      {
        if ((bool)on)
          MessageEventStep("data wire connect mains power supply to control terminals", false);
        else
          MessageEventStep("data wire disconnect mains reconnect PC interface", false);
      }

      bool success = false;

      if (m_com_handler != null)
      {
        cTestparameters.m_current_supply_on_dali = (bool)on;

        cSessionResult sresult = null;
        success = m_com_handler.m_probit_interface.SetSupplyOnDALISelect(m_app_id, cTestparameters.m_current_supply_on_dali, ref sresult);
        if (success)
          sresult.WaitOne();

        if (success)
          success = sresult.GetResult() == CommunicationHandler.ApplicationSession.Defines.eSessionResult.FINISHED_OK;
      }

      if (!m_suppress_auto_messages)
      {
        if (cTestparameters.m_current_supply_on_dali)
          MessageEventStepResult(success);
        else
          MessageEventStepResult(success);
      }

      return success;
    }

    /// <summary>
    /// Mirrors DisconnectLamps for mains power: m_automatic_mains_connect chooses between the
    /// hardware command, whose session result is returned, and an operator dialog that returns
    /// true.
    /// </summary>
    public bool SupplyOnDUT(bool? on, string test_name)
    {
      if (cTestparameters.m_automatic_mains_connect)
      {
        if (on == null)
          on = cTestparameters.m_standard_supply_on_dut;

        if (!m_suppress_auto_messages)
        {
          if ((bool)on)
            MessageEventStep("Switch on mains power", false);
          else
            MessageEventStep("Switch off mains power", false);
        }

        bool success = false;

        if (m_com_handler != null)
        {
          cTestparameters.m_current_supply_on_dut = (bool)on;

          cSessionResult sresult = null;
          success = m_com_handler.m_probit_interface.SetSupplyOnDUTSelect(m_app_id, cTestparameters.m_current_supply_on_dut, ref sresult);
          if (success)
            sresult.WaitOne();

          if (success)
            success = sresult.GetResult() == CommunicationHandler.ApplicationSession.Defines.eSessionResult.FINISHED_OK;
        }

        if (!m_suppress_auto_messages)
        {
          if (cTestparameters.m_current_supply_on_dut)
            MessageEventStepResult(success);
          else
            MessageEventStepResult(success);
        }

        return success;
      }
      else
      {
        if (on == null)
          on = cTestparameters.m_standard_supply_on_dut;

        cTestparameters.m_current_supply_on_dut = (bool)on;

        if (cTestparameters.m_current_supply_on_dut)
        {
          if (!m_suppress_auto_messages)
            MessageEventStep("Switch on mains power", false);

          cMessageBox.Show("Switch on mains power", test_name, MessageBoxButtons.OK, MessageBoxIcon.Information);

          if (!m_suppress_auto_messages)
            MessageEventStepResult(true);
        }
        else
        {
          if (!m_suppress_auto_messages)
            MessageEventStep("Switch off mains power", false);

          cMessageBox.Show("Switch off mains power", test_name, MessageBoxButtons.OK, MessageBoxIcon.Information);

          if (!m_suppress_auto_messages)
            MessageEventStepResult(true);
        }

        return true;
      }
    }
    #endregion

    #region - Interface : iDRSControl -
    /// <summary>
    /// Converts a rate in Hz into equal TE high and TE low values, te = 1000000 / (2 · rate), then
    /// rounds it with cNumbers.Round. Example: 1200 Hz gives 1000000 / 2400 ≈ 416.7 before
    /// rounding. Clipping to the UInt16 range keeps Convert.ToUInt16 from throwing
    /// OverflowException; 5 Hz would give 100000, beyond 65535.
    /// </summary>
    public bool SetTransmissionRate(double? transmission_rate)
    {
      ushort? te_high = null;
      ushort? te_low = null;

      bool show_message = false;

      // A null rate leaves both values null, so the other overload falls back to the standard TE
      // values and no rate step is logged.
      if (transmission_rate != null)
      {
        double te = cNumbers.Round((1000000 / ((double)transmission_rate * 2)));
        cNumbers.Clip(ref te, UInt16.MaxValue, UInt16.MinValue);

        te_high = Convert.ToUInt16(te);
        te_low = Convert.ToUInt16(te);
        show_message = true;
      }


      if (!m_suppress_auto_messages)
        if (show_message)
          MessageEventStep("Set transmission rate " + transmission_rate + " Hz", false);

      // The counter is raised around the nested call so it runs under suppression; the outer step
      // message and result stand for the whole change.
      m_suppress_messages++;
      bool success = SetTransmissionRate(te_high, te_low);
      m_suppress_messages--;

      if (!m_suppress_auto_messages)
        if (show_message)
          MessageEventStepResult(true);

      return success;
    }

    /// <summary>
    /// Each null value falls back to its standard value and gets no step message; non-null values
    /// are logged one by one. Both are stored as current values before cDRS receives them together
    /// with the current rise and fall times.
    /// </summary>
    public bool SetTransmissionRate(ushort? te_high, ushort? te_low)
    {
      bool show_message = false;
      bool show_message_2 = false;

      if (te_high == null)
        te_high = cTestparameters.m_standard_te_high;
      else
        show_message = true;

      if (te_low == null)
        te_low = cTestparameters.m_standard_te_low;
      else
        show_message_2 = true;

      cTestparameters.m_current_te_high = (ushort)te_high;
      cTestparameters.m_current_te_low = (ushort)te_low;

      if (!m_suppress_auto_messages)
      {
        if (show_message)
          MessageEventStep("Set TE high = " + te_high + "μs", false);

        if (show_message_2)
          MessageEventStep("Set TE low = " + te_low + "μs", false);
      }

      // Rise and fall times come from the stored current values, not from arguments, so they are
      // sent again unchanged along with the new TE values.
      cDRS.SetTransmittingParameters(cTestparameters.m_current_te_high, cTestparameters.m_current_te_low, cTestparameters.m_current_rise_time, cTestparameters.m_current_fall_time);

      if (!m_suppress_auto_messages)
        if (show_message || show_message_2)
          MessageEventStepResult(true);

      // The result depends only on whether m_drs is non-null.
      return m_drs != null;
    }
    #endregion
    #endregion
  }
}
