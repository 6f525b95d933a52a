/*
 * Sweeps pulse trigger timing while querying the device. After connecting the interface and
 * powering devices that are not bus-powered, it sets trigger timing for lengths 50 to 990 in steps
 * of 10 and sends QUERY_FAST_START after each setting. The sweep repeats five times. DUTs with
 * internal BPS on ProbitLab hardware are rejected first.
 */
using GeneralInterfaces;
using ProbitConstants.DALI.Constants2;
using InterfacesEd2;

namespace SolleVel.Testsequences.LVDebugging
{
    /// <summary>
    /// Class: cTestSequence_1_4 is automatically created by testsuite.
    /// </summary>
    public class cTestSequence_1_4 : aTestsequenceEd2
    {
        public cTestSequence_1_4(string p, cObjectTree parent, aTestsequence overlying_node)
        {
            base.CreateTestEd2_102(General.cDLLInformation.m_dll_info.GetDLLName(), General.cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 0,
                p,
            "1.4",
                "Pulse trigger test",
                parent,
                cTestparameters.m_testparameters,
                cGlobal.m_global_102);
        }

        protected override void TestThread()
        {
            // Set specific test information
            // Use this to initialize e.g. communication etc.
            cGeneralSubTestsequences.current_test_sequence = this;
            if (m_global_102.internalBPS && (HardwareType == eHardwareType.ProbitLab))
            {
                UnexpectedHalt("DUT has internal BPS and is used with ProbitLab?", "Yes", "DUT's with internal BPS can not be tested with this test system", "No");
                return;
            }

            mySequenceControl2.DoAction("Connect: interface", eDoActions.INTERFACE_STATE, new object[] { true });
            if (!cBasicTestsequenceParameters.m_bus_powered_device)
            { mySequenceControl2.DoAction("Switch_on: external power", eDoActions.POWER_STATE, new object[] { true }); }
            Wait(2000);

            // Sent once to address 255 before the sweep starts.
            SendCommand(eDALICommand2.TERMINATE_FORCE_ENABLE_ANS, 255);

            int delta = 10;
            for (int i = 0; i < 5; i++)
            {
                ushort termination_flash = 50;
                // The values 50, 60, ..., 990 give 95 settings per pass and 475 over five passes.
                // preambleLength += (ushort)delta compiles because compound assignment casts the
                // result back to ushort.
                for (ushort preambleLength = 50; preambleLength < 1000; preambleLength += (ushort)delta)
                {
                    // Frame length always equals preamble length and termination_flash stays 50,
                    // so only one varying value reaches SET_TRIGGER_TIMING, together with a fixed
                    // 0d.
                    ushort frameLength = (ushort)preambleLength;
                    mySequenceControl2.DoAction("Set pulse trigger: first rising edge after first frame"
                        + ", " + preambleLength.ToString()
                        + ", " + frameLength.ToString()
                        , eDoActions.SET_TRIGGER_TIMING, new object[] { termination_flash, preambleLength, frameLength, 0d});
                    SendCommand(eDALICommand2.QUERY_FAST_START);
                    Wait(2000);
                }
            }
        }
    }
}
