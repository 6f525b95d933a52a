/*
 * Runs test 3.1, which determines a receiver stop-condition threshold by giving
 * ThresholdDetermination a delegate to cTestSequence_3.ModificationExecute. The search bounds and
 * step size depend on the edition. A DUT with internal BPS on ProbitLab hardware ends the run
 * first.
 */
using SolleVel.General;
using InterfacesEd2;
using SupportLibrary.Numbers;

namespace SolleVel.Testsequences.BitLayer
{
    public class cTestSequence_3_1 : aTestsequenceEd2
    {
        public cTestSequence_3_1(string p, GeneralInterfaces.cObjectTree parent, GeneralInterfaces.aTestsequence overlying_node)
        {
            // Registers number 3.1 and its title with the base setup.
            CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(),
                cDLLInformation.m_dll_info.GetDLLVersion(),
                overlying_node.GetUsedEditionCompatibility(),
                0,
                p, "3.1", "Receiver Stop Condition Threshold - Stop Condition starting inside of Logical Bit",
                parent, cTestparameters.m_testparameters, cGlobal.m_global_102);
        }
        protected override void TestThread()
        {
            cGeneralSubTestsequences.current_test_sequence = this;
            
            // No threshold run follows UnexpectedHalt for this hardware combination.
            if (m_global_102.internalBPS == true && HardwareType == eHardwareType.ProbitLab)
            {
                UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes",
                    "DUT's with internal BPS can not be tested with this test system",
                    "No");
                return;
            }

            int iSubtestID = 1;
            // From edition 2 on, the bounds are 1400.0 and 2400.0, and the start values sit 50
            // below and above the Mid value of that pair.
            double min = cNumbers.Min(1400.0, 2400.0);
            double max = cNumbers.Max(1400.0, 2400.0);
            double lower_start = cNumbers.Mid(min, max, 0) - 50;
            double upper_start = cNumbers.Mid(min, max, 0) + 50;
            int max_duration = 3000;
            int max_step_size = 1200;

            // Editions below 2 use the narrower bounds 1666.7 and 1833.3 and max_step_size 1125
            // instead of 1200. The 50 offset and max_duration 3000 stay the same.
            if (GeneralInterfaces.cBasicTestsequenceParameters.m_used_edition < 2)
            {
                min = cNumbers.Min(1666.7, 1833.3);
                max = cNumbers.Max(1666.7, 1833.3);
                lower_start = cNumbers.Mid(min, max, 0) - 50;
                upper_start = cNumbers.Mid(min, max, 0) + 50;
                max_duration = 3000;
                max_step_size = 1125;
            }

            cGeneralSubTestsequences.dModificationExecute modification_execute = new cGeneralSubTestsequences.dModificationExecute(cTestSequence_3.ModificationExecute);
            mySequenceControl2.DoAction("Determine the receiver threshold of stop condition starting inside of logical bit.", eDoActions.BreakPoint);
            // Here the trailing array carries 171 rather than 3, next to this sequence, while
            // iSubtestID goes by ref.
            cGeneralSubTestsequences.ThresholdDetermination(modification_execute, "µs", max_duration, max_step_size, cGlobal.m_default_duration_us_step, cGlobal.m_default_max_repeats_per_step, false, min, max, lower_start, upper_start, ref iSubtestID, new object[] {171, this});
        }
    }
}
