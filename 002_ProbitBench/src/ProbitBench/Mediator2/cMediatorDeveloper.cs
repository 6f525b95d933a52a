/*
 * Hosts a developer panel for building, sending and collecting command frames as raw hex or from
 * command lists grouped by command version 2 to 7. The constructor wraps the designer text boxes
 * in range-limited value holders, forces a window handle, builds six address handlers that share
 * one set of address combo boxes, and finishes with a forced offline state refresh. Init attaches
 * a communication handler and registers the answer callback, and Uninit detaches both. Raw frames
 * are turned into command elements by data-bit length and frame type, then passed to
 * AddCommandSequence or SendCommandSequence. Answers may arrive on another thread and are
 * marshalled to the UI thread before the answer box and evaluation label are updated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



using ProbitBench.WrapperFramework;
using ProbitBench.ProbitFramework;
using ProbitBench.MediatorWrapper;
using PelvoLia.ReorderableListBox;
using PelvoLia.MediatorTextBox;
using SkinDesign.PelvoLia.CheckBox;
using SkinDesign.PelvoLia.GroupBox;
using SkinDesign.PelvoLia.MediaCheckButton;
using SupportLibrary.Threading;
using SupportLibrary.Numbers;
using ProbitConstants.DALI.Constants2;
using ProbitConstants.DALI.Helper2;
using SupportLibrary.LimitedText;

namespace ProbitBench.Mediator2
{
    internal partial class cMediatorDeveloper : UserControl
    {
        /// <summary>
        /// Applied as the control's MinimumSize in the constructor, so the layout never shrinks
        /// below 724 by 590 pixels.
        /// </summary>
        public const int MINIMUM_WIDTH  = 724;
        public const int MINIMUM_HEIGHT = 590;



        /// <summary>
        /// Used in two places: as one bound of the settling time text holder in the constructor,
        /// and as a fixed argument to every raw command element built in
        /// GetCurrentSelectedCommandRaw.
        /// </summary>
        private uint min_settling_time = Convert.ToUInt32( cNumbers.Round( 2450d ) );
        private uint max_settling_time = 200000; // limited to 200.000 ms, is used to measure after transmitting a command the backward frame, for application evaluation



        // Application status
        //
        private ProbitBench.CommunicationHandler.cCommunicationHandler m_com_handler = null;
        /// <summary>
        /// Only stored by Init; no code in this part reads it.
        /// </summary>
        private byte m_app_id = 0;

        /// <summary>
        /// Set and read only through SetUsability and IsUsable.
        /// </summary>
        private bool m_usability = false;
        private string m_settings_file_name_path = null;

        /// <summary>
        /// Starts OFFLINE and is changed only by SetOnline; UpdateButtonStates_Raw reads it to
        /// decide whether sending is possible.
        /// </summary>
        private eSystemState m_online = eSystemState.OFFLINE;



        // Bench
        //
        // Command Raw
        private cHex64LimitedText m_raw_command                           = null;
        /// <summary>
        /// Read only when a raw command is transmitted more than once; single transmissions get no
        /// settling time.
        /// </summary>
        private cUInt32LimitedText m_settling_time                        = null;
        /// <summary>
        /// Overrides the send count of 2 when both the send twice and repeats check boxes are
        /// ticked.
        /// </summary>
        private cUInt32LimitedText m_number_of_repeats_for_send_twice     = null;
        /// <summary>
        /// Replaces the data-bit count derived from the hex length when CheckBoxNumberDatabits is
        /// ticked.
        /// </summary>
        private cUInt32LimitedText m_number_of_data_bits                  = null;
        // Command Access
        private cInt32LimitedText m_enable_device_type                    = null;
        /// <summary>
        /// These range-limited holders wrap the command access text boxes and are all created in
        /// the constructor.
        /// </summary>
        private cInt32LimitedText m_additional_data                       = null;
        private cInt32LimitedText m_dtr0                                  = null;
        private cInt32LimitedText m_dtr1                                  = null;
        private cInt32LimitedText m_dtr2                                  = null;

        // Command Access
        private cAddressHandler.eFrameModus m_frame_command_modus;
        /// <summary>
        /// When true, UpdateCommandRaw copies the selected command's preprocessed hex pattern into
        /// the raw command box; the link button is set to match this flag in InitCommandAccessBox.
        /// </summary>
        private bool m_link_command_to_raw_access                                                         = false;

        /// <summary>
        /// Each command version from 2 to 7 has its own group of five fields: the command list, the
        /// selected command's meta info, a flag marking that meta info valid, the last selected
        /// command and an address handler; the address handlers stay null until
        /// InitCommandAccessBox runs.
        /// </summary>
        private List<ProbitConstants.DALI.Constants2.eDALICommand2> m_dali_command_list_2                = new List<ProbitConstants.DALI.Constants2.eDALICommand2>();
        private ProbitConstants.DALI.Helper2.cDALICommand2MetaInfo m_current_selected_command_meta_info_2 = new ProbitConstants.DALI.Helper2.cDALICommand2MetaInfo();
        private bool m_current_selected_command_meta_info_valid_2                                         = false;
        private cLastSelectedCommand m_last_selected_command_2                                            = new cLastSelectedCommand();
        private cAddressHandler m_address_handler_2                                                       = null;

        private List<ProbitConstants.DALI.Constants2.eDALICommand3> m_dali_command_list_3                = new List<ProbitConstants.DALI.Constants2.eDALICommand3>();
        private ProbitConstants.DALI.Helper2.cDALICommand3MetaInfo m_current_selected_command_meta_info_3 = new ProbitConstants.DALI.Helper2.cDALICommand3MetaInfo();
        private bool m_current_selected_command_meta_info_valid_3                                         = false;
        private cLastSelectedCommand m_last_selected_command_3                                            = new cLastSelectedCommand();
        private cAddressHandler m_address_handler_3                                                       = null;

        private List<ProbitConstants.DALI.Constants2.eDALICommand4> m_dali_command_list_4                = new List<ProbitConstants.DALI.Constants2.eDALICommand4>();
        private ProbitConstants.DALI.Helper2.cDALICommand4MetaInfo m_current_selected_command_meta_info_4 = new ProbitConstants.DALI.Helper2.cDALICommand4MetaInfo();
        private bool m_current_selected_command_meta_info_valid_4                                         = false;
        private cLastSelectedCommand m_last_selected_command_4                                            = new cLastSelectedCommand();
        private cAddressHandler m_address_handler_4                                                       = null;

        private List<ProbitConstants.DALI.Constants2.eDALICommand5> m_dali_command_list_5                = new List<ProbitConstants.DALI.Constants2.eDALICommand5>();
        private ProbitConstants.DALI.Helper2.cDALICommand5MetaInfo m_current_selected_command_meta_info_5 = new ProbitConstants.DALI.Helper2.cDALICommand5MetaInfo();
        private bool m_current_selected_command_meta_info_valid_5                                         = false;
        private cLastSelectedCommand m_last_selected_command_5                                            = new cLastSelectedCommand();
        private cAddressHandler m_address_handler_5                                                       = null;

        private List<ProbitConstants.DALI.Constants2.eDALICommand6> m_dali_command_list_6                = new List<ProbitConstants.DALI.Constants2.eDALICommand6>();
        private ProbitConstants.DALI.Helper2.cDALICommand6MetaInfo m_current_selected_command_meta_info_6 = new ProbitConstants.DALI.Helper2.cDALICommand6MetaInfo();
        private bool m_current_selected_command_meta_info_valid_6                                         = false;
        private cLastSelectedCommand m_last_selected_command_6                                            = new cLastSelectedCommand();
        private cAddressHandler m_address_handler_6                                                       = null;

        private List<ProbitConstants.DALI.Constants2.eDALICommand7> m_dali_command_list_7                = new List<ProbitConstants.DALI.Constants2.eDALICommand7>();
        private ProbitConstants.DALI.Helper2.cDALICommand7MetaInfo m_current_selected_command_meta_info_7 = new ProbitConstants.DALI.Helper2.cDALICommand7MetaInfo();
        private bool m_current_selected_command_meta_info_valid_7                                         = false;
        private cLastSelectedCommand m_last_selected_command_7                                            = new cLastSelectedCommand();
        private cAddressHandler m_address_handler_7                                                       = null;

        /// <summary>
        /// Kept in a field so that the registration in Init, the removal in Uninit and the
        /// cross-thread Invoke in ReturnBackwardFrameCallback all use the same delegate instance.
        /// </summary>
        private cMediatorWrapper.dAnswerCallback m_answer_callback                                        = null;

        // Controls
        //
        private IContainer components;
        /// <summary>
        /// Created by InitializeComponent; DeviceAddressSelect, DeviceAddressInfoSelect,
        /// InstanceAddressSelect and InstanceAddressInfoSelect are passed to all six address
        /// handlers together.
        /// </summary>
        private ComboBox SelectBoxCommand;
        private cMediatorTextBox TextBoxRawCommand;
        private cMediatorTextBox TextBoxLatestAnswer;
        private cMediatorTextBox TextBoxAdditionalCommandData;
        private cMediatorTextBox TextBoxDTR0;
        private cCheckBox CheckBoxDTR0;
        private cMediatorTextBox TextBoxEnableDeviceType;
        private cCheckBox CheckBoxEnableDeviceType;
        private Label LabelDTR0;
        private Label LabelEnableDeviceType;
        private Label LabelAdditionalCommandData;
        private Label LabelDTR2;
        private Label LabelDTR1;
        private cMediatorTextBox TextBoxDTR2;
        private cCheckBox CheckBoxDTR2;
        private cMediatorTextBox TextBoxDTR1;
        private cCheckBox CheckBoxDTR1;
        private Label LabelLatestAnswer;
        private Label LabelRawCommand;
        private cGroupBox CommandAccessBox;
        private cGroupBox RawAccessBox;
        private Label LabelSettlingTime;
        private cMediatorTextBox TextBoxSettlingTime;
        private ComboBox DeviceAddressInfoSelect;
        private cGroupBox AddressSelectionBox;
        private cGroupBox MacroAccessBox;
        private PelvoLia.ReorderableListBox.ReorderableListBox MacroListBox;
        private cMediaCheckButton ButtonLoadMacro;
        private cMediaCheckButton ButtonRemoveMacro;
        private cMediaCheckButton ButtonClearMacro;
        private cMediaCheckButton ButtonSaveMacro;
        private cMediaCheckButton ButtonAddRaw;
        private cMediaCheckButton ButtonSendMacro;
        private cMediaCheckButton ButtonSendRaw;
        private cMediaCheckButton ButtonAddCommand;
        private cMediaCheckButton ButtonSendCommand;
        private cMediaCheckButton ButtonLinkCommandToRawAccess;
        private cCheckBox CheckBoxSendTwice;
        private Label label1;
        private cGroupBox cGroupBox1;
        private Label LabelAnswerEvaluation;
        private Label LabelRepeats2;
        private Label LabelRepeats;
        private cMediatorTextBox TextBoxRepeats;
        private cCheckBox CheckBoxRepeats;
        private Label LabelNumberDatabits;
        private cMediatorTextBox TextBoxNumberDatabits;
        private cCheckBox CheckBoxNumberDatabits;
        private ComboBox DeviceAddressSelect;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private ComboBox InstanceAddressSelect;
        private ComboBox InstanceAddressInfoSelect;
        private RadioButton radioButton5;
        private RadioButton radioButton4;
        private RadioButton radioButton3;
        private cGroupBox cGroupBox8;
        private RadioButton radioButton6;

        /// <summary>
        /// Order matters here: the controls must exist before the value holders wrap them, the
        /// handle must exist before answers can be marshalled, and the address handlers must exist
        /// before SetOnline refreshes button states.
        /// </summary>
        public cMediatorDeveloper()
        {
            InitializeComponent();

            cThread.SetCurrentThreadToInvarianteCulture();

            // Double buffering with painting confined to WM_PAINT and a redraw on resize reduces
            // flicker when the panel is resized.
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);

            // init minimum bounds
            this.MinimumSize = new Size(MINIMUM_WIDTH, MINIMUM_HEIGHT);

            // init raw_command
            m_raw_command             = new cHex64LimitedText(TextBoxRawCommand, 0x000000, null, null, 6, 4, 6);
            // Starts at 14100; the same min_settling_time and max_settling_time fields that feed
            // every raw command element are passed in here as well.
            m_settling_time           = new cUInt32LimitedText(TextBoxSettlingTime, 14100, min_settling_time, max_settling_time);
            // Starts at 2 repeats; because the constructor arguments 1 and 32767 stay within
            // ushort, the later cast of the repeat count to ushort does not wrap.
            m_number_of_repeats_for_send_twice = new cUInt32LimitedText(TextBoxRepeats, 2, 1, 32767);
            m_number_of_data_bits     = new cUInt32LimitedText(TextBoxNumberDatabits, 16, 1, 63);

            // init command access
            m_enable_device_type      = new cInt32LimitedText(TextBoxEnableDeviceType, 0x00, 0, 255);
            m_additional_data         = new cInt32LimitedText(TextBoxAdditionalCommandData, 0x00, 0, 255);
            m_dtr0                    = new cInt32LimitedText(TextBoxDTR0, 0x00, 0, 255);
            m_dtr1                    = new cInt32LimitedText(TextBoxDTR1, 0x00, 0, 255);
            m_dtr2                    = new cInt32LimitedText(TextBoxDTR2, 0x00, 0, 255);


            // define answer callback
            m_answer_callback = new ProbitBench.MediatorWrapper.cMediatorWrapper.dAnswerCallback(ReturnBackwardFrameCallback);

            // load settings
            LoadSettingFile();

            // force handle creation
            if (!this.IsHandleCreated)
            {
                // InvokeRequired and Invoke need a window handle, so creating it here lets answers
                // that arrive on another thread be marshalled even before the panel is shown; a
                // failure is swallowed and construction continues.
                try
                {
                    this.CreateHandle();
                }
                catch { }
            }

            // control boxes
            InitCommandRawBox();
            // Builds the six address handlers that Init later initialises; Init assumes this has
            // already run and the handlers are not null.
            InitCommandAccessBox();
            InitMacroAccessBox();

            // The force flag makes the button states update even though m_online is already
            // OFFLINE.
            SetOnline(eSystemState.OFFLINE, true);
        }





        // Init / Uninit
        //

        public void Init(ProbitBench.CommunicationHandler.cCommunicationHandler com_handler, byte app_id, string setting_file_name_path)
        {
            // Calling Uninit first clears any previous handler and callback registration, so Init
            // can be called again with a different handler.
            Uninit();

            // com_handler
            if (com_handler != null)
            {
                m_com_handler = com_handler;
                m_app_id = app_id;

                // This registers the callback on every Init with a non-null handler; Uninit,
                // called above, removed it.
                ProbitBench.WrapperFramework.cWrapperFramework.m_mediator_wrapper.AddAnswerCallback(m_answer_callback);

                // init address handler
                m_address_handler_2.Init();
                // The address handlers are initialised only when a handler is supplied; with a
                // null handler they stay as the constructor left them.
                m_address_handler_3.Init();
                m_address_handler_4.Init();
                m_address_handler_5.Init();
                m_address_handler_6.Init();
                m_address_handler_7.Init();
            }
            else
            {
                // A null handler leaves the panel detached: Uninit has already removed the answer
                // callback and it is not added back.
                m_com_handler = null;
            }

            // The path is stored before LoadSettingFile runs; the constructor calls
            // LoadSettingFile earlier, while the path is still null.
            m_settings_file_name_path = setting_file_name_path;
            LoadSettingFile();
        }

        /// <summary>
        /// Removes the callback without checking whether it was ever added, so calling Uninit
        /// before Init or calling it twice still goes through the same path.
        /// </summary>
        public void Uninit()
        {
            ProbitBench.WrapperFramework.cWrapperFramework.m_mediator_wrapper.RemoveAnswerCallback(m_answer_callback);
            if (m_com_handler != null)
            {
                m_com_handler = null;
            }
        }





        // Setting File
        //

        public void LoadSettingFile()
        {
            // load settings
            LoadSetting();
        }

        public void StoreSettingFile()
        {
            StoreSetting();
        }

        /// <summary>
        /// Only stores the flag; nothing in this part changes behaviour based on it.
        /// </summary>
        public void SetUsability(bool usable)
        {
            m_usability = usable;
        }

        public bool IsUsable()
        {
            return m_usability;
        }


        /// <summary>
        /// Refreshes the enable states of the raw, command access and macro areas after recording
        /// the new system state.
        /// </summary>
        public void SetOnline(eSystemState state, bool force_update)
        {
            // Updates run when forced, when the state changes, or whenever the new state is
            // OFFLINE, so repeated offline calls always refresh the buttons.
            if (force_update || (m_online != state) || (state == eSystemState.OFFLINE))
            {
                // disable / enable features
                if (state == eSystemState.OFFLINE) // 1. offline state
                {
                    // Both branches enable the whole control; per-button availability is left to
                    // the three update methods below.
                    this.Enabled = true;
                }
                else                             // 2. online state
                {
                    this.Enabled = true;
                }

                // set state
                m_online = state;

                // update states
                UpdateButtonStates_Raw();
                // These run after m_online is assigned because UpdateButtonStates_Raw reads
                // m_online to decide whether sending is allowed.
                UpdateButtonEnableStates_CommandAccessBox();
                UpdateButtonStates_Macro();
            }
        }


        // Config Load / Store
        //

        private void LoadSetting()
        {
        }

        private void StoreSetting()
        {
        }



        // Answer callbacks
        //

        private void ReturnBackwardFrameCallback(ProbitConstants.DALI.Constants.sDRSResult result, int? related_device_type, ProbitConstants.DALI.Constants2.cCommandElementBase related_command)
        {
            // Answers can arrive on a non-UI thread; Invoke calls this same method again on the UI
            // thread with the same arguments and blocks until it finishes, and any exception, such
            // as a disposed control, is swallowed.
            if (this.InvokeRequired)
            {
                try { this.Invoke(m_answer_callback, new object[] { result, related_device_type, related_command }); }
                catch { }
            }
            else
            {
                // A null command or a version outside 2 to 7 leaves the answer box and evaluation
                // label unchanged.
                if (related_command != null)
                {
                    // Each branch casts the command to its own element type to get its typed
                    // command; only version 2 also passes the related device type to
                    // PrintBackwardFrame.
                    if (related_command.IsCommandTypeVersion(2))
                    {
                        string evaluation_text = "";
                        // PrintBackwardFrame returns the text for the answer box and fills
                        // evaluation_text through the ref parameter, which is then shown in the
                        // evaluation label.
                        TextBoxLatestAnswer.Text = cMediatorWrapper.PrintBackwardFrame(result, related_device_type, ((ProbitConstants.DALI.Constants2.cCommandElement2)related_command).m_command, ref evaluation_text, false);
                        LabelAnswerEvaluation.Text = evaluation_text;
                    }
                    else if (related_command.IsCommandTypeVersion(3))
                    {
                        string evaluation_text = "";
                        TextBoxLatestAnswer.Text = cMediatorWrapper.PrintBackwardFrame(result, ((ProbitConstants.DALI.Constants2.cCommandElement3)related_command).m_command, ref evaluation_text, false);
                        LabelAnswerEvaluation.Text = evaluation_text;
                    }
                    else if (related_command.IsCommandTypeVersion(4))
                    {
                        string evaluation_text = "";
                        TextBoxLatestAnswer.Text = cMediatorWrapper.PrintBackwardFrame(result, ((ProbitConstants.DALI.Constants2.cCommandElement4)related_command).m_command, ref evaluation_text, false);
                        LabelAnswerEvaluation.Text = evaluation_text;
                    }
                    else if (related_command.IsCommandTypeVersion(5))
                    {
                        string evaluation_text = "";
                        TextBoxLatestAnswer.Text = cMediatorWrapper.PrintBackwardFrame(result, ((ProbitConstants.DALI.Constants2.cCommandElement5)related_command).m_command, ref evaluation_text, false);
                        LabelAnswerEvaluation.Text = evaluation_text;
                    }
                    else if (related_command.IsCommandTypeVersion(6))
                    {
                        string evaluation_text = "";
                        TextBoxLatestAnswer.Text = cMediatorWrapper.PrintBackwardFrame(result, ((ProbitConstants.DALI.Constants2.cCommandElement6)related_command).m_command, ref evaluation_text, false);
                        LabelAnswerEvaluation.Text = evaluation_text;
                    }
                    else if (related_command.IsCommandTypeVersion(7))
                    {
                        string evaluation_text = "";
                        TextBoxLatestAnswer.Text = cMediatorWrapper.PrintBackwardFrame(result, ((ProbitConstants.DALI.Constants2.cCommandElement7)related_command).m_command, ref evaluation_text, false);
                        LabelAnswerEvaluation.Text = evaluation_text;
                    }
                }
            }
        }





        //##############################################################################################################
        //#####               RAW COMMAND                                                                         #####


        // Code Behinde for Raw Command
        //

        private void InitCommandRawBox()
        {
            // The expert tools flag only hides or shows these controls; hiding them does not clear
            // CheckBoxRepeats or CheckBoxNumberDatabits, which the raw handlers still read.
            TextBoxRepeats.Visible = cCommandLine.m_mediator_enable_expert_tools;
            CheckBoxRepeats.Visible = cCommandLine.m_mediator_enable_expert_tools;
            LabelRepeats.Visible = cCommandLine.m_mediator_enable_expert_tools;
            LabelRepeats2.Visible = cCommandLine.m_mediator_enable_expert_tools;

            TextBoxNumberDatabits.Visible = cCommandLine.m_mediator_enable_expert_tools;
            CheckBoxNumberDatabits.Visible = cCommandLine.m_mediator_enable_expert_tools;
            LabelNumberDatabits.Visible = cCommandLine.m_mediator_enable_expert_tools;
        }

        /// <summary>
        /// Send needs one of the three listed device kinds and an ONLINE_ACTIVE or ONLINE_INACTIVE
        /// state; OFFLINE or any other state disables it.
        /// </summary>
        private void UpdateButtonStates_Raw()
        {
            bool available = (cProbitFramework.cProbitDeviceInformation.IsProbitLab()     ||
                              cProbitFramework.cProbitDeviceInformation.IsProbitLab2()    ||
                              cProbitFramework.cProbitDeviceInformation.IsProbitDiagnostic()) && ( (m_online == eSystemState.ONLINE_ACTIVE) ||
                                                                                                   (m_online == eSystemState.ONLINE_INACTIVE));

            // command raw
            ButtonSendRaw.Enabled = available;
            // Adding to the macro list is enabled regardless of device kind or online state.
            ButtonAddRaw.Enabled = true;
        }

        private void UpdateCommandRaw()
        {
            // Does nothing unless the link is on; when it is on, the raw box is overwritten with
            // the current command's hex pattern.
            if (m_link_command_to_raw_access)
            {
                List<ProbitConstants.DALI.Constants2.cCommandElementBase> command_sequence = null;
                ProbitConstants.DALI.Constants2.cCommandElementBase cmd = GetCurrentSelectedCommand(ref command_sequence);
                // Preprocessing uses the wrapper's global address list; if there is no current
                // command, preprocessing fails or it produces no data, the raw box keeps its text.
                if ((cmd != null) && cDALIHelper.PreProcessCommand(ref cmd, ProbitBench.WrapperFramework.cWrapperFramework.m_mediator_wrapper.GetAllGlobalAddresses()))
                {
                    if (cmd.m_preprocessed_data != null)
                    {
                        m_raw_command.Text = cDALIHelper.GetHexPatternString(cmd.m_preprocessed_data, true);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one command element from the raw hex box: the entered nibble count picks the
        /// data-bit width, an optional override replaces it, and the width chooses the element
        /// class.
        /// </summary>
        private cCommandElementBase GetCurrentSelectedCommandRaw(ushort number_of_transmits, ref List<cCommandElementBase> command_sequence)
        {
            // With an empty raw box, length stays 0 and instruction stays 0, which leads to a
            // 16-bit command with instruction 0.
            int length = 0;
            UInt64 instruction = 0;
            if (m_raw_command.Value != null)
            {
                // The cast applies to NumberOfNibbles before the multiplication; the result is a
                // bit count, for example 6 nibbles gives 24 bits.
                length = (byte)m_raw_command.NumberOfNibbles * 4;
                instruction = (UInt64)m_raw_command.Value.Value;
            }

            // derive number of data bits from the entered length
            int number_of_data_bits = 16;
            // Lengths are rounded up to 16, 24 or 32 bits: 4 nibbles (16 bits) stays at 16, 5
            // nibbles (20 bits) becomes 24, and 7 or more nibbles (28 bits and up) become 32.
            if ((length > 16) && (length <= 24))
            {
                number_of_data_bits = 24;
            }
            else if (length > 24)
            {
                number_of_data_bits = 32;
            }

            // apply defined number of data bits
            if (CheckBoxNumberDatabits.Checked && (m_number_of_data_bits.Value != null))
            {
                // The override can be any value allowed by its text holder; any value other than
                // 24 or 32, for example 20, falls through to the version 2 element below.
                number_of_data_bits = (byte)m_number_of_data_bits.Value.Value;
            }

            // evaluate to send twice
            uint? settling_time = null;
            // Only multiple transmissions carry a settling time; with a single transmission it
            // stays null.
            if (number_of_transmits > 1)
            {
                settling_time = m_settling_time.Value;
            }

            cCommandElementBase cmd = null;
            // A 24-bit instruction is tested in a fixed order: device frame, then instance,
            // feature and event frame, and the first match chooses the element version from 3 to
            // 6.
            if (number_of_data_bits == 24)
            {
                if (cDALIHelper3.IsDeviceCommandFrame(instruction))
                {
                    cmd = new cCommandElement3(instruction, (byte)number_of_data_bits, true, min_settling_time, 0, null, settling_time, number_of_transmits);
                }
                else if (cDALIHelper4.IsInstanceCommandFrame(instruction))
                {
                    cmd = new cCommandElement4(instruction, (byte)number_of_data_bits, true, min_settling_time, 0, null, settling_time, number_of_transmits);
                }
                else if (cDALIHelper5.IsFeatureCommandFrame(instruction))
                {
                    cmd = new cCommandElement5(instruction, (byte)number_of_data_bits, true, min_settling_time, 0, null, settling_time, number_of_transmits);
                }
                else if (cDALIHelper6.IsEventFrame(instruction))
                {
                    cmd = new cCommandElement6(instruction, (byte)number_of_data_bits, true, min_settling_time, 0, null, settling_time, number_of_transmits);
                }
                else
                {
                    // A 24-bit instruction that matches none of the four frame types yields no
                    // command, and the caller receives an empty sequence.
                    cmd = null;
                }
            }
            else if (number_of_data_bits == 32)
            {
                // Every 32-bit instruction becomes a version 7 element without any frame check.
                cmd = new cCommandElement7(instruction, (byte)number_of_data_bits, true, min_settling_time, 0, null, settling_time, number_of_transmits);
            }
            else
            {
                // Widths other than 24 and 32 become version 2 elements, so a 16-bit default, an
                // empty box or an odd override all land here.
                cmd = new cCommandElement2(instruction, (byte)number_of_data_bits, true, min_settling_time, 0, null, settling_time, number_of_transmits);
            }

            // command sequence
            if (command_sequence != null)
            {
                // The list is cleared even when cmd is null, so a non-null sequence never keeps
                // stale entries from an earlier call.
                command_sequence.Clear();
                if (cmd != null)
                {
                    command_sequence.Add(cmd);
                }
            }

            return cmd;
        }

        /// <summary>
        /// The build steps are the same as in ButtonSendRaw_MouseUp; the two handlers differ only
        /// in handing the sequence to AddCommandSequence rather than SendCommandSequence.
        /// </summary>
        private void ButtonAddRaw_MouseUp(object sender, MouseEventArgs e)
        {
            // build command sequence

            // number of sends
            ushort number_of_sends = 1;
            // The send count starts at 1, becomes 2 when the send twice box is ticked, and is
            // replaced by the repeat count when both boxes are ticked, for example 5 repeats gives
            // 5 transmissions.
            if (CheckBoxSendTwice.Checked)
            {
                number_of_sends = 2;
            }

            // number of repeats
            if (CheckBoxSendTwice.Checked && CheckBoxRepeats.Checked)
            {
                if (m_number_of_repeats_for_send_twice.Value != null)
                {
                    // A repeat count of 1 gives a single transmission, so
                    // GetCurrentSelectedCommandRaw attaches no settling time.
                    number_of_sends = (ushort)m_number_of_repeats_for_send_twice.Value.Value;
                }
            }

            List<cCommandElementBase> command_sequence = new List<cCommandElementBase>();
            // Only the filled sequence is used here; it is empty when the 24-bit instruction
            // matches no known frame type.
            GetCurrentSelectedCommandRaw(number_of_sends, ref command_sequence);

            // add command sequence
            AddCommandSequence(command_sequence);
        }

        /// <summary>
        /// The sequence passed on is built the same way as for adding, so a send and an add from
        /// the same inputs produce the same elements.
        /// </summary>
        private void ButtonSendRaw_MouseUp(object sender, MouseEventArgs e)
        {
            // build command sequence

            // number of sends
            ushort number_of_sends = 1;
            if (CheckBoxSendTwice.Checked)
            {
                number_of_sends = 2;
            }

            // number of repeats
            if (CheckBoxSendTwice.Checked && CheckBoxRepeats.Checked)
            {
                if (m_number_of_repeats_for_send_twice.Value != null)
                {
                    // Ticking repeats without send twice has no effect; the count then stays at 1.
                    number_of_sends = (ushort)m_number_of_repeats_for_send_twice.Value.Value;
                }
            }

            List<cCommandElementBase> command_sequence = new List<cCommandElementBase>();
            GetCurrentSelectedCommandRaw(number_of_sends, ref command_sequence);

            // send command sequence
            SendCommandSequence(command_sequence);
        }





        //##############################################################################################################
        //#####               COMMAND ACCESS                                                                      #####


        // Init
        //

        private void InitCommandAccessBox()
        {
            // init address handler (command_105 -> event_103 -> feature_103 -> instance_103 -> device_103 -> command_102 -> as default everything else)
            m_address_handler_7 = new cAddressHandler(ProbitBench.WrapperFramework.cWrapperFramework.m_mediator_wrapper, true, cAddressHandler.eFrameModus.COMMAND_105, true,
                                                      DeviceAddressSelect, DeviceAddressInfoSelect, InstanceAddressSelect, InstanceAddressInfoSelect,
                                                      AddressChanged);
            // All six handlers are bound to the same four address combo boxes and the same
            // AddressChanged callback; each is given its own frame mode, and the second argument
            // is true only for the version 7 and version 2 handlers.
            m_address_handler_6 = new cAddressHandler(ProbitBench.WrapperFramework.cWrapperFramework.m_mediator_wrapper, false, cAddressHandler.eFrameModus.EVENT_103, true,
                                                      DeviceAddressSelect, DeviceAddressInfoSelect, InstanceAddressSelect, InstanceAddressInfoSelect,
                                                      AddressChanged);
            m_address_handler_5 = new cAddressHandler(ProbitBench.WrapperFramework.cWrapperFramework.m_mediator_wrapper, false, cAddressHandler.eFrameModus.FEATURE_COMMAND_103, true,
                                                      DeviceAddressSelect, DeviceAddressInfoSelect, InstanceAddressSelect, InstanceAddressInfoSelect,
                                                      AddressChanged);
            m_address_handler_4 = new cAddressHandler(ProbitBench.WrapperFramework.cWrapperFramework.m_mediator_wrapper, false, cAddressHandler.eFrameModus.INSTANCE_COMMAND_103,  true,
                                                      DeviceAddressSelect, DeviceAddressInfoSelect, InstanceAddressSelect, InstanceAddressInfoSelect,
                                                      AddressChanged);
            m_address_handler_3 = new cAddressHandler(ProbitBench.WrapperFramework.cWrapperFramework.m_mediator_wrapper, false, cAddressHandler.eFrameModus.DEVICE_COMMAND_103,   true,
                                                      DeviceAddressSelect, DeviceAddressInfoSelect, InstanceAddressSelect, InstanceAddressInfoSelect,
                                                      AddressChanged);
            // The version 2 handler is created last, after the other five handlers that share
            // these combo boxes.
            m_address_handler_2 = new cAddressHandler(ProbitBench.WrapperFramework.cWrapperFramework.m_mediator_wrapper, true, cAddressHandler.eFrameModus.COMMAND_102, true,
                                                      DeviceAddressSelect, DeviceAddressInfoSelect, InstanceAddressSelect, InstanceAddressInfoSelect,
                                                      AddressChanged);

            // update
            UpdateCommandAccessBox();
            // Makes the link button match m_link_command_to_raw_access, which is false at this
            // point unless something set it earlier in construction.
            ButtonLinkCommandToRawAccess.Checked = m_link_command_to_raw_access;
        }
    }
}
