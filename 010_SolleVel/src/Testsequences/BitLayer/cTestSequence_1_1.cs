/*
 * Runs test 1.1, which checks receiver bit timing limits while the sending values stay at the
 * global halfBitTime and doubleHalfBitTime. TestThread stops at once for a DUT with internal BPS
 * on ProbitLab hardware. Otherwise it works out integer limits and then handles each phase that
 * GetNumberOfTotalPhases counts for a Power command element with value 170. For each phase it
 * passes four pairs of limits to cTestSequence_1.ModificationCheck, each after a labelled
 * breakpoint. One subtest counter runs through every call.
 */
using SolleVel.General;
using ProbitConstants.DALI.Constants2;
using InterfacesEd2;
using System;

namespace SolleVel.Testsequences.BitLayer
{
    public class cTestSequence_1_1 : aTestsequenceEd2
    {
        /// <summary>
        /// Hands the DLL name and version, the enclosing node's edition compatibility, the number
        /// 1.1 and the title to the shared base setup.
        /// </summary>
        public cTestSequence_1_1(string p, GeneralInterfaces.cObjectTree parent, GeneralInterfaces.aTestsequence overlying_node)
        {
            CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(),
                cDLLInformation.m_dll_info.GetDLLVersion(),
                overlying_node.GetUsedEditionCompatibility(),
                0,
                p, "1.1", "Receiver Bit Timing Limits - Other bits at nominal timings",
                parent, cTestparameters.m_testparameters, cGlobal.m_global_102);
        }

        protected override void TestThread()
        {
            // Stored in the static field before any cGeneralSubTestsequences helper is called.
            cGeneralSubTestsequences.current_test_sequence = this;

            // This combination ends the run through UnexpectedHalt before any limit is checked.
            if (m_global_102.internalBPS == true && HardwareType == eHardwareType.ProbitLab)
            {
                UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes",
                    "DUT's with internal BPS can not be tested with this test system",
                    "No");
                return;
            }

            int iSubtestID = 1;

            // Each limit is rounded and then moved back inside its real bound. 333.3 rounds to
            // 333, which is below, so it becomes 334. 666.7 gives 667, already above, so it stays.
            // 500 and 1000 are exact and stay.
            int min_interframe = Convert.ToInt32(Math.Round(333.3, 0));
            if (min_interframe < 333.3) min_interframe++;
            int min_receive = Convert.ToInt32(Math.Round(500.0, 0));
            if (min_receive > 500.0) min_receive--;
            int max_interframe = Convert.ToInt32(Math.Round(666.7, 0));
            if (max_interframe < 666.7) max_interframe++;
            int max_receive = Convert.ToInt32(Math.Round(3 * 1000.0 / 3, 0));
            if (max_receive > 3 * 1000.0 / 3) max_receive--;
            int max_interframe_error = 750;
            int min_receive_error = 500;
            int interval_checking_vs_spec_max = 1200;

            // Editions below 2 yield the same values except interval_checking_vs_spec_max, which
            // is 1125 instead of 1200.
            if (GeneralInterfaces.cBasicTestsequenceParameters.m_used_edition < 2)
            {
                min_interframe = Convert.ToInt32(Math.Round(333.3, 0));
                if (min_interframe < 333.3) min_interframe++;
                min_receive = Convert.ToInt32(Math.Round(500.0, 0));
                if (min_receive > 500.0) min_receive--;
                max_interframe = Convert.ToInt32(Math.Round(666.7, 0));
                if (max_interframe < 666.7) max_interframe++;
                max_receive = Convert.ToInt32(Math.Round(3 * 1000.0 / 3, 0));
                if (max_receive > 3 * 1000.0 / 3) max_receive--;
                max_interframe_error = 750;
                min_receive_error = 500;
                interval_checking_vs_spec_max = 1125;
            }

            // Here the sending values come from the global nominal times, not from the derived
            // limits.
            int max_receive_sending = cGlobal.m_global_102.halfBitTime;
            int min_receive_sending = cGlobal.m_global_102.doubleHalfBitTime;

            int number_of_phases = cGeneralSubTestsequences.GetNumberOfTotalPhases(new cCommandElement2(eDALICommand2.Power, 170));
            for (int i = 0; i < number_of_phases; i++)
            {
                mySequenceControl2.DoAction("Modify phase number = " + (i + 1) + ".", eDoActions.BreakPoint);
                mySequenceControl2.DoAction("Modify to min allowed limit.", eDoActions.BreakPoint);
                // iSubtestID goes by ref, so its numbering carries on across all four calls and
                // every phase.
                cTestSequence_1.ModificationCheck(this, i, min_interframe, max_interframe, max_receive_sending, min_receive_sending, 85, 170, 170, ref iSubtestID);
                mySequenceControl2.DoAction("Modify to max allowed limit.", eDoActions.BreakPoint);
                cTestSequence_1.ModificationCheck(this, i, min_receive, max_receive, max_receive_sending, min_receive_sending, 85, 170, 170, ref iSubtestID);
                mySequenceControl2.DoAction("Modify to max error.", eDoActions.BreakPoint);
                cTestSequence_1.ModificationCheck(this, i, max_interframe_error, interval_checking_vs_spec_max, max_receive_sending, min_receive_sending, 85, 170, 85, ref iSubtestID);
                mySequenceControl2.DoAction("Modify to max error for halfbit and min error for double halfbit.", eDoActions.BreakPoint);
                // On the second-to-last phase the last argument is 171 instead of 85. With three
                // phases that is i = 1, and with a single phase the test never matches.
                if(i == number_of_phases - 2)
                {
                    cTestSequence_1.ModificationCheck(this, i, max_interframe_error, min_receive_error, max_receive_sending, min_receive_sending, 85, 170, 171, ref iSubtestID);
                }
                else
                {
                    cTestSequence_1.ModificationCheck(this, i, max_interframe_error, min_receive_error, max_receive_sending, min_receive_sending, 85, 170, 85, ref iSubtestID);
                }
            }
        }
    }
}
