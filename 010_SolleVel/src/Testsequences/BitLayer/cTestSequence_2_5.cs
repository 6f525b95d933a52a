/*
 * Runs test 2.5, which determines a receiver threshold between the bounds 500.0 and 666.7. It does
 * this by handing a delegate to cTestSequence_2.ModificationExecute to the shared
 * ThresholdDetermination routine. The run is refused for a DUT with internal BPS on ProbitLab
 * hardware.
 */
using SolleVel.General;
using InterfacesEd2;
using SupportLibrary.Numbers;
using System;

namespace SolleVel.Testsequences.BitLayer
{
    public class cTestSequence_2_5 : aTestsequenceEd2
    {
        public cTestSequence_2_5(string p, GeneralInterfaces.cObjectTree parent, GeneralInterfaces.aTestsequence overlying_node)
        {
            // Registers number 2.5 and its title with the base setup.
            CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(),
                cDLLInformation.m_dll_info.GetDLLVersion(),
                overlying_node.GetUsedEditionCompatibility(),
                0,
                p, "2.5", "Receiver Bit Timing Thresholds - Lower Threshold of Double Halfbit",
                parent, cTestparameters.m_testparameters, cGlobal.m_global_102);
        }
        protected override void TestThread()
        {
            cGeneralSubTestsequences.current_test_sequence = this;

            // Returns after UnexpectedHalt, so no threshold run starts.
            if (m_global_102.internalBPS == true && HardwareType == eHardwareType.ProbitLab)
            {
                UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes",
                    "DUT's with internal BPS can not be tested with this test system",
                    "No");
                return;
            }

            int iSubtestID = 1;
            double min = cNumbers.Min(500.0, 666.7);
            double max = cNumbers.Max(500.0, 666.7);
            // The two start values lie 50 below and 50 above the value cNumbers.Mid gives for min
            // and max.
            double lower_start = cNumbers.Mid(min, max, 0) - 50;
            double upper_start = cNumbers.Mid(min, max, 0) + 50;
            int max_duration = 1000;
            int max_step_size = 334;

            // Editions below 2 set the very same values. Both editions therefore use bounds 500.0
            // and 666.7, max_duration 1000 and max_step_size 334.
            if (GeneralInterfaces.cBasicTestsequenceParameters.m_used_edition < 2)
            {
                min = cNumbers.Min(500.0, 666.7);
                max = cNumbers.Max(500.0, 666.7);
                lower_start = cNumbers.Mid(min, max, 0) - 50;
                upper_start = cNumbers.Mid(min, max, 0) + 50;
                max_duration = 1000;
                max_step_size = 334;
            }

            cGeneralSubTestsequences.dModificationExecute modification_execute = new cGeneralSubTestsequences.dModificationExecute(cTestSequence_2.ModificationExecute);
            mySequenceControl2.DoAction("Determine the lower receiver threshold of double halfbit duration.", eDoActions.BreakPoint);
            // iSubtestID goes by ref, and the trailing array passes 3 and this sequence along with
            // the call.
            cGeneralSubTestsequences.ThresholdDetermination(modification_execute, "µs", max_duration, max_step_size, cGlobal.m_default_duration_us_step, cGlobal.m_default_max_repeats_per_step, false, min, max, lower_start, upper_start, ref iSubtestID, new object[] { 3, this });
        }
    }
}
