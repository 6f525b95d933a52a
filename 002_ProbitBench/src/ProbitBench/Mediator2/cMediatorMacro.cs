/*
 * Hosts plug-in macro controls that are loaded from DLLs in a folder and shows one at a time in a
 * panel, picked from a combo box. Init registers an answer callback with the mediator wrapper,
 * uses the wrapper as the macro and sniffer interface, and reloads the folder, wrapping each found
 * control and initialising it with those interfaces. Choosing an item docks that control into the
 * panel and resizes both this control and a hosting cForm to fit it. Answers from the wrapper are
 * moved onto the UI thread and passed to each wrapped control. SetOnline switches this control and
 * the plug-in controls on or off.
 */
using ProbitBench.CommunicationHandler;
using ProbitBench.MediatorWrapper;
using ProbitBench.ProbitFramework;
using ProbitBench.WrapperFramework;
using ProbitConstants.MacroControl;
using ProbitConstants.MacroInterface;
using SkinDesign.PelvoLia.Form;
using SupportLibrary.File;
using SupportLibrary.MessageBox;
using SupportLibrary.Threading;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;


namespace ProbitBench.Mediator2
{
    internal partial class cMediatorMacro : UserControl
    {
        /// <summary>
        /// Default size used whenever no macro control is selected.
        /// </summary>
        public const Int32 MINIMUM_WIDTH = 480;
        public const Int32 MINIMUM_HEIGHT = 320;

        private cCommunicationHandler m_com_handler;
        private Byte m_app_id;

        private Boolean m_usability;

        /// <summary>
        /// Starts OFFLINE; SetOnline compares against it to decide whether the state has to be
        /// reapplied.
        /// </summary>
        private eSystemState m_online = eSystemState.OFFLINE;

        /// <summary>
        /// Kept in the same order as the combo box items, because SelectedIndexChanged uses the
        /// combo index to pick from this list.
        /// </summary>
        private List<cMacroControl> m_mediator_macro_controls = new List<cMacroControl>();


        /// <summary>
        /// Kept in a field so Init, Uninit and the cross-thread Invoke all use the same delegate.
        /// </summary>
        private cMediatorWrapper.dAnswerCallback m_answer_callback;
        private iMacro m_macro_interface;
        private iSniffer m_sniffer_interface;

        /// <summary>
        /// The control currently placed in the panel; null means the panel is empty and the default
        /// sizes apply.
        /// </summary>
        private aMacroControl m_current_selected_macro_control;


        public cMediatorMacro()
        {
            InitializeComponent();
            cThread.SetCurrentThreadToInvarianteCulture();

            DoubleBuffered = true;

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            MinimumSize = new Size(MINIMUM_WIDTH, MINIMUM_HEIGHT);

            // A handle is needed for InvokeRequired and Invoke in ReturnBackwardFrameCallback to
            // work before the control is shown; a failure here is ignored.
            if (!IsHandleCreated)
            {
                try
                {
                    CreateHandle();
                }
                catch
                {
                }
            }

            m_answer_callback = ReturnBackwardFrameCallback;

            LoadSettingFile();
            // force_update makes sure the control starts disabled.
            SetOnline(eSystemState.OFFLINE, true);
        }

        public void Init(cCommunicationHandler com_handler, Byte app_id, String setting_file_name_path)
        {
            // Releases the previous callback and uninitialises the loaded controls before new ones
            // are set up.
            Uninit();

            if (com_handler != null)
            {
                m_com_handler = com_handler;
                m_app_id = app_id;

                // The callback is added on every Init with a handler. Uninit, called above, removes
                // it, so repeated Init calls register it only once.
                cWrapperFramework.m_mediator_wrapper.AddAnswerCallback(m_answer_callback);

                // The mediator wrapper serves as both the macro and the sniffer interface.
                m_macro_interface = cWrapperFramework.m_mediator_wrapper;
                m_sniffer_interface = cWrapperFramework.m_mediator_wrapper;
            }
            else
            {
                m_com_handler = null;

                m_macro_interface = null;
                m_sniffer_interface = null;
            }

            // The controls loaded here receive the interfaces set above, so with a null handler
            // they are initialised with null interfaces.
            LoadDLLFolder(cGlobalApplication.MEDIATOR_MACRO_DLL_PATH);

            LoadSettingFile();
        }

        public void Uninit()
        {
            // Called even when Init never registered the callback.
            cWrapperFramework.m_mediator_wrapper.RemoveAnswerCallback(m_answer_callback);
            m_com_handler = null;

            m_macro_interface = null;
            m_sniffer_interface = null;

            // The wrappers stay in the list after this; only LoadDLLFolder removes them.
            foreach (cMacroControl imc in m_mediator_macro_controls)
            {
                if (imc != null) imc.Uninit();
            }
        }

        public void LoadSettingFile()
        {
            LoadSetting();
        }

        public void StoreSettingFile()
        {
            StoreSetting();
        }

        public void SetUsability(Boolean usable)
        {
            m_usability = usable;
        }

        public Boolean IsUsable()
        {
            return m_usability;
        }

        public void SetOnline(eSystemState state, Boolean force_update)
        {
            // The OFFLINE state is always reapplied, even when it has not changed.
            if (force_update || (m_online != state) || (state == eSystemState.OFFLINE))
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

            // Runs on every call, also when the state block above was skipped. A plug-in control
            // is enabled only if this control is enabled and the device is one of the four listed
            // kinds, so ONLINE_ACTIVE on any other device enables this control but keeps every
            // plug-in disabled.
            foreach (cMacroControl imc in m_mediator_macro_controls)
            {
                if (imc != null)
                {
                    imc.SetEnable(Enabled &&
                        (cProbitFramework.cProbitDeviceInformation.IsProbitLab() ||
                        cProbitFramework.cProbitDeviceInformation.IsProbitLab2() ||
                        cProbitFramework.cProbitDeviceInformation.IsProbitDiagnostic() ||
                        cProbitFramework.cProbitDeviceInformation.IsProbitDongle())
                    );
                }
            }
        }

        /// <summary>
        /// Repaints through base.Refresh; the flag has no effect on the result.
        /// </summary>
        public void Refresh(Boolean signal_analysis_has_changed)
        {
            base.Refresh();
        }

        private void LoadSetting()
        {

        }

        private void StoreSetting()
        {

        }

        /// <summary>
        /// Builds one instance of each exported type that derives from aMacroControl, through the
        /// type's default constructor. A file that cannot be loaded gives an empty list. An
        /// exception during the scan ends it, but instances created before it are still returned.
        /// </summary>
        private List<aMacroControl> LoadDLL(String dll_file_name)
        {
            List<aMacroControl> macro_control_list = new List<aMacroControl>();

            System.Reflection.Assembly dll_assembly = null;

            try
            {
                dll_assembly = System.Reflection.Assembly.LoadFile(dll_file_name);
            }
            catch
            {
                dll_assembly = null;
            }

            if (dll_assembly != null)
            {
                try
                {
                    Type[] available_types = dll_assembly.GetExportedTypes();
                    foreach (Type available_type in available_types)
                    {
                        if (available_type.IsSubclassOf(typeof(aMacroControl)))
                        {
                            object dll_object = dll_assembly.CreateInstance(available_type.ToString());

                            if (dll_object is aMacroControl)
                            {
                                macro_control_list.Add(dll_object as aMacroControl);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is shown only when the command-line flag asks for it; otherwise it
                    // is dropped without notice.
                    if (cCommandLine.m_mediator_third_party_exception_message)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }

            return macro_control_list;
        }

        private void LoadDLLFolder(String dll_path_name)
        {
            // Cleared first so that UpdateMacroControl below empties the panel and goes back to
            // the default sizes.
            m_current_selected_macro_control = null;

            foreach (cMacroControl imc in m_mediator_macro_controls)
            {
                if (imc == null) continue;

                imc.Uninit();
            }
            m_mediator_macro_controls.Clear();

            MacroControlSelectBox.Items.Clear();
            // The selection handler ignores negative indices, so this does not select anything.
            MacroControlSelectBox.SelectedIndex = -1;
            MacroControlSelectBox.SelectedText = "";

            UpdateMacroControl();

            String[] MFNames = cFile.GetFileList(dll_path_name, "*.dll");
            if (MFNames != null)
            {
                // The command line can decide in advance; when it does not, the user is asked, but
                // only if at least one DLL was found. With no DLLs and no decision the value stays
                // null and the method returns early.
                Boolean? trust_third_party_files = cCommandLine.m_mediator_trust_third_party_files;
                if (trust_third_party_files == null)
                {
                    if (MFNames.Length > 0)
                    {
                        trust_third_party_files = cMessageBox.Show("ProbitBench has found third party files for the Mediator Toolbox.\r\n\r\nPlease note:\r\nBelritec is not liable to any third party files and its behaviour.\r\nYou can use such content on your own risk.\r\nThey may have negative effects to ProbitBench at run time.\r\n\r\nDo you want to load them?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
                    }
                }

                // Anything other than an explicit yes leaves the list and the combo box empty.
                if (trust_third_party_files != true)
                {
                    return;
                }

                foreach (String MFName in MFNames)
                {
                    List<aMacroControl> MC_list = LoadDLL(MFName);

                    if (MC_list != null)
                    {
                        foreach (aMacroControl MC in MC_list)
                        {
                            if (MC != null)
                            {
                                // Only the file name, not the folder, is kept for display; no
                                // answer callback is given to the wrapper.
                                cMacroControl IMC = new cMacroControl(MC, null, Path.GetFileName(MFName));

                                // Uses the interfaces set by the most recent Init, or null if none
                                // was set.
                                IMC.Init(m_macro_interface, m_sniffer_interface);
                                IMC.SetEnable(Enabled &&
                                    (cProbitFramework.cProbitDeviceInformation.IsProbitLab() ||
                                    cProbitFramework.cProbitDeviceInformation.IsProbitLab2() ||
                                    cProbitFramework.cProbitDeviceInformation.IsProbitDiagnostic() ||
                                    cProbitFramework.cProbitDeviceInformation.IsProbitDongle())
                                );

                                m_mediator_macro_controls.Add(IMC);
                            }
                        }
                    }
                }
            }

            // Moving the selection from -1 to 0 raises SelectedIndexChanged, which shows the first
            // control.
            if (m_mediator_macro_controls.Count > 0)
            {
                MacroControlSelectBox.Items.AddRange(m_mediator_macro_controls.ToArray());
                MacroControlSelectBox.SelectedIndex = 0;
            }
        }

        public void ReloadDLLFolder()
        {
            LoadDLLFolder(cGlobalApplication.MEDIATOR_MACRO_DLL_PATH);
        }

        private void ReturnBackwardFrameCallback(ProbitConstants.DALI.Constants.sDRSResult result, Int32? related_device_type, ProbitConstants.DALI.Constants2.cCommandElementBase related_command)
        {
            // Answers can arrive on another thread. Invoke runs this same method on the UI thread,
            // where the else branch delivers the answer. Exceptions thrown while invoking are
            // swallowed.
            if (InvokeRequired)
            {
                try
                {
                    Invoke(m_answer_callback, new object[3] { result, related_device_type, related_command });
                }
                catch
                {
                }
            }
            else
            {
                foreach (cMacroControl imc in m_mediator_macro_controls)
                {
                    if (imc != null)
                    {
                        imc.AnswerCallback(result, related_device_type, related_command);
                    }
                }
            }
        }

        private void MacroControlSelectBox_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Guards against -1 and against an index left over from an earlier list.
            if ((MacroControlSelectBox.SelectedIndex >= 0) && (MacroControlSelectBox.SelectedIndex < m_mediator_macro_controls.Count))
            {
                m_current_selected_macro_control = m_mediator_macro_controls[MacroControlSelectBox.SelectedIndex].m_mc;

                UpdateMacroControl();
            }
        }

        private void UpdateMacroControl()
        {
            MacroControlPanel.Controls.Clear();

            if (m_current_selected_macro_control != null)
            {
                // The margins match the designer layout: the panel sits 3 pixels from each side
                // and starts at y = 30, so 6 is added to the width and 30 + 3 = 33 to the height.
                // A 400 x 300 control gives 406 x 333 here.
                Int32 min_width = m_current_selected_macro_control.MinimumSize.Width + 6;
                Int32 min_height = m_current_selected_macro_control.MinimumSize.Height + 33;


                Int32 width = m_current_selected_macro_control.Size.Width + 6;
                Int32 height = m_current_selected_macro_control.Size.Height + 33;

                MinimumSize = new Size(min_width, min_height);
                Size = new Size(width, height);

                // Applies only when the parent's type is exactly cForm. The form keeps a minimum
                // of at least 960 x 560, plus 16 x 40 for its frame: with 406 x 333 the minimum
                // becomes 976 x 600 and the requested size 422 x 373.
                if ((Parent != null) && (Parent.GetType() == typeof(cForm)))
                {
                    Int32 min_height_form = 560;
                    Int32 min_width_form = 960;

                    if (min_height > min_height_form) min_height_form = min_height;
                    if (min_width > min_width_form) min_width_form = min_width;

                    Parent.MinimumSize = new Size(min_width_form + 16, min_height_form + 40);
                    Parent.Size = new Size(width + 16, height + 40);
                }

                // Filling the panel lets the plug-in control grow when the panel is resized.
                m_current_selected_macro_control.Dock = DockStyle.Fill;

                MacroControlPanel.Controls.Add(m_current_selected_macro_control);
            }
            else
            {
                // With no selection the form minimum is 976 x 600 and the requested form size is
                // 496 x 360.
                Int32 min_width = MINIMUM_WIDTH;
                Int32 min_height = MINIMUM_HEIGHT;


                Int32 width = MINIMUM_WIDTH;
                Int32 height = MINIMUM_HEIGHT;

                MinimumSize = new Size(min_width, min_height);
                Size = new Size(width, height);

                if ((Parent != null) && (Parent.GetType() == typeof(cForm)))
                {
                    Int32 min_height_form = 560;
                    Int32 min_width_form = 960;

                    if (min_height > min_height_form) min_height_form = min_height;
                    if (min_width > min_width_form) min_width_form = min_width;

                    Parent.MinimumSize = new Size(min_width_form + 16, min_height_form + 40);
                    Parent.Size = new Size(width + 16, height + 40);
                }
            }

            // Docking to fill is set after the explicit Size, so the parent's layout decides the
            // final size, while MinimumSize still acts as the lower bound.
            Dock = DockStyle.Fill;

            if (Parent != null)
            {
                Parent.Refresh();
            }
        }
    }
}
