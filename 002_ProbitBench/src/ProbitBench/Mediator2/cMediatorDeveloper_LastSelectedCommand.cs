/*
 * Holds the values last chosen for a developer command. The index starts at -1, and each text
 * field starts as "0".
 */
using ProbitBench.Mediator2.Toolbox;
using ProbitConstants;
using ProbitConstants.DALI;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using System.Security.Policy;
using System.Windows.Forms;
namespace ProbitBench.Mediator2
{
	internal partial class cMediatorDeveloper : UserControl
	{
		internal class cLastSelectedCommand
		{
			/// <summary>
			/// Stays -1 until a command index is stored.
			/// </summary>
			public int m_selected_command_index = -1;

			public string m_enable_device_type = "0";

			public string m_additional_data = "0";

			public string m_dtr0 = "0";

			public string m_dtr1 = "0";

			public string m_dtr2 = "0";
		}
	}
}
