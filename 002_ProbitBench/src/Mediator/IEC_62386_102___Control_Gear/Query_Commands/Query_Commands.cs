/*
 * Stacks the Status, Configuration, Groups and Scenes query controls from top to bottom, each
 * inside its own collapsible panel. The flow panel that holds them grows and shrinks with them,
 * and the query logic lives in those child controls.
 */
using System.Windows.Forms;
using System.Xml.XPath;
using static ProbitConstants.DALI.Constants;

namespace Mediator.IEC_62386_102___Control_Gear.Query_Commands
{
    public partial class Query_Commands : UserControl
    {
        public Query_Commands()
        {
            InitializeComponent();
        }

        public void Init()
        {

        }

        public void Uninit()
        {
        }

        public void LoadDefaultSetting()
        {
        }

        public void LoadSetting(string file)
        {
        }

        public void StoreSetting(string file)
        {
        }
    }
}
