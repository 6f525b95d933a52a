/*
 * Root node of the test tree. Its constructor keeps the option string in a static field and
 * creates the node from the DLL's name and version. It then stores the parent tree path in
 * cPartTreeIndex for later index building, and adds one subtest, the 102 control-gear sequence.
 */
using GeneralInterfaces;
using SolleVel.Testsequences._102_ControlGear;

namespace SolleVel.General
{
	public class cDLLTestsequencesRoot : aTestsequenceRoot
	{
		// constructor:
		public cDLLTestsequencesRoot(string p, cObjectTree parent, int[] absolute_parent_tree_index)
		{
			options = p;
			CreateTest(cDLLInformation.m_dll_info.GetDLLName(),
										   cDLLInformation.m_dll_info.GetDLLVersion(),
											new double[]{ 2.0 }, 0, "", "",
											cDLLInformation.m_dll_info.GetDLLName() + " " + cDLLInformation.m_dll_info.GetDLLVersion(),
											parent);
			// This must run before subtests are built, because their absolute tree indices are
			// prefixed with this stored path.
			cPartTreeIndex.SetParent(absolute_parent_tree_index);
			subtests.Add(new cTestSequence_102_ControlGear(m_part, m_test_node, this));
		}

		// functions
		protected override void RunTest()
		{
		}
		protected override void TestThread()
		{
		}


		/// <summary>
		/// Static, so the options from the most recently constructed root are what every reader
		/// sees.
		/// </summary>
		internal static string options = "";

	}
}
