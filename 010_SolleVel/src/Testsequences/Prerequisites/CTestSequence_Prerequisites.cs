/*
 * Groups the prerequisite sequences under one node, with id "A", whose own test thread does
 * nothing. Its two children are built in a fixed order: cTestSequence_1 first, then
 * cTestSequence_2.
 */
using GeneralInterfaces;
using InterfacesEd2;
using SolleVel.General;

namespace SolleVel.Testsequences.Prerequisites
{
    /// <summary>
    /// Prerequisites
    /// </summary>
    public class cTestSequence_Prerequisites : aTestsequenceEd2
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="p"></param>
        /// <param name="parent"></param>
        /// <param name="overlying_node"></param>
        public cTestSequence_Prerequisites(string p, cObjectTree parent, aTestsequence overlying_node)
        {
            CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 0, p, "A", "Prerequisites", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);

            // The children get this node's m_part and m_test_node and this node as their parent,
            // so they are created after CreateTestEd2_102. cTestSequence_2 takes its edition
            // compatibility from this node.
            subtests.Add(new cTestSequence_1(m_part, m_test_node, this));
            subtests.Add(new cTestSequence_2(m_part, m_test_node, this));
        }

        protected override void TestThread()
        {
            // dummy test
        }
    }
}
