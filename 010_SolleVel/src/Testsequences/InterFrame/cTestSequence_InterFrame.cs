/*
 * Groups the inter-frame tests under the identifier "D" with the title "Inter Frame". Its own
 * TestThread does nothing; the work is done by the single child added below, the settling-time
 * group holding tests 1.1 and 1.2.
 */
using SolleVel.General;
using GeneralInterfaces;
using InterfacesEd2;

namespace SolleVel.Testsequences.InterFrame
{
    public class cTestSequence_InterFrame : aTestsequenceEd2
    {
        /// <summary> constructor </summary>
        public cTestSequence_InterFrame(string p, cObjectTree parent, aTestsequence overlying_node) : base()
        {
            this.CreateTestEd2_102(cDLLInformation.m_dll_info.GetDLLName(), cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(),
                0, p, "D", "Inter Frame", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);

            this.subtests.Add(new cTestSequence_1(this.m_part, this.m_test_node, this));
        }

        /// <summary> the sequence to execute </summary>
        protected override void TestThread()
        { }
    }
}
