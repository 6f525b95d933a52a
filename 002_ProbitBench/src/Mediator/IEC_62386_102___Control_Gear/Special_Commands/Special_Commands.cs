/*
 * Stacks the DTR panel above the addressing panel in collapsible sections inside a top-down flow
 * layout; the interface methods below are empty, so calls to them change nothing.
 */
using System.Windows.Forms;

namespace Mediator.IEC_62386_102___Control_Gear.Special_Commands
{
    public partial class Special_Commands : UserControl
    {

        #region Konstruktor

        public Special_Commands()
        {
            InitializeComponent();
        }

        #endregion

        #region Interface-Methoden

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

        #endregion

    }
}
