/*
 * Shows one labelled button beside a text box; no handlers are attached to either.
 */
using System.Windows.Forms;

namespace Mediator.IEC_62386_201___Fluorescent_Lamps.Query_Commands
{
    public partial class Query_Commands : UserControl
    {

        #region Konstruktor

        public Query_Commands()
        {
            InitializeComponent();
        }

        #endregion

    }
}
