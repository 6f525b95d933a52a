/*
 * Runs test 2.6, which determines a receiver threshold through ThresholdDetermination, with
 * cTestSequence_2.ModificationExecute as the modification delegate. Bounds, start offsets and step
 * size depend on the edition. A DUT with internal BPS on ProbitLab hardware stops the run.
 */
using SolleVel.General;
using InterfacesEd2;
using SupportLibrary.Numbers;
using System;

namespace SolleVel.Testsequences.BitLayer
{
    public class cTestSequence_2_6 : aTestsequenceEd2
    {
        public cTestSequence_2_6(string p, GeneralInterfaces.cObjectTree parent, GeneralInterfaces.aTestsequence overlying_node)
        {
            // Passes number 2.6, its title and the DLL and edition data to the base setup.
            CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(),
                cDLLInformation.m_dll_info.GetDLLVersion(),
                overlying_node.GetUsedEditionCompatibility(),
                0,
                p, "2.6", "Receiver Bit Timing Thresholds - Upper Threshold of Double Halfbit",
                parent, cTestparameters.m_testparameters, cGlobal.m_global_102);
        }
        protected override void TestThread()
        {
            cGeneralSubTestsequences.current_test_sequence = this;

            // UnexpectedHalt is followed by a return, so no threshold run takes place.
            if (m_global_102.internalBPS == true && HardwareType == eHardwareType.ProbitLab)
            {
                UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes",
                    "DUT's with internal BPS can not be tested with this test system",
                    "No");
                return;
            }

            int iSubtestID = 1;
            // For edition 2 and above the bounds are 1000.0 and 1200.0, with start values 50
            // either side of the Mid value.
            double min = cNumbers.Min(1200.0, 1000.0);
            double max = cNumbers.Max(1200.0, 1000.0);
            double lower_start = cNumbers.Mid(min, max, 0) - 50;
            double upper_start = cNumbers.Mid(min, max, 0) + 50;

            int max_duration = 667;
            int max_step_size = 1400;
            
            // Below edition 2 the upper bound becomes 1125.0, the start offset shrinks to 35 and
            // max_step_size rises to 1666. max_duration stays 667.
            if (GeneralInterfaces.cBasicTestsequenceParameters.m_used_edition < 2)
            {
                min = cNumbers.Min(1125.0, 1000.0);
                max = cNumbers.Max(1125.0, 1000.0);
                lower_start = cNumbers.Mid(min, max, 0) - 35;
                upper_start = cNumbers.Mid(min, max, 0) + 35;
                max_duration = 667;
                max_step_size = 1666;
            }

            cGeneralSubTestsequences.dModificationExecute modification_execute = new cGeneralSubTestsequences.dModificationExecute(cTestSequence_2.ModificationExecute);
            mySequenceControl2.DoAction("Determine the upper receiver threshold of double halfbit duration.", eDoActions.BreakPoint);
            // The array holding 3 and this sequence travels with the call, and iSubtestID goes by
            // ref.
            cGeneralSubTestsequences.ThresholdDetermination(modification_execute, "µs", max_duration, max_step_size, cGlobal.m_default_duration_us_step, cGlobal.m_default_max_repeats_per_step, false, min, max, lower_start, upper_start, ref iSubtestID, new object[] {3, this });
        }
    }
}
