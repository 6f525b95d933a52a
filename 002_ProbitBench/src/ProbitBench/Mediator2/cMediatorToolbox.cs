/*
 * A user control that lets the user pick one of five built-in mediator macro controls from a
 * drop-down list and shows the chosen one in a panel, resizing itself and, when hosted directly in
 * a cForm, its parent window. Init registers one answer callback with the shared mediator wrapper
 * and hands the wrapper, as both macro and sniffer interface, to each control. Answers from the
 * wrapper are moved onto the UI thread and then passed to each enabled control. SetOnline decides
 * whether the toolbox, and with it each control, is enabled.
 */
namespace ProbitBench.Mediator2;

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.MacroControl;
using ProbitConstants.MacroInterface;

using ProbitBench.CommunicationHandler;
using ProbitBench.MediatorWrapper;
using ProbitBench.ProbitFramework;
using ProbitBench.WrapperFramework;
using SupportLibrary.Threading;

using SkinDesign.PelvoLia.Panel;
using SkinDesign.PelvoLia.Form;
using System.Drawing;

using ProbitBench.Mediator2.Toolbox;

internal partial class cMediatorToolbox : UserControl
{
    /// <summary>
    /// The constructor replaces the designer's minimum size with these two values, and
    /// UpdateToolboxControl falls back to them when nothing is selected.
    /// </summary>
    public const int MINIMUM_WIDTH = 480;
    public const int MINIMUM_HEIGHT = 320;

    /// <summary>
    /// Pairs a macro control with its answer handler and a source label; each member checks m_mc
    /// for null before using it.
    /// </summary>
    private class cMacroControl
    {
        public aMacroControl m_mc;
        public cMediatorWrapper.dAnswerCallback? m_answer_callback;
        public string m_dll_source;

        public cMacroControl(aMacroControl mc, cMediatorWrapper.dAnswerCallback? answer_callback, string dll_source)
        {
            m_mc = mc;
            m_answer_callback = answer_callback;
            m_dll_source = dll_source;
        }

        /// <summary>
        /// The interfaces are assigned before m_mc.Init runs, so the control can already use them
        /// while it initialises.
        /// </summary>
        public void Init(iMacro? macro_interface, iSniffer? sniffer_interface)
        {
            if (m_mc != null)
            {
                m_mc.MacroInterface = macro_interface;
                m_mc.SnifferInterface = sniffer_interface;

                m_mc.Init();
            }
        }

        public void Uninit()
        {
            if (m_mc != null)
            {
                m_mc.Uninit();
            }
        }

        public void SetEnable(bool enable)
        {
            if (m_mc != null)
            {
                m_mc.Enabled = enable;
            }
        }

        /// <summary>
        /// Answers reach the control only while it is enabled and has a handler, so a control
        /// disabled by SetOnline silently drops them.
        /// </summary>
        public void AnswerCallback(sDRSResult result, int? related_device_type, cCommandElementBase? related_command)
        {
            if ((m_mc != null) && (m_mc.Enabled) && (m_answer_callback != null))
            {
                m_answer_callback(result, related_device_type, related_command);
            }
        }

        /// <summary>
        /// The combo box shows this text; for a control titled "Basic" it gives "Basic" with an
        /// empty source, or "Basic - x.dll" with source "x.dll".
        /// </summary>
        public override string ToString()
        {
            if (m_mc != null)
            {
                if (m_dll_source != "")
                    return m_mc.Title + " - " + m_dll_source;
                else
                    return m_mc.Title;
            }
            else
            {
                if (m_dll_source != "")
                    return "unknown control title - " + m_dll_source;
                else
                    return "unknown control title";
            }
        }
    }

    private cCommunicationHandler? m_com_handler;
    private byte m_app_id;

    /// <summary>
    /// The toolbox starts out offline, which SetOnline treats as disabled.
    /// </summary>
    private eSystemState m_online = eSystemState.OFFLINE;
    private bool m_usability;

    private string m_settings_file_name_path;

    // macro interfaces
    private cMediatorWrapper.dAnswerCallback? m_answer_callback;

    /// <summary>
    /// These five instances are created once and live as long as the toolbox; their order here sets
    /// their order in the list and in the combo box.
    /// </summary>
    private cMediatorBasic102 m_mediator_basic_102 = new cMediatorBasic102();
    private cMediatorBasic103 m_mediator_basic_103 = new cMediatorBasic103();
    private cMediatorBasic202 m_mediator_basic_202 = new cMediatorBasic202();
    private cMediatorBasic207 m_mediator_basic_207 = new cMediatorBasic207();
    private cMediatorBasic209 m_mediator_basic_209 = new cMediatorBasic209();

    /// <summary>
    /// The selection handler indexes this list with the combo box index, so the two must stay in
    /// the same order; the constructor adds only non-null entries, so they match.
    /// </summary>
    private List<cMacroControl?> m_mediator_toolbox_controls = new List<cMacroControl?>();

    private iMacro? m_macro_interface;
    private iSniffer? m_sniffer_interface;
    private aMacroControl? m_current_selected_toolbox_control;

    private ComboBox ToolboxControlSelectBox;
    private cPanel ToolboxControlPanel;

    /// <summary>
    /// Initializes a new instance of the <see cref="cMediatorToolbox"/> class.
    /// </summary>
    public cMediatorToolbox()
    {
        // The constructor calls LoadSettingFile before any settings path has been set.
        InitializeComponent();
        cThread.SetCurrentThreadToInvarianteCulture();

        DoubleBuffered = true;
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(ControlStyles.ResizeRedraw, true);
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        MinimumSize = new Size(MINIMUM_WIDTH, MINIMUM_HEIGHT);

        // The same delegate value is passed to AddAnswerCallback, RemoveAnswerCallback and Invoke,
        // so registering and removing it always refer to this one method.
        m_answer_callback = ReturnBackwardFrameCallback;

        LoadSettingFile();

        if (IsHandleCreated == false)
        {
            // as handle is required
            try
            {
                // Without a handle, InvokeRequired reports false, and callbacks from other threads
                // would run directly instead of being marshalled; a failure here is ignored.
                CreateHandle();
            }
            catch
            {
            }
        }

        m_mediator_toolbox_controls.Add(new cMacroControl(m_mediator_basic_102, m_mediator_basic_102.AnswerCallback, ""));
        m_mediator_toolbox_controls.Add(new cMacroControl(m_mediator_basic_103, m_mediator_basic_103.AnswerCallback, ""));
        m_mediator_toolbox_controls.Add(new cMacroControl(m_mediator_basic_202, m_mediator_basic_202.AnswerCallback, ""));
        m_mediator_toolbox_controls.Add(new cMacroControl(m_mediator_basic_207, m_mediator_basic_207.AnswerCallback, ""));
        m_mediator_toolbox_controls.Add(new cMacroControl(m_mediator_basic_209, m_mediator_basic_209.AnswerCallback, ""));

        foreach (cMacroControl macro_element in m_mediator_toolbox_controls)
        {
            if (macro_element != null)
                ToolboxControlSelectBox.Items.Add(macro_element);
        }

        // Setting the index raises SelectedIndexChanged, which puts the first control into the
        // panel and sizes the toolbox for it.
        ToolboxControlSelectBox.SelectedIndex = 0;
        // Forced so that the toolbox and every control start disabled until a real online state
        // arrives.
        SetOnline(eSystemState.OFFLINE, true);
    }

    /// <summary>
    /// Initializes this instance.
    /// </summary>
    public void Init(cCommunicationHandler? com_handler, byte app_id, string setting_file_name_path)
    {
        // Removes any earlier registration and uninitialises the controls, so calling Init
        // repeatedly leaves exactly one callback registered.
        Uninit();

        if (com_handler != null)
        {
            m_com_handler = com_handler;
            m_app_id = app_id;

            // Each call registers the callback again; Uninit, called above, removed it.
            cWrapperFramework.m_mediator_wrapper.AddAnswerCallback(m_answer_callback);

            // The mediator wrapper serves as both interfaces; when com_handler is null, these
            // fields keep any earlier values (null on the first call), and the controls are
            // initialised with those.
            m_macro_interface = cWrapperFramework.m_mediator_wrapper;
            m_sniffer_interface = cWrapperFramework.m_mediator_wrapper;
        }
        else
        {
            m_com_handler = null;
        }
        foreach (cMacroControl macro_element in m_mediator_toolbox_controls)
        {
            if (macro_element != null)
                macro_element.Init(m_macro_interface, m_sniffer_interface);
        }

        m_settings_file_name_path = setting_file_name_path;
        LoadSettingFile();
    }

    /// <summary>
    /// Uninitializes this instance.
    /// </summary>
    public void Uninit()
    {
        // Called even when nothing was registered, as happens on the first Init.
        cWrapperFramework.m_mediator_wrapper.RemoveAnswerCallback(m_answer_callback);
        if (m_com_handler != null)
        {
            m_com_handler = null;
        }

        foreach (cMacroControl macro_element in m_mediator_toolbox_controls)
        {
            if (macro_element != null)
                macro_element.Uninit();
        }
    }

    /// <summary>
    /// Loads the SettingFile.
    /// </summary>
    public void LoadSettingFile()
    {
        LoadSetting();
    }

    /// <summary>
    /// Stores the SettingFile.
    /// </summary>
    public void StoreSettingFile()
    {
        StoreSetting();
    }
    /// <summary>
    /// Sets the usability flag.
    /// </summary>
    public void SetUsability(bool usable)
    {
        m_usability = usable;
    }

    /// <summary>
    /// Determines whether this instance is usable.
    /// </summary>
    public bool IsUsable()
    {
        return m_usability;
    }

    /// <summary>
    /// Sets the online.
    /// </summary>
    public void SetOnline(eSystemState state, bool force_update)
    {
        // OFFLINE is always re-applied; other states are applied only when they change or when
        // force_update is set.
        if ((force_update) || (m_online != state) || (state == eSystemState.OFFLINE))
        {
            if ((state == eSystemState.ONLINE_ACTIVE) || (state == eSystemState.ONLINE_INACTIVE))
            {
                Enabled = true;
            }
            else
            {
                Enabled = false;
            }

            m_online = state;
        }

        // Runs on every call, whether or not the state changed: a control is enabled only when the
        // toolbox is enabled and the device information reports one of the three checked device
        // kinds.
        foreach (cMacroControl macro_element in m_mediator_toolbox_controls)
        {
            if (macro_element != null)
                macro_element.SetEnable(Enabled && (cProbitFramework.cProbitDeviceInformation.IsProbitLab() || cProbitFramework.cProbitDeviceInformation.IsProbitLab2() || cProbitFramework.cProbitDeviceInformation.IsProbitDiagnostic()));
        }
    }

    /// <summary>
    /// Is paint is forced.
    /// </summary>
    public void Refresh(bool signal_analysis_has_changed)
    {
        // Repaints the control first, then tells the 102 control about the change when asked to.
        Refresh();

        if (signal_analysis_has_changed && (m_mediator_basic_102 != null))
        {
            m_mediator_basic_102.EditionModeHasChanged();
        }
    }

    /// <summary>
    /// Loads the Setting.
    /// </summary>
    private void LoadSetting()
    {
    }

    /// <summary>
    /// Stores the Setting.
    /// </summary>
    private void StoreSetting()
    {
    }

    /// <summary>
    /// Return backward framese callback.
    /// </summary>
    private void ReturnBackwardFrameCallback(sDRSResult result, int? related_device_type, cCommandElementBase? related_command)
    {
        // A call from another thread re-enters this same method on the UI thread through Invoke
        // and blocks until it returns; any exception, for example from a disposed handle, is
        // swallowed.
        if (InvokeRequired)
        {
            try
            {
                Invoke(m_answer_callback, result, related_device_type, related_command);
            }
            catch
            {
            }
        }
        else
        {
            // On the UI thread the answer goes to every control, and each one filters by its own
            // enabled flag.
            foreach (cMacroControl macro_element in m_mediator_toolbox_controls)
            {
                if (macro_element != null)
                    macro_element.AnswerCallback(result, related_device_type, related_command);
            }
        }
    }

    private void ToolboxControlSelectBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // SelectedIndex is -1 when nothing is selected; the range check keeps the list access
        // inside bounds.
        if ((ToolboxControlSelectBox.SelectedIndex >= 0) && (ToolboxControlSelectBox.SelectedIndex < m_mediator_toolbox_controls.Count))
        {
            m_current_selected_toolbox_control = m_mediator_toolbox_controls[ToolboxControlSelectBox.SelectedIndex].m_mc;
            UpdateToolboxControl();
        }
    }

    private void UpdateToolboxControl()
    {
        ToolboxControlPanel.Controls.Clear();

        if (m_current_selected_toolbox_control != null)
        {
            // The toolbox is sized exactly to the control's minimum plus margins: a control with a
            // 600x400 minimum gives a toolbox minimum and size of 604x432.
            int new_minimum_width = m_current_selected_toolbox_control.MinimumSize.Width + 4;
            int new_minimum_height = m_current_selected_toolbox_control.MinimumSize.Height + 8 + 24;

            int width = new_minimum_width;
            int height = new_minimum_height;

            MinimumSize = new Size(new_minimum_width, new_minimum_height);
            Size = new Size(width, height);

            // The check is for the exact type, so a parent derived from cForm is not resized. The
            // parent's minimum never drops below 960x560 before the margins are added: for 604x432
            // it becomes 976x600, and its size is requested as 620x472.
            if ((Parent != null) && (Parent.GetType() == typeof(cForm)))
            {
                int minimum_height = 560;
                int minimum_width = 960;

                if (new_minimum_height > minimum_height)
                {
                    minimum_height = new_minimum_height;
                }
                if (new_minimum_width > minimum_width)
                {
                    minimum_width = new_minimum_width;
                }

                Parent.MinimumSize = new Size(minimum_width + 16, minimum_height + 40);
                Parent.Size = new Size(width + 16, height + 40);
            }

            // Fill docking makes the control follow the panel, which is anchored on all four
            // sides.
            m_current_selected_toolbox_control.Dock = DockStyle.Fill;

            ToolboxControlPanel.Controls.Add(m_current_selected_toolbox_control);
        }
        else
        {
            // With no control selected the toolbox falls back to 480x320, and a cForm parent gets
            // the same 976x600 minimum.
            int new_minimum_width = MINIMUM_WIDTH;
            int new_minimum_height = MINIMUM_HEIGHT;

            int width = MINIMUM_WIDTH;
            int height = MINIMUM_HEIGHT;

            MinimumSize = new Size(new_minimum_width, new_minimum_height);
            Size = new Size(width, height);

            if ((Parent != null) && (Parent.GetType() == typeof(cForm)))
            {
                int minimum_height = 560;
                int minimum_width = 960;

                if (new_minimum_height > minimum_height)
                {
                    minimum_height = new_minimum_height;
                }
                if (new_minimum_width > minimum_width)
                {
                    minimum_width = new_minimum_width;
                }

                Parent.MinimumSize = new Size(minimum_width + 16, minimum_height + 40);
                Parent.Size = new Size(width + 16, height + 40);
            }
        }

        // Docking is set after the sizes, so the toolbox then fills its parent regardless of the
        // size chosen above.
        Dock = DockStyle.Fill;
        if (Parent != null)
            Parent.Refresh();
    }
}
