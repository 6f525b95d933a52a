/*
 * Wraps one plug-in macro control together with the name of the DLL it came from and an optional
 * answer callback, so that cMediatorMacro can keep a list of them and show them as combo box
 * items. Each method first checks that the wrapped control exists, so a wrapper holding null does
 * nothing. The control gets its interfaces before its own Init runs, and answers reach the
 * callback only while the control is enabled.
 */
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.MacroControl;
using ProbitConstants.MacroInterface;
using SupportLibrary.MessageBox;
using System;
using System.Drawing;
using System.Windows.Forms;
using static ProbitBench.MediatorWrapper.cMediatorWrapper;


namespace ProbitBench.Mediator2
{
    partial class cMediatorMacro
    {
        private class cMacroControl
        {
            /// <summary>
            /// The plug-in instance; null is tolerated by every method here.
            /// </summary>
            public aMacroControl m_mc;

            /// <summary>
            /// Receives forwarded answers; may be null, in which case answers are dropped.
            /// </summary>
            public dAnswerCallback m_answer_callback;

            /// <summary>
            /// Shown next to the title in ToString; an empty string hides the " - " suffix.
            /// </summary>
            public String m_dll_source;

            public cMacroControl(aMacroControl mc, dAnswerCallback answer_callback, String dll_source)
            {
                m_mc = mc;
                m_answer_callback = answer_callback;
                m_dll_source = dll_source;
            }

            /// <summary>
            /// Assigns both interfaces before calling the control's Init, so Init can use them. An
            /// exception from Init does not propagate; it is reported in an error box that names
            /// the control's title and source DLL.
            /// </summary>
            public void Init(iMacro macro_interface, iSniffer sniffer_interface)
            {
                if (m_mc != null)
                {
                    m_mc.MacroInterface = macro_interface;
                    m_mc.SnifferInterface = sniffer_interface;

                    try
                    {
                        m_mc.Init();
                    }
                    catch (Exception ex)
                    {
                        // The message box settings are shared, so the previous alignment is saved
                        // and the width is widened by 200 for the long stack trace, then both are
                        // restored after Show returns.
                        ContentAlignment alignment = cMessageBox.LABEL_PREFERRED_ALIGNMENT;
                        cMessageBox.LABEL_PREFERRED_ALIGNMENT = ContentAlignment.MiddleLeft;
                        cMessageBox.LABEL_PREFERRED_WIDTH += 200;
                        cMessageBox.Show("Failed to initialize macro control \"" + m_mc.Title + "\" of " + m_dll_source + ".\r\n\r\nReason:\r\n" + ex.Message + "\r\n\r\nTrace:\r\n" + ex.StackTrace, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        cMessageBox.LABEL_PREFERRED_WIDTH -= 200;
                        cMessageBox.LABEL_PREFERRED_ALIGNMENT = alignment;
                    }
                }
            }

            public void Uninit()
            {
                if (m_mc != null)
                {
                    m_mc.Uninit();
                }
            }

            public void SetEnable(Boolean enable)
            {
                if (m_mc != null)
                {
                    m_mc.Enabled = enable;
                }
            }

            /// <summary>
            /// Forwards an answer only while the wrapped control is enabled and a callback is
            /// present.
            /// </summary>
            public void AnswerCallback(sDRSResult result, Int32? related_device_type, cCommandElementBase related_command)
            {
                if (m_mc != null && m_mc.Enabled)
                {
                    if (m_answer_callback != null)
                    {
                        m_answer_callback.Invoke(result, related_device_type, related_command);
                    }
                }
            }

            /// <summary>
            /// The combo box shows items through this text, for example a title "Dimmer" from
            /// "a.dll" gives "Dimmer - a.dll".
            /// </summary>
            public override string ToString()
            {
                if (m_mc != null)
                {
                    if (m_dll_source != "")
                    {
                        return m_mc.Title + " - " + m_dll_source;
                    }
                    else
                    {
                        return m_mc.Title;
                    }
                }
                else
                {
                    if (m_dll_source != "")
                    {
                        return "unknown control title" + " - " + m_dll_source;
                    }
                    else
                    {
                        return "unknown control title";
                    }
                }
            }
        }
    }
}
