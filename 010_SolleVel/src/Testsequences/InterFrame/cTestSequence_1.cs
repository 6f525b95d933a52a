using SolleVel.General;
using GeneralInterfaces;
using InterfacesEd2;

/********************************************************************************
 * DALI-unit test case 1
 * 
 * Transmitter Backward Frame Settling Time
 * 
 * Ed. 2.0
 * 
 *
 * Update: 01.11.2017
 */
namespace SolleVel.Testsequences.InterFrame
{
    /// <summary>
    /// transmitter backward frame settling time tests
    /// </summary>
    public class cTestSequence_1 : aTestsequenceEd2
    {
        /// <summary> constructor </summary>
        public cTestSequence_1(string p, cObjectTree parent, aTestsequence overlying_node) : base()
        {
            // The edition compatibility is inherited from the parent node, the same way the
            // subtests take it from this one.
            this.CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(),
                0, p, "1", "Transmitter Backward Frame Settling Time", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);

            // The subtests run in the order they are added: test 1.1, then test 1.2.
            this.subtests.Add(new cTestSequence_1_1(this.m_part, this.m_test_node, this));
            this.subtests.Add(new cTestSequence_1_2(this.m_part, this.m_test_node, this));
        }

        /// <summary> the sequence to execute </summary>
        protected override void TestThread()
        { }
    }
}
