/*
 * Windows Forms user control that only hosts one XY_Read_Write panel, created in
 * InitializeComponent.
 */
using System.Windows.Forms;

namespace Mediator.IEC_62386_209___Colour_Control.XY
{
    public partial class XY_Colour_Type : UserControl
    {
        public XY_Colour_Type()
        {
            InitializeComponent();
        }
    }
}
