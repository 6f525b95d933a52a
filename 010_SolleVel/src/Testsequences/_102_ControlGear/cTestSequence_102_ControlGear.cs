using GeneralInterfaces;
using InterfacesEd2;

using SolleVel.Testsequences.Prerequisites;
using SolleVel.Testsequences.PhysicalLayer;
using SolleVel.Testsequences.BitLayer;
using SolleVel.Testsequences.InterFrame;

namespace SolleVel.Testsequences._102_ControlGear
{
	/// <summary>
	/// Top-level node for control gear tests. It registers under the fixed name "Control gear" and
	/// adds the prerequisite, physical layer, bit layer and inter-frame groups in that order. The
	/// LV debugging group is added only for the developer_preamble or developer_debug options, and
	/// TestThread itself does nothing.
	/// </summary>
	public class cTestSequence_102_ControlGear : aTestsequenceEd2
	{
		public cTestSequence_102_ControlGear(string p, cObjectTree parent, aTestsequence overlying_node) : base()
		{
			CreateTestEd2_102(General.cDLLInformation.m_dll_info.GetDLLName(), General.cDLLInformation.m_dll_info.GetDLLVersion(), overlying_node.GetUsedEditionCompatibility(), 0, "Control gear", "102", "Control gear", parent, cTestparameters.m_testparameters, cGlobal.m_global_102);
      
			subtests.Add(new cTestSequence_Prerequisites(m_part, m_test_node, this));
			subtests.Add(new cTestSequence_PhysicalLayer(m_part, m_test_node, this));
			subtests.Add(new cTestSequence_BitLayer(m_part, m_test_node, this));
			subtests.Add(new cTestSequence_InterFrame(m_part, m_test_node, this));
			
			if(General.cDLLTestsequencesRoot.options == "developer_preamble")
			{
				subtests.Add(new SolleVel.Testsequences.LVDebugging.cTestSequence_LVDebugging(m_part, m_test_node, this));
			}
			else if(General.cDLLTestsequencesRoot.options == "developer_debug")
			{
                subtests.Add(new SolleVel.Testsequences.LVDebugging.cTestSequence_LVDebugging(m_part, m_test_node, this));
			}
		}
		
		protected override void TestThread()
		{
			
		}
	}
}
