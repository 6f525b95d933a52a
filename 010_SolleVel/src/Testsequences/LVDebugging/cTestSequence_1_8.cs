/*
 * Runs an endurance loop that alternately recalls the maximum and minimum level, with half-second
 * pauses, for a user-chosen number of minutes. The constructor registers the sequence with the
 * shared parameters and globals; the test thread checks the hardware, asks for the duration and
 * then loops.
 */
using ProbitConstants.DALI.Constants2;
using GeneralInterfaces;
using InterfacesEd2;
using SupportLibrary.Time;

namespace SolleVel.Testsequences.LVDebugging
{
    public class cTestSequence_1_8 : aTestsequenceEd2
    {
        ///////////////////// constructor //////////////////////////////////////////////////
        public cTestSequence_1_8(string p, cObjectTree parent, aTestsequence overlying_node)
        {
            base.CreateTestEd2_102(General.cDLLInformation.m_dll_info.GetDLLName(),
                General.cDLLInformation.m_dll_info.GetDLLVersion(),
                overlying_node.GetUsedEditionCompatibility(), 0, p, "1.8", "RECALL MIN/MAX do-while loops from 102-7.12", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);

            test_iterates_over_logical_units = false;
        }

        ///////////////////// test thread /////////////////////////////////////////////////
        protected override void TestThread()
        {
            // Publishes this sequence as the current one for the shared sub-sequence helpers
            // before any command is sent.
            cGeneralSubTestsequences.current_test_sequence = this;

            if (m_global_102.internalBPS && HardwareType == eHardwareType.ProbitLab)
            {
                UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes", "DUT's with internal BPS can not be tested with this test system", "No");
                return;
            }

            int repeat_time = mySequenceControl2.UserInput_Number("How long each test loop should run in minutes? (min. 1 minute)");

            // Zero is raised to one minute so the loop always has a running time.
            if (repeat_time == 0)
            {
                repeat_time = 1;
            }

            mySequenceControl2.DoAction("starting do-while loop test", eDoActions.Comment);

            var testLoopCountdown = new cTimer(true);
            // The do-while sends at least one max/min pair. Each pass waits 1 s, so 2 minutes
            // gives at most about 120 passes, and the time is checked only after a full pair.
            do
            {
                SendCommand(eDALICommand2.RECALL_MAX_LEVEL);
                Wait(500);
                SendCommand(eDALICommand2.RECALL_MIN_LEVEL);
                Wait(500);
            } while (testLoopCountdown.GetRunTime().IsLess(repeat_time, cTime.eDeltaFormat.FromMinutes));

        }
    }
}
