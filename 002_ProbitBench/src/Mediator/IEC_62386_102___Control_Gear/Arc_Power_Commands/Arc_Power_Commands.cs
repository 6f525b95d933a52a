/*
 * Hosts the direct, indirect and go-to-scene arc power panels, each inside a collapsible panel
 * stacked top-down in an auto-sizing flow layout; the child controls are public fields, so owners
 * reach them directly.
 */
using System;
using System.Windows.Forms;
using ProbitConstants;
using ProbitConstants.DALI;

namespace Mediator.IEC_62386_102___Control_Gear.Arc_Power_Commands
{
    public partial class Arc_Power_Commands : UserControl
    {
        public Arc_Power_Commands()
        {
            InitializeComponent();
        }
        

        #region public methods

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
        #endregion
    }
}
