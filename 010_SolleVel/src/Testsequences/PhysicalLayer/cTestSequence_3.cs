/*
 * Checks the rise and fall times of the device's backward frame at five combinations of supply
 * voltage and current. The operator reads the times on a scope and enters them. For each
 * combination the supply is set, the operator is asked to prepare the scope, and a query is sent;
 * times are requested only when the stored reply passes EqualsYes. CheckSlopes_10_90 grades times
 * from 10 % to 90 %, with limits that depend on the edition in use. CheckSlopes_HotDeck grades
 * times between 4.5 V and an upper level that depends on the voltage, and it runs only from
 * edition 2 on. Both methods share one message index and advance it by three per call.
 */
using GeneralInterfaces;
using InterfacesEd2;
using SolleVel.General;
using ProbitConstants.DALI.Constants2;

namespace SolleVel.Testsequences.PhysicalLayer
{
    public class cTestSequence_3 : aTestsequenceEd2
    {
        public cTestSequence_3(string p, cObjectTree parent, aTestsequence overlying_node)
        {
            CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 0, p, "3", "Transmitter rise + fall time", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);
        }

        protected override void TestThread()
        {
            cGeneralSubTestsequences.current_test_sequence = this;

            if (m_global_102.internalBPS && HardwareType == eHardwareType._Lab)
            {
                UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes", "DUT's with internal BPS can not be tested with this test system", "No");
                return;
            }

            int next_msg_index = 1;

            // Only this first call passes warning_only = false. From edition 2 on, a rise or fall
            // time that is too short is therefore an Error only at 20.5 V with the maximum
            // current, and a Warning at the other four settings. Before edition 2 warning_only has
            // no effect.
            CheckSlopes_10_90(20.5, cGlobal.MaxAllowedBPSCurrent, false, ref next_msg_index);
            CheckSlopes_10_90(20.5, cGlobal.MinRequiredBPSCurrent, true, ref next_msg_index);
            CheckSlopes_10_90(16, cGlobal.GetAllowedBPSCurrent(200), true, ref next_msg_index); // 200mA => 16V
            CheckSlopes_10_90(10, cGlobal.MaxAllowedBPSCurrent, true, ref next_msg_index);
            CheckSlopes_10_90(10, cGlobal.MinRequiredBPSCurrent, true, ref next_msg_index);

            // These use the same five voltage and current settings as above. Before edition 2 each
            // call returns at once and leaves the index unchanged.
            CheckSlopes_HotDeck(20.5, cGlobal.MaxAllowedBPSCurrent, ref next_msg_index);
            CheckSlopes_HotDeck(20.5, cGlobal.MinRequiredBPSCurrent, ref next_msg_index);
            CheckSlopes_HotDeck(16, cGlobal.GetAllowedBPSCurrent(200), ref next_msg_index); // 200mA => 16V
            CheckSlopes_HotDeck(10, cGlobal.MaxAllowedBPSCurrent, ref next_msg_index);
            CheckSlopes_HotDeck(10, cGlobal.MinRequiredBPSCurrent, ref next_msg_index);
        }

        /// <summary>
        /// Sets the supply, prepares the scope and triggers the backward frame, then asks for the
        /// rise time and then the fall time in µs. The rise time is reported at msg_index + 1 and
        /// the fall time at msg_index + 2. A missing or non-yes reply is reported at msg_index
        /// itself, and the method then advances the index by 3.
        /// </summary>
        private void CheckSlopes_10_90(double voltage, double current, bool warning_only, ref int msg_index)
        {
            string unit = "µs";
            double min_value_10_90_n = 3; //µs
            double max_value_10_90_n = 25;  //µs
            double min_value_10_90_deprecated = 10; //µs
            double max_value_10_90_deprecated = 100;  //µs

            // The string uses the default formatting of double, so for example 20.5 and 250 give
            // "20.5V and 250mA" in every message of this call.
            string dut_power_description = voltage.ToString() + "V and " + current.ToString() + "mA";

            // Set slopes 10-90

            mySequenceControl2.DoAction("Set Probit BPS to " + dut_power_description + ".", eDoActions.SET_BPS_VOLTAGE_AND_CURRENT, voltage, current);
            ((iSequencesControl_General2)mySequenceControl2).UserInput_OK("Please prepare scope for measuring the rise and fall time of the backward frame.");
            SendCommand(eDALICommand2.FORWARD_FRAME_16_BIT_PSEUDO_COMMAND_145);

            // When the reply is not yes, no times are asked for and only the single Error at
            // msg_index is produced.
            if (EqualsYes(answer))
            {
                double td_10_90 = mySequenceControl2.MeasureTime(eTimeUnits.us, "Please enter the rise time, starting from 10% to 90% of the signal.");

                // Check -> rise time name: td10-td90

                if (cBasicTestsequenceParameters.m_used_edition < 2)
                {
                    string description_part = "Checking rise time (10% - 90%)";
                    string time_part = "rise time = " + td_10_90.ToString() + unit;
                    string normative_part_n = "at least [" + min_value_10_90_n.ToString() + unit + ".." + max_value_10_90_n.ToString() + unit + "] (Ed1.1)";
                    string normative_part_deprecated = "at least [" + min_value_10_90_deprecated.ToString() + unit + ".." + max_value_10_90_deprecated.ToString() + unit + "] (Ed1.0)";

                    if ((td_10_90 >= min_value_10_90_n) && (td_10_90 <= max_value_10_90_n))
                    {
                        Report(description_part, time_part, msg_index + 1, "Rise time is within limits according Ed1.1 @ " + dut_power_description + ".", normative_part_n);
                    }
                    else if ((td_10_90 >= min_value_10_90_deprecated) && (td_10_90 <= max_value_10_90_deprecated))
                    {
                        Warning(description_part, time_part, msg_index + 1, "Rise time is within limits according Ed1.0 only @ " + dut_power_description + ".", normative_part_deprecated + " or " + normative_part_n);
                    }
                    else
                    {
                        Error(description_part, time_part, msg_index + 1, "Rise time is not within limits according Ed1.0 nor Ed1.1 @ " + dut_power_description + ".", normative_part_deprecated + " or " + normative_part_n);
                    }
                }
                else
                {
                    string description_part = "Checking rise time (10% - 90%)";
                    string time_part = "rise time = " + td_10_90.ToString() + unit;
                    string normative_part_n = "rise time >= " + min_value_10_90_n.ToString() + unit;

                    // From edition 2 on only the lower bound of 3 µs applies and there is no upper
                    // limit. For example, 150 µs passes, while 2.5 µs gives a Warning or an Error
                    // depending on warning_only.
                    if (td_10_90 >= min_value_10_90_n)
                    {
                        Report(description_part, time_part, msg_index + 1, "Rise time is within limits @ " + dut_power_description + ".", normative_part_n);
                    }
                    else if (warning_only)
                    {
                        Warning(description_part, time_part, msg_index + 1, "Rise time is not within limits @ " + dut_power_description + ".", normative_part_n);
                    }
                    else
                    {
                        Error(description_part, time_part, msg_index + 1, "Rise time is not within limits @ " + dut_power_description + ".", normative_part_n);
                    }
                }

                // The fall time is graded by the same rules as the rise time, but under msg_index
                // + 2.
                double tf_90_10 = mySequenceControl2.MeasureTime(eTimeUnits.us, "Please enter the fall time, starting from 90% to 10% of the signal.");

                // Check -> fall time name: tf90-tf10

                if (cBasicTestsequenceParameters.m_used_edition < 2)
                {
                    string description_part = "Checking fall time (10% - 90%)";
                    string time_part = "fall time = " + tf_90_10.ToString() + unit;
                    string normative_part_n = "at least [" + min_value_10_90_n.ToString() + unit + ".." + max_value_10_90_n.ToString() + unit + "]";
                    string normative_part_deprecated = "at least [" + min_value_10_90_deprecated.ToString() + unit + ".." + max_value_10_90_deprecated.ToString() + unit + "] (Ed1.0)";

                    if ((tf_90_10 >= min_value_10_90_n) && (tf_90_10 <= max_value_10_90_n))
                    {
                        Report(description_part, time_part, msg_index + 2, "Fall time is within limits according Ed1.1 @ " + dut_power_description + ".", normative_part_n);
                    }
                    else if ((tf_90_10 >= min_value_10_90_deprecated) && (tf_90_10 <= max_value_10_90_deprecated))
                    {
                        Warning(description_part, time_part, msg_index + 2, "Fall time is within limits according Ed1.0 only @ " + dut_power_description + ".", normative_part_deprecated + " or " + normative_part_n);
                    }
                    else
                    {
                        Error(description_part, time_part, msg_index + 2, "Fall time is not within limits according Ed1.0 nor Ed1.1 @ " + dut_power_description + ".", normative_part_deprecated + " or " + normative_part_n);
                    }
                }
                else
                {
                    string description_part = "Checking fall time (10% - 90%)";
                    string time_part = "fall time = " + tf_90_10.ToString() + unit;
                    string normative_part_n = "fall time >= " + min_value_10_90_n.ToString() + unit;

                    if (tf_90_10 >= min_value_10_90_n)
                    {
                        Report(description_part, time_part, msg_index + 2, "Fall time is within limits @ " + dut_power_description + ".", normative_part_n);
                    }
                    else if (warning_only)
                    {
                        Warning(description_part, time_part, msg_index + 2, "Fall time is not within limits @ " + dut_power_description + ".", normative_part_n);
                    }
                    else
                    {
                        Error(description_part, time_part, msg_index + 2, "Fall time is not within limits @ " + dut_power_description + ".", normative_part_n);
                    }
                }
            }
            else
            {
                Error("answer = YES?", "No", msg_index, "No correct answer received from DUT @ " + dut_power_description + ".", "Yes");
            }

            // The index advances by 3 even when there was no reply, so the numbers of later calls
            // do not depend on earlier outcomes. Starting at 1, the five calls use the blocks 1–3,
            // 4–6, 7–9, 10–12 and 13–15, and the index ends at 16.
            msg_index = msg_index + 3;
        }

        /// <summary>
        /// When the edition is below 2 this method does nothing, not even touch the supply or move
        /// msg_index. Otherwise it follows the same sequence as CheckSlopes_10_90, but a time over
        /// the limit is always an Error, because there is no warning-only mode here.
        /// </summary>
        private void CheckSlopes_HotDeck(double voltage, double current, ref int msg_index)
        {
            if (cBasicTestsequenceParameters.m_used_edition >= 2)
            {
                string unit = "µs";
                double min_value_hotdeck = 25; //µs

                string dut_power_description = voltage.ToString() + "V and " + current.ToString() + "mA";

                // Set slopes HotDeck

                mySequenceControl2.DoAction("Set Probit BPS to " + dut_power_description + ".", eDoActions.SET_BPS_VOLTAGE_AND_CURRENT, voltage, current);
                ((iSequencesControl_General2)mySequenceControl2).UserInput_OK("Please prepare scope for measuring the rise and fall time of the backward frame.");
                SendCommand(eDALICommand2.FORWARD_FRAME_16_BIT_PSEUDO_COMMAND_145);

                if (EqualsYes(answer))
                {
                    // The upper measuring level is 11.5 V, or 0.5 V below the supply voltage when
                    // the supply is below 12.5 V. For example, 10 V gives 9.5 V, while 16 V and
                    // 20.5 V give 11.5 V.
                    double max_on_high_value = 11.5;
                    if (voltage < 12.5)
                    {
                        max_on_high_value = voltage - 0.5;
                    }

                    double td_hotdeck = mySequenceControl2.MeasureTime(eTimeUnits.us, "Please enter the rise time, starting from 4.5V to " + max_on_high_value.ToString() + "V of the signal.");

                    // Check -> rise time name: td hotdeck

                    {
                        string description_part = "Checking rise time (4.5V - " + max_on_high_value.ToString() + "V)";
                        string time_part = "rise time = " + td_hotdeck.ToString() + unit;
                        string normative_part = "rise time <= " + min_value_hotdeck.ToString() + unit;

                        // Here the 25 µs value is an upper bound and it is inclusive: 25 µs passes
                        // and 25.1 µs is an Error.
                        if (td_hotdeck <= min_value_hotdeck)
                        {
                            Report(description_part, time_part, msg_index + 1, "Rise time is within limits @ " + dut_power_description + ".", normative_part);
                        }
                        else
                        {
                            Error(description_part, time_part, msg_index + 1, "Rise time is not within limits @ " + dut_power_description + ".", normative_part);
                        }
                    }

                    double tf_hotdeck = mySequenceControl2.MeasureTime(eTimeUnits.us, "Please enter the fall time, starting from " + max_on_high_value.ToString() + "V to 4.5V of the signal.");

                    // Check -> fall time name: tf hotdeck

                    {
                        string description_part = "Checking fall time (4.5V - " + max_on_high_value.ToString() + "V)";
                        string time_part = "fall time = " + tf_hotdeck.ToString() + unit;
                        string normative_part = "fall time <= " + min_value_hotdeck.ToString() + unit;

                        if (tf_hotdeck <= min_value_hotdeck)
                        {
                            Report(description_part, time_part, msg_index + 2, "Fall time is within limits @ " + dut_power_description + ".", normative_part);
                        }
                        else
                        {
                            Error(description_part, time_part, msg_index + 2, "Fall time is not within limits @ " + dut_power_description + ".", normative_part);
                        }
                    }
                }
                else
                {
                    Error("answer = YES?", "No", msg_index, "No correct answer received from DUT @ " + dut_power_description + ".", "Yes");
                }

                // This advance happens only inside the edition check. After the 10–90 checks have
                // left the index at 16, the five hot-deck calls use the blocks 16–18 through
                // 28–30.
                msg_index = msg_index + 3;
            }
        }
    }
}
