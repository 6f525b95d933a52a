/*
 * The backward-frame callback delivers a DALI result, an answer byte and the related command list;
 * eAnswerType's YES_NO takes the implicit value 1.
 */
namespace Mediator
{
    public delegate void dEnableAllControls(bool enable);
    public delegate void dReturnBackwardFrame(ProbitConstants.DALI.Constants.eDaliResult result, byte answer, System.Collections.Generic.List<cDaliCommand> command_list);

    public enum eAnswerType
    {
        VALUE = 0,
        YES_NO
    }
}
