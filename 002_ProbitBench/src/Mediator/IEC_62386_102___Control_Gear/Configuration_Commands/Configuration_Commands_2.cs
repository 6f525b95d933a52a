/*
 * Stacks three collapsible sections top-down in a flow panel: General2, Groups2 and Scenes2. The
 * init, uninit, default-setting, load and store methods here take no action.
 */
using System;
using System.Windows.Forms;

namespace Mediator.IEC_62386_102___Control_Gear.Configuration_Commands
{
    public partial class Configuration_Commands_2 : UserControl
    {
        /// <summary> 
        /// Constructor.
        /// </summary>
        public Configuration_Commands_2()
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

        public void LoadSetting(String file)
        {
        }

        public void StoreSetting(String file)
        {
        }
    }
}
