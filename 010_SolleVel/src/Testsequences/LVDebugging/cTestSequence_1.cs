/*
 * Builds the "1" LV Debugging node of the test tree and hangs nine child sequences, 1_1 through
 * 1_9, beneath it. This node's own TestThread is empty, so every bus action comes from the
 * children.
 */
using GeneralInterfaces;
using InterfacesEd2;
namespace SolleVel.Testsequences.LVDebugging
{
    /// <summary>
    /// Class: cTestSequence_1 is automatically created by testsuite.
    /// </summary>
    public class cTestSequence_1 : aTestsequenceEd2
    {
        public cTestSequence_1(string p, cObjectTree parent, aTestsequence overlying_node)
        {
            // overlying_node must be non-null, because its edition compatibility is read here.
            base.CreateTestEd2_102(General.cDLLInformation.m_dll_info.GetDLLName(), General.cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 0,
                p,
            "1",
                "LV Debugging",
                parent,
                cTestparameters.m_testparameters,
                cGlobal.m_global_102);
            // Children are added only after CreateTestEd2_102 has been called. Each one receives
            // this node's m_part and m_test_node, with this node as its overlying node, and they
            // are appended in numeric order 1_1 to 1_9.
            base.subtests.Add(new cTestSequence_1_1(base.m_part, base.m_test_node, this));
            base.subtests.Add(new cTestSequence_1_2(base.m_part, base.m_test_node, this));
            base.subtests.Add(new cTestSequence_1_3(base.m_part, base.m_test_node, this));
            base.subtests.Add(new cTestSequence_1_4(base.m_part, base.m_test_node, this));
            base.subtests.Add(new cTestSequence_1_5(base.m_part, base.m_test_node, this));
            base.subtests.Add(new cTestSequence_1_6(base.m_part, base.m_test_node, this));
            base.subtests.Add(new cTestSequence_1_7(base.m_part, base.m_test_node, this));
            base.subtests.Add(new cTestSequence_1_8(base.m_part, base.m_test_node, this));
            base.subtests.Add(new cTestSequence_1_9(base.m_part, base.m_test_node, this));
        }


        protected override void TestThread()
        {
        }
    }
}
