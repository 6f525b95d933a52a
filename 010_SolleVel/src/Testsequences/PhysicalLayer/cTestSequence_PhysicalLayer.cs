/*
 * Groups the four physical layer tests under one node labelled "B". The constructor registers this
 * node and then creates tests 1 to 4, each with this node as its overlying node, so each child
 * takes its edition compatibility from it. This node's own TestThread has no steps.
 */
using GeneralInterfaces;
using InterfacesEd2;
using SolleVel.General;

namespace SolleVel.Testsequences.PhysicalLayer
{
    public class cTestSequence_PhysicalLayer : aTestsequenceEd2
    {
        public cTestSequence_PhysicalLayer(string p, cObjectTree parent, aTestsequence overlying_node)
        {
            CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 0, p, "B", "Physical Layer", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);

            // The order of these Add calls sets the order of the subtests in the list.
            subtests.Add(new cTestSequence_1(m_part, m_test_node, this));
            subtests.Add(new cTestSequence_2(m_part, m_test_node, this));
            subtests.Add(new cTestSequence_3(m_part, m_test_node, this));
            subtests.Add(new cTestSequence_4(m_part, m_test_node, this));
        }

        protected override void TestThread()
        {
        }
    }
}
