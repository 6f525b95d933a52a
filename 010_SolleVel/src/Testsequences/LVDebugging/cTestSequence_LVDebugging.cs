/*
 * Groups the LV debugging tests under the label "X". The constructor adds cTestSequence_1 as its
 * only sub-test, and TestThread does nothing itself.
 */
using GeneralInterfaces;
using InterfacesEd2;

namespace SolleVel.Testsequences.LVDebugging
{
	public class cTestSequence_LVDebugging : aTestsequenceEd2
	{
		public cTestSequence_LVDebugging(string p, cObjectTree parent, aTestsequence overlying_node) : base()
		{
			CreateTestEd2_102(General.cDLLInformation.m_dll_info.GetDLLName(), General.cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 0, p, "X", "LV Debugging", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);
			
			subtests.Add(new cTestSequence_1(m_part, m_test_node, this));
		}
		
		protected override void TestThread()
		{
			
		}
	}
}
