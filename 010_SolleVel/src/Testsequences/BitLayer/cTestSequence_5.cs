/*
 * Test 5 is a grouping node. Its constructor registers it with the base setup and then adds
 * subtests 5.1 and 5.2, in that order, while its own TestThread does nothing.
 */
using SolleVel.General;
using InterfacesEd2;

namespace SolleVel.Testsequences.BitLayer
{
    public class cTestSequence_5 : aTestsequenceEd2
    {
        public cTestSequence_5(string p, GeneralInterfaces.cObjectTree parent, GeneralInterfaces.aTestsequence overlying_node)
        {
            CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(),
                cDLLInformation.m_dll_info.GetDLLVersion(),
                overlying_node.GetUsedEditionCompatibility(),
                0,
                p, "5", "Transmitter Bit Timings",
                parent, cTestparameters.m_testparameters, cGlobal.m_global_102);

            // The children are built after the base setup call and receive m_part and m_test_node,
            // with this node as their overlying node.
            subtests.Add(new cTestSequence_5_1(m_part, m_test_node, this));
            subtests.Add(new cTestSequence_5_2(m_part, m_test_node, this));
        }
        protected override void TestThread()
        {
        }
    }
}
