using ProbitConstants.MacroInterface;
using System.Windows.Forms;

namespace ProbitConstants.MacroControl
{
    /// <summary>
    /// Base of the controls hosted in the Mediator toolbox. The host hands over its macro and
    /// sniffer interfaces before it calls Init.
    /// </summary>
    public abstract class aMacroControl : UserControl
    {
        public iMacro MacroInterface;
        public iSniffer SnifferInterface;
        public string Title;

        public abstract void Init();

        public abstract void Uninit();
    }
}
