/*
 * Builds a fixed-layout strip of grouped toggle buttons, a signal form control, a trigger-link
 * combo box and a hidden address panel. Outside code reaches the inner controls only through
 * read-only properties. SetOnlinePanel locks or unlocks the hardware groups and, when going
 * offline, clears their toggles and the trigger selection. UpdateGlobalAddress copies six
 * addresses from the static mediator wrapper into labels and tooltips. The constructor runs
 * InitializeComponent first, because both methods use the fields it creates.
 */
using SkinDesign.PelvoLia.GroupBox;
using SkinDesign.PelvoLia.MediaCheckButton;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ProbitBench.ManualControl
{
    internal class cManualControlGUIHook : UserControl
    {
        #region Controls
        /// <summary>
        /// Owns the address tooltip, which is created with this container, so Dispose releases it
        /// through here.
        /// </summary>
        private IContainer components;
        private cMediaCheckButton PowerOnDUTBtn;
        private cMediaCheckButton DALILineBtn;
        private cMediaCheckButton Switch1Btn;
        private cMediaCheckButton Switch2Btn;
        private cMediaCheckButton Switch3Btn;
        private cMediaCheckButton Switch4Btn;
        private cMediaCheckButton Switch5Btn;
        private cMediaCheckButton Switch6Btn;
        private cMediaCheckButton BusSupplyBtn;
        /// <summary>
        /// When offline only this control is disabled, not its whole group, so the Ed1, Ed2, SM and
        /// MM buttons in the same group stay enabled.
        /// </summary>
        private PelvoLia.cSignalFormControl SignalFormCtrl;
        private cMediaCheckButton ConnectionStateBtn;
        private cMediaCheckButton Edition2Btn;
        private cMediaCheckButton BusConnectBtn;
        private cMediaCheckButton LuxmeterBtn;
        private cMediaCheckButton DCBtn;
        private cMediaCheckButton Edition1Btn;
        private cMediaCheckButton ACBtn;
        private cGroupBox AddressGroupBox;
        /// <summary>
        /// Caption labels end in x and pair with the value label of the same number, for example
        /// label1x captions label1.
        /// </summary>
        private Label label1x;
        private Label label3;
        private Label label4;
        private Label label2;
        private Label label5;
        private Label label1;
        private Label label5x;
        private Label label4x;
        private Label label3x;
        private Label label2x;
        /// <summary>
        /// Like cMediaCheckButton1 and 2, this is set up invisible, not clickable and not
        /// checkable, 10 pixels wide, between two groups.
        /// </summary>
        private cMediaCheckButton cMediaCheckButton3;
        /// <summary>
        /// One tooltip instance serves all twelve address labels; UpdateGlobalAddress rewrites its
        /// texts on every call.
        /// </summary>
        private ToolTip address_dynamic_tooltip;
        private cMediaCheckButton DigitalOut1Btn;
        private cMediaCheckButton DigitalOut2Btn;
        private cMediaCheckButton DigitalOut3Btn;
        private cMediaCheckButton DigitalOut4Btn;
        private cGroupBox DigitalSwitchesGroup;
        private cGroupBox DigitalOutsGroup;
        private cGroupBox DUTPowerGroup;
        private cGroupBox DUTBusGroup;
        private cGroupBox SignalParametersGroup;
        private cGroupBox ConnectionStatusGroup;
        private cMediaCheckButton cMediaCheckButton1;
        private cMediaCheckButton cMediaCheckButton2;
        private cMediaCheckButton SingleMasterBtn;
        private cMediaCheckButton MultiMasterBtn;
        private cGroupBox ExternalTriggerPortLinkGroup;
        private ComboBox ExternalTriggerPortLinkSelect;
        private Label label6;
        private Label label6x;
        #endregion

        #region Public Variable
        /// <summary>
        /// Each property returns the designer field itself, so callers act on the live control;
        /// there are no setters.
        /// </summary>
        public cMediaCheckButton PowerOnDUTButton { get { return PowerOnDUTBtn; } }
        public cMediaCheckButton DigitalOut1Button { get { return DigitalOut1Btn; } }
        public cMediaCheckButton DigitalOut2Button { get { return DigitalOut2Btn; } }
        public cMediaCheckButton DigitalOut3Button { get { return DigitalOut3Btn; } }
        public cMediaCheckButton DigitalOut4Button { get { return DigitalOut4Btn; } }
        public cMediaCheckButton Switch1Button { get { return Switch1Btn; } }
        public cMediaCheckButton Switch2Button { get { return Switch2Btn; } }
        public cMediaCheckButton Switch3Button { get { return Switch3Btn; } }
        public cMediaCheckButton Switch4Button { get { return Switch4Btn; } }
        public cMediaCheckButton Switch5Button { get { return Switch5Btn; } }
        public cMediaCheckButton Switch6Button { get { return Switch6Btn; } }
        public cMediaCheckButton BusConnectButton { get { return BusConnectBtn; } }
        public cMediaCheckButton BusSupplyButton { get { return BusSupplyBtn; } }
        public PelvoLia.cSignalFormControl SignalFormControl { get { return SignalFormCtrl; } }
        public cMediaCheckButton Edition1Button { get { return Edition1Btn; } }
        public cMediaCheckButton Edition2Button { get { return Edition2Btn; } }
        public cMediaCheckButton SingleMasterButton { get { return SingleMasterBtn; } }
        public cMediaCheckButton MultiMasterButton { get { return MultiMasterBtn; } }
        public cMediaCheckButton DALILineButton { get { return DALILineBtn; } }
        public cMediaCheckButton ConnectionStateButton { get { return ConnectionStateBtn; } }
        public cMediaCheckButton DCButton { get { return DCBtn; } }
        public cMediaCheckButton ACButton { get { return ACBtn; } }
        public cMediaCheckButton LuxmeterButton { get { return LuxmeterBtn; } }
        /// <summary>
        /// Item indexes: 0 None, 1 to 6 digital switches 1 to 6, 7 power connect, 8 power monitor.
        /// </summary>
        public ComboBox ExternalTriggerPortLinkSelectBox { get { return ExternalTriggerPortLinkSelect; } }

        /// <summary>
        /// The group starts hidden (Visible = false in InitializeComponent), and this property is
        /// the only way to reach it from outside the class.
        /// </summary>
        public SkinDesign.PelvoLia.GroupBox.cGroupBox AddressBox { get { return AddressGroupBox; } }
        #endregion

        /// <summary>
        /// Enables or disables the hardware controls as a block; passing false also clears their
        /// state.
        /// </summary>
        public void SetOnlinePanel(Boolean online)
        {
            // Only the light meter button is disabled here, so ConnectionStateBtn in the same
            // group stays enabled while offline.
            LuxmeterBtn.Enabled = online;
            SignalFormCtrl.Enabled = online;
            DUTBusGroup.Enabled = online;
            DigitalOutsGroup.Enabled = online;
            DigitalSwitchesGroup.Enabled = online;
            DUTPowerGroup.Enabled = online;
            ExternalTriggerPortLinkGroup.Enabled = online;

            // Only the offline path resets state; going online re-enables the groups but checks
            // nothing again, so every toggle stays off until something sets it.
            if (!online)
            {
                // switch off everything that the software has switch on automatically
                PowerOnDUTBtn.Checked = false;
                DigitalOut1Btn.Checked = false;
                DigitalOut2Btn.Checked = false;
                DigitalOut3Btn.Checked = false;
                DigitalOut4Btn.Checked = false;
                Switch1Btn.Checked = false;
                Switch2Btn.Checked = false;
                Switch3Btn.Checked = false;
                Switch4Btn.Checked = false;
                Switch5Btn.Checked = false;
                Switch6Btn.Checked = false;
                DALILineBtn.Checked = false;
                // The line button's caption and symbol are reset as well, so it does not keep
                // showing an old line state.
                DALILineBtn.Text = "Disconnected";
                DALILineBtn.MediaState = cMediaCheckButton.eMediaState.NotPlugged;
                BusConnectBtn.Checked = false;
                BusSupplyBtn.Checked = false;
                ACBtn.Checked = false;
                DCBtn.Checked = false;
                LuxmeterBtn.Checked = false;
                // An index of -1 leaves no entry selected, which differs from index 0, the "None"
                // entry.
                ExternalTriggerPortLinkSelect.SelectedIndex = -1;
            }
        }
        #region constructor
        /// <summary>
        /// All child controls exist after InitializeComponent, so the style flags are applied to a
        /// fully built control.
        /// </summary>
        public cManualControlGUIHook()
        {
            // This call is required by the designer.

            this.InitializeComponent();
            // These flags paint through an off-screen buffer in WM_PAINT only, which cuts flicker.
            // ResizeRedraw repaints the whole control whenever its size changes.
            this.DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        #endregion

        #region Hanlders
        private void PowerOnDUTBtn_ValueChanged(object sender, EventArgs e)
        {

        }
        
        #endregion

        #region Global Address stuff
        /// <summary>
        /// Function to update the global address in the label fields
        /// </summary>
        internal void UpdateGlobalAddress()
        {
            // Getter n feeds label n-1: GetGlobalAddress2 goes to label1 and so on up to
            // GetGlobalAddress7 to label6. Labels and tooltips are WinForms objects, so call this
            // on the UI thread.
            label1.Text = WrapperFramework.cWrapperFramework.m_mediator_wrapper.GetGlobalAddress2().ToStringShort();
            // The value label shows the short form. Both tooltips use the full string from
            // implicit ToString in the concatenation, so each getter is called three times per
            // refresh.
            address_dynamic_tooltip.SetToolTip(label1, "102 device command address:   " + WrapperFramework.cWrapperFramework.m_mediator_wrapper.GetGlobalAddress2());
            address_dynamic_tooltip.SetToolTip(label1x, "102 device command address:   " + WrapperFramework.cWrapperFramework.m_mediator_wrapper.GetGlobalAddress2());

            label2.Text = WrapperFramework.cWrapperFramework.m_mediator_wrapper.GetGlobalAddress3().ToStringShort();
            address_dynamic_tooltip.SetToolTip(label2, "103 device command address:   " + WrapperFramework.cWrapperFramework.m_mediator_wrapper.GetGlobalAddress3());
            address_dynamic_tooltip.SetToolTip(label2x, "103 device command address:   " + WrapperFramework.cWrapperFramework.m_mediator_wrapper.GetGlobalAddress3());

            label3.Text = WrapperFramework.cWrapperFramework.m_mediator_wrapper.GetGlobalAddress4().ToStringShort();
            address_dynamic_tooltip.SetToolTip(label3, "103 instance command address:   " + WrapperFramework.cWrapperFramework.m_mediator_wrapper.GetGlobalAddress4());
            address_dynamic_tooltip.SetToolTip(label3x, "103 instance command address:   " + WrapperFramework.cWrapperFramework.m_mediator_wrapper.GetGlobalAddress4());

            label4.Text = WrapperFramework.cWrapperFramework.m_mediator_wrapper.GetGlobalAddress5().ToStringShort();
            address_dynamic_tooltip.SetToolTip(label4, "103 feature command address:   " + WrapperFramework.cWrapperFramework.m_mediator_wrapper.GetGlobalAddress5());
            address_dynamic_tooltip.SetToolTip(label4x, "103 feature command address:   " + WrapperFramework.cWrapperFramework.m_mediator_wrapper.GetGlobalAddress5());

            label5.Text = WrapperFramework.cWrapperFramework.m_mediator_wrapper.GetGlobalAddress6().ToStringShort();
            address_dynamic_tooltip.SetToolTip(label5, "103 event source address:   " + WrapperFramework.cWrapperFramework.m_mediator_wrapper.GetGlobalAddress6());
            address_dynamic_tooltip.SetToolTip(label5x, "103 event source address:   " + WrapperFramework.cWrapperFramework.m_mediator_wrapper.GetGlobalAddress6());

            // The 105 row is placed at y 37, between the 102 and 103 event rows in the left
            // column, even though it is set last here.
            label6.Text = WrapperFramework.cWrapperFramework.m_mediator_wrapper.GetGlobalAddress7().ToStringShort();
            address_dynamic_tooltip.SetToolTip(label6, "105 device command address:   " + WrapperFramework.cWrapperFramework.m_mediator_wrapper.GetGlobalAddress7());
            address_dynamic_tooltip.SetToolTip(label6x, "105 device command address:   " + WrapperFramework.cWrapperFramework.m_mediator_wrapper.GetGlobalAddress7());
        }
        #endregion

        #region Designer
        /// <summary>
        /// The base call disposes the child controls through the Controls collection; the
        /// components container only holds non-visual parts such as the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null if InitializeComponent never ran, so the null check keeps Dispose
            // from throwing in that case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, then suspends layout on each group and on the control itself
        /// while setting bounds and adding children. It resumes with ResumeLayout(false), so no
        /// layout pass is forced at the end. The overall size is 1523 by 77 pixels, and the address
        /// group ends at x 1521.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.address_dynamic_tooltip = new ToolTip(this.components);
            this.ExternalTriggerPortLinkGroup = new cGroupBox();
            this.ExternalTriggerPortLinkSelect = new ComboBox();
            this.ConnectionStatusGroup = new cGroupBox();
            this.ConnectionStateBtn = new cMediaCheckButton();
            this.LuxmeterBtn = new cMediaCheckButton();
            this.cMediaCheckButton2 = new cMediaCheckButton();
            this.cMediaCheckButton1 = new cMediaCheckButton();
            this.SignalParametersGroup = new cGroupBox();
            this.SingleMasterBtn = new cMediaCheckButton();
            this.MultiMasterBtn = new cMediaCheckButton();
            this.Edition1Btn = new cMediaCheckButton();
            this.Edition2Btn = new cMediaCheckButton();
            this.SignalFormCtrl = new PelvoLia.cSignalFormControl();
            this.DUTBusGroup = new cGroupBox();
            this.BusConnectBtn = new cMediaCheckButton();
            this.DALILineBtn = new cMediaCheckButton();
            this.BusSupplyBtn = new cMediaCheckButton();
            this.DigitalOutsGroup = new cGroupBox();
            this.DigitalOut1Btn = new cMediaCheckButton();
            this.DigitalOut4Btn = new cMediaCheckButton();
            this.DigitalOut3Btn = new cMediaCheckButton();
            this.DigitalOut2Btn = new cMediaCheckButton();
            this.DigitalSwitchesGroup = new cGroupBox();
            this.Switch1Btn = new cMediaCheckButton();
            this.Switch6Btn = new cMediaCheckButton();
            this.Switch5Btn = new cMediaCheckButton();
            this.Switch4Btn = new cMediaCheckButton();
            this.Switch3Btn = new cMediaCheckButton();
            this.Switch2Btn = new cMediaCheckButton();
            this.DUTPowerGroup = new cGroupBox();
            this.PowerOnDUTBtn = new cMediaCheckButton();
            this.DCBtn = new cMediaCheckButton();
            this.ACBtn = new cMediaCheckButton();
            this.cMediaCheckButton3 = new cMediaCheckButton();
            this.AddressGroupBox = new cGroupBox();
            this.label5 = new Label();
            this.label1 = new Label();
            this.label5x = new Label();
            this.label4x = new Label();
            this.label3x = new Label();
            this.label2x = new Label();
            this.label1x = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label4 = new Label();
            this.label6x = new Label();
            this.label6 = new Label();
            this.ExternalTriggerPortLinkGroup.SuspendLayout();
            this.ConnectionStatusGroup.SuspendLayout();
            this.SignalParametersGroup.SuspendLayout();
            this.DUTBusGroup.SuspendLayout();
            this.DigitalOutsGroup.SuspendLayout();
            this.DigitalSwitchesGroup.SuspendLayout();
            this.DUTPowerGroup.SuspendLayout();
            this.AddressGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ExternalTriggerPortLinkGroup
            // 
            this.ExternalTriggerPortLinkGroup.ClipBoxLength = 7;
            this.ExternalTriggerPortLinkGroup.Controls.Add(this.ExternalTriggerPortLinkSelect);
            this.ExternalTriggerPortLinkGroup.FullBoxDrawing = false;
            this.ExternalTriggerPortLinkGroup.Location = new Point(1031, 2);
            this.ExternalTriggerPortLinkGroup.Margin = new Padding(2);
            this.ExternalTriggerPortLinkGroup.MinimumSize = new Size(16, 8);
            this.ExternalTriggerPortLinkGroup.Name = "ExternalTriggerPortLinkGroup";
            this.ExternalTriggerPortLinkGroup.Size = new Size(182, 73);
            this.ExternalTriggerPortLinkGroup.TabIndex = 10;
            this.ExternalTriggerPortLinkGroup.TabStop = false;
            this.ExternalTriggerPortLinkGroup.Text = "External trigger port link";
            this.ExternalTriggerPortLinkGroup.TitleMiddlePosition = true;
            this.ExternalTriggerPortLinkGroup.TitleVerticalOffset = 0;
            // 
            // ExternalTriggerPortLinkSelect
            // 
            this.ExternalTriggerPortLinkSelect.FormattingEnabled = true;
            this.ExternalTriggerPortLinkSelect.Items.AddRange(new object[] {
            "None",
            "Digital switch 1",
            "Digital switch 2",
            "Digital switch 3",
            "Digital switch 4",
            "Digital switch 5",
            "Digital switch 6",
            "Power connect",
            "Power monitor"});
            this.ExternalTriggerPortLinkSelect.Location = new Point(7, 20);
            this.ExternalTriggerPortLinkSelect.Name = "ExternalTriggerPortLinkSelect";
            this.ExternalTriggerPortLinkSelect.Size = new Size(169, 21);
            this.ExternalTriggerPortLinkSelect.TabIndex = 0;
            // 
            // ConnectionStatusGroup
            // 
            this.ConnectionStatusGroup.ClipBoxLength = 7;
            this.ConnectionStatusGroup.Controls.Add(this.ConnectionStateBtn);
            this.ConnectionStatusGroup.Controls.Add(this.LuxmeterBtn);
            this.ConnectionStatusGroup.FullBoxDrawing = false;
            this.ConnectionStatusGroup.Location = new Point(2, 2);
            this.ConnectionStatusGroup.Margin = new Padding(2);
            this.ConnectionStatusGroup.MinimumSize = new Size(16, 8);
            this.ConnectionStatusGroup.Name = "ConnectionStatusGroup";
            this.ConnectionStatusGroup.Size = new Size(182, 73);
            this.ConnectionStatusGroup.TabIndex = 0;
            this.ConnectionStatusGroup.TabStop = false;
            this.ConnectionStatusGroup.Text = "System connections";
            this.ConnectionStatusGroup.TitleMiddlePosition = true;
            this.ConnectionStatusGroup.TitleVerticalOffset = 0;
            // 
            // ConnectionStateBtn
            // 
            this.ConnectionStateBtn.ActivityCheckedColorStart = Color.Yellow;
            this.ConnectionStateBtn.ActivityCheckedColorStop = Color.Khaki;
            this.ConnectionStateBtn.BackColor = Color.Transparent;
            this.ConnectionStateBtn.ButtonText = "Offline";
            this.ConnectionStateBtn.ChangeCheckStateOnClick = true;
            this.ConnectionStateBtn.CheckColorMode = cMediaCheckButton.eCheckColorMode.Neutral;
            this.ConnectionStateBtn.Checked = false;
            this.ConnectionStateBtn.CheckSizeOffset = 0;
            this.ConnectionStateBtn.Clickable = false;
            this.ConnectionStateBtn.EnableCheckability = true;
            this.ConnectionStateBtn.EnableHoverAnimation = false;
            this.ConnectionStateBtn.EnableMouseButtonActionByKey = true;
            this.ConnectionStateBtn.FontSizeScale = 1F;
            this.ConnectionStateBtn.HoverAnimationRate = 30;
            this.ConnectionStateBtn.IsVirtualDisabled = false;
            this.ConnectionStateBtn.Location = new Point(5, 20);
            this.ConnectionStateBtn.Margin = new Padding(2);
            this.ConnectionStateBtn.MediaState = cMediaCheckButton.eMediaState.None;
            this.ConnectionStateBtn.MediaSymbolYOffset = 0;
            this.ConnectionStateBtn.MinimumSize = new Size(0, 22);
            this.ConnectionStateBtn.Name = "ConnectionStateBtn";
            this.ConnectionStateBtn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.ConnectionStateBtn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.ConnectionStateBtn.NotOKCheckedColorStart = Color.Red;
            this.ConnectionStateBtn.NotOKCheckedColorStop = Color.Salmon;
            this.ConnectionStateBtn.OKCheckedColorStart = Color.Green;
            this.ConnectionStateBtn.OKCheckedColorStop = Color.LawnGreen;
            this.ConnectionStateBtn.ProgressAnimationRate = 2;
            this.ConnectionStateBtn.ShowFocus = false;
            this.ConnectionStateBtn.ShowProgressAnimation = false;
            this.ConnectionStateBtn.ShowProgressAnimationVertical = true;
            this.ConnectionStateBtn.Size = new Size(84, 48);
            this.ConnectionStateBtn.TabIndex = 0;
            this.ConnectionStateBtn.TabStop = false;
            this.ConnectionStateBtn.TextAlignment = ContentAlignment.MiddleCenter;
            this.ConnectionStateBtn.TextMargin = 4;
            this.ConnectionStateBtn.TextXOffset = 0;
            this.ConnectionStateBtn.TextYOffset = 0;
            // 
            // LuxmeterBtn
            // 
            this.LuxmeterBtn.ActivityCheckedColorStart = Color.Yellow;
            this.LuxmeterBtn.ActivityCheckedColorStop = Color.Khaki;
            this.LuxmeterBtn.BackColor = Color.Transparent;
            this.LuxmeterBtn.ButtonText = "light meter n.a.";
            this.LuxmeterBtn.ChangeCheckStateOnClick = true;
            this.LuxmeterBtn.CheckColorMode = cMediaCheckButton.eCheckColorMode.Neutral;
            this.LuxmeterBtn.Checked = false;
            this.LuxmeterBtn.CheckSizeOffset = 0;
            this.LuxmeterBtn.Clickable = false;
            this.LuxmeterBtn.EnableCheckability = true;
            this.LuxmeterBtn.EnableHoverAnimation = false;
            this.LuxmeterBtn.EnableMouseButtonActionByKey = true;
            this.LuxmeterBtn.FontSizeScale = 1F;
            this.LuxmeterBtn.HoverAnimationRate = 30;
            this.LuxmeterBtn.IsVirtualDisabled = false;
            this.LuxmeterBtn.Location = new Point(93, 20);
            this.LuxmeterBtn.Margin = new Padding(2);
            this.LuxmeterBtn.MediaState = cMediaCheckButton.eMediaState.None;
            this.LuxmeterBtn.MediaSymbolYOffset = 0;
            this.LuxmeterBtn.MinimumSize = new Size(0, 22);
            this.LuxmeterBtn.Name = "LuxmeterBtn";
            this.LuxmeterBtn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.LuxmeterBtn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.LuxmeterBtn.NotOKCheckedColorStart = Color.Red;
            this.LuxmeterBtn.NotOKCheckedColorStop = Color.Salmon;
            this.LuxmeterBtn.OKCheckedColorStart = Color.Green;
            this.LuxmeterBtn.OKCheckedColorStop = Color.LawnGreen;
            this.LuxmeterBtn.ProgressAnimationRate = 2;
            this.LuxmeterBtn.ShowFocus = false;
            this.LuxmeterBtn.ShowProgressAnimation = false;
            this.LuxmeterBtn.ShowProgressAnimationVertical = true;
            this.LuxmeterBtn.Size = new Size(84, 48);
            this.LuxmeterBtn.TabIndex = 1;
            this.LuxmeterBtn.TabStop = false;
            this.LuxmeterBtn.TextAlignment = ContentAlignment.MiddleCenter;
            this.LuxmeterBtn.TextMargin = 4;
            this.LuxmeterBtn.TextXOffset = 0;
            this.LuxmeterBtn.TextYOffset = 0;
            // 
            // cMediaCheckButton2
            // 
            this.cMediaCheckButton2.ActivityCheckedColorStart = Color.Yellow;
            this.cMediaCheckButton2.ActivityCheckedColorStop = Color.Khaki;
            this.cMediaCheckButton2.BackColor = Color.Transparent;
            this.cMediaCheckButton2.ButtonText = "";
            this.cMediaCheckButton2.ChangeCheckStateOnClick = true;
            this.cMediaCheckButton2.CheckColorMode = cMediaCheckButton.eCheckColorMode.Activity;
            this.cMediaCheckButton2.Checked = false;
            this.cMediaCheckButton2.CheckSizeOffset = 0;
            this.cMediaCheckButton2.Clickable = false;
            this.cMediaCheckButton2.EnableCheckability = false;
            this.cMediaCheckButton2.EnableHoverAnimation = false;
            this.cMediaCheckButton2.EnableMouseButtonActionByKey = true;
            this.cMediaCheckButton2.FontSizeScale = 1F;
            this.cMediaCheckButton2.HoverAnimationRate = 30;
            this.cMediaCheckButton2.IsVirtualDisabled = false;
            this.cMediaCheckButton2.Location = new Point(434, 3);
            this.cMediaCheckButton2.Margin = new Padding(2);
            this.cMediaCheckButton2.MediaState = cMediaCheckButton.eMediaState.None;
            this.cMediaCheckButton2.MediaSymbolYOffset = 0;
            this.cMediaCheckButton2.MinimumSize = new Size(0, 24);
            this.cMediaCheckButton2.Name = "cMediaCheckButton2";
            this.cMediaCheckButton2.NeutralCheckedColorStart = Color.DodgerBlue;
            this.cMediaCheckButton2.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.cMediaCheckButton2.NotOKCheckedColorStart = Color.Red;
            this.cMediaCheckButton2.NotOKCheckedColorStop = Color.Salmon;
            this.cMediaCheckButton2.OKCheckedColorStart = Color.Green;
            this.cMediaCheckButton2.OKCheckedColorStop = Color.LawnGreen;
            this.cMediaCheckButton2.ProgressAnimationRate = 2;
            this.cMediaCheckButton2.ShowFocus = false;
            this.cMediaCheckButton2.ShowProgressAnimation = false;
            this.cMediaCheckButton2.ShowProgressAnimationVertical = true;
            this.cMediaCheckButton2.Size = new Size(10, 48);
            this.cMediaCheckButton2.TabIndex = 3;
            this.cMediaCheckButton2.TabStop = false;
            this.cMediaCheckButton2.TextAlignment = ContentAlignment.MiddleCenter;
            this.cMediaCheckButton2.TextMargin = 4;
            this.cMediaCheckButton2.TextXOffset = 0;
            this.cMediaCheckButton2.TextYOffset = 0;
            this.cMediaCheckButton2.Visible = false;
            // 
            // cMediaCheckButton1
            // 
            this.cMediaCheckButton1.ActivityCheckedColorStart = Color.Yellow;
            this.cMediaCheckButton1.ActivityCheckedColorStop = Color.Khaki;
            this.cMediaCheckButton1.BackColor = Color.Transparent;
            this.cMediaCheckButton1.ButtonText = "";
            this.cMediaCheckButton1.ChangeCheckStateOnClick = true;
            this.cMediaCheckButton1.CheckColorMode = cMediaCheckButton.eCheckColorMode.Activity;
            this.cMediaCheckButton1.Checked = false;
            this.cMediaCheckButton1.CheckSizeOffset = 0;
            this.cMediaCheckButton1.Clickable = false;
            this.cMediaCheckButton1.EnableCheckability = false;
            this.cMediaCheckButton1.EnableHoverAnimation = false;
            this.cMediaCheckButton1.EnableMouseButtonActionByKey = true;
            this.cMediaCheckButton1.FontSizeScale = 1F;
            this.cMediaCheckButton1.HoverAnimationRate = 30;
            this.cMediaCheckButton1.IsVirtualDisabled = false;
            this.cMediaCheckButton1.Location = new Point(188, 2);
            this.cMediaCheckButton1.Margin = new Padding(2);
            this.cMediaCheckButton1.MediaState = cMediaCheckButton.eMediaState.None;
            this.cMediaCheckButton1.MediaSymbolYOffset = 0;
            this.cMediaCheckButton1.MinimumSize = new Size(0, 24);
            this.cMediaCheckButton1.Name = "cMediaCheckButton1";
            this.cMediaCheckButton1.NeutralCheckedColorStart = Color.DodgerBlue;
            this.cMediaCheckButton1.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.cMediaCheckButton1.NotOKCheckedColorStart = Color.Red;
            this.cMediaCheckButton1.NotOKCheckedColorStop = Color.Salmon;
            this.cMediaCheckButton1.OKCheckedColorStart = Color.Green;
            this.cMediaCheckButton1.OKCheckedColorStop = Color.LawnGreen;
            this.cMediaCheckButton1.ProgressAnimationRate = 2;
            this.cMediaCheckButton1.ShowFocus = false;
            this.cMediaCheckButton1.ShowProgressAnimation = false;
            this.cMediaCheckButton1.ShowProgressAnimationVertical = true;
            this.cMediaCheckButton1.Size = new Size(10, 48);
            this.cMediaCheckButton1.TabIndex = 1;
            this.cMediaCheckButton1.TabStop = false;
            this.cMediaCheckButton1.TextAlignment = ContentAlignment.MiddleCenter;
            this.cMediaCheckButton1.TextMargin = 4;
            this.cMediaCheckButton1.TextXOffset = 0;
            this.cMediaCheckButton1.TextYOffset = 0;
            this.cMediaCheckButton1.Visible = false;
            // 
            // SignalParametersGroup
            // 
            this.SignalParametersGroup.ClipBoxLength = 7;
            this.SignalParametersGroup.Controls.Add(this.SingleMasterBtn);
            this.SignalParametersGroup.Controls.Add(this.MultiMasterBtn);
            this.SignalParametersGroup.Controls.Add(this.Edition1Btn);
            this.SignalParametersGroup.Controls.Add(this.Edition2Btn);
            this.SignalParametersGroup.Controls.Add(this.SignalFormCtrl);
            this.SignalParametersGroup.FullBoxDrawing = false;
            this.SignalParametersGroup.Location = new Point(202, 2);
            this.SignalParametersGroup.Margin = new Padding(2);
            this.SignalParametersGroup.MinimumSize = new Size(16, 8);
            this.SignalParametersGroup.Name = "SignalParametersGroup";
            this.SignalParametersGroup.Size = new Size(228, 73);
            this.SignalParametersGroup.TabIndex = 2;
            this.SignalParametersGroup.TabStop = false;
            this.SignalParametersGroup.Text = "Signal parameters";
            this.SignalParametersGroup.TitleMiddlePosition = true;
            this.SignalParametersGroup.TitleVerticalOffset = 0;
            // 
            // SingleMasterBtn
            // 
            this.SingleMasterBtn.ActivityCheckedColorStart = Color.Yellow;
            this.SingleMasterBtn.ActivityCheckedColorStop = Color.Khaki;
            this.SingleMasterBtn.BackColor = Color.Transparent;
            this.SingleMasterBtn.ButtonText = "SM";
            this.SingleMasterBtn.ChangeCheckStateOnClick = true;
            this.SingleMasterBtn.CheckColorMode = cMediaCheckButton.eCheckColorMode.Neutral;
            this.SingleMasterBtn.Checked = false;
            this.SingleMasterBtn.CheckSizeOffset = 0;
            this.SingleMasterBtn.Clickable = true;
            this.SingleMasterBtn.EnableCheckability = true;
            this.SingleMasterBtn.EnableHoverAnimation = false;
            this.SingleMasterBtn.EnableMouseButtonActionByKey = true;
            this.SingleMasterBtn.FontSizeScale = 1F;
            this.SingleMasterBtn.HoverAnimationRate = 30;
            this.SingleMasterBtn.IsVirtualDisabled = false;
            this.SingleMasterBtn.Location = new Point(49, 20);
            this.SingleMasterBtn.Margin = new Padding(2);
            this.SingleMasterBtn.MediaState = cMediaCheckButton.eMediaState.None;
            this.SingleMasterBtn.MediaSymbolYOffset = 0;
            this.SingleMasterBtn.MinimumSize = new Size(0, 22);
            this.SingleMasterBtn.Name = "SingleMasterBtn";
            this.SingleMasterBtn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.SingleMasterBtn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.SingleMasterBtn.NotOKCheckedColorStart = Color.Red;
            this.SingleMasterBtn.NotOKCheckedColorStop = Color.Salmon;
            this.SingleMasterBtn.OKCheckedColorStart = Color.Green;
            this.SingleMasterBtn.OKCheckedColorStop = Color.LawnGreen;
            this.SingleMasterBtn.ProgressAnimationRate = 2;
            this.SingleMasterBtn.ShowFocus = true;
            this.SingleMasterBtn.ShowProgressAnimation = false;
            this.SingleMasterBtn.ShowProgressAnimationVertical = true;
            this.SingleMasterBtn.Size = new Size(40, 22);
            this.SingleMasterBtn.TabIndex = 2;
            this.SingleMasterBtn.TextAlignment = ContentAlignment.MiddleCenter;
            this.SingleMasterBtn.TextMargin = 4;
            this.SingleMasterBtn.TextXOffset = 0;
            this.SingleMasterBtn.TextYOffset = 0;
            // 
            // MultiMasterBtn
            // 
            this.MultiMasterBtn.ActivityCheckedColorStart = Color.Yellow;
            this.MultiMasterBtn.ActivityCheckedColorStop = Color.Khaki;
            this.MultiMasterBtn.BackColor = Color.Transparent;
            this.MultiMasterBtn.ButtonText = "MM";
            this.MultiMasterBtn.ChangeCheckStateOnClick = true;
            this.MultiMasterBtn.CheckColorMode = cMediaCheckButton.eCheckColorMode.Neutral;
            this.MultiMasterBtn.Checked = false;
            this.MultiMasterBtn.CheckSizeOffset = 0;
            this.MultiMasterBtn.Clickable = true;
            this.MultiMasterBtn.EnableCheckability = true;
            this.MultiMasterBtn.EnableHoverAnimation = false;
            this.MultiMasterBtn.EnableMouseButtonActionByKey = true;
            this.MultiMasterBtn.FontSizeScale = 1F;
            this.MultiMasterBtn.HoverAnimationRate = 30;
            this.MultiMasterBtn.IsVirtualDisabled = false;
            this.MultiMasterBtn.Location = new Point(49, 46);
            this.MultiMasterBtn.Margin = new Padding(2);
            this.MultiMasterBtn.MediaState = cMediaCheckButton.eMediaState.None;
            this.MultiMasterBtn.MediaSymbolYOffset = 0;
            this.MultiMasterBtn.MinimumSize = new Size(0, 22);
            this.MultiMasterBtn.Name = "MultiMasterBtn";
            this.MultiMasterBtn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.MultiMasterBtn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.MultiMasterBtn.NotOKCheckedColorStart = Color.Red;
            this.MultiMasterBtn.NotOKCheckedColorStop = Color.Salmon;
            this.MultiMasterBtn.OKCheckedColorStart = Color.Green;
            this.MultiMasterBtn.OKCheckedColorStop = Color.LawnGreen;
            this.MultiMasterBtn.ProgressAnimationRate = 2;
            this.MultiMasterBtn.ShowFocus = true;
            this.MultiMasterBtn.ShowProgressAnimation = false;
            this.MultiMasterBtn.ShowProgressAnimationVertical = true;
            this.MultiMasterBtn.Size = new Size(40, 22);
            this.MultiMasterBtn.TabIndex = 3;
            this.MultiMasterBtn.TextAlignment = ContentAlignment.MiddleCenter;
            this.MultiMasterBtn.TextMargin = 4;
            this.MultiMasterBtn.TextXOffset = 0;
            this.MultiMasterBtn.TextYOffset = 0;
            // 
            // Edition1Btn
            // 
            this.Edition1Btn.ActivityCheckedColorStart = Color.Yellow;
            this.Edition1Btn.ActivityCheckedColorStop = Color.Khaki;
            this.Edition1Btn.BackColor = Color.Transparent;
            this.Edition1Btn.ButtonText = "Ed1";
            this.Edition1Btn.ChangeCheckStateOnClick = true;
            this.Edition1Btn.CheckColorMode = cMediaCheckButton.eCheckColorMode.Neutral;
            this.Edition1Btn.Checked = false;
            this.Edition1Btn.CheckSizeOffset = 0;
            this.Edition1Btn.Clickable = true;
            this.Edition1Btn.EnableCheckability = true;
            this.Edition1Btn.EnableHoverAnimation = false;
            this.Edition1Btn.EnableMouseButtonActionByKey = true;
            this.Edition1Btn.FontSizeScale = 1F;
            this.Edition1Btn.HoverAnimationRate = 30;
            this.Edition1Btn.IsVirtualDisabled = false;
            this.Edition1Btn.Location = new Point(5, 20);
            this.Edition1Btn.Margin = new Padding(2);
            this.Edition1Btn.MediaState = cMediaCheckButton.eMediaState.None;
            this.Edition1Btn.MediaSymbolYOffset = 0;
            this.Edition1Btn.MinimumSize = new Size(0, 22);
            this.Edition1Btn.Name = "Edition1Btn";
            this.Edition1Btn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.Edition1Btn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.Edition1Btn.NotOKCheckedColorStart = Color.Red;
            this.Edition1Btn.NotOKCheckedColorStop = Color.Salmon;
            this.Edition1Btn.OKCheckedColorStart = Color.Green;
            this.Edition1Btn.OKCheckedColorStop = Color.LawnGreen;
            this.Edition1Btn.ProgressAnimationRate = 2;
            this.Edition1Btn.ShowFocus = true;
            this.Edition1Btn.ShowProgressAnimation = false;
            this.Edition1Btn.ShowProgressAnimationVertical = true;
            this.Edition1Btn.Size = new Size(40, 22);
            this.Edition1Btn.TabIndex = 0;
            this.Edition1Btn.TextAlignment = ContentAlignment.MiddleCenter;
            this.Edition1Btn.TextMargin = 4;
            this.Edition1Btn.TextXOffset = 0;
            this.Edition1Btn.TextYOffset = 0;
            // 
            // Edition2Btn
            // 
            this.Edition2Btn.ActivityCheckedColorStart = Color.Yellow;
            this.Edition2Btn.ActivityCheckedColorStop = Color.Khaki;
            this.Edition2Btn.BackColor = Color.Transparent;
            this.Edition2Btn.ButtonText = "Ed2";
            this.Edition2Btn.ChangeCheckStateOnClick = true;
            this.Edition2Btn.CheckColorMode = cMediaCheckButton.eCheckColorMode.Neutral;
            this.Edition2Btn.Checked = false;
            this.Edition2Btn.CheckSizeOffset = 0;
            this.Edition2Btn.Clickable = true;
            this.Edition2Btn.EnableCheckability = true;
            this.Edition2Btn.EnableHoverAnimation = false;
            this.Edition2Btn.EnableMouseButtonActionByKey = true;
            this.Edition2Btn.FontSizeScale = 1F;
            this.Edition2Btn.HoverAnimationRate = 30;
            this.Edition2Btn.IsVirtualDisabled = false;
            this.Edition2Btn.Location = new Point(5, 46);
            this.Edition2Btn.Margin = new Padding(2);
            this.Edition2Btn.MediaState = cMediaCheckButton.eMediaState.None;
            this.Edition2Btn.MediaSymbolYOffset = 0;
            this.Edition2Btn.MinimumSize = new Size(0, 22);
            this.Edition2Btn.Name = "Edition2Btn";
            this.Edition2Btn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.Edition2Btn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.Edition2Btn.NotOKCheckedColorStart = Color.Red;
            this.Edition2Btn.NotOKCheckedColorStop = Color.Salmon;
            this.Edition2Btn.OKCheckedColorStart = Color.Green;
            this.Edition2Btn.OKCheckedColorStop = Color.LawnGreen;
            this.Edition2Btn.ProgressAnimationRate = 2;
            this.Edition2Btn.ShowFocus = true;
            this.Edition2Btn.ShowProgressAnimation = false;
            this.Edition2Btn.ShowProgressAnimationVertical = true;
            this.Edition2Btn.Size = new Size(40, 22);
            this.Edition2Btn.TabIndex = 1;
            this.Edition2Btn.TextAlignment = ContentAlignment.MiddleCenter;
            this.Edition2Btn.TextMargin = 4;
            this.Edition2Btn.TextXOffset = 0;
            this.Edition2Btn.TextYOffset = 0;
            // 
            // SignalFormCtrl
            // 
            this.SignalFormCtrl.BackColor = Color.Transparent;
            this.SignalFormCtrl.Clickable = true;
            this.SignalFormCtrl.Location = new Point(93, 20);
            this.SignalFormCtrl.Margin = new Padding(2);
            this.SignalFormCtrl.MinimumSize = new Size(100, 0);
            this.SignalFormCtrl.Name = "SignalFormCtrl";
            this.SignalFormCtrl.Size = new Size(130, 48);
            this.SignalFormCtrl.TabIndex = 4;
            // 
            // DUTBusGroup
            // 
            this.DUTBusGroup.ClipBoxLength = 7;
            this.DUTBusGroup.Controls.Add(this.BusConnectBtn);
            this.DUTBusGroup.Controls.Add(this.DALILineBtn);
            this.DUTBusGroup.Controls.Add(this.BusSupplyBtn);
            this.DUTBusGroup.FullBoxDrawing = false;
            this.DUTBusGroup.Location = new Point(448, 2);
            this.DUTBusGroup.Margin = new Padding(2);
            this.DUTBusGroup.MinimumSize = new Size(16, 8);
            this.DUTBusGroup.Name = "DUTBusGroup";
            this.DUTBusGroup.Size = new Size(270, 73);
            this.DUTBusGroup.TabIndex = 4;
            this.DUTBusGroup.TabStop = false;
            this.DUTBusGroup.Text = "DUT Bus";
            this.DUTBusGroup.TitleMiddlePosition = true;
            this.DUTBusGroup.TitleVerticalOffset = 0;
            // 
            // BusConnectBtn
            // 
            this.BusConnectBtn.ActivityCheckedColorStart = Color.Yellow;
            this.BusConnectBtn.ActivityCheckedColorStop = Color.Khaki;
            this.BusConnectBtn.BackColor = Color.Transparent;
            this.BusConnectBtn.ButtonText = "Connect";
            this.BusConnectBtn.ChangeCheckStateOnClick = true;
            this.BusConnectBtn.CheckColorMode = cMediaCheckButton.eCheckColorMode.OKNotOK;
            this.BusConnectBtn.Checked = false;
            this.BusConnectBtn.CheckSizeOffset = 0;
            this.BusConnectBtn.Clickable = true;
            this.BusConnectBtn.EnableCheckability = true;
            this.BusConnectBtn.EnableHoverAnimation = false;
            this.BusConnectBtn.EnableMouseButtonActionByKey = true;
            this.BusConnectBtn.FontSizeScale = 1F;
            this.BusConnectBtn.HoverAnimationRate = 30;
            this.BusConnectBtn.IsVirtualDisabled = false;
            this.BusConnectBtn.Location = new Point(5, 20);
            this.BusConnectBtn.Margin = new Padding(2);
            this.BusConnectBtn.MediaState = cMediaCheckButton.eMediaState.Plug;
            this.BusConnectBtn.MediaSymbolYOffset = 0;
            this.BusConnectBtn.MinimumSize = new Size(0, 24);
            this.BusConnectBtn.Name = "BusConnectBtn";
            this.BusConnectBtn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.BusConnectBtn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.BusConnectBtn.NotOKCheckedColorStart = Color.Red;
            this.BusConnectBtn.NotOKCheckedColorStop = Color.Salmon;
            this.BusConnectBtn.OKCheckedColorStart = Color.Green;
            this.BusConnectBtn.OKCheckedColorStop = Color.LawnGreen;
            this.BusConnectBtn.ProgressAnimationRate = 2;
            this.BusConnectBtn.ShowFocus = true;
            this.BusConnectBtn.ShowProgressAnimation = false;
            this.BusConnectBtn.ShowProgressAnimationVertical = true;
            this.BusConnectBtn.Size = new Size(84, 48);
            this.BusConnectBtn.TabIndex = 0;
            this.BusConnectBtn.TextAlignment = ContentAlignment.BottomCenter;
            this.BusConnectBtn.TextMargin = 4;
            this.BusConnectBtn.TextXOffset = 0;
            this.BusConnectBtn.TextYOffset = 0;
            // 
            // DALILineBtn
            // 
            this.DALILineBtn.ActivityCheckedColorStart = Color.Yellow;
            this.DALILineBtn.ActivityCheckedColorStop = Color.Khaki;
            this.DALILineBtn.BackColor = Color.Transparent;
            this.DALILineBtn.ButtonText = "unknown";
            this.DALILineBtn.ChangeCheckStateOnClick = true;
            this.DALILineBtn.CheckColorMode = cMediaCheckButton.eCheckColorMode.Neutral;
            this.DALILineBtn.Checked = false;
            this.DALILineBtn.CheckSizeOffset = 0;
            this.DALILineBtn.Clickable = false;
            this.DALILineBtn.EnableCheckability = true;
            this.DALILineBtn.EnableHoverAnimation = false;
            this.DALILineBtn.EnableMouseButtonActionByKey = true;
            this.DALILineBtn.FontSizeScale = 1F;
            this.DALILineBtn.HoverAnimationRate = 30;
            this.DALILineBtn.IsVirtualDisabled = false;
            this.DALILineBtn.Location = new Point(181, 20);
            this.DALILineBtn.Margin = new Padding(2);
            this.DALILineBtn.MediaState = cMediaCheckButton.eMediaState.NotPlugged;
            this.DALILineBtn.MediaSymbolYOffset = 0;
            this.DALILineBtn.MinimumSize = new Size(0, 22);
            this.DALILineBtn.Name = "DALILineBtn";
            this.DALILineBtn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.DALILineBtn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.DALILineBtn.NotOKCheckedColorStart = Color.Red;
            this.DALILineBtn.NotOKCheckedColorStop = Color.Salmon;
            this.DALILineBtn.OKCheckedColorStart = Color.Green;
            this.DALILineBtn.OKCheckedColorStop = Color.LawnGreen;
            this.DALILineBtn.ProgressAnimationRate = 2;
            this.DALILineBtn.ShowFocus = false;
            this.DALILineBtn.ShowProgressAnimation = false;
            this.DALILineBtn.ShowProgressAnimationVertical = true;
            this.DALILineBtn.Size = new Size(84, 48);
            this.DALILineBtn.TabIndex = 2;
            this.DALILineBtn.TabStop = false;
            this.DALILineBtn.TextAlignment = ContentAlignment.BottomCenter;
            this.DALILineBtn.TextMargin = 4;
            this.DALILineBtn.TextXOffset = 0;
            this.DALILineBtn.TextYOffset = 0;
            // 
            // BusSupplyBtn
            // 
            this.BusSupplyBtn.ActivityCheckedColorStart = Color.Yellow;
            this.BusSupplyBtn.ActivityCheckedColorStop = Color.Khaki;
            this.BusSupplyBtn.BackColor = Color.Transparent;
            this.BusSupplyBtn.ButtonText = "internal BPS";
            this.BusSupplyBtn.ChangeCheckStateOnClick = true;
            this.BusSupplyBtn.CheckColorMode = cMediaCheckButton.eCheckColorMode.Neutral;
            this.BusSupplyBtn.Checked = false;
            this.BusSupplyBtn.CheckSizeOffset = 0;
            this.BusSupplyBtn.Clickable = true;
            this.BusSupplyBtn.EnableCheckability = true;
            this.BusSupplyBtn.EnableHoverAnimation = false;
            this.BusSupplyBtn.EnableMouseButtonActionByKey = true;
            this.BusSupplyBtn.FontSizeScale = 1F;
            this.BusSupplyBtn.HoverAnimationRate = 30;
            this.BusSupplyBtn.IsVirtualDisabled = false;
            this.BusSupplyBtn.Location = new Point(93, 20);
            this.BusSupplyBtn.Margin = new Padding(2);
            this.BusSupplyBtn.MediaState = cMediaCheckButton.eMediaState.PowerSupply;
            this.BusSupplyBtn.MediaSymbolYOffset = -1;
            this.BusSupplyBtn.MinimumSize = new Size(0, 24);
            this.BusSupplyBtn.Name = "BusSupplyBtn";
            this.BusSupplyBtn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.BusSupplyBtn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.BusSupplyBtn.NotOKCheckedColorStart = Color.Red;
            this.BusSupplyBtn.NotOKCheckedColorStop = Color.Salmon;
            this.BusSupplyBtn.OKCheckedColorStart = Color.Green;
            this.BusSupplyBtn.OKCheckedColorStop = Color.LawnGreen;
            this.BusSupplyBtn.ProgressAnimationRate = 2;
            this.BusSupplyBtn.ShowFocus = true;
            this.BusSupplyBtn.ShowProgressAnimation = false;
            this.BusSupplyBtn.ShowProgressAnimationVertical = true;
            this.BusSupplyBtn.Size = new Size(84, 48);
            this.BusSupplyBtn.TabIndex = 1;
            this.BusSupplyBtn.TextAlignment = ContentAlignment.BottomCenter;
            this.BusSupplyBtn.TextMargin = 4;
            this.BusSupplyBtn.TextXOffset = 0;
            this.BusSupplyBtn.TextYOffset = 0;
            // 
            // DigitalOutsGroup
            // 
            this.DigitalOutsGroup.ClipBoxLength = 7;
            this.DigitalOutsGroup.Controls.Add(this.DigitalOut1Btn);
            this.DigitalOutsGroup.Controls.Add(this.DigitalOut4Btn);
            this.DigitalOutsGroup.Controls.Add(this.DigitalOut3Btn);
            this.DigitalOutsGroup.Controls.Add(this.DigitalOut2Btn);
            this.DigitalOutsGroup.FullBoxDrawing = false;
            this.DigitalOutsGroup.Location = new Point(717, 2);
            this.DigitalOutsGroup.Margin = new Padding(2);
            this.DigitalOutsGroup.MinimumSize = new Size(16, 8);
            this.DigitalOutsGroup.Name = "DigitalOutsGroup";
            this.DigitalOutsGroup.Size = new Size(70, 73);
            this.DigitalOutsGroup.TabIndex = 5;
            this.DigitalOutsGroup.TabStop = false;
            this.DigitalOutsGroup.Text = "Digital outs";
            this.DigitalOutsGroup.TitleMiddlePosition = true;
            this.DigitalOutsGroup.TitleVerticalOffset = 0;
            // 
            // DigitalOut1Btn
            // 
            this.DigitalOut1Btn.ActivityCheckedColorStart = Color.Yellow;
            this.DigitalOut1Btn.ActivityCheckedColorStop = Color.Khaki;
            this.DigitalOut1Btn.BackColor = Color.Transparent;
            this.DigitalOut1Btn.ButtonText = "1";
            this.DigitalOut1Btn.ChangeCheckStateOnClick = true;
            this.DigitalOut1Btn.CheckColorMode = cMediaCheckButton.eCheckColorMode.Neutral;
            this.DigitalOut1Btn.Checked = false;
            this.DigitalOut1Btn.CheckSizeOffset = 0;
            this.DigitalOut1Btn.Clickable = true;
            this.DigitalOut1Btn.EnableCheckability = true;
            this.DigitalOut1Btn.EnableHoverAnimation = false;
            this.DigitalOut1Btn.EnableMouseButtonActionByKey = true;
            this.DigitalOut1Btn.FontSizeScale = 1F;
            this.DigitalOut1Btn.HoverAnimationRate = 30;
            this.DigitalOut1Btn.IsVirtualDisabled = false;
            this.DigitalOut1Btn.Location = new Point(5, 20);
            this.DigitalOut1Btn.Margin = new Padding(2);
            this.DigitalOut1Btn.MediaState = cMediaCheckButton.eMediaState.None;
            this.DigitalOut1Btn.MediaSymbolYOffset = 0;
            this.DigitalOut1Btn.MinimumSize = new Size(0, 22);
            this.DigitalOut1Btn.Name = "DigitalOut1Btn";
            this.DigitalOut1Btn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.DigitalOut1Btn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.DigitalOut1Btn.NotOKCheckedColorStart = Color.Red;
            this.DigitalOut1Btn.NotOKCheckedColorStop = Color.Salmon;
            this.DigitalOut1Btn.OKCheckedColorStart = Color.Green;
            this.DigitalOut1Btn.OKCheckedColorStop = Color.LawnGreen;
            this.DigitalOut1Btn.ProgressAnimationRate = 2;
            this.DigitalOut1Btn.ShowFocus = true;
            this.DigitalOut1Btn.ShowProgressAnimation = false;
            this.DigitalOut1Btn.ShowProgressAnimationVertical = true;
            this.DigitalOut1Btn.Size = new Size(28, 22);
            this.DigitalOut1Btn.TabIndex = 0;
            this.DigitalOut1Btn.TextAlignment = ContentAlignment.MiddleCenter;
            this.DigitalOut1Btn.TextMargin = 4;
            this.DigitalOut1Btn.TextXOffset = 0;
            this.DigitalOut1Btn.TextYOffset = 0;
            // 
            // DigitalOut4Btn
            // 
            this.DigitalOut4Btn.ActivityCheckedColorStart = Color.Yellow;
            this.DigitalOut4Btn.ActivityCheckedColorStop = Color.Khaki;
            this.DigitalOut4Btn.BackColor = Color.Transparent;
            this.DigitalOut4Btn.ButtonText = "4";
            this.DigitalOut4Btn.ChangeCheckStateOnClick = true;
            this.DigitalOut4Btn.CheckColorMode = cMediaCheckButton.eCheckColorMode.Neutral;
            this.DigitalOut4Btn.Checked = false;
            this.DigitalOut4Btn.CheckSizeOffset = 0;
            this.DigitalOut4Btn.Clickable = true;
            this.DigitalOut4Btn.EnableCheckability = true;
            this.DigitalOut4Btn.EnableHoverAnimation = false;
            this.DigitalOut4Btn.EnableMouseButtonActionByKey = true;
            this.DigitalOut4Btn.FontSizeScale = 1F;
            this.DigitalOut4Btn.HoverAnimationRate = 30;
            this.DigitalOut4Btn.IsVirtualDisabled = false;
            this.DigitalOut4Btn.Location = new Point(37, 46);
            this.DigitalOut4Btn.Margin = new Padding(2);
            this.DigitalOut4Btn.MediaState = cMediaCheckButton.eMediaState.None;
            this.DigitalOut4Btn.MediaSymbolYOffset = 0;
            this.DigitalOut4Btn.MinimumSize = new Size(0, 22);
            this.DigitalOut4Btn.Name = "DigitalOut4Btn";
            this.DigitalOut4Btn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.DigitalOut4Btn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.DigitalOut4Btn.NotOKCheckedColorStart = Color.Red;
            this.DigitalOut4Btn.NotOKCheckedColorStop = Color.Salmon;
            this.DigitalOut4Btn.OKCheckedColorStart = Color.Green;
            this.DigitalOut4Btn.OKCheckedColorStop = Color.LawnGreen;
            this.DigitalOut4Btn.ProgressAnimationRate = 2;
            this.DigitalOut4Btn.ShowFocus = true;
            this.DigitalOut4Btn.ShowProgressAnimation = false;
            this.DigitalOut4Btn.ShowProgressAnimationVertical = true;
            this.DigitalOut4Btn.Size = new Size(28, 22);
            this.DigitalOut4Btn.TabIndex = 3;
            this.DigitalOut4Btn.TextAlignment = ContentAlignment.MiddleCenter;
            this.DigitalOut4Btn.TextMargin = 4;
            this.DigitalOut4Btn.TextXOffset = 0;
            this.DigitalOut4Btn.TextYOffset = 0;
            // 
            // DigitalOut3Btn
            // 
            this.DigitalOut3Btn.ActivityCheckedColorStart = Color.Yellow;
            this.DigitalOut3Btn.ActivityCheckedColorStop = Color.Khaki;
            this.DigitalOut3Btn.BackColor = Color.Transparent;
            this.DigitalOut3Btn.ButtonText = "3";
            this.DigitalOut3Btn.ChangeCheckStateOnClick = true;
            this.DigitalOut3Btn.CheckColorMode = cMediaCheckButton.eCheckColorMode.Neutral;
            this.DigitalOut3Btn.Checked = false;
            this.DigitalOut3Btn.CheckSizeOffset = 0;
            this.DigitalOut3Btn.Clickable = true;
            this.DigitalOut3Btn.EnableCheckability = true;
            this.DigitalOut3Btn.EnableHoverAnimation = false;
            this.DigitalOut3Btn.EnableMouseButtonActionByKey = true;
            this.DigitalOut3Btn.FontSizeScale = 1F;
            this.DigitalOut3Btn.HoverAnimationRate = 30;
            this.DigitalOut3Btn.IsVirtualDisabled = false;
            this.DigitalOut3Btn.Location = new Point(37, 20);
            this.DigitalOut3Btn.Margin = new Padding(2);
            this.DigitalOut3Btn.MediaState = cMediaCheckButton.eMediaState.None;
            this.DigitalOut3Btn.MediaSymbolYOffset = 0;
            this.DigitalOut3Btn.MinimumSize = new Size(0, 22);
            this.DigitalOut3Btn.Name = "DigitalOut3Btn";
            this.DigitalOut3Btn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.DigitalOut3Btn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.DigitalOut3Btn.NotOKCheckedColorStart = Color.Red;
            this.DigitalOut3Btn.NotOKCheckedColorStop = Color.Salmon;
            this.DigitalOut3Btn.OKCheckedColorStart = Color.Green;
            this.DigitalOut3Btn.OKCheckedColorStop = Color.LawnGreen;
            this.DigitalOut3Btn.ProgressAnimationRate = 2;
            this.DigitalOut3Btn.ShowFocus = true;
            this.DigitalOut3Btn.ShowProgressAnimation = false;
            this.DigitalOut3Btn.ShowProgressAnimationVertical = true;
            this.DigitalOut3Btn.Size = new Size(28, 22);
            this.DigitalOut3Btn.TabIndex = 2;
            this.DigitalOut3Btn.TextAlignment = ContentAlignment.MiddleCenter;
            this.DigitalOut3Btn.TextMargin = 4;
            this.DigitalOut3Btn.TextXOffset = 0;
            this.DigitalOut3Btn.TextYOffset = 0;
            // 
            // DigitalOut2Btn
            // 
            this.DigitalOut2Btn.ActivityCheckedColorStart = Color.Yellow;
            this.DigitalOut2Btn.ActivityCheckedColorStop = Color.Khaki;
            this.DigitalOut2Btn.BackColor = Color.Transparent;
            this.DigitalOut2Btn.ButtonText = "2";
            this.DigitalOut2Btn.ChangeCheckStateOnClick = true;
            this.DigitalOut2Btn.CheckColorMode = cMediaCheckButton.eCheckColorMode.Neutral;
            this.DigitalOut2Btn.Checked = false;
            this.DigitalOut2Btn.CheckSizeOffset = 0;
            this.DigitalOut2Btn.Clickable = true;
            this.DigitalOut2Btn.EnableCheckability = true;
            this.DigitalOut2Btn.EnableHoverAnimation = false;
            this.DigitalOut2Btn.EnableMouseButtonActionByKey = true;
            this.DigitalOut2Btn.FontSizeScale = 1F;
            this.DigitalOut2Btn.HoverAnimationRate = 30;
            this.DigitalOut2Btn.IsVirtualDisabled = false;
            this.DigitalOut2Btn.Location = new Point(5, 46);
            this.DigitalOut2Btn.Margin = new Padding(2);
            this.DigitalOut2Btn.MediaState = cMediaCheckButton.eMediaState.None;
            this.DigitalOut2Btn.MediaSymbolYOffset = 0;
            this.DigitalOut2Btn.MinimumSize = new Size(0, 22);
            this.DigitalOut2Btn.Name = "DigitalOut2Btn";
            this.DigitalOut2Btn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.DigitalOut2Btn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.DigitalOut2Btn.NotOKCheckedColorStart = Color.Red;
            this.DigitalOut2Btn.NotOKCheckedColorStop = Color.Salmon;
            this.DigitalOut2Btn.OKCheckedColorStart = Color.Green;
            this.DigitalOut2Btn.OKCheckedColorStop = Color.LawnGreen;
            this.DigitalOut2Btn.ProgressAnimationRate = 2;
            this.DigitalOut2Btn.ShowFocus = true;
            this.DigitalOut2Btn.ShowProgressAnimation = false;
            this.DigitalOut2Btn.ShowProgressAnimationVertical = true;
            this.DigitalOut2Btn.Size = new Size(28, 22);
            this.DigitalOut2Btn.TabIndex = 1;
            this.DigitalOut2Btn.TextAlignment = ContentAlignment.MiddleCenter;
            this.DigitalOut2Btn.TextMargin = 4;
            this.DigitalOut2Btn.TextXOffset = 0;
            this.DigitalOut2Btn.TextYOffset = 0;
            // 
            // DigitalSwitchesGroup
            // 
            this.DigitalSwitchesGroup.ClipBoxLength = 7;
            this.DigitalSwitchesGroup.Controls.Add(this.Switch1Btn);
            this.DigitalSwitchesGroup.Controls.Add(this.Switch6Btn);
            this.DigitalSwitchesGroup.Controls.Add(this.Switch5Btn);
            this.DigitalSwitchesGroup.Controls.Add(this.Switch4Btn);
            this.DigitalSwitchesGroup.Controls.Add(this.Switch3Btn);
            this.DigitalSwitchesGroup.Controls.Add(this.Switch2Btn);
            this.DigitalSwitchesGroup.FullBoxDrawing = false;
            this.DigitalSwitchesGroup.Location = new Point(786, 2);
            this.DigitalSwitchesGroup.Margin = new Padding(2);
            this.DigitalSwitchesGroup.MinimumSize = new Size(16, 8);
            this.DigitalSwitchesGroup.Name = "DigitalSwitchesGroup";
            this.DigitalSwitchesGroup.Size = new Size(102, 73);
            this.DigitalSwitchesGroup.TabIndex = 6;
            this.DigitalSwitchesGroup.TabStop = false;
            this.DigitalSwitchesGroup.Text = "Digital switches";
            this.DigitalSwitchesGroup.TitleMiddlePosition = true;
            this.DigitalSwitchesGroup.TitleVerticalOffset = 0;
            // 
            // Switch1Btn
            // 
            this.Switch1Btn.ActivityCheckedColorStart = Color.Yellow;
            this.Switch1Btn.ActivityCheckedColorStop = Color.Khaki;
            this.Switch1Btn.BackColor = Color.Transparent;
            this.Switch1Btn.ButtonText = "1";
            this.Switch1Btn.ChangeCheckStateOnClick = true;
            this.Switch1Btn.CheckColorMode = cMediaCheckButton.eCheckColorMode.Neutral;
            this.Switch1Btn.Checked = false;
            this.Switch1Btn.CheckSizeOffset = 0;
            this.Switch1Btn.Clickable = true;
            this.Switch1Btn.EnableCheckability = true;
            this.Switch1Btn.EnableHoverAnimation = false;
            this.Switch1Btn.EnableMouseButtonActionByKey = true;
            this.Switch1Btn.FontSizeScale = 1F;
            this.Switch1Btn.HoverAnimationRate = 30;
            this.Switch1Btn.IsVirtualDisabled = false;
            this.Switch1Btn.Location = new Point(5, 20);
            this.Switch1Btn.Margin = new Padding(2);
            this.Switch1Btn.MediaState = cMediaCheckButton.eMediaState.None;
            this.Switch1Btn.MediaSymbolYOffset = 0;
            this.Switch1Btn.MinimumSize = new Size(0, 22);
            this.Switch1Btn.Name = "Switch1Btn";
            this.Switch1Btn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.Switch1Btn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.Switch1Btn.NotOKCheckedColorStart = Color.Red;
            this.Switch1Btn.NotOKCheckedColorStop = Color.Salmon;
            this.Switch1Btn.OKCheckedColorStart = Color.Green;
            this.Switch1Btn.OKCheckedColorStop = Color.LawnGreen;
            this.Switch1Btn.ProgressAnimationRate = 2;
            this.Switch1Btn.ShowFocus = true;
            this.Switch1Btn.ShowProgressAnimation = false;
            this.Switch1Btn.ShowProgressAnimationVertical = true;
            this.Switch1Btn.Size = new Size(28, 22);
            this.Switch1Btn.TabIndex = 0;
            this.Switch1Btn.TextAlignment = ContentAlignment.MiddleCenter;
            this.Switch1Btn.TextMargin = 4;
            this.Switch1Btn.TextXOffset = 0;
            this.Switch1Btn.TextYOffset = 0;
            // 
            // Switch6Btn
            // 
            this.Switch6Btn.ActivityCheckedColorStart = Color.Yellow;
            this.Switch6Btn.ActivityCheckedColorStop = Color.Khaki;
            this.Switch6Btn.BackColor = Color.Transparent;
            this.Switch6Btn.ButtonText = "6";
            this.Switch6Btn.ChangeCheckStateOnClick = true;
            this.Switch6Btn.CheckColorMode = cMediaCheckButton.eCheckColorMode.Neutral;
            this.Switch6Btn.Checked = false;
            this.Switch6Btn.CheckSizeOffset = 0;
            this.Switch6Btn.Clickable = true;
            this.Switch6Btn.EnableCheckability = true;
            this.Switch6Btn.EnableHoverAnimation = false;
            this.Switch6Btn.EnableMouseButtonActionByKey = true;
            this.Switch6Btn.FontSizeScale = 1F;
            this.Switch6Btn.HoverAnimationRate = 30;
            this.Switch6Btn.IsVirtualDisabled = false;
            this.Switch6Btn.Location = new Point(69, 46);
            this.Switch6Btn.Margin = new Padding(2);
            this.Switch6Btn.MediaState = cMediaCheckButton.eMediaState.None;
            this.Switch6Btn.MediaSymbolYOffset = 0;
            this.Switch6Btn.MinimumSize = new Size(0, 22);
            this.Switch6Btn.Name = "Switch6Btn";
            this.Switch6Btn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.Switch6Btn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.Switch6Btn.NotOKCheckedColorStart = Color.Red;
            this.Switch6Btn.NotOKCheckedColorStop = Color.Salmon;
            this.Switch6Btn.OKCheckedColorStart = Color.Green;
            this.Switch6Btn.OKCheckedColorStop = Color.LawnGreen;
            this.Switch6Btn.ProgressAnimationRate = 2;
            this.Switch6Btn.ShowFocus = true;
            this.Switch6Btn.ShowProgressAnimation = false;
            this.Switch6Btn.ShowProgressAnimationVertical = true;
            this.Switch6Btn.Size = new Size(28, 22);
            this.Switch6Btn.TabIndex = 5;
            this.Switch6Btn.TextAlignment = ContentAlignment.MiddleCenter;
            this.Switch6Btn.TextMargin = 4;
            this.Switch6Btn.TextXOffset = 0;
            this.Switch6Btn.TextYOffset = 0;
            // 
            // Switch5Btn
            // 
            this.Switch5Btn.ActivityCheckedColorStart = Color.Yellow;
            this.Switch5Btn.ActivityCheckedColorStop = Color.Khaki;
            this.Switch5Btn.BackColor = Color.Transparent;
            this.Switch5Btn.ButtonText = "5";
            this.Switch5Btn.ChangeCheckStateOnClick = true;
            this.Switch5Btn.CheckColorMode = cMediaCheckButton.eCheckColorMode.Neutral;
            this.Switch5Btn.Checked = false;
            this.Switch5Btn.CheckSizeOffset = 0;
            this.Switch5Btn.Clickable = true;
            this.Switch5Btn.EnableCheckability = true;
            this.Switch5Btn.EnableHoverAnimation = false;
            this.Switch5Btn.EnableMouseButtonActionByKey = true;
            this.Switch5Btn.FontSizeScale = 1F;
            this.Switch5Btn.HoverAnimationRate = 30;
            this.Switch5Btn.IsVirtualDisabled = false;
            this.Switch5Btn.Location = new Point(69, 20);
            this.Switch5Btn.Margin = new Padding(2);
            this.Switch5Btn.MediaState = cMediaCheckButton.eMediaState.None;
            this.Switch5Btn.MediaSymbolYOffset = 0;
            this.Switch5Btn.MinimumSize = new Size(0, 22);
            this.Switch5Btn.Name = "Switch5Btn";
            this.Switch5Btn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.Switch5Btn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.Switch5Btn.NotOKCheckedColorStart = Color.Red;
            this.Switch5Btn.NotOKCheckedColorStop = Color.Salmon;
            this.Switch5Btn.OKCheckedColorStart = Color.Green;
            this.Switch5Btn.OKCheckedColorStop = Color.LawnGreen;
            this.Switch5Btn.ProgressAnimationRate = 2;
            this.Switch5Btn.ShowFocus = true;
            this.Switch5Btn.ShowProgressAnimation = false;
            this.Switch5Btn.ShowProgressAnimationVertical = true;
            this.Switch5Btn.Size = new Size(28, 22);
            this.Switch5Btn.TabIndex = 4;
            this.Switch5Btn.TextAlignment = ContentAlignment.MiddleCenter;
            this.Switch5Btn.TextMargin = 4;
            this.Switch5Btn.TextXOffset = 0;
            this.Switch5Btn.TextYOffset = 0;
            // 
            // Switch4Btn
            // 
            this.Switch4Btn.ActivityCheckedColorStart = Color.Yellow;
            this.Switch4Btn.ActivityCheckedColorStop = Color.Khaki;
            this.Switch4Btn.BackColor = Color.Transparent;
            this.Switch4Btn.ButtonText = "4";
            this.Switch4Btn.ChangeCheckStateOnClick = true;
            this.Switch4Btn.CheckColorMode = cMediaCheckButton.eCheckColorMode.Neutral;
            this.Switch4Btn.Checked = false;
            this.Switch4Btn.CheckSizeOffset = 0;
            this.Switch4Btn.Clickable = true;
            this.Switch4Btn.EnableCheckability = true;
            this.Switch4Btn.EnableHoverAnimation = false;
            this.Switch4Btn.EnableMouseButtonActionByKey = true;
            this.Switch4Btn.FontSizeScale = 1F;
            this.Switch4Btn.HoverAnimationRate = 30;
            this.Switch4Btn.IsVirtualDisabled = false;
            this.Switch4Btn.Location = new Point(37, 46);
            this.Switch4Btn.Margin = new Padding(2);
            this.Switch4Btn.MediaState = cMediaCheckButton.eMediaState.None;
            this.Switch4Btn.MediaSymbolYOffset = 0;
            this.Switch4Btn.MinimumSize = new Size(0, 22);
            this.Switch4Btn.Name = "Switch4Btn";
            this.Switch4Btn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.Switch4Btn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.Switch4Btn.NotOKCheckedColorStart = Color.Red;
            this.Switch4Btn.NotOKCheckedColorStop = Color.Salmon;
            this.Switch4Btn.OKCheckedColorStart = Color.Green;
            this.Switch4Btn.OKCheckedColorStop = Color.LawnGreen;
            this.Switch4Btn.ProgressAnimationRate = 2;
            this.Switch4Btn.ShowFocus = true;
            this.Switch4Btn.ShowProgressAnimation = false;
            this.Switch4Btn.ShowProgressAnimationVertical = true;
            this.Switch4Btn.Size = new Size(28, 22);
            this.Switch4Btn.TabIndex = 3;
            this.Switch4Btn.TextAlignment = ContentAlignment.MiddleCenter;
            this.Switch4Btn.TextMargin = 4;
            this.Switch4Btn.TextXOffset = 0;
            this.Switch4Btn.TextYOffset = 0;
            // 
            // Switch3Btn
            // 
            this.Switch3Btn.ActivityCheckedColorStart = Color.Yellow;
            this.Switch3Btn.ActivityCheckedColorStop = Color.Khaki;
            this.Switch3Btn.BackColor = Color.Transparent;
            this.Switch3Btn.ButtonText = "3";
            this.Switch3Btn.ChangeCheckStateOnClick = true;
            this.Switch3Btn.CheckColorMode = cMediaCheckButton.eCheckColorMode.Neutral;
            this.Switch3Btn.Checked = false;
            this.Switch3Btn.CheckSizeOffset = 0;
            this.Switch3Btn.Clickable = true;
            this.Switch3Btn.EnableCheckability = true;
            this.Switch3Btn.EnableHoverAnimation = false;
            this.Switch3Btn.EnableMouseButtonActionByKey = true;
            this.Switch3Btn.FontSizeScale = 1F;
            this.Switch3Btn.HoverAnimationRate = 30;
            this.Switch3Btn.IsVirtualDisabled = false;
            this.Switch3Btn.Location = new Point(37, 20);
            this.Switch3Btn.Margin = new Padding(2);
            this.Switch3Btn.MediaState = cMediaCheckButton.eMediaState.None;
            this.Switch3Btn.MediaSymbolYOffset = 0;
            this.Switch3Btn.MinimumSize = new Size(0, 22);
            this.Switch3Btn.Name = "Switch3Btn";
            this.Switch3Btn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.Switch3Btn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.Switch3Btn.NotOKCheckedColorStart = Color.Red;
            this.Switch3Btn.NotOKCheckedColorStop = Color.Salmon;
            this.Switch3Btn.OKCheckedColorStart = Color.Green;
            this.Switch3Btn.OKCheckedColorStop = Color.LawnGreen;
            this.Switch3Btn.ProgressAnimationRate = 2;
            this.Switch3Btn.ShowFocus = true;
            this.Switch3Btn.ShowProgressAnimation = false;
            this.Switch3Btn.ShowProgressAnimationVertical = true;
            this.Switch3Btn.Size = new Size(28, 22);
            this.Switch3Btn.TabIndex = 2;
            this.Switch3Btn.TextAlignment = ContentAlignment.MiddleCenter;
            this.Switch3Btn.TextMargin = 4;
            this.Switch3Btn.TextXOffset = 0;
            this.Switch3Btn.TextYOffset = 0;
            // 
            // Switch2Btn
            // 
            this.Switch2Btn.ActivityCheckedColorStart = Color.Yellow;
            this.Switch2Btn.ActivityCheckedColorStop = Color.Khaki;
            this.Switch2Btn.BackColor = Color.Transparent;
            this.Switch2Btn.ButtonText = "2";
            this.Switch2Btn.ChangeCheckStateOnClick = true;
            this.Switch2Btn.CheckColorMode = cMediaCheckButton.eCheckColorMode.Neutral;
            this.Switch2Btn.Checked = false;
            this.Switch2Btn.CheckSizeOffset = 0;
            this.Switch2Btn.Clickable = true;
            this.Switch2Btn.EnableCheckability = true;
            this.Switch2Btn.EnableHoverAnimation = false;
            this.Switch2Btn.EnableMouseButtonActionByKey = true;
            this.Switch2Btn.FontSizeScale = 1F;
            this.Switch2Btn.HoverAnimationRate = 30;
            this.Switch2Btn.IsVirtualDisabled = false;
            this.Switch2Btn.Location = new Point(5, 46);
            this.Switch2Btn.Margin = new Padding(2);
            this.Switch2Btn.MediaState = cMediaCheckButton.eMediaState.None;
            this.Switch2Btn.MediaSymbolYOffset = 0;
            this.Switch2Btn.MinimumSize = new Size(0, 22);
            this.Switch2Btn.Name = "Switch2Btn";
            this.Switch2Btn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.Switch2Btn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.Switch2Btn.NotOKCheckedColorStart = Color.Red;
            this.Switch2Btn.NotOKCheckedColorStop = Color.Salmon;
            this.Switch2Btn.OKCheckedColorStart = Color.Green;
            this.Switch2Btn.OKCheckedColorStop = Color.LawnGreen;
            this.Switch2Btn.ProgressAnimationRate = 2;
            this.Switch2Btn.ShowFocus = true;
            this.Switch2Btn.ShowProgressAnimation = false;
            this.Switch2Btn.ShowProgressAnimationVertical = true;
            this.Switch2Btn.Size = new Size(28, 22);
            this.Switch2Btn.TabIndex = 1;
            this.Switch2Btn.TextAlignment = ContentAlignment.MiddleCenter;
            this.Switch2Btn.TextMargin = 4;
            this.Switch2Btn.TextXOffset = 0;
            this.Switch2Btn.TextYOffset = 0;
            // 
            // DUTPowerGroup
            // 
            this.DUTPowerGroup.ClipBoxLength = 7;
            this.DUTPowerGroup.Controls.Add(this.PowerOnDUTBtn);
            this.DUTPowerGroup.Controls.Add(this.DCBtn);
            this.DUTPowerGroup.Controls.Add(this.ACBtn);
            this.DUTPowerGroup.FullBoxDrawing = false;
            this.DUTPowerGroup.Location = new Point(887, 2);
            this.DUTPowerGroup.Margin = new Padding(2);
            this.DUTPowerGroup.MinimumSize = new Size(16, 8);
            this.DUTPowerGroup.Name = "DUTPowerGroup";
            this.DUTPowerGroup.Size = new Size(126, 73);
            this.DUTPowerGroup.TabIndex = 7;
            this.DUTPowerGroup.TabStop = false;
            this.DUTPowerGroup.Text = "DUT Power";
            this.DUTPowerGroup.TitleMiddlePosition = true;
            this.DUTPowerGroup.TitleVerticalOffset = 0;
            // 
            // PowerOnDUTBtn
            // 
            this.PowerOnDUTBtn.ActivityCheckedColorStart = Color.Yellow;
            this.PowerOnDUTBtn.ActivityCheckedColorStop = Color.Khaki;
            this.PowerOnDUTBtn.BackColor = Color.Transparent;
            this.PowerOnDUTBtn.ButtonText = "Connect";
            this.PowerOnDUTBtn.ChangeCheckStateOnClick = true;
            this.PowerOnDUTBtn.CheckColorMode = cMediaCheckButton.eCheckColorMode.OKNotOK;
            this.PowerOnDUTBtn.Checked = false;
            this.PowerOnDUTBtn.CheckSizeOffset = 0;
            this.PowerOnDUTBtn.Clickable = true;
            this.PowerOnDUTBtn.EnableCheckability = true;
            this.PowerOnDUTBtn.EnableHoverAnimation = false;
            this.PowerOnDUTBtn.EnableMouseButtonActionByKey = true;
            this.PowerOnDUTBtn.FontSizeScale = 1F;
            this.PowerOnDUTBtn.HoverAnimationRate = 30;
            this.PowerOnDUTBtn.IsVirtualDisabled = false;
            this.PowerOnDUTBtn.Location = new Point(5, 20);
            this.PowerOnDUTBtn.Margin = new Padding(2);
            this.PowerOnDUTBtn.MediaState = cMediaCheckButton.eMediaState.Plug;
            this.PowerOnDUTBtn.MediaSymbolYOffset = -1;
            this.PowerOnDUTBtn.MinimumSize = new Size(0, 24);
            this.PowerOnDUTBtn.Name = "PowerOnDUTBtn";
            this.PowerOnDUTBtn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.PowerOnDUTBtn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.PowerOnDUTBtn.NotOKCheckedColorStart = Color.Red;
            this.PowerOnDUTBtn.NotOKCheckedColorStop = Color.Salmon;
            this.PowerOnDUTBtn.OKCheckedColorStart = Color.Green;
            this.PowerOnDUTBtn.OKCheckedColorStop = Color.LawnGreen;
            this.PowerOnDUTBtn.ProgressAnimationRate = 2;
            this.PowerOnDUTBtn.ShowFocus = true;
            this.PowerOnDUTBtn.ShowProgressAnimation = false;
            this.PowerOnDUTBtn.ShowProgressAnimationVertical = true;
            this.PowerOnDUTBtn.Size = new Size(84, 48);
            this.PowerOnDUTBtn.TabIndex = 0;
            this.PowerOnDUTBtn.TextAlignment = ContentAlignment.BottomCenter;
            this.PowerOnDUTBtn.TextMargin = 4;
            this.PowerOnDUTBtn.TextXOffset = 0;
            this.PowerOnDUTBtn.TextYOffset = 0;
            this.PowerOnDUTBtn.ValueChanged += new EventHandler(this.PowerOnDUTBtn_ValueChanged);
            // 
            // DCBtn
            // 
            this.DCBtn.ActivityCheckedColorStart = Color.Yellow;
            this.DCBtn.ActivityCheckedColorStop = Color.Khaki;
            this.DCBtn.BackColor = Color.Transparent;
            this.DCBtn.ButtonText = "DC";
            this.DCBtn.ChangeCheckStateOnClick = true;
            this.DCBtn.CheckColorMode = cMediaCheckButton.eCheckColorMode.Neutral;
            this.DCBtn.Checked = false;
            this.DCBtn.CheckSizeOffset = 0;
            this.DCBtn.Clickable = true;
            this.DCBtn.EnableCheckability = true;
            this.DCBtn.EnableHoverAnimation = false;
            this.DCBtn.EnableMouseButtonActionByKey = true;
            this.DCBtn.FontSizeScale = 0.82F;
            this.DCBtn.HoverAnimationRate = 30;
            this.DCBtn.IsVirtualDisabled = false;
            this.DCBtn.Location = new Point(93, 46);
            this.DCBtn.Margin = new Padding(2);
            this.DCBtn.MediaState = cMediaCheckButton.eMediaState.None;
            this.DCBtn.MediaSymbolYOffset = 0;
            this.DCBtn.MinimumSize = new Size(0, 22);
            this.DCBtn.Name = "DCBtn";
            this.DCBtn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.DCBtn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.DCBtn.NotOKCheckedColorStart = Color.Red;
            this.DCBtn.NotOKCheckedColorStop = Color.Salmon;
            this.DCBtn.OKCheckedColorStart = Color.Green;
            this.DCBtn.OKCheckedColorStop = Color.LawnGreen;
            this.DCBtn.ProgressAnimationRate = 2;
            this.DCBtn.ShowFocus = true;
            this.DCBtn.ShowProgressAnimation = false;
            this.DCBtn.ShowProgressAnimationVertical = true;
            this.DCBtn.Size = new Size(28, 22);
            this.DCBtn.TabIndex = 2;
            this.DCBtn.TextAlignment = ContentAlignment.MiddleCenter;
            this.DCBtn.TextMargin = 4;
            this.DCBtn.TextXOffset = 0;
            this.DCBtn.TextYOffset = 0;
            // 
            // ACBtn
            // 
            this.ACBtn.ActivityCheckedColorStart = Color.Yellow;
            this.ACBtn.ActivityCheckedColorStop = Color.Khaki;
            this.ACBtn.BackColor = Color.Transparent;
            this.ACBtn.ButtonText = "AC";
            this.ACBtn.ChangeCheckStateOnClick = true;
            this.ACBtn.CheckColorMode = cMediaCheckButton.eCheckColorMode.Neutral;
            this.ACBtn.Checked = false;
            this.ACBtn.CheckSizeOffset = 0;
            this.ACBtn.Clickable = true;
            this.ACBtn.EnableCheckability = true;
            this.ACBtn.EnableHoverAnimation = false;
            this.ACBtn.EnableMouseButtonActionByKey = true;
            this.ACBtn.FontSizeScale = 0.85F;
            this.ACBtn.HoverAnimationRate = 30;
            this.ACBtn.IsVirtualDisabled = false;
            this.ACBtn.Location = new Point(93, 20);
            this.ACBtn.Margin = new Padding(2);
            this.ACBtn.MediaState = cMediaCheckButton.eMediaState.None;
            this.ACBtn.MediaSymbolYOffset = 0;
            this.ACBtn.MinimumSize = new Size(0, 22);
            this.ACBtn.Name = "ACBtn";
            this.ACBtn.NeutralCheckedColorStart = Color.DodgerBlue;
            this.ACBtn.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.ACBtn.NotOKCheckedColorStart = Color.Red;
            this.ACBtn.NotOKCheckedColorStop = Color.Salmon;
            this.ACBtn.OKCheckedColorStart = Color.Green;
            this.ACBtn.OKCheckedColorStop = Color.LawnGreen;
            this.ACBtn.ProgressAnimationRate = 2;
            this.ACBtn.ShowFocus = true;
            this.ACBtn.ShowProgressAnimation = false;
            this.ACBtn.ShowProgressAnimationVertical = true;
            this.ACBtn.Size = new Size(28, 22);
            this.ACBtn.TabIndex = 1;
            this.ACBtn.TextAlignment = ContentAlignment.MiddleCenter;
            this.ACBtn.TextMargin = 4;
            this.ACBtn.TextXOffset = 0;
            this.ACBtn.TextYOffset = 0;
            // 
            // cMediaCheckButton3
            // 
            this.cMediaCheckButton3.ActivityCheckedColorStart = Color.Yellow;
            this.cMediaCheckButton3.ActivityCheckedColorStop = Color.Khaki;
            this.cMediaCheckButton3.BackColor = Color.Transparent;
            this.cMediaCheckButton3.ButtonText = "";
            this.cMediaCheckButton3.ChangeCheckStateOnClick = true;
            this.cMediaCheckButton3.CheckColorMode = cMediaCheckButton.eCheckColorMode.Activity;
            this.cMediaCheckButton3.Checked = false;
            this.cMediaCheckButton3.CheckSizeOffset = 0;
            this.cMediaCheckButton3.Clickable = false;
            this.cMediaCheckButton3.EnableCheckability = false;
            this.cMediaCheckButton3.EnableHoverAnimation = false;
            this.cMediaCheckButton3.EnableMouseButtonActionByKey = true;
            this.cMediaCheckButton3.FontSizeScale = 1F;
            this.cMediaCheckButton3.HoverAnimationRate = 30;
            this.cMediaCheckButton3.IsVirtualDisabled = false;
            this.cMediaCheckButton3.Location = new Point(1017, 2);
            this.cMediaCheckButton3.Margin = new Padding(2);
            this.cMediaCheckButton3.MediaState = cMediaCheckButton.eMediaState.None;
            this.cMediaCheckButton3.MediaSymbolYOffset = 0;
            this.cMediaCheckButton3.MinimumSize = new Size(0, 24);
            this.cMediaCheckButton3.Name = "cMediaCheckButton3";
            this.cMediaCheckButton3.NeutralCheckedColorStart = Color.DodgerBlue;
            this.cMediaCheckButton3.NeutralCheckedColorStop = Color.LightSkyBlue;
            this.cMediaCheckButton3.NotOKCheckedColorStart = Color.Red;
            this.cMediaCheckButton3.NotOKCheckedColorStop = Color.Salmon;
            this.cMediaCheckButton3.OKCheckedColorStart = Color.Green;
            this.cMediaCheckButton3.OKCheckedColorStop = Color.LawnGreen;
            this.cMediaCheckButton3.ProgressAnimationRate = 2;
            this.cMediaCheckButton3.ShowFocus = false;
            this.cMediaCheckButton3.ShowProgressAnimation = false;
            this.cMediaCheckButton3.ShowProgressAnimationVertical = true;
            this.cMediaCheckButton3.Size = new Size(10, 48);
            this.cMediaCheckButton3.TabIndex = 8;
            this.cMediaCheckButton3.TabStop = false;
            this.cMediaCheckButton3.TextAlignment = ContentAlignment.MiddleCenter;
            this.cMediaCheckButton3.TextMargin = 4;
            this.cMediaCheckButton3.TextXOffset = 0;
            this.cMediaCheckButton3.TextYOffset = 0;
            this.cMediaCheckButton3.Visible = false;
            // 
            // AddressGroupBox
            // 
            this.AddressGroupBox.ClipBoxLength = 7;
            this.AddressGroupBox.Controls.Add(this.label5);
            this.AddressGroupBox.Controls.Add(this.label6);
            this.AddressGroupBox.Controls.Add(this.label1);
            this.AddressGroupBox.Controls.Add(this.label5x);
            this.AddressGroupBox.Controls.Add(this.label4x);
            this.AddressGroupBox.Controls.Add(this.label3x);
            this.AddressGroupBox.Controls.Add(this.label2x);
            this.AddressGroupBox.Controls.Add(this.label6x);
            this.AddressGroupBox.Controls.Add(this.label1x);
            this.AddressGroupBox.Controls.Add(this.label3);
            this.AddressGroupBox.Controls.Add(this.label2);
            this.AddressGroupBox.Controls.Add(this.label4);
            this.AddressGroupBox.FullBoxDrawing = false;
            this.AddressGroupBox.Location = new Point(1231, 2);
            this.AddressGroupBox.Margin = new Padding(2);
            this.AddressGroupBox.MinimumSize = new Size(16, 8);
            this.AddressGroupBox.Name = "AddressGroupBox";
            this.AddressGroupBox.Size = new Size(290, 73);
            this.AddressGroupBox.TabIndex = 9;
            this.AddressGroupBox.TabStop = false;
            this.AddressGroupBox.Text = "Current global address";
            this.AddressGroupBox.TitleMiddlePosition = true;
            this.AddressGroupBox.TitleVerticalOffset = 0;
            this.AddressGroupBox.Visible = false;
            // 
            // label5
            // 
            this.label5.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(60, 54);
            this.label5.Name = "label5";
            this.label5.Size = new Size(74, 12);
            this.label5.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(60, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(74, 12);
            this.label1.TabIndex = 1;
            // 
            // label5x
            // 
            this.label5x.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5x.Location = new Point(7, 54);
            this.label5x.Name = "label5x";
            this.label5x.Size = new Size(53, 12);
            this.label5x.TabIndex = 2;
            this.label5x.Text = "103 event:";
            // 
            // label4x
            // 
            this.label4x.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4x.Location = new Point(140, 54);
            this.label4x.Name = "label4x";
            this.label4x.Size = new Size(60, 12);
            this.label4x.TabIndex = 8;
            this.label4x.Text = "103 feature:";
            // 
            // label3x
            // 
            this.label3x.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3x.Location = new Point(140, 37);
            this.label3x.Name = "label3x";
            this.label3x.Size = new Size(60, 12);
            this.label3x.TabIndex = 6;
            this.label3x.Text = "103 instance:";
            // 
            // label2x
            // 
            this.label2x.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2x.Location = new Point(140, 20);
            this.label2x.Name = "label2x";
            this.label2x.Size = new Size(60, 12);
            this.label2x.TabIndex = 4;
            this.label2x.Text = "103 device:";
            // 
            // label1x
            // 
            this.label1x.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1x.Location = new Point(7, 20);
            this.label1x.Name = "label1x";
            this.label1x.Size = new Size(53, 12);
            this.label1x.TabIndex = 0;
            this.label1x.Text = "102 device:";
            // 
            // label3
            // 
            this.label3.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(200, 37);
            this.label3.Name = "label3";
            this.label3.Size = new Size(84, 12);
            this.label3.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(200, 20);
            this.label2.Name = "label2";
            this.label2.Size = new Size(84, 12);
            this.label2.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(200, 54);
            this.label4.Name = "label4";
            this.label4.Size = new Size(84, 12);
            this.label4.TabIndex = 9;
            // 
            // label6x
            // 
            this.label6x.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6x.Location = new Point(7, 37);
            this.label6x.Name = "label6x";
            this.label6x.Size = new Size(53, 12);
            this.label6x.TabIndex = 0;
            this.label6x.Text = "105 device:";
            // 
            // label6
            // 
            this.label6.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new Point(60, 37);
            this.label6.Name = "label6";
            this.label6.Size = new Size(74, 12);
            this.label6.TabIndex = 1;
            // 
            // cManualControlGUIHook
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ExternalTriggerPortLinkGroup);
            this.Controls.Add(this.ConnectionStatusGroup);
            this.Controls.Add(this.cMediaCheckButton2);
            this.Controls.Add(this.cMediaCheckButton1);
            this.Controls.Add(this.SignalParametersGroup);
            this.Controls.Add(this.DUTBusGroup);
            this.Controls.Add(this.DigitalOutsGroup);
            this.Controls.Add(this.DigitalSwitchesGroup);
            this.Controls.Add(this.DUTPowerGroup);
            this.Controls.Add(this.cMediaCheckButton3);
            this.Controls.Add(this.AddressGroupBox);
            this.DoubleBuffered = true;
            this.Name = "cManualControlGUIHook";
            this.Size = new Size(1523, 77);
            this.ExternalTriggerPortLinkGroup.ResumeLayout(false);
            this.ConnectionStatusGroup.ResumeLayout(false);
            this.SignalParametersGroup.ResumeLayout(false);
            this.DUTBusGroup.ResumeLayout(false);
            this.DigitalOutsGroup.ResumeLayout(false);
            this.DigitalSwitchesGroup.ResumeLayout(false);
            this.DUTPowerGroup.ResumeLayout(false);
            this.AddressGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
