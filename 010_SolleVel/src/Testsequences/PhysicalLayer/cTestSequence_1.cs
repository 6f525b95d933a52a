/*
 * Measures the static current the device under test draws at 22.5 V and checks it against the
 * configured maximum, reporting a pass or an error. TestThread stops at once on lab hardware when
 * the device has an internal bus power supply. Otherwise it switches limited-current mode on with
 * automatic messages hidden, sets the supply voltage, asks the operator for a reading in mA,
 * grades the reading, and then switches limited-current mode off again.
 */
using GeneralInterfaces;
using InterfacesEd2;
using SolleVel.General;

namespace SolleVel.Testsequences.PhysicalLayer
{
    public class cTestSequence_1 : aTestsequenceEd2
    {
        public cTestSequence_1(string p, cObjectTree parent, aTestsequence overlying_node)
        {
            CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 0, p, "1", "Current rating (static)", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);
        }

        protected override void TestThread()
        {
            cGeneralSubTestsequences.current_test_sequence = this;

            // The early return happens before any supply setting is changed, so nothing needs to
            // be undone.
            if (m_global_102.internalBPS && HardwareType == eHardwareType._Lab)
            {
                UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes", "DUT's with internal BPS can not be tested with this test system", "No");
                return;
            }

            // The following manipulation is not shown the user!

            myMessageControl.SuppressAutoMessages(true);
            // Messages are hidden only around the mode switch, so the voltage setting and the
            // measurement prompt that follow still show their usual messages.
            mySequenceControl2.DoAction("Enable current measurement", eDoActions.SET_BPS_LIMITED_CURRENT, true);
            myMessageControl.SuppressAutoMessages(false);

            mySequenceControl2.DoAction("Set Probit BPS to 22.5V", eDoActions.SET_BPS_VOLTAGE, 22.5);
            double current = mySequenceControl2.MeasureCurrent(eCurrentUnits.mA, "Please measure current drawn from DUT.");

            // The limit is inclusive. With internalUsedCurrent = 50 and a reading of 50 mA the
            // result is a Report, and 50.1 mA gives an Error.
            if (current <= m_global_102.internalUsedCurrent)
            {
                Report("Check for maximum allowed current consumption", "Measured current = " + current.ToString() + "mA", 1, "Measure current is below the maximum allowed current consuption of " + m_global_102.internalUsedCurrent.ToString() + "mA", "");
            }
            else
            {
                Error("Check for maximum allowed current consumption", "Measured current = " + current.ToString() + "mA", 1, "Measured current exceeds the maximum allowed current consuption of " + m_global_102.internalUsedCurrent.ToString() + "mA", "");
            }

            myMessageControl.SuppressAutoMessages(true);
            // This runs after grading on both branches, so limited-current mode is always switched
            // off again once the test gets this far.
            mySequenceControl2.DoAction("Disable current measurement", eDoActions.SET_BPS_LIMITED_CURRENT, false);
            myMessageControl.SuppressAutoMessages(false);
        }
    }
}
