using System;
using System.Collections.Generic;
using System.Linq;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.DALI.Timings2;
using ProbitConstants.DALI.Helper2;
using SupportLibrary.Numbers;
using SupportLibrary.List;
using SupportLibrary.Time;
using GeneralInterfaces;

namespace InterfacesEd2
{
  public abstract partial class aTestsequenceEd2 : aTestsequence
  {
    /// <summary>
    /// SendCommandLoopUntilBreak(), Send the selected command in a loop until one of the break conditions become true
    /// </summary>
    /// <param name="measurement_mode">The selected time measurement mode</param>
    /// <param name="measure_reference_command_position">The measure reference command position</param>
    /// <param name="preloop_command_list">The commands before the loop is started (can be null)</param>
    /// <param name="wait_before_loop_in_us">The wait time before the first loop command is sent</param>
    /// <param name="loop_timeout_in_us">The timeout for the loop</param>
    /// <param name="loop_command">The commands sent in the loop until a break condition is seen</param>
    /// <param name="break_conditions">The break conditions</param>
    /// <param name="loop_command_answers">Resulting vector of loop answers</param>
    /// <param name="loop_command_answer_timestamps">Resulting vectro of loop answer timestamps</param>
    /// <param name="any_break_condition_match">Resulting true if any break condition match was detected</param>
    /// <returns></returns>
    public int? SendCommandLoopUntilBreak(eTimeMeasurementMode measurement_mode, int measure_reference_command_position, List<cCommandElementBase> preloop_command_list, uint wait_before_loop_in_us, uint loop_timeout_in_us, cCommandElementBase loop_command, List<cBreakCondition> break_conditions, ref List<int?> loop_command_answers, ref List<cTimeValue> loop_command_answer_timestamps, ref bool any_break_condition_match)
    {
      //the answer
      int? answer = cDALIAnswer.TEST_SYSTEM_NOTHING_EXECUTED;

      //select db
      if (DALIInterfaceType == eDALIInterfaceType.DALIInterfaceUSB)
      {
        //initialise break condition
        any_break_condition_match = false;

        //check loop communcation request === 
        ushort loop_communication_settings = 0;
        //get loop communication settings
        bool result1 = CalculateLoopRequest(wait_before_loop_in_us, loop_timeout_in_us, ref loop_communication_settings);
        //add bit(additional break conditions)
        bool any_additional_break_condition = false;
        // A null list, an empty list or a list holding only null entries counts as having no
        // additional break condition.
        if (break_conditions != null)
        {
          // One non-null entry is enough to set the flag, so the scan stops at the first one.
          foreach (cBreakCondition current_break_condition in break_conditions)
          {
            if (current_break_condition != null)
            {
              any_additional_break_condition = true;
              break;
            }
          }
        }
        // Adds one to the settings from CalculateLoopRequest when at least one non-null break
        // condition exists, so the interface is told to check additional break conditions; an
        // empty or all-null list leaves the value unchanged.
        if (any_additional_break_condition) loop_communication_settings++;
        //exit if error
        if (result1 == false)
        {
          // If the loop request cannot be prepared, nothing is sent, the outputs stay untouched
          // apart from the cleared match flag, and the interface error code is returned.
          UnexpectedHalt("Preparing loop ok?", "No", "", "Yes");
          answer = cDALIAnswer.TEST_SYSTEM_INTERFACE_ERROR;
        }
        else
        {
          //prepare transmission ===
          //selecet correct commands for the preloop depening on spec version === 
          List<cCommandElementBase> preloop_command_list_to_be_used = new List<cCommandElementBase>();
          //copy provided data to new list (can be NULL so we need a new list)
          if (preloop_command_list != null)
          {
            //clean up list (remove all null elements)
            cList<cCommandElementBase>.CleanUpList(ref preloop_command_list);

            //transfer first n commands (NULL elements are deleted in the process)
            for (int i = 0; i < preloop_command_list.Count - 1; i++)
            {
              //add to the send list if not null
              if (preloop_command_list[i] != null) preloop_command_list_to_be_used.Add(preloop_command_list[i]);
            }

            //add the last command depening on the version
            if (preloop_command_list.Count > 0)
            {
              //last command type
              if (preloop_command_list[preloop_command_list.Count - 1].IsCommandTypeVersion(2) == true)
              {
                //cast to version 2
                cCommandElement2 command_element_v2 = (cCommandElement2)preloop_command_list[preloop_command_list.Count - 1];

                //=== IEC62386 102 Edition 2.0 ===
                if (command_element_v2 != null)
                {
                  //cCommandElement2(eDALICommand command, int? additional_data, cAddressInformation address_info, cTransmitInformation transmit_info, eDALIAnswerIsNotException is_answer_not_exception = eDALIAnswerIsNotException.Yes)
                  //assign data
                  uint? min_idle_time_before_first_session_loop = null;
                  // The idle times before the session stay null when the source gives none, so the
                  // transmit information falls back to its own defaults for them.
                  uint? min_idle_time_before_other_session_loops = null;
                  // The idle times after the session default to the rounded recommended settling
                  // time, and wait_before_loop_in_us is added to them later. For example, a
                  // settling time of 10000 us and a wait of 2500 us give 12500 us after the last
                  // preloop command.
                  uint min_idle_time_after_last_session_loop = (uint)Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime()));
                  uint min_idle_time_after_other_session_loops = (uint)Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime())); ;
                  //assign transmission information data (do not use default initialistation since it would overwrite the correct session values)
                  ushort number_of_transmits = cDALIHelper2.GetNumberOfTransmits(command_element_v2);
                  //copy data from source if provided
                  if (command_element_v2.m_transmit_info != null)
                  {
                    //copy correct values
                    if (command_element_v2.m_transmit_info.m_min_idle_time_after_last_session_loop != null) min_idle_time_after_last_session_loop = command_element_v2.m_transmit_info.m_min_idle_time_after_last_session_loop.Value;
                    // Only values the caller actually set override the defaults; a null field
                    // keeps the settling-time default.
                    if (command_element_v2.m_transmit_info.m_min_idle_time_after_other_session_loops != null) min_idle_time_after_other_session_loops = command_element_v2.m_transmit_info.m_min_idle_time_after_other_session_loops.Value;
                    // The before-idle values are copied as nullable, so a null here still means
                    // the transmit information default.
                    if (command_element_v2.m_transmit_info.m_min_idle_time_before_first_session_loop != null) min_idle_time_before_first_session_loop = command_element_v2.m_transmit_info.m_min_idle_time_before_first_session_loop;
                    if (command_element_v2.m_transmit_info.m_min_idle_time_before_other_session_loops != null) min_idle_time_before_other_session_loops = command_element_v2.m_transmit_info.m_min_idle_time_before_other_session_loops;
                  }
                  //send all elements except the last one
                  if (number_of_transmits > 1)
                  {
                    //the new command element
                    cCommandElement2 command_element_v2_preloop = new cCommandElement2(command_element_v2.m_command, command_element_v2.m_additional_data, command_element_v2.m_address_info, new cTransmitInformation((ushort)(number_of_transmits - 1)), command_element_v2.m_accept_exceptions);
                    //add
                    preloop_command_list_to_be_used.Add(command_element_v2_preloop);
                  }
                  //last element has no idle time before (send without idle time = session : bits are placed immedeatly after each other)
                  cCommandElement2 command_element_v2_final = new cCommandElement2(command_element_v2.m_command, command_element_v2.m_additional_data, command_element_v2.m_address_info, new cTransmitInformation(min_idle_time_before_first_session_loop, min_idle_time_before_other_session_loops, min_idle_time_after_last_session_loop + wait_before_loop_in_us, min_idle_time_after_other_session_loops + wait_before_loop_in_us, 1),
                                                                                                                                                                     command_element_v2.m_accept_exceptions);
                  //add
                  preloop_command_list_to_be_used.Add(command_element_v2_final);
                }
              }

              //=== IEC62386 103 Edition 3.0 ===
              else if (preloop_command_list[preloop_command_list.Count - 1].IsCommandTypeVersion(3) == true)
              {
                //cast 
                cCommandElement3 command_element = (cCommandElement3)preloop_command_list[preloop_command_list.Count - 1];
                // Every edition from here on follows the same pattern as edition 2. The last
                // preloop command is split into N-1 plain transmits and one final transmit that
                // carries the wait before the loop.
                if (command_element != null)
                {
                  //select send delays (not provided in transmit info means they are in default - for the last element, this is not bad since the delays are not relevant)
                  uint? min_idle_time_before_first_session_loop = null;
                  uint? min_idle_time_before_other_session_loops = null;
                  // These defaults match the edition 2 branch. A change to the settling-time rule
                  // has to be made in every edition block.
                  uint min_idle_time_after_last_session_loop = (uint)(Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime())));
                  uint min_idle_time_after_other_session_loops = (uint)(Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime())));
                  //copy correct values
                  ushort? number_of_transmits = null;
                  // Without transmit information the number of transmits stays null. "null > 1" is
                  // false, so no split element is added and only the single final transmit is
                  // sent.
                  if (command_element.m_transmit_info != null)
                  {
                    // Unlike edition 2, the count is read directly from the transmit information
                    // rather than from cDALIHelper2.GetNumberOfTransmits.
                    number_of_transmits = command_element.m_transmit_info.m_number_of_transmits;
                    // Nullable fields are unwrapped only when set, so the rounded settling-time
                    // defaults survive for missing values.
                    if (command_element.m_transmit_info.m_min_idle_time_after_last_session_loop != null) min_idle_time_after_last_session_loop = command_element.m_transmit_info.m_min_idle_time_after_last_session_loop.Value;
                    if (command_element.m_transmit_info.m_min_idle_time_after_other_session_loops != null) min_idle_time_after_other_session_loops = command_element.m_transmit_info.m_min_idle_time_after_other_session_loops.Value;
                    if (command_element.m_transmit_info.m_min_idle_time_before_first_session_loop != null) min_idle_time_before_first_session_loop = command_element.m_transmit_info.m_min_idle_time_before_first_session_loop;
                    if (command_element.m_transmit_info.m_min_idle_time_before_other_session_loops != null) min_idle_time_before_other_session_loops = command_element.m_transmit_info.m_min_idle_time_before_other_session_loops;
                  }
                  //send all elements except the last one
                  if (number_of_transmits > 1)
                  {
                    //the new command element (cCommandElement3(eDALICommand3 command, int? additional_data, cAddressInformation3 address_info, cTransmitInformation transmit_info, eDALIAnswerIsNotException is_answer_not_exception = eDALIAnswerIsNotException.Yes))
                    cCommandElement3 command_element_v2_preloop = new cCommandElement3(command_element.m_command, command_element.m_additional_data, command_element.m_address_info, new cTransmitInformation((ushort)(number_of_transmits - 1)), command_element.m_accept_exceptions);
                    //add
                    preloop_command_list_to_be_used.Add(command_element_v2_preloop);
                  }
                  //last element has no idle time before (send without idle time = session : bits are placed immedeatly after each other)
                  cCommandElement3 command_element_v2_final = new cCommandElement3(command_element.m_command, command_element.m_additional_data, command_element.m_address_info, new cTransmitInformation(min_idle_time_before_first_session_loop, min_idle_time_before_other_session_loops, min_idle_time_after_last_session_loop + wait_before_loop_in_us, min_idle_time_after_other_session_loops + wait_before_loop_in_us, 1),
                                                                                                                                                                     command_element.m_accept_exceptions);
                  //add
                  preloop_command_list_to_be_used.Add(command_element_v2_final);
                }
              }

              //=== IEC62386 104 Edition 4.0 ===
              else if (preloop_command_list[preloop_command_list.Count - 1].IsCommandTypeVersion(4) == true)
              {
                //cast 
                cCommandElement4 command_element_v2 = (cCommandElement4)preloop_command_list[preloop_command_list.Count - 1];
                // Same split as above. For example, three transmits become one element with 2
                // transmits using default timing and one element with 1 transmit whose after-idle
                // includes wait_before_loop_in_us.
                if (command_element_v2 != null)
                {
                  //assign data
                  uint? min_idle_time_before_first_session_loop = null;
                  uint? min_idle_time_before_other_session_loops = null;
                  // After-idle defaults are the rounded recommended settling time, extended by the
                  // loop wait in the final element.
                  uint min_idle_time_after_last_session_loop = (uint)Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime()));
                  uint min_idle_time_after_other_session_loops = (uint)Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime())); ;
                  //copy correct values
                  ushort? number_of_transmits = null;
                  // A missing transmit information block leaves number_of_transmits null, so only
                  // the final single transmit is queued.
                  if (command_element_v2.m_transmit_info != null)
                  {
                    // The count comes directly from the transmit information for this edition.
                    number_of_transmits = command_element_v2.m_transmit_info.m_number_of_transmits;
                    if (command_element_v2.m_transmit_info.m_min_idle_time_after_last_session_loop != null) min_idle_time_after_last_session_loop = command_element_v2.m_transmit_info.m_min_idle_time_after_last_session_loop.Value;
                    if (command_element_v2.m_transmit_info.m_min_idle_time_after_other_session_loops != null) min_idle_time_after_other_session_loops = command_element_v2.m_transmit_info.m_min_idle_time_after_other_session_loops.Value;
                    if (command_element_v2.m_transmit_info.m_min_idle_time_before_first_session_loop != null) min_idle_time_before_first_session_loop = command_element_v2.m_transmit_info.m_min_idle_time_before_first_session_loop;
                    if (command_element_v2.m_transmit_info.m_min_idle_time_before_other_session_loops != null) min_idle_time_before_other_session_loops = command_element_v2.m_transmit_info.m_min_idle_time_before_other_session_loops;
                  }
                  //send all elements except the last one
                  if (number_of_transmits > 1)
                  {
                    //the new command element (cCommandElement4(eDALICommand4 command, int? additional_data, cAddressInformation4 address_info, cTransmitInformation transmit_info, eDALIAnswerIsNotException is_answer_not_exception = eDALIAnswerIsNotException.Yes))
                    cCommandElement4 command_element_v2_preloop = new cCommandElement4(command_element_v2.m_command, command_element_v2.m_additional_data, command_element_v2.m_address_info, new cTransmitInformation((ushort)(number_of_transmits - 1)), command_element_v2.m_accept_exceptions);
                    //add
                    preloop_command_list_to_be_used.Add(command_element_v2_preloop);
                  }
                  //last element has no idle time before (send without idle time = session : bits are placed immedeatly after each other)
                  cCommandElement4 command_element_v2_final = new cCommandElement4(command_element_v2.m_command, command_element_v2.m_additional_data, command_element_v2.m_address_info, new cTransmitInformation(min_idle_time_before_first_session_loop, min_idle_time_before_other_session_loops, min_idle_time_after_last_session_loop + wait_before_loop_in_us, min_idle_time_after_other_session_loops + wait_before_loop_in_us, 1),
                                                                                                                                                                     command_element_v2.m_accept_exceptions);
                  //add
                  preloop_command_list_to_be_used.Add(command_element_v2_final);
                }
              }

              //=== IEC62386 105 Edition 5.0 ===
              else if (preloop_command_list[preloop_command_list.Count - 1].IsCommandTypeVersion(5) == true)
              {
                //cast 
                cCommandElement5 command_element_v2 = (cCommandElement5)preloop_command_list[preloop_command_list.Count - 1];
                // Same split as the other editions: N-1 transmits first, then one transmit
                // carrying the extra wait before the loop.
                if (command_element_v2 != null)
                {
                  //assign data
                  uint? min_idle_time_before_first_session_loop = null;
                  uint? min_idle_time_before_other_session_loops = null;
                  // Default after-idle values are the rounded recommended settling time unless the
                  // source overrides them.
                  uint min_idle_time_after_last_session_loop = (uint)(Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime())));
                  uint min_idle_time_after_other_session_loops = (uint)(Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime())));
                  //copy correct values
                  ushort? number_of_transmits = null;
                  // No transmit information means no split and default idle times for the final
                  // element.
                  if (command_element_v2.m_transmit_info != null)
                  {
                    number_of_transmits = command_element_v2.m_transmit_info.m_number_of_transmits;
                    if (command_element_v2.m_transmit_info.m_min_idle_time_after_last_session_loop != null) min_idle_time_after_last_session_loop = command_element_v2.m_transmit_info.m_min_idle_time_after_last_session_loop.Value;
                    if (command_element_v2.m_transmit_info.m_min_idle_time_after_other_session_loops != null) min_idle_time_after_other_session_loops = command_element_v2.m_transmit_info.m_min_idle_time_after_other_session_loops.Value;
                    if (command_element_v2.m_transmit_info.m_min_idle_time_before_first_session_loop != null) min_idle_time_before_first_session_loop = command_element_v2.m_transmit_info.m_min_idle_time_before_first_session_loop;
                    if (command_element_v2.m_transmit_info.m_min_idle_time_before_other_session_loops != null) min_idle_time_before_other_session_loops = command_element_v2.m_transmit_info.m_min_idle_time_before_other_session_loops;
                  }
                  //send all elements except the last one
                  if (number_of_transmits > 1)
                  {
                    //the new command element (cCommandElement5(eDALICommand5 command, int? additional_data, cAddressInformation5 address_info, cTransmitInformation transmit_info, eDALIAnswerIsNotException is_answer_not_exception = eDALIAnswerIsNotException.Yes))
                    cCommandElement5 command_element_v2_preloop = new cCommandElement5(command_element_v2.m_command, command_element_v2.m_additional_data, command_element_v2.m_address_info, new cTransmitInformation((ushort)(number_of_transmits - 1)), command_element_v2.m_accept_exceptions);
                    //add
                    preloop_command_list_to_be_used.Add(command_element_v2_preloop);
                  }
                  //last element has no idle time before (send without idle time = session : bits are placed immedeatly after each other)
                  cCommandElement5 command_element_v2_final = new cCommandElement5(command_element_v2.m_command, command_element_v2.m_additional_data, command_element_v2.m_address_info, new cTransmitInformation(min_idle_time_before_first_session_loop, min_idle_time_before_other_session_loops, min_idle_time_after_last_session_loop + wait_before_loop_in_us, min_idle_time_after_other_session_loops + wait_before_loop_in_us, 1),
                                                                                                                                                                     command_element_v2.m_accept_exceptions);
                  //add
                  preloop_command_list_to_be_used.Add(command_element_v2_final);
                }
              }

              //=== IEC62386 106 Edition 6.0 ===
              else if (preloop_command_list[preloop_command_list.Count - 1].IsCommandTypeVersion(6) == true)
              {
                //cast 
                cCommandElement6 command_element_v2 = (cCommandElement6)preloop_command_list[preloop_command_list.Count - 1];
                // Same split as the other editions, applied to edition 6 command elements.
                if (command_element_v2 != null)
                {
                  //assign data
                  uint? min_idle_time_before_first_session_loop = null;
                  uint? min_idle_time_before_other_session_loops = null;
                  // Default after-idle values are the rounded recommended settling time unless the
                  // source overrides them.
                  uint min_idle_time_after_last_session_loop = (uint)(Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime())));
                  uint min_idle_time_after_other_session_loops = (uint)(Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime())));
                  //copy correct values
                  ushort? number_of_transmits = null;
                  // No transmit information means no split and default idle times for the final
                  // element.
                  if (command_element_v2.m_transmit_info != null)
                  {
                    number_of_transmits = command_element_v2.m_transmit_info.m_number_of_transmits;
                    if (command_element_v2.m_transmit_info.m_min_idle_time_after_last_session_loop != null) min_idle_time_after_last_session_loop = command_element_v2.m_transmit_info.m_min_idle_time_after_last_session_loop.Value;
                    if (command_element_v2.m_transmit_info.m_min_idle_time_after_other_session_loops != null) min_idle_time_after_other_session_loops = command_element_v2.m_transmit_info.m_min_idle_time_after_other_session_loops.Value;
                    if (command_element_v2.m_transmit_info.m_min_idle_time_before_first_session_loop != null) min_idle_time_before_first_session_loop = command_element_v2.m_transmit_info.m_min_idle_time_before_first_session_loop;
                    if (command_element_v2.m_transmit_info.m_min_idle_time_before_other_session_loops != null) min_idle_time_before_other_session_loops = command_element_v2.m_transmit_info.m_min_idle_time_before_other_session_loops;
                  }
                  //send all elements except the last one
                  if (number_of_transmits > 1)
                  {
                    //the new command element (cCommandElement6(eDALICommand5 command, int? additional_data, cAddressInformation5 address_info, cTransmitInformation transmit_info, eDALIAnswerIsNotException is_answer_not_exception = eDALIAnswerIsNotException.Yes))
                    cCommandElement6 command_element_v2_preloop = new cCommandElement6(command_element_v2.m_command, command_element_v2.m_additional_data, command_element_v2.m_address_info, new cTransmitInformation((ushort)(number_of_transmits - 1)), command_element_v2.m_accept_exceptions);
                    //add
                    preloop_command_list_to_be_used.Add(command_element_v2_preloop);
                  }
                  //last element has no idle time before (send without idle time = session : bits are placed immedeatly after each other)
                  cCommandElement6 command_element_v2_final = new cCommandElement6(command_element_v2.m_command, command_element_v2.m_additional_data, command_element_v2.m_address_info, new cTransmitInformation(min_idle_time_before_first_session_loop, min_idle_time_before_other_session_loops, min_idle_time_after_last_session_loop + wait_before_loop_in_us, min_idle_time_after_other_session_loops + wait_before_loop_in_us, 1),
                                                                                                                                                                     command_element_v2.m_accept_exceptions);
                  //add
                  preloop_command_list_to_be_used.Add(command_element_v2_final);
                }
              }

              //=== IEC62386 107 Edition 7.0 ===
              else if (preloop_command_list[preloop_command_list.Count - 1].IsCommandTypeVersion(7) == true)
              {
                //cast 
                cCommandElement7 command_element_v2 = (cCommandElement7)preloop_command_list[preloop_command_list.Count - 1];
                // Same split as the other editions, applied to edition 7 command elements.
                if (command_element_v2 != null)
                {
                  //assign data
                  uint? min_idle_time_before_first_session_loop = null;
                  uint? min_idle_time_before_other_session_loops = null;
                  // Default after-idle values are the rounded recommended settling time unless the
                  // source overrides them.
                  uint min_idle_time_after_last_session_loop = (uint)(Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime())));
                  uint min_idle_time_after_other_session_loops = (uint)(Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime())));
                  //copy correct values
                  ushort? number_of_transmits = null;
                  // No transmit information means no split and default idle times for the final
                  // element.
                  if (command_element_v2.m_transmit_info != null)
                  {
                    number_of_transmits = command_element_v2.m_transmit_info.m_number_of_transmits;
                    if (command_element_v2.m_transmit_info.m_min_idle_time_after_last_session_loop != null) min_idle_time_after_last_session_loop = command_element_v2.m_transmit_info.m_min_idle_time_after_last_session_loop.Value;
                    if (command_element_v2.m_transmit_info.m_min_idle_time_after_other_session_loops != null) min_idle_time_after_other_session_loops = command_element_v2.m_transmit_info.m_min_idle_time_after_other_session_loops.Value;
                    if (command_element_v2.m_transmit_info.m_min_idle_time_before_first_session_loop != null) min_idle_time_before_first_session_loop = command_element_v2.m_transmit_info.m_min_idle_time_before_first_session_loop;
                    if (command_element_v2.m_transmit_info.m_min_idle_time_before_other_session_loops != null) min_idle_time_before_other_session_loops = command_element_v2.m_transmit_info.m_min_idle_time_before_other_session_loops;
                  }
                  //send all elements except the last one
                  if (number_of_transmits > 1)
                  {
                    //the new command element (cCommandElement7(eDALICommand5 command, int? additional_data, cAddressInformation5 address_info, cTransmitInformation transmit_info, eDALIAnswerIsNotException is_answer_not_exception = eDALIAnswerIsNotException.Yes))
                    cCommandElement7 command_element_v2_preloop = new cCommandElement7(command_element_v2.m_command, command_element_v2.m_additional_data, command_element_v2.m_address_info, new cTransmitInformation((ushort)(number_of_transmits - 1)), command_element_v2.m_accept_exceptions);
                    //add
                    preloop_command_list_to_be_used.Add(command_element_v2_preloop);
                  }
                  //last element has no idle time before (send without idle time = session : bits are placed immedeatly after each other)
                  cCommandElement7 command_element_v2_final = new cCommandElement7(command_element_v2.m_command, command_element_v2.m_additional_data, command_element_v2.m_address_info, new cTransmitInformation(min_idle_time_before_first_session_loop, min_idle_time_before_other_session_loops, min_idle_time_after_last_session_loop + wait_before_loop_in_us, min_idle_time_after_other_session_loops + wait_before_loop_in_us, 1),
                                                                                                                                                                     command_element_v2.m_accept_exceptions);
                  //add
                  preloop_command_list_to_be_used.Add(command_element_v2_final);
                }
              }
            }
          }

          //calculate the send-to-send time when there are no preloop commands
          uint wait_time_loop_cycle = 0;
          // The loop cycle wait is set only when nothing precedes the loop. With preloop commands,
          // the final preloop element already carries the wait and the loop starts with a zero
          // idle time before it.
          if (preloop_command_list_to_be_used.Count == 0)
          {
            // The cycle wait is never shorter than the rounded settling time.
            wait_time_loop_cycle = (uint)(Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedAbsoluteMinSettlingTime())));
            // A longer requested wait wins. For example, with a settling time of 10000 us, a wait
            // of 2500 us gives 10000 us and a wait of 20000 us gives 20000 us.
            if (wait_before_loop_in_us > wait_time_loop_cycle) wait_time_loop_cycle = wait_before_loop_in_us;
          }

          //generate the command element to be used in the loop
          //various DALI library versions
          if (loop_command.IsCommandTypeVersion(2))
          {
            //=== IEC62386 102 Edition 2.0 ===
            //cCommandElement2(eDALICommand command, int? additional_data, cAddressInformation address_info, cTransmitInformation transmit_info, eDALIAnswerIsNotException is_answer_not_exception = eDALIAnswerIsNotException.Yes)

            //loop command element to be added
            cCommandElement2 loop_command_element = new cCommandElement2(((cCommandElement2)loop_command).m_command, ((cCommandElement2)loop_command).m_additional_data,
                                                                         ((cCommandElement2)loop_command).m_address_info, new cTransmitInformation(wait_time_loop_cycle, null, (uint)Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())), (uint)Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())),
                                                                         loop_communication_settings), loop_command.m_accept_exceptions);
            //add
            preloop_command_list_to_be_used.Add(loop_command_element);
          }
          //====
          else if (loop_command.IsCommandTypeVersion(3))
          {
            //=== IEC62386 103 Edition 3.0 === 
            //cCommandElement3(eDALICommand3 command, int? additional_data, cAddressInformation3 address_info, cTransmitInformation transmit_info, eDALIAnswerIsNotException is_answer_not_exception = eDALIAnswerIsNotException.Yes))
            //loop command element to be added
            cCommandElement3 loop_command_element = new cCommandElement3(((cCommandElement3)loop_command).m_command, ((cCommandElement3)loop_command).m_additional_data,
                                                                         ((cCommandElement3)loop_command).m_address_info, new cTransmitInformation(wait_time_loop_cycle, null, (uint)Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())), (uint)Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())),
                                                                         loop_communication_settings), loop_command.m_accept_exceptions);
            //add
            preloop_command_list_to_be_used.Add(loop_command_element);
          }
          //====
          else if (loop_command.IsCommandTypeVersion(4))
          {
            //=== IEC62386 104 Edition 4.0 === 
            //cCommandElement4(eDALICommand4 command, int? additional_data, cAddressInformation4 address_info, cTransmitInformation transmit_info, eDALIAnswerIsNotException is_answer_not_exception = eDALIAnswerIsNotException.Yes))
            //loop command element to be added
            cCommandElement4 loop_command_element = new cCommandElement4(((cCommandElement4)loop_command).m_command, ((cCommandElement4)loop_command).m_additional_data,
                                                                         ((cCommandElement4)loop_command).m_address_info, new cTransmitInformation(wait_time_loop_cycle, null, (uint)Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())), (uint)Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())),
                                                                         loop_communication_settings), loop_command.m_accept_exceptions);
            //add
            preloop_command_list_to_be_used.Add(loop_command_element);
          }
          //====
          else if (loop_command.IsCommandTypeVersion(5))
          {
            //=== IEC62386 105 Edition 5.0 === 
            //cCommandElement5(eDALICommand5 command, int? additional_data, cAddressInformation5 address_info, cTransmitInformation transmit_info, eDALIAnswerIsNotException is_answer_not_exception = eDALIAnswerIsNotException.Yes))
            //loop command element to be added
            cCommandElement5 loop_command_element = new cCommandElement5(((cCommandElement5)loop_command).m_command, ((cCommandElement5)loop_command).m_additional_data,
                                                                         ((cCommandElement5)loop_command).m_address_info, new cTransmitInformation(wait_time_loop_cycle, null, (uint)Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())), (uint)Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())),
                                                                         loop_communication_settings), loop_command.m_accept_exceptions);
            //add
            preloop_command_list_to_be_used.Add(loop_command_element);
          }
          //====
          else if (loop_command.IsCommandTypeVersion(6))
          {
            //=== IEC62386 106 Edition 6.0 === 
            //cCommandElement5(eDALICommand5 command, int? additional_data, cAddressInformation5 address_info, cTransmitInformation transmit_info, eDALIAnswerIsNotException is_answer_not_exception = eDALIAnswerIsNotException.Yes))
            //loop command element to be added
            cCommandElement6 loop_command_element = new cCommandElement6(((cCommandElement6)loop_command).m_command, ((cCommandElement6)loop_command).m_additional_data,
                                                                         ((cCommandElement6)loop_command).m_address_info, new cTransmitInformation(wait_time_loop_cycle, null, (uint)Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())), (uint)Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())),
                                                                         loop_communication_settings), loop_command.m_accept_exceptions);
            //add
            preloop_command_list_to_be_used.Add(loop_command_element);
          }
          //====
          else if (loop_command.IsCommandTypeVersion(7))
          {
            //=== IEC62386 107 Edition 7.0 === 
            //cCommandElement5(eDALICommand5 command, int? additional_data, cAddressInformation5 address_info, cTransmitInformation transmit_info, eDALIAnswerIsNotException is_answer_not_exception = eDALIAnswerIsNotException.Yes))
            //loop command element to be added
            cCommandElement7 loop_command_element = new cCommandElement7(((cCommandElement7)loop_command).m_command, ((cCommandElement7)loop_command).m_additional_data,
                                                                         ((cCommandElement7)loop_command).m_address_info, new cTransmitInformation(wait_time_loop_cycle, null, (uint)Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())), (uint)Convert.ToUInt32(cNumbers.Round(cDALITimings2.GetRecommendedLoopMinTimeout())),
                                                                         loop_communication_settings), loop_command.m_accept_exceptions);
            //add
            preloop_command_list_to_be_used.Add(loop_command_element);
          }
          //send commands (with or without preloop commands)
          if (preloop_command_list_to_be_used.Count > 0)
          {
            //execute
            if (mySequenceControl2.SendCommandLoopUntilBreak(ref preloop_command_list_to_be_used, wait_before_loop_in_us, loop_timeout_in_us, break_conditions, null, ref dali_result))
            {
              //transfer results
              List<int?> loop_command_answers1 = new List<int?>();
              // One answer is taken per loop result, in result order, so the answer list lines up
              // with the timestamp list built below.
              for (int i = 0; i < dali_result.relevant_results1.Count; i++)
              {
                // Only the loop results are collected here; preloop answers are not part of the
                // returned list.
                sDRSResult current_command_result = dali_result.relevant_results1[i];
                // Answers are decoded through the sequence control, so a missing or invalid reply
                // appears as that call's value rather than being skipped.
                loop_command_answers1.Add(mySequenceControl2.GetAnswerValue(current_command_result, null));
              }
              // The caller's list is replaced only after a successful execution; on failure it
              // keeps whatever the caller passed in.
              loop_command_answers = loop_command_answers1;

              //assign break condition based on successfull activation
              if (any_additional_break_condition && break_conditions != null)
              {
                // The match flag is set only when break conditions were announced to the
                // interface. Otherwise it stays false even if a condition object reports a match.
                foreach (cBreakCondition current_break_condition in break_conditions)
                {
                  // Null entries are skipped, consistent with how the flag was computed above.
                  if (current_break_condition != null)
                  {
                    // The first matching condition is enough; the others are not inspected.
                    if (current_break_condition.break_condition_match == true)
                    {
                      // A match means the loop ended on a break condition rather than on the
                      // timeout.
                      any_break_condition_match = true;
                      // Nothing further is needed once a match is found.
                      break;
                    }
                  }
                }
              }

              //perform evaluation
              {
                //local
                bool is_expected_communication = true;

                //evaluate received categories (within last result)
                if (IsException(preloop_command_list_to_be_used[preloop_command_list_to_be_used.Count - 1], dali_result.relevant_result))
                {
                  //unexpected detected
                  is_expected_communication = false;
                }

                //evaluate received categories (over all results)
                if (IsException(ResolveCommandList(preloop_command_list_to_be_used), dali_result.command_results, false))
                {
                  //unexpected detected
                  is_expected_communication = false;
                }

                //perform analysis (depending on timing measurement is used)
                if (measurement_mode != eTimeMeasurementMode.Off)
                {
                  // Only the result of the last measurement is kept in this flag, so it reflects
                  // the last loop answer alone.
                  bool time_between_events_valid1 = false;
                  // The timestamp list is replaced even when no measurement is possible; it is
                  // then empty rather than unchanged.
                  List<cTimeValue> loop_command_answer_timestamps1 = new List<cTimeValue>();
                  // The reference position indexes all command results, preloop ones included. An
                  // out-of-range position, negative or too large, yields no timestamps.
                  if (measure_reference_command_position >= 0 && measure_reference_command_position < dali_result.command_results.Count)
                  {
                    //assigne base result
                    sDRSResult reference_result = dali_result.command_results[measure_reference_command_position];

                    //assign measured timestamps (loop)
                    for (int i = 0; i < dali_result.relevant_results1.Count; i++)
                    {
                      //assign current result
                      sDRSResult current_result = dali_result.relevant_results1[i];

                      //assign new timestamp data
                      cTimeValue current_time_between_events = new cTimeValue((long)0, cTime.eDeltaFormat.US);

                      //move to evaluation
                      time_between_events_valid1 = MeasureTimeBetweenCommands(measurement_mode, reference_result, current_result, ref current_time_between_events);

                      //assign result
                      loop_command_answer_timestamps1.Add(current_time_between_events);
                    }
                  }
                  //assign answer
                  loop_command_answer_timestamps = loop_command_answer_timestamps1;

                  //get last timestamp
                  cTimeValue last_timestamp = null;
                  // With no loop results there is no last timestamp, and null is passed to the
                  // evaluation.
                  if (loop_command_answer_timestamps.Count > 0) last_timestamp = loop_command_answer_timestamps[loop_command_answer_timestamps.Count - 1];

                  //perform analysis
                  DoCommandTimeMeasureEvaluation(is_expected_communication, preloop_command_list_to_be_used[preloop_command_list_to_be_used.Count - 1], dali_result.relevant_result, true,
                                                 any_break_condition_match, last_timestamp, time_between_events_valid1);
                }
                else
                {
                  //perform analysis
                  DoCommandLoopEvaluation(is_expected_communication, preloop_command_list_to_be_used[preloop_command_list_to_be_used.Count - 1],
                                                                     dali_result.relevant_result, any_additional_break_condition, any_break_condition_match);
                }

                //overwrite result
                if (is_expected_communication == true)
                {
                  //return the right value
                  answer = mySequenceControl2.GetAnswerValue(dali_result.relevant_result, null);
                }
                else
                {
                  // Unexpected exceptions in either the final result or any result halt with a
                  // question, and an error code is returned instead of the answer value.
                  UnexpectedHalt("Unexpected communication behaviour detected?", "Yes", "", "No");
                  // Callers can tell this code apart from a real answer value.
                  answer = cDALIAnswer.UNEXPECTED_DUT_COMMUNICATION;
                }
              }
            }
            else
            {
              // A failed send leaves the answers and timestamps untouched and returns the
              // interface error code.
              UnexpectedHalt("Executing loop ok?", "No", "", "Yes");
              // If the loop command matches no known edition and there are no preloop commands,
              // nothing is sent and the initial "nothing executed" answer is returned instead.
              answer = cDALIAnswer.TEST_SYSTEM_INTERFACE_ERROR;
            }
          }
        }
      }
      else
      {
        // All non-USB interfaces are handled elsewhere with the same parameters and outputs.
        answer = SendCommandLoopUntilBreak_OtherDALIInterfaces(measurement_mode, measure_reference_command_position, preloop_command_list, wait_before_loop_in_us, loop_timeout_in_us, loop_command, break_conditions, ref loop_command_answers, ref loop_command_answer_timestamps, ref any_break_condition_match);
      }

      //return result
      this.answer = answer;
      // The result is also stored in the instance answer, so later steps see the same value.
      return answer;
    }
  }
}
