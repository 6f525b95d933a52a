/*
 * Edits a light meter mapper's automatic flag, stabilization time and on/off threshold in a small
 * dialog. The form holds its own mapper. SetLightMeterMapper loads a given mapper into it and
 * pushes its values to the controls, and GetLightMeterMapper pulls the control values back before
 * returning it. The measurement group is enabled only while the automatic box is checked, and this
 * is refreshed on load and on each check change. OK and Cancel only set DialogResult.
 */
namespace ProbitBench
{
    using System;
    using System.Windows.Forms;
    using SkinDesign.PelvoLia.Form;
    using SupportLibrary.LimitedText;
    using ProbitBench.SequenceWrapper;

    partial class cLightMeterMapperEditorForm : cForm
    {
        /// <summary>
        /// Starts as a fresh mapper so the limited-text wrappers built in the constructor have
        /// initial values before any mapper is set.
        /// </summary>
        cLightMeterMapper m_light_meter_mapper = new cLightMeterMapper();
        cDoubleLimitedText m_stabilization_time;
        cDoubleLimitedText m_on_off_threshold;

        public cLightMeterMapperEditorForm()
        {
            InitializeComponent();
            InitDrawing();

            // Must follow InitializeComponent, which creates the text boxes these wrappers are
            // given.
            m_stabilization_time = new cDoubleLimitedText(StabilizationTimeTextBox, m_light_meter_mapper.m_stabilization_time_in_s, 1, 2147483, 0);
            m_on_off_threshold = new cDoubleLimitedText(OnOffThresholdTextBox, m_light_meter_mapper.m_on_off_threshold_in_lx, 1, 2147483, 0);
        }

        void OKBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
        void CancelBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        public void ShowCancelBtn(bool show)
        {
            if (!show)
            {
                CancelBtn.Visible = false;
                // With the designer layout, Cancel's right edge is 122 + 100 = 222, so OK becomes
                // 222 - 12 = 210 wide, and the right anchor makes it stretch with the form.
                OKBtn.Width = CancelBtn.Right - OKBtn.Left;
                OKBtn.Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
            }
            else
            {
                CancelBtn.Visible = true;
                // Restores OK to Cancel's width, which is 100 in the designer layout.
                OKBtn.Width = CancelBtn.Width;
                OKBtn.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            }
        }

        public void SetLightMeterMapper(cLightMeterMapper light_meter_mapper)
        {
            m_light_meter_mapper.SetFromCopy(light_meter_mapper);
            UpdateLightMeterMapperToText();
        }

        /// <summary>
        /// Returns the form's own instance, not a copy, so a later call updates the object the
        /// caller already holds.
        /// </summary>
        public cLightMeterMapper GetLightMeterMapper()
        {
            UpdateTextToLightMeterMapper();
            return m_light_meter_mapper;
        }

        void UpdateTextToLightMeterMapper()
        {
            if (m_light_meter_mapper == null)
            {
                m_light_meter_mapper = new cLightMeterMapper();
            }

            m_light_meter_mapper.m_automatic = AutomaticCheck.Checked;

            // A null value leaves the mapper's previous field unchanged.
            if (m_stabilization_time.Value != null)
            {
                m_light_meter_mapper.m_stabilization_time_in_s = (double)m_stabilization_time.Value;
            }

            if (m_on_off_threshold.Value != null)
            {
                m_light_meter_mapper.m_on_off_threshold_in_lx = (double)m_on_off_threshold.Value;
            }
        }

        void UpdateLightMeterMapperToText()
        {
            if (m_light_meter_mapper == null)
            {
                m_light_meter_mapper = new cLightMeterMapper();
            }

            AutomaticCheck.Checked = m_light_meter_mapper.m_automatic;
            m_stabilization_time.Value = m_light_meter_mapper.m_stabilization_time_in_s;
            m_on_off_threshold.Value = m_light_meter_mapper.m_on_off_threshold_in_lx;

            // Keeps the group's enabled state matching the flag that was just loaded.
            UpdateEnableStates();
        }

        void UpdateEnableStates()
        {
            if (AutomaticCheck.Checked)
            {
                MeasurementParameters.Enabled = true;
            }
            else
            {
                MeasurementParameters.Enabled = false;
            }
        }

        void AutomaticCheck_ValueChanged(object sender, EventArgs e)
        {
            UpdateEnableStates();
        }
    }
}
