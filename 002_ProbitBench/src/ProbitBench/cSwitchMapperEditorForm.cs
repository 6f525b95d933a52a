/*
 * Edits a switch mapping through checkboxes in a dialog. SetSwitchMapper loads a mapper into the
 * form's own m_switch_mapper field and spreads its flags over the boxes. The ValueChanged handlers
 * keep enable states current and stop AC and DC power from both being checked. GetSwitchMapper
 * folds the boxes back into one flag value on that same field. A caller therefore sets the mapper
 * before showing the form and reads it after OK; the boxes, not m_value, hold the edited state in
 * between.
 */
using GeneralInterfaces;
using ProbitBench.SequenceWrapper;
using System;
using System.Windows.Forms;

namespace ProbitBench
{
  /// <summary>
  /// Editor for switch mapper
  /// </summary>
  internal partial class cSwitchMapperEditorForm : SkinDesign.PelvoLia.Form.cForm
  {
    /****************************************************************************************
     ****************************************************************************************
     *****************   Public methods and properties   ************************************
     ****************************************************************************************
     ***************************************************************************************/
    public cSwitchMapperEditorForm()
    {
      // InitializeComponent creates every control, so it must run before anything here touches
      // them.
      InitializeComponent();
      InitDrawing();
    }

    private void OKBtn_Click(object sender, EventArgs e)
    {
      // Setting DialogResult on a form shown with ShowDialog closes it and hands this result back
      // to the caller.
      DialogResult = DialogResult.OK;
    }

    private void CancelBtn_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// With show false, OK takes over the row: with the designer layout, Cancel's Right is 176 +
    /// 100 = 276, so OK becomes 276 - 12 = 264 wide. The right anchor lets it keep stretching if
    /// the form resizes.
    /// </summary>
    public void ShowCancelBtn(bool show)
    {
      if (!show)
      {
        CancelBtn.Visible = false;
        OKBtn.Width = CancelBtn.Right - OKBtn.Left;
        OKBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      }
      else
      {
        CancelBtn.Visible = true;
        // Cancel's width is used as the normal OK width; both are 100 in the designer.
        OKBtn.Width = CancelBtn.Width;
        OKBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      }
    }

    public void SetSwitchMapper(cSwitchMapper switch_mapper)
    {
      // The caller's mapper is not stored; its state is taken into the form's own field instead.
      m_switch_mapper.SetFromCopy(switch_mapper);
      UpdateSwitchMapperToText();
    }

    public cSwitchMapper GetSwitchMapper()
    {
      // m_value is rebuilt from the checkboxes first, because the boxes hold the edits. The
      // returned object is the form's field, so every call returns the same instance.
      UpdateTextToSwitchMapper();
      return m_switch_mapper;
    }

    /****************************************************************************************
     ****************************************************************************************
     *****************   Private methods and properties   ***********************************
     ****************************************************************************************
     ***************************************************************************************/

    private void UpdateTextToSwitchMapper()
    {
      // Not automatic, or nothing checked, both yield zero.
      if (m_switch_mapper == null) m_switch_mapper = new cSwitchMapper(false);

      if (AutomaticCheck.Checked)
      {
        // Clearing to zero first means only flags for currently checked boxes survive. Example: DC
        // in and Switch 2 checked gives LAB_2_MAINS | LAB_2_MAINS_DC_MODE | LAB_1_SWITCH_2.
        m_switch_mapper.m_value = (aTestsequenceOptions.cOption.eSwitchMappingValue)0;

        // Both AC and DC use the mains flag; DC is told apart only by the extra DC mode flag added
        // below.
        if (ACPowerCheck.Checked || DCPowerCheck.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_2_MAINS;
        if (DCPowerCheck.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_2_MAINS_DC_MODE;

        if (Switch1Check.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_1_SWITCH_1;
        if (Switch2Check.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_1_SWITCH_2;
        if (Switch3Check.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_1_SWITCH_3;
        if (Switch4Check.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_1_SWITCH_4;
        if (Switch5Check.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_1_SWITCH_5;
        if (Switch6Check.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_1_SWITCH_6;

        // Invert flags are read from their boxes alone, whether or not the matching use box is
        // checked.
        if (InvertSwitch1Check.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_1_SWITCH_1_INVERT;
        if (InvertSwitch2Check.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_1_SWITCH_2_INVERT;
        if (InvertSwitch3Check.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_1_SWITCH_3_INVERT;
        if (InvertSwitch4Check.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_1_SWITCH_4_INVERT;
        if (InvertSwitch5Check.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_1_SWITCH_5_INVERT;
        if (InvertSwitch6Check.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_1_SWITCH_6_INVERT;

        if (Out1Check.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_2_DIGITAL_OUT_1;
        if (Out2Check.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_2_DIGITAL_OUT_2;
        if (Out3Check.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_2_DIGITAL_OUT_3;
        if (Out4Check.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_2_DIGITAL_OUT_4;

        if (InvertOut1Check.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_2_DIGITAL_OUT_1_INVERT;
        if (InvertOut2Check.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_2_DIGITAL_OUT_2_INVERT;
        if (InvertOut3Check.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_2_DIGITAL_OUT_3_INVERT;
        if (InvertOut4Check.Checked)
          m_switch_mapper.m_value |= aTestsequenceOptions.cOption.eSwitchMappingValue.LAB_2_DIGITAL_OUT_4_INVERT;
      }
      else
        m_switch_mapper.m_value = (aTestsequenceOptions.cOption.eSwitchMappingValue)0;
    }

    private void UpdateSwitchMapperToText()
    {
      // A null field is replaced by a default mapper so the reads below cannot fail.
      if (m_switch_mapper == null) m_switch_mapper = new cSwitchMapper(false);

      AutomaticCheck.Checked = m_switch_mapper.IsAutomatic;

      if (m_switch_mapper.IsAutomatic)
      {
        // AC and DC are derived from the same mains flag, so at most one of them ends up checked.
        ACPowerCheck.Checked = m_switch_mapper.IsMainsSwitch() && !m_switch_mapper.IsMainsDCMode();
        DCPowerCheck.Checked = m_switch_mapper.IsMainsSwitch() && m_switch_mapper.IsMainsDCMode();

        // Mapper indices are zero-based: Switch1Check maps to index 0 and Switch6Check to index 5.
        Switch1Check.Checked = m_switch_mapper.IsDigitalSwitch(0);
        Switch2Check.Checked = m_switch_mapper.IsDigitalSwitch(1);
        Switch3Check.Checked = m_switch_mapper.IsDigitalSwitch(2);
        Switch4Check.Checked = m_switch_mapper.IsDigitalSwitch(3);
        Switch5Check.Checked = m_switch_mapper.IsDigitalSwitch(4);
        Switch6Check.Checked = m_switch_mapper.IsDigitalSwitch(5);

        InvertSwitch1Check.Checked = m_switch_mapper.IsDigitalSwitchInvert(0);
        InvertSwitch2Check.Checked = m_switch_mapper.IsDigitalSwitchInvert(1);
        InvertSwitch3Check.Checked = m_switch_mapper.IsDigitalSwitchInvert(2);
        InvertSwitch4Check.Checked = m_switch_mapper.IsDigitalSwitchInvert(3);
        InvertSwitch5Check.Checked = m_switch_mapper.IsDigitalSwitchInvert(4);
        InvertSwitch6Check.Checked = m_switch_mapper.IsDigitalSwitchInvert(5);

        Out1Check.Checked = m_switch_mapper.IsDigitalOut(0);
        Out2Check.Checked = m_switch_mapper.IsDigitalOut(1);
        Out3Check.Checked = m_switch_mapper.IsDigitalOut(2);
        Out4Check.Checked = m_switch_mapper.IsDigitalOut(3);

        InvertOut1Check.Checked = m_switch_mapper.IsDigitalOutInvert(0);
        InvertOut2Check.Checked = m_switch_mapper.IsDigitalOutInvert(1);
        InvertOut3Check.Checked = m_switch_mapper.IsDigitalOutInvert(2);
        InvertOut4Check.Checked = m_switch_mapper.IsDigitalOutInvert(3);
      }
      else
      {
        // When the mapping is not automatic, every box is cleared, so it cannot keep state from an
        // earlier load.
        ACPowerCheck.Checked = false;
        DCPowerCheck.Checked = false;

        Switch1Check.Checked = false;
        Switch2Check.Checked = false;
        Switch3Check.Checked = false;
        Switch4Check.Checked = false;
        Switch5Check.Checked = false;
        Switch6Check.Checked = false;

        InvertSwitch1Check.Checked = false;
        InvertSwitch2Check.Checked = false;
        InvertSwitch3Check.Checked = false;
        InvertSwitch4Check.Checked = false;
        InvertSwitch5Check.Checked = false;
        InvertSwitch6Check.Checked = false;

        Out1Check.Checked = false;
        Out2Check.Checked = false;
        Out3Check.Checked = false;
        Out4Check.Checked = false;

        InvertOut1Check.Checked = false;
        InvertOut2Check.Checked = false;
        InvertOut3Check.Checked = false;
        InvertOut4Check.Checked = false;
      }

      // Both refreshes are called directly, so enable states match the loaded values without
      // depending on the checkbox events.
      UpdateEnableStates();
      UpdateInvertEnableStates();
    }

    /// <summary>
    /// Uses only the automatic box and the mapper's mains permission. The switch and output groups
    /// follow the automatic box. The power group also needs m_allow_mains_usage.
    /// </summary>
    private void UpdateEnableStates()
    {
      if (AutomaticCheck.Checked)
      {
        ExternalPowerGroup.Enabled = m_switch_mapper.m_allow_mains_usage;
        DigitalSwitchesGroup.Enabled = true;
        DigitalOutsGroup.Enabled = true;
      }
      else
      {
        ExternalPowerGroup.Enabled = false;
        DigitalSwitchesGroup.Enabled = false;
        DigitalOutsGroup.Enabled = false;
      }

      // The group title changes with the permission. This text must be kept in step with the
      // designer text for the same group.
      if(m_switch_mapper.m_allow_mains_usage)
      {
        ExternalPowerGroup.Text = "DUT power switch   (\"DC in\" ProbitLab2 only)"; 
      }
      else
      {
        ExternalPowerGroup.Text = "DUT power switch   (not available)";
      }
    }

    /// <summary>
    /// An invert box is usable only while its matching use box is checked. It keeps its checked
    /// state while disabled.
    /// </summary>
    private void UpdateInvertEnableStates()
    {
      InvertSwitch1Check.Enabled = Switch1Check.Checked;
      InvertSwitch2Check.Enabled= Switch2Check.Checked;
      InvertSwitch3Check.Enabled = Switch3Check.Checked;
      InvertSwitch4Check.Enabled = Switch4Check.Checked;
      InvertSwitch5Check.Enabled = Switch5Check.Checked;
      InvertSwitch6Check.Enabled = Switch6Check.Checked;

      InvertOut1Check.Enabled = Out1Check.Checked;
      InvertOut2Check.Enabled = Out2Check.Checked;
      InvertOut3Check.Enabled= Out3Check.Checked;
      InvertOut4Check.Enabled = Out4Check.Checked;
    }
    
    
    /// <summary>
    /// The designer wires this to all six switch use boxes and all four output use boxes.
    /// </summary>
    private void UseCheck_ValueChanged(object sender, EventArgs e)
    {
      UpdateInvertEnableStates();
    }

    /// <summary>
    /// The automatic box turns all three groups on or off together.
    /// </summary>
    private void AutomaticCheck_ValueChanged(object sender, EventArgs e)
    {
      UpdateEnableStates();
    }

    /// <summary>
    /// Checking AC clears DC. If clearing DC raises DC's handler, its condition is then false, so
    /// the two handlers cannot loop.
    /// </summary>
    private void ACPowerCheck_ValueChanged(object sender, EventArgs e)
    {
      if(ACPowerCheck.Checked && DCPowerCheck.Checked)
      {
        DCPowerCheck.Checked = false;
      }
    }

    /// <summary>
    /// Mirror of the AC handler: checking DC clears AC, so at most one power mode is checked.
    /// </summary>
    private void DCPowerCheck_ValueChanged(object sender, EventArgs e)
    {
      if(DCPowerCheck.Checked && ACPowerCheck.Checked)
      {
        ACPowerCheck.Checked = false;
      }
    }
   
  }
}
