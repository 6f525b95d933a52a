/*
 * Power cycles the decoder ten times with argument 5 and sends RESET after each cycle. Unlike its
 * siblings it runs no BPS/ProbitLab check, and its constructor marks it as a preamble test.
 */
using GeneralInterfaces;
using ProbitConstants.DALI.Constants2;
using InterfacesEd2;

namespace SolleVel.Testsequences.LVDebugging
{
    /// <summary>
    /// Class: cTestSequence_1_5 is automatically created by testsuite.
    /// </summary>
    public class cTestSequence_1_5 : aTestsequenceEd2
    {
        public cTestSequence_1_5(string p, cObjectTree parent, aTestsequence overlying_node)
        {
            base.CreateTestEd2_102(General.cDLLInformation.m_dll_info.GetDLLName(), General.cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 0,
                p,
            "1.5",
                "Bus power cycle I2C Problem",
                parent,
                cTestparameters.m_testparameters,
                cGlobal.m_global_102);
            // Sets the base class's test_is_preamble flag, which the other LVDebugging sequences
            // here leave unset.
            base.test_is_preamble = true;
        }

        protected override void TestThread()
        {
            // Set specific test information
            // Use this to initialize e.g. communication etc.
            cGeneralSubTestsequences.current_test_sequence = this;

            for(int i=0; i < 10; i++)
            {
                cGeneralSubTestsequences.PowerCycleAndWaitForDecoder_PowerCycleDurationCritical(5);
                // RESET comes from eDALICommand3, not from the eDALICommand2 set used by the other
                // sequences in this folder.
                SendCommand(eDALICommand3.RESET);
            }
        }
    }
}
