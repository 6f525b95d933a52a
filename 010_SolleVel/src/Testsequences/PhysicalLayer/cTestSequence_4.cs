/*
 * Checks the low level of the device's backward frame at 22.5 V, 16 V and 10 V, each with its own
 * current setting. For each setting the supply is set, the operator prepares the scope, and a
 * query is sent. If the stored reply passes EqualsYes, the operator enters the minimum and the
 * maximum low voltage seen across the frame. Both must be 4.5 V or less, and a spread between them
 * above 1 V gives only a Warning. As in the other physical layer tests, lab hardware with an
 * internal bus power supply is refused before anything is changed.
 */
using GeneralInterfaces;
using InterfacesEd2;
using SolleVel.General;
using ProbitConstants.DALI.Constants2;

namespace SolleVel.Testsequences.PhysicalLayer
{
    public class cTestSequence_4 : aTestsequenceEd2
    {
        public cTestSequence_4(string p, cObjectTree parent, aTestsequence overlying_node)
        {
            CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 0, p, "4", "Transmitter low voltage", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);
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

            CheckLowVoltage(22.5, cGlobal.MaxAllowedBPSCurrent, ref next_msg_index);
            CheckLowVoltage(16, cGlobal.GetAllowedBPSCurrent(200), ref next_msg_index); // 200mA => 16V
            CheckLowVoltage(10, cGlobal.MinRequiredBPSCurrent, ref next_msg_index);
        }

        /// <summary>
        /// Reports the minimum at msg_index + 1, the maximum at msg_index + 2 and the spread at
        /// msg_index + 3. A missing or non-yes reply is reported at msg_index. The index then
        /// always advances by 3.
        /// </summary>
        private void CheckLowVoltage(double voltage, double current, ref int msg_index)
        {
            string dut_power_description = voltage.ToString() + "V and " + current.ToString() + "mA";

            mySequenceControl2.DoAction("Set Probit BPS to " + dut_power_description + ".", eDoActions.SET_BPS_VOLTAGE_AND_CURRENT, voltage, current);
            ((iSequencesControl_General2)mySequenceControl2).UserInput_OK("Please prepare scope for measuring the low voltage of the backward frame. Please measure the minimum AND the maximum low voltage inside of the full backward frame.");
            SendCommand(eDALICommand2.FORWARD_FRAME_16_BIT_PSEUDO_COMMAND_145);

            if (EqualsYes(answer))
            {
                double minimum_low_voltage = mySequenceControl2.MeasureVoltage(eVoltageUnits.V, "Please enter the minimum low voltage of the signal.");

                // The limit is inclusive: 4.5 V passes and 4.6 V is an Error. The maximum below is
                // graded the same way.
                if (minimum_low_voltage <= 4.5)
                {
                    Report("Minimum low voltage measurement", "Measured minimum low voltage = " + minimum_low_voltage.ToString() + "V", msg_index + 1, "The minimum low voltage is within limits @ " + dut_power_description + ".", "Minimum low voltage is 4.5V or less");
                }
                else
                {
                    Error("Minimum low voltage measurement", "Measured minimum low voltage = " + minimum_low_voltage.ToString() + "V", msg_index + 1, "The minimum low voltage is not within limits @ " + dut_power_description + ".", "Minimum low voltage is 4.5V or less");
                }

                double maximum_low_voltage = mySequenceControl2.MeasureVoltage(eVoltageUnits.V, "Please enter the maximum low voltage of the signal.");

                if (maximum_low_voltage <= 4.5)
                {
                    Report("Maximum low voltage measurement", "Measured maximum low voltage = " + maximum_low_voltage.ToString() + "V", msg_index + 2, "The maximum low voltage is within limits @ " + dut_power_description + ".", "Maximum low voltage is 4.5V or less");
                }
                else
                {
                    Error("Maximum low voltage measurement", "Measured maximum low voltage = " + maximum_low_voltage.ToString() + "V", msg_index + 2, "The maximum low voltage is not within limits @ " + dut_power_description + ".", "Maximum low voltage is 4.5V or less");
                }

                // Taking the absolute difference keeps the spread positive even if the operator
                // enters the two values the other way round. For example, a minimum of 1.2 and a
                // maximum of 0.8 give 0.4 V, which is reported as ok.
                double low_voltage_delta = maximum_low_voltage - minimum_low_voltage;
                if (low_voltage_delta < 0)
                {
                    low_voltage_delta = -low_voltage_delta;
                }

                // The spread can only pass or warn and never gives an Error. Exactly 1 V still
                // passes.
                if (low_voltage_delta <= 1)
                {
                    Report("Low voltage delta", "low voltage delta = " + low_voltage_delta.ToString() + "V", msg_index + 3, "The low voltage delta is ok.", "Recommended low voltage delta is 1V or less");
                }
                else
                {
                    Warning("Low voltage delta", "low voltage delta = " + low_voltage_delta.ToString() + "V", msg_index + 3, "The low voltage delta is high.", "Recommended low voltage delta is 1V or less");
                }
            }
            else
            {
                Error("answer = YES?", "No", msg_index, "No correct answer received from DUT @ " + dut_power_description + ".", "Yes");
            }

            msg_index = msg_index + 3;
        }
    }
}
