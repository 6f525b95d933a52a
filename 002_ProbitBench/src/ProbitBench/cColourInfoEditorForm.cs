/*
 * Shows a dialog for editing one colour value, either a plain cColourInfo or a
 * cExtendedColourInfo, depending on which setter was called last. SetColour or SetExtColour stores
 * the value and fills the text boxes through UpdateColourInfoToText. GetColour or GetExtColour
 * reads the boxes back through UpdateTextToColourInfo and returns the stored object, or null when
 * the other mode is active. In plain mode only the group for the selected type is enabled, and
 * unused slots hold 0xffff or 0xff. In extended mode every group is enabled and every field
 * round-trips. When mask is not allowed, a mask type is replaced by the fallback type both on load
 * and on read-back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ProbitConstants.Probit.Defines;

using PelvoLia.IntLimitTextBox;

using SkinDesign.PelvoLia.GroupBox;
using SkinDesign.PelvoLia.Form;
using SkinDesign.PelvoLia.Button;

using SupportLibrary.PropertyGrid;

namespace ProbitBench
{
    internal class cColourInfoEditorForm : cForm
    {
        /// <summary>
        /// Set to true by SetExtColour and false by SetColour. It picks which of the two colour
        /// fields is live, which getter returns a non-null value, and which branch each update
        /// method takes.
        /// </summary>
        private bool m_ext_colour_mode;
        /// <summary>
        /// The plain colour, used only while m_ext_colour_mode is false. SetExtColour clears it to
        /// null.
        /// </summary>
        private cColourInfo m_colour;
        /// <summary>
        /// The extended colour, used only while m_ext_colour_mode is true. SetColour clears it to
        /// null.
        /// </summary>
        private cExtendedColourInfo m_ext_colour;
        private IContainer components;
        private cButton OKBtn;
        private cButton CancelBtn;
        private cGroupBox TypeGroup;
        private cIntLimitTextBox XText;
        private cIntLimitTextBox YText;
        private ComboBox TypeSelect;
        private cGroupBox XYGroup;
        private Label label2;
        private Label label1;
        private cGroupBox TcGroup;
        private Label label4;
        private cIntLimitTextBox TcText;
        private cGroupBox PrimaryGroup;
        private Label label9;
        private Label label6;
        private Label label8;
        private Label label3;
        private Label label7;
        private Label label5;
        private cIntLimitTextBox P3Text;
        private cIntLimitTextBox P5Text;
        private cIntLimitTextBox P0Text;
        private cIntLimitTextBox P4Text;
        private cIntLimitTextBox P2Text;
        private cIntLimitTextBox P1Text;
        private cGroupBox RGBWAFGroup;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private cIntLimitTextBox WText;
        private cIntLimitTextBox FText;
        private cIntLimitTextBox RText;
        private cIntLimitTextBox AText;
        private cIntLimitTextBox BText;
        private cIntLimitTextBox GText;
        private Label label16;
        private cIntLimitTextBox ControlText;
        /// <summary>
        /// The type written in place of COLOUR_TYPE_MASK whenever m_allow_mask_as_colour_type is
        /// false.
        /// </summary>
        private cColourEnums.eColourType m_fallback_colour_type = cColourEnums.eColourType.COLOUR_TYPE_TC;
        /// <summary>
        /// Set once in the constructor. It decides which items the type list gets and whether a
        /// mask type is replaced by m_fallback_colour_type.
        /// </summary>
        private bool m_allow_mask_as_colour_type = true;

        /// <summary>
        /// InitializeComponent must run first, because it creates TypeSelect. Only then are the
        /// type items appended. A colour should be set after construction so that the combo box has
        /// items for UpdateColourInfoToText to select.
        /// </summary>
        public cColourInfoEditorForm(bool allow_mask_as_colour_type = true)
            : base()
        {
            this.InitializeComponent();
            InitDrawing();

            m_allow_mask_as_colour_type = allow_mask_as_colour_type;
            this.TypeSelect.Items.AddRange(cPropertyGrid.cColourTypeConverter.GetItems(m_allow_mask_as_colour_type));
        }

        /// <summary>
        /// For a form shown with ShowDialog, setting DialogResult closes it. The caller then pulls
        /// the edited value through GetColour or GetExtColour.
        /// </summary>
        private void OKBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// With the designer layout, hiding Cancel stretches OK from x=12 to Cancel's right edge
        /// (172+100=272), a width of 260. Anchoring OK left and right then keeps it spanning the
        /// form.
        /// </summary>
        public void ShowCancelBtn(bool show)
        {
            if (show == false)
            {
                this.CancelBtn.Visible = false;
                this.OKBtn.Width = this.CancelBtn.Right - this.OKBtn.Left;
                this.OKBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            }
            else
            {
                this.CancelBtn.Visible = true;
                // Restores OK to Cancel's width, 100 from the designer, with its left-only anchor.
                this.OKBtn.Width = this.CancelBtn.Width;
                this.OKBtn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            }
        }

        /// <summary>
        /// The mode flag is set before UpdateColourInfoToText because that method branches on it.
        /// Nulling m_ext_colour makes GetExtColour return null until SetExtColour is called again.
        /// </summary>
        public void
        SetColour(cColourInfo colour)
        {
            this.m_ext_colour_mode = false;
            // The field is passed by ref, so cColourInfo.SetColour decides what m_colour ends up
            // referring to.
            cColourInfo.SetColour(ref this.m_colour, colour);
            this.m_ext_colour = null;
            this.UpdateColourInfoToText();
        }

        public void
        SetExtColour(cExtendedColourInfo colour)
        {
            // The mirror of SetColour: extended mode is switched on and the plain colour is
            // dropped before the boxes are refreshed.
            this.m_ext_colour_mode = true;
            this.m_colour = null;
            cExtendedColourInfo.SetColour(ref this.m_ext_colour, colour);
            this.UpdateColourInfoToText();
        }

        /// <summary>
        /// Returns null in extended mode. Otherwise it re-reads every relevant box into m_colour on
        /// each call, so the result reflects the current edits rather than the value passed to
        /// SetColour.
        /// </summary>
        public cColourInfo
        GetColour()
        {
            if (this.m_ext_colour_mode == true)
            {
                return null;
            }
            // Convert.ToUInt16 and Convert.ToByte throw FormatException on non-numeric text, such
            // as an empty box, and OverflowException on out-of-range text. Either one escapes from
            // the getter.
            this.UpdateTextToColourInfo();
            return this.m_colour;
        }

        public cExtendedColourInfo
        GetExtColour()
        {
            if (this.m_ext_colour_mode == false)
            {
                return null;
            }
            this.UpdateTextToColourInfo();
            return this.m_ext_colour;
        }

        /// <summary>
        /// Copies the text boxes into whichever colour object is live. This is the reverse of
        /// UpdateColourInfoToText, and its index-to-type mapping must stay identical to that
        /// method's.
        /// </summary>
        private void UpdateTextToColourInfo()
        {
            if (this.m_ext_colour_mode == true)
            {
                // If no colour was ever set, a placeholder is built first. It has mask type and
                // every value at its all-ones maximum.
                if (this.m_ext_colour == null)
                {
                    this.m_ext_colour = new cExtendedColourInfo(cColourEnums.eColourType.COLOUR_TYPE_MASK,
                        0xffff, 0xffff, 0xffff, 0xffff, 0xffff, 0xffff, 0xffff, 0xffff, 0xffff,
                        0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff);
                }
                // Index mapping: 0 XY, 1 TC, 2 PRIMARY, 3 RGBWAF. Anything else, including 4 and
                // -1 for no selection, becomes MASK.
                switch (this.TypeSelect.SelectedIndex)
                {
                    case 0:
                        this.m_ext_colour.m_type = cColourEnums.eColourType.COLOUR_TYPE_XY;
                        break;

                    case 1:
                        this.m_ext_colour.m_type = cColourEnums.eColourType.COLOUR_TYPE_TC;
                        break;

                    case 2:
                        this.m_ext_colour.m_type = cColourEnums.eColourType.COLOUR_TYPE_PRIMARY;
                        break;

                    case 3:
                        this.m_ext_colour.m_type = cColourEnums.eColourType.COLOUR_TYPE_RGBWAF;
                        break;

                    default:
                        this.m_ext_colour.m_type = cColourEnums.eColourType.COLOUR_TYPE_MASK;
                        break;
                }
                // In extended mode every box is read whatever the type, so values typed into
                // groups of other types are kept as well.
                this.m_ext_colour.m_x = Convert.ToUInt16(XText.Text);
                this.m_ext_colour.m_y = Convert.ToUInt16(YText.Text);
                this.m_ext_colour.m_tc = Convert.ToUInt16(TcText.Text);
                this.m_ext_colour.m_p[0] = Convert.ToUInt16(P0Text.Text);
                this.m_ext_colour.m_p[1] = Convert.ToUInt16(P1Text.Text);
                this.m_ext_colour.m_p[2] = Convert.ToUInt16(P2Text.Text);
                this.m_ext_colour.m_p[3] = Convert.ToUInt16(P3Text.Text);
                this.m_ext_colour.m_p[4] = Convert.ToUInt16(P4Text.Text);
                this.m_ext_colour.m_p[5] = Convert.ToUInt16(P5Text.Text);
                this.m_ext_colour.m_rgbwaf[0] = Convert.ToByte(RText.Text);
                this.m_ext_colour.m_rgbwaf[1] = Convert.ToByte(GText.Text);
                this.m_ext_colour.m_rgbwaf[2] = Convert.ToByte(BText.Text);
                this.m_ext_colour.m_rgbwaf[3] = Convert.ToByte(WText.Text);
                this.m_ext_colour.m_rgbwaf[4] = Convert.ToByte(AText.Text);
                this.m_ext_colour.m_rgbwaf[5] = Convert.ToByte(FText.Text);
                this.m_ext_colour.m_control_rgbwaf = Convert.ToByte(this.ControlText.Text);

                // The substitution runs after the type switch. A default-branch MASK is therefore
                // also turned into the fallback when mask is disallowed.
                if (this.m_allow_mask_as_colour_type == false)
                {
                    if (this.m_ext_colour.m_type == cColourEnums.eColourType.COLOUR_TYPE_MASK)
                    {
                        this.m_ext_colour.m_type = this.m_fallback_colour_type;
                    }
                }
            }
            else
            {
                // Same mask placeholder as the extended branch, here with control 0xff and six
                // 0xffff slots.
                if (this.m_colour == null)
                {
                    this.m_colour = new cColourInfo(cColourEnums.eColourType.COLOUR_TYPE_MASK, 0xff,
                        0xffff, 0xffff, 0xffff, 0xffff, 0xffff, 0xffff);
                }
                switch (this.TypeSelect.SelectedIndex)
                {
                    case 0:
                        this.m_colour.m_type = cColourEnums.eColourType.COLOUR_TYPE_XY;
                        break;

                    case 1:
                        this.m_colour.m_type = cColourEnums.eColourType.COLOUR_TYPE_TC;
                        break;

                    case 2:
                        this.m_colour.m_type = cColourEnums.eColourType.COLOUR_TYPE_PRIMARY;
                        break;

                    case 3:
                        this.m_colour.m_type = cColourEnums.eColourType.COLOUR_TYPE_RGBWAF;
                        break;

                    default:
                        this.m_colour.m_type = cColourEnums.eColourType.COLOUR_TYPE_MASK;
                        break;
                }
                // In plain mode the six m_v slots are shared, and their meaning depends on the
                // type. For example, TC with TcText "2700" gives m_v = {2700, 0xffff, 0xffff,
                // 0xffff, 0xffff, 0xffff} and m_control = 0xff.
                switch (this.m_colour.m_type)
                {
                    case cColourEnums.eColourType.COLOUR_TYPE_XY:
                        this.m_colour.m_v[0] = Convert.ToUInt16(XText.Text);
                        this.m_colour.m_v[1] = Convert.ToUInt16(YText.Text);
                        this.m_colour.m_v[2] = 0xffff;
                        this.m_colour.m_v[3] = 0xffff;
                        this.m_colour.m_v[4] = 0xffff;
                        this.m_colour.m_v[5] = 0xffff;
                        this.m_colour.m_control = 0xff;
                        break;

                    case cColourEnums.eColourType.COLOUR_TYPE_TC:
                        this.m_colour.m_v[0] = Convert.ToUInt16(TcText.Text);
                        this.m_colour.m_v[1] = 0xffff;
                        this.m_colour.m_v[2] = 0xffff;
                        this.m_colour.m_v[3] = 0xffff;
                        this.m_colour.m_v[4] = 0xffff;
                        this.m_colour.m_v[5] = 0xffff;
                        this.m_colour.m_control = 0xff;
                        break;

                    case cColourEnums.eColourType.COLOUR_TYPE_PRIMARY:
                        this.m_colour.m_v[0] = Convert.ToUInt16(P0Text.Text);
                        this.m_colour.m_v[1] = Convert.ToUInt16(P1Text.Text);
                        this.m_colour.m_v[2] = Convert.ToUInt16(P2Text.Text);
                        this.m_colour.m_v[3] = Convert.ToUInt16(P3Text.Text);
                        this.m_colour.m_v[4] = Convert.ToUInt16(P4Text.Text);
                        this.m_colour.m_v[5] = Convert.ToUInt16(P5Text.Text);
                        this.m_colour.m_control = 0xff;
                        break;

                    // Only RGBWAF reads a control value from ControlText. The byte-limited boxes
                    // are widened into the ushort slots.
                    case cColourEnums.eColourType.COLOUR_TYPE_RGBWAF:
                        this.m_colour.m_v[0] = Convert.ToUInt16(RText.Text);
                        this.m_colour.m_v[1] = Convert.ToUInt16(GText.Text);
                        this.m_colour.m_v[2] = Convert.ToUInt16(BText.Text);
                        this.m_colour.m_v[3] = Convert.ToUInt16(WText.Text);
                        this.m_colour.m_v[4] = Convert.ToUInt16(AText.Text);
                        this.m_colour.m_v[5] = Convert.ToUInt16(FText.Text);
                        this.m_colour.m_control = Convert.ToByte(this.ControlText.Text);
                        break;

                    // Mask and unknown types store all-ones in every slot, the same as the
                    // placeholder.
                    case cColourEnums.eColourType.COLOUR_TYPE_MASK:
                    default:
                        this.m_colour.m_v[0] = 0xffff;
                        this.m_colour.m_v[1] = 0xffff;
                        this.m_colour.m_v[2] = 0xffff;
                        this.m_colour.m_v[3] = 0xffff;
                        this.m_colour.m_v[4] = 0xffff;
                        this.m_colour.m_v[5] = 0xffff;
                        this.m_colour.m_control = 0xff;
                        break;
                }
                // This runs after the value switch. A colour read as MASK keeps its all-ones slots
                // but is relabelled with the fallback type.
                if (this.m_allow_mask_as_colour_type == false)
                {
                    if (this.m_colour.m_type == cColourEnums.eColourType.COLOUR_TYPE_MASK)
                    {
                        this.m_colour.m_type = this.m_fallback_colour_type;
                    }
                }
            }
        }

        /// <summary>
        /// Pushes the live colour object into the combo box and text boxes, creating the mask
        /// placeholder first if none was set.
        /// </summary>
        private void UpdateColourInfoToText()
        {
            if (this.m_ext_colour_mode == true)
            {
                if (this.m_ext_colour == null)
                {
                    this.m_ext_colour = new cExtendedColourInfo(cColourEnums.eColourType.COLOUR_TYPE_MASK,
                        0xffff, 0xffff, 0xffff, 0xffff, 0xffff, 0xffff, 0xffff, 0xffff, 0xffff,
                        0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff);
                }
                // The stored object's own type is rewritten here, before the index is chosen. A
                // disallowed mask therefore never selects index 4, and later reads see the
                // fallback type.
                if (this.m_allow_mask_as_colour_type == false)
                {
                    if (this.m_ext_colour.m_type == cColourEnums.eColourType.COLOUR_TYPE_MASK)
                    {
                        this.m_ext_colour.m_type = this.m_fallback_colour_type;
                    }
                }
                // The type-to-index mapping must mirror the one in UpdateTextToColourInfo. Mask
                // and any unlisted type select index 4.
                switch (this.m_ext_colour.m_type)
                {
                    case cColourEnums.eColourType.COLOUR_TYPE_XY:
                        this.TypeSelect.SelectedIndex = 0;
                        break;

                    case cColourEnums.eColourType.COLOUR_TYPE_TC:
                        this.TypeSelect.SelectedIndex = 1;
                        break;

                    case cColourEnums.eColourType.COLOUR_TYPE_PRIMARY:
                        this.TypeSelect.SelectedIndex = 2;
                        break;

                    case cColourEnums.eColourType.COLOUR_TYPE_RGBWAF:
                        this.TypeSelect.SelectedIndex = 3;
                        break;

                    case cColourEnums.eColourType.COLOUR_TYPE_MASK:
                    default:
                        this.TypeSelect.SelectedIndex = 4;
                        break;
                }
                // Extended mode shows every stored field directly. The 16-bit values go to the X,
                // Y, Tc and P boxes, and the 8-bit ones to the RGBWAF and Control boxes.
                XText.Text = this.m_ext_colour.m_x.ToString();
                YText.Text = this.m_ext_colour.m_y.ToString();
                TcText.Text = this.m_ext_colour.m_tc.ToString();
                P0Text.Text = this.m_ext_colour.m_p[0].ToString();
                P1Text.Text = this.m_ext_colour.m_p[1].ToString();
                P2Text.Text = this.m_ext_colour.m_p[2].ToString();
                P3Text.Text = this.m_ext_colour.m_p[3].ToString();
                P4Text.Text = this.m_ext_colour.m_p[4].ToString();
                P5Text.Text = this.m_ext_colour.m_p[5].ToString();
                RText.Text = this.m_ext_colour.m_rgbwaf[0].ToString();
                GText.Text = this.m_ext_colour.m_rgbwaf[1].ToString();
                BText.Text = this.m_ext_colour.m_rgbwaf[2].ToString();
                WText.Text = this.m_ext_colour.m_rgbwaf[3].ToString();
                AText.Text = this.m_ext_colour.m_rgbwaf[4].ToString();
                FText.Text = this.m_ext_colour.m_rgbwaf[5].ToString();
                this.ControlText.Text = this.m_ext_colour.m_control_rgbwaf.ToString();
            }
            else
            {
                if (this.m_colour == null)
                {
                    this.m_colour = new cColourInfo(cColourEnums.eColourType.COLOUR_TYPE_MASK, 0xff,
                        0xffff, 0xffff, 0xffff, 0xffff, 0xffff, 0xffff);
                }
                if (this.m_allow_mask_as_colour_type == false)
                {
                    if (this.m_colour.m_type == cColourEnums.eColourType.COLOUR_TYPE_MASK)
                    {
                        this.m_colour.m_type = this.m_fallback_colour_type;
                    }
                }
                switch (this.m_colour.m_type)
                {
                    case cColourEnums.eColourType.COLOUR_TYPE_XY:
                        this.TypeSelect.SelectedIndex = 0;
                        break;

                    case cColourEnums.eColourType.COLOUR_TYPE_TC:
                        this.TypeSelect.SelectedIndex = 1;
                        break;

                    case cColourEnums.eColourType.COLOUR_TYPE_PRIMARY:
                        this.TypeSelect.SelectedIndex = 2;
                        break;

                    case cColourEnums.eColourType.COLOUR_TYPE_RGBWAF:
                        this.TypeSelect.SelectedIndex = 3;
                        break;

                    case cColourEnums.eColourType.COLOUR_TYPE_MASK:
                    default:
                        this.TypeSelect.SelectedIndex = 4;
                        break;
                }
                // In plain mode only the active type's boxes get stored values. Every other box is
                // reset to the all-ones text, "65535" for 16-bit and "255" for 8-bit. Switching
                // type in the combo then shows those values until the user edits them.
                switch (this.m_colour.m_type)
                {
                    case cColourEnums.eColourType.COLOUR_TYPE_XY:
                        XText.Text = this.m_colour.m_v[0].ToString();
                        YText.Text = this.m_colour.m_v[1].ToString();
                        TcText.Text = "65535";
                        P0Text.Text = "65535";
                        P1Text.Text = "65535";
                        P2Text.Text = "65535";
                        P3Text.Text = "65535";
                        P4Text.Text = "65535";
                        P5Text.Text = "65535";
                        RText.Text = "255";
                        GText.Text = "255";
                        BText.Text = "255";
                        WText.Text = "255";
                        AText.Text = "255";
                        FText.Text = "255";
                        ControlText.Text = "255";
                        break;

                    case cColourEnums.eColourType.COLOUR_TYPE_TC:
                        XText.Text = "65535";
                        YText.Text = "65535";
                        TcText.Text = this.m_colour.m_v[0].ToString();
                        P0Text.Text = "65535";
                        P1Text.Text = "65535";
                        P2Text.Text = "65535";
                        P3Text.Text = "65535";
                        P4Text.Text = "65535";
                        P5Text.Text = "65535";
                        RText.Text = "255";
                        GText.Text = "255";
                        BText.Text = "255";
                        WText.Text = "255";
                        AText.Text = "255";
                        FText.Text = "255";
                        ControlText.Text = "255";
                        break;

                    case cColourEnums.eColourType.COLOUR_TYPE_PRIMARY:
                        XText.Text = "65535";
                        YText.Text = "65535";
                        TcText.Text = "65535";
                        P0Text.Text = this.m_colour.m_v[0].ToString();
                        P1Text.Text = this.m_colour.m_v[1].ToString();
                        P2Text.Text = this.m_colour.m_v[2].ToString();
                        P3Text.Text = this.m_colour.m_v[3].ToString();
                        P4Text.Text = this.m_colour.m_v[4].ToString();
                        P5Text.Text = this.m_colour.m_v[5].ToString();
                        RText.Text = "255";
                        GText.Text = "255";
                        BText.Text = "255";
                        WText.Text = "255";
                        AText.Text = "255";
                        FText.Text = "255";
                        ControlText.Text = "255";
                        break;

                    case cColourEnums.eColourType.COLOUR_TYPE_RGBWAF:
                        XText.Text = "65535";
                        YText.Text = "65535";
                        TcText.Text = "65535";
                        P0Text.Text = "65535";
                        P1Text.Text = "65535";
                        P2Text.Text = "65535";
                        P3Text.Text = "65535";
                        P4Text.Text = "65535";
                        P5Text.Text = "65535";
                        RText.Text = this.m_colour.m_v[0].ToString();
                        GText.Text = this.m_colour.m_v[1].ToString();
                        BText.Text = this.m_colour.m_v[2].ToString();
                        WText.Text = this.m_colour.m_v[3].ToString();
                        AText.Text = this.m_colour.m_v[4].ToString();
                        FText.Text = this.m_colour.m_v[5].ToString();
                        // Only RGBWAF carries a stored control byte. Every other type shows "255"
                        // here.
                        ControlText.Text = this.m_colour.m_control.ToString();
                        break;

                    case cColourEnums.eColourType.COLOUR_TYPE_MASK:
                    default:
                        XText.Text = "65535";
                        YText.Text = "65535";
                        TcText.Text = "65535";
                        P0Text.Text = "65535";
                        P1Text.Text = "65535";
                        P2Text.Text = "65535";
                        P3Text.Text = "65535";
                        P4Text.Text = "65535";
                        P5Text.Text = "65535";
                        RText.Text = "255";
                        GText.Text = "255";
                        BText.Text = "255";
                        WText.Text = "255";
                        AText.Text = "255";
                        FText.Text = "255";
                        ControlText.Text = "255";
                        break;
                }
            }
            // This is called explicitly because assigning SelectedIndex raises
            // SelectedIndexChanged only when the index actually changes. Without the call, the
            // enabled groups could fall out of step with a newly loaded colour of the same type.
            this.UpdateEnableStates();
        }

        /// <summary>
        /// Extended mode keeps all four value groups editable, since every field is stored. Plain
        /// mode enables only the group for the selected index. Index 4 (mask) or -1 disables all
        /// four.
        /// </summary>
        private void UpdateEnableStates()
        {
            if (this.m_ext_colour_mode == true)
            {
                this.XYGroup.Enabled = true;
                this.TcGroup.Enabled = true;
                this.PrimaryGroup.Enabled = true;
                this.RGBWAFGroup.Enabled = true;
            }
            else
            {
                this.XYGroup.Enabled = (this.TypeSelect.SelectedIndex == 0);
                this.TcGroup.Enabled = (this.TypeSelect.SelectedIndex == 1);
                this.PrimaryGroup.Enabled = (this.TypeSelect.SelectedIndex == 2);
                this.RGBWAFGroup.Enabled = (this.TypeSelect.SelectedIndex == 3);
            }
        }

        /// <summary>
        /// Changing the type only updates which groups are enabled. Nothing is written into the
        /// colour object until a getter runs UpdateTextToColourInfo.
        /// </summary>
        private void TypeSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateEnableStates();
        }

        /// <summary>
        /// Releases the designer container if one exists, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout: the type combo at the top, then the XY, Tc, Primary and RGBWAF
        /// groups stacked down the form, with OK and Cancel at the bottom. The 16-bit boxes are
        /// limited to 0..65535 and the 8-bit boxes to 0..255, matching the ushort and byte
        /// conversions. TcText alone has a minimum of 1. The form is fixed at 300x500 and has no
        /// control box, so the buttons' DialogResult assignments are what close it when shown
        /// modally.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(cColourInfoEditorForm));
            this.OKBtn = new cButton();
            this.CancelBtn = new cButton();
            this.TypeGroup = new cGroupBox();
            this.TypeSelect = new ComboBox();
            this.XText = new cIntLimitTextBox();
            this.YText = new cIntLimitTextBox();
            this.XYGroup = new cGroupBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.TcGroup = new cGroupBox();
            this.label4 = new Label();
            this.TcText = new cIntLimitTextBox();
            this.PrimaryGroup = new cGroupBox();
            this.label9 = new Label();
            this.label6 = new Label();
            this.label8 = new Label();
            this.label3 = new Label();
            this.label7 = new Label();
            this.label5 = new Label();
            this.P3Text = new cIntLimitTextBox();
            this.P5Text = new cIntLimitTextBox();
            this.P0Text = new cIntLimitTextBox();
            this.P4Text = new cIntLimitTextBox();
            this.P2Text = new cIntLimitTextBox();
            this.P1Text = new cIntLimitTextBox();
            this.RGBWAFGroup = new cGroupBox();
            this.label16 = new Label();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.label13 = new Label();
            this.label14 = new Label();
            this.label15 = new Label();
            this.WText = new cIntLimitTextBox();
            this.FText = new cIntLimitTextBox();
            this.RText = new cIntLimitTextBox();
            this.AText = new cIntLimitTextBox();
            this.ControlText = new cIntLimitTextBox();
            this.BText = new cIntLimitTextBox();
            this.GText = new cIntLimitTextBox();
            this.TypeGroup.SuspendLayout();
            this.XYGroup.SuspendLayout();
            this.TcGroup.SuspendLayout();
            this.PrimaryGroup.SuspendLayout();
            this.RGBWAFGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // OKBtn
            // 
            this.OKBtn.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.OKBtn.BackColor = Color.Transparent;
            this.OKBtn.ButtonText = "OK";
            this.OKBtn.Clickable = true;
            this.OKBtn.EnableHoverAnimation = false;
            this.OKBtn.EnableMouseButtonActionByKey = true;
            this.OKBtn.FontSizeScale = 1f;
            this.OKBtn.HoverAnimationRate = 30;
            this.OKBtn.IsVirtualDisabled = false;
            this.OKBtn.Location = new Point(12, 425);
            this.OKBtn.Margin = new Padding(2);
            this.OKBtn.MinimumSize = new Size(0, 24);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.ProgressAnimationRate = 4;
            this.OKBtn.ShowFocus = true;
            this.OKBtn.ShowProgressAnimation = false;
            this.OKBtn.ShowProgressAnimationVertical = false;
            this.OKBtn.Size = new Size(100, 24);
            this.OKBtn.TabIndex = 5;
            this.OKBtn.TextAlignment = ContentAlignment.MiddleCenter;
            this.OKBtn.TextMargin = 4;
            this.OKBtn.TextXOffset = 0;
            this.OKBtn.TextYOffset = 0;
            this.OKBtn.Click += new EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.CancelBtn.BackColor = Color.Transparent;
            this.CancelBtn.ButtonText = "Cancel";
            this.CancelBtn.Clickable = true;
            this.CancelBtn.EnableHoverAnimation = false;
            this.CancelBtn.EnableMouseButtonActionByKey = true;
            this.CancelBtn.FontSizeScale = 1f;
            this.CancelBtn.HoverAnimationRate = 30;
            this.CancelBtn.IsVirtualDisabled = false;
            this.CancelBtn.Location = new Point(172, 425);
            this.CancelBtn.Margin = new Padding(2);
            this.CancelBtn.MinimumSize = new Size(0, 24);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.ProgressAnimationRate = 4;
            this.CancelBtn.ShowFocus = true;
            this.CancelBtn.ShowProgressAnimation = false;
            this.CancelBtn.ShowProgressAnimationVertical = false;
            this.CancelBtn.Size = new Size(100, 24);
            this.CancelBtn.TabIndex = 6;
            this.CancelBtn.TextAlignment = ContentAlignment.MiddleCenter;
            this.CancelBtn.TextMargin = 4;
            this.CancelBtn.TextXOffset = 0;
            this.CancelBtn.TextYOffset = 0;
            this.CancelBtn.Click += new EventHandler(this.CancelBtn_Click);
            // 
            // TypeGroup
            // 
            this.TypeGroup.ClipBoxLength = 7;
            this.TypeGroup.Controls.Add(this.TypeSelect);
            this.TypeGroup.FullBoxDrawing = true;
            this.TypeGroup.Location = new Point(12, 12);
            this.TypeGroup.MinimumSize = new Size(16, 8);
            this.TypeGroup.Name = "TypeGroup";
            this.TypeGroup.Size = new Size(260, 52);
            this.TypeGroup.TabIndex = 0;
            this.TypeGroup.TabStop = false;
            this.TypeGroup.Text = "Colour type";
            this.TypeGroup.TitleMiddlePosition = false;
            this.TypeGroup.TitleVerticalOffset = 0;
            // 
            // TypeSelect
            // 
            this.TypeSelect.FormattingEnabled = true;
            this.TypeSelect.Location = new Point(6, 19);
            this.TypeSelect.Name = "TypeSelect";
            this.TypeSelect.Size = new Size(248, 21);
            this.TypeSelect.TabIndex = 0;
            this.TypeSelect.SelectedIndexChanged += new EventHandler(this.TypeSelect_SelectedIndexChanged);
            // 
            // XText
            // 
            this.XText.Location = new Point(6, 19);
            this.XText.MaximumLimit = 65535;
            this.XText.MinimumLimit = 0;
            this.XText.Name = "XText";
            this.XText.Size = new Size(80, 20);
            this.XText.TabIndex = 0;
            // 
            // YText
            // 
            this.YText.Location = new Point(133, 19);
            this.YText.MaximumLimit = 65535;
            this.YText.MinimumLimit = 0;
            this.YText.Name = "YText";
            this.YText.Size = new Size(80, 20);
            this.YText.TabIndex = 2;
            // 
            // XYGroup
            // 
            this.XYGroup.ClipBoxLength = 7;
            this.XYGroup.Controls.Add(this.label2);
            this.XYGroup.Controls.Add(this.label1);
            this.XYGroup.Controls.Add(this.XText);
            this.XYGroup.Controls.Add(this.YText);
            this.XYGroup.FullBoxDrawing = true;
            this.XYGroup.Location = new Point(12, 70);
            this.XYGroup.MinimumSize = new Size(16, 8);
            this.XYGroup.Name = "XYGroup";
            this.XYGroup.Size = new Size(260, 48);
            this.XYGroup.TabIndex = 1;
            this.XYGroup.TabStop = false;
            this.XYGroup.Text = "Colour values XY";
            this.XYGroup.TitleMiddlePosition = false;
            this.XYGroup.TitleVerticalOffset = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(219, 19);
            this.label2.Name = "label2";
            this.label2.Size = new Size(14, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Y";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(92, 19);
            this.label1.Name = "label1";
            this.label1.Size = new Size(14, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "X";
            // 
            // TcGroup
            // 
            this.TcGroup.ClipBoxLength = 7;
            this.TcGroup.Controls.Add(this.label4);
            this.TcGroup.Controls.Add(this.TcText);
            this.TcGroup.FullBoxDrawing = true;
            this.TcGroup.Location = new Point(12, 124);
            this.TcGroup.MinimumSize = new Size(16, 8);
            this.TcGroup.Name = "TcGroup";
            this.TcGroup.Size = new Size(260, 48);
            this.TcGroup.TabIndex = 2;
            this.TcGroup.TabStop = false;
            this.TcGroup.Text = "Colour values Tc";
            this.TcGroup.TitleMiddlePosition = false;
            this.TcGroup.TitleVerticalOffset = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(92, 19);
            this.label4.Name = "label4";
            this.label4.Size = new Size(20, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Tc";
            // 
            // TcText
            // 
            this.TcText.Location = new Point(6, 19);
            this.TcText.MaximumLimit = 65535;
            this.TcText.MinimumLimit = 1;
            this.TcText.Name = "TcText";
            this.TcText.Size = new Size(80, 20);
            this.TcText.TabIndex = 0;
            // 
            // PrimaryGroup
            // 
            this.PrimaryGroup.ClipBoxLength = 7;
            this.PrimaryGroup.Controls.Add(this.label9);
            this.PrimaryGroup.Controls.Add(this.label6);
            this.PrimaryGroup.Controls.Add(this.label8);
            this.PrimaryGroup.Controls.Add(this.label3);
            this.PrimaryGroup.Controls.Add(this.label7);
            this.PrimaryGroup.Controls.Add(this.label5);
            this.PrimaryGroup.Controls.Add(this.P3Text);
            this.PrimaryGroup.Controls.Add(this.P5Text);
            this.PrimaryGroup.Controls.Add(this.P0Text);
            this.PrimaryGroup.Controls.Add(this.P4Text);
            this.PrimaryGroup.Controls.Add(this.P2Text);
            this.PrimaryGroup.Controls.Add(this.P1Text);
            this.PrimaryGroup.FullBoxDrawing = true;
            this.PrimaryGroup.Location = new Point(12, 178);
            this.PrimaryGroup.MinimumSize = new Size(16, 8);
            this.PrimaryGroup.Name = "PrimaryGroup";
            this.PrimaryGroup.Size = new Size(260, 100);
            this.PrimaryGroup.TabIndex = 3;
            this.PrimaryGroup.TabStop = false;
            this.PrimaryGroup.Text = "Colour values Primary";
            this.PrimaryGroup.TitleMiddlePosition = false;
            this.PrimaryGroup.TitleVerticalOffset = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(219, 71);
            this.label9.Name = "label9";
            this.label9.Size = new Size(20, 13);
            this.label9.TabIndex = 11;
            this.label9.Text = "P5";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(92, 71);
            this.label6.Name = "label6";
            this.label6.Size = new Size(20, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "P2";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(219, 45);
            this.label8.Name = "label8";
            this.label8.Size = new Size(20, 13);
            this.label8.TabIndex = 7;
            this.label8.Text = "P4";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(92, 45);
            this.label3.Name = "label3";
            this.label3.Size = new Size(20, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "P1";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(219, 19);
            this.label7.Name = "label7";
            this.label7.Size = new Size(20, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "P3";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(92, 19);
            this.label5.Name = "label5";
            this.label5.Size = new Size(20, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "P0";
            // 
            // P3Text
            // 
            this.P3Text.Location = new Point(133, 19);
            this.P3Text.MaximumLimit = 65535;
            this.P3Text.MinimumLimit = 0;
            this.P3Text.Name = "P3Text";
            this.P3Text.Size = new Size(80, 20);
            this.P3Text.TabIndex = 2;
            // 
            // P5Text
            // 
            this.P5Text.Location = new Point(133, 71);
            this.P5Text.MaximumLimit = 65535;
            this.P5Text.MinimumLimit = 0;
            this.P5Text.Name = "P5Text";
            this.P5Text.Size = new Size(80, 20);
            this.P5Text.TabIndex = 10;
            // 
            // P0Text
            // 
            this.P0Text.Location = new Point(6, 19);
            this.P0Text.MaximumLimit = 65535;
            this.P0Text.MinimumLimit = 0;
            this.P0Text.Name = "P0Text";
            this.P0Text.Size = new Size(80, 20);
            this.P0Text.TabIndex = 0;
            // 
            // P4Text
            // 
            this.P4Text.Location = new Point(133, 45);
            this.P4Text.MaximumLimit = 65535;
            this.P4Text.MinimumLimit = 0;
            this.P4Text.Name = "P4Text";
            this.P4Text.Size = new Size(80, 20);
            this.P4Text.TabIndex = 6;
            // 
            // P2Text
            // 
            this.P2Text.Location = new Point(6, 71);
            this.P2Text.MaximumLimit = 65535;
            this.P2Text.MinimumLimit = 0;
            this.P2Text.Name = "P2Text";
            this.P2Text.Size = new Size(80, 20);
            this.P2Text.TabIndex = 8;
            // 
            // P1Text
            // 
            this.P1Text.Location = new Point(6, 45);
            this.P1Text.MaximumLimit = 65535;
            this.P1Text.MinimumLimit = 0;
            this.P1Text.Name = "P1Text";
            this.P1Text.Size = new Size(80, 20);
            this.P1Text.TabIndex = 4;
            // 
            // RGBWAFGroup
            // 
            this.RGBWAFGroup.ClipBoxLength = 7;
            this.RGBWAFGroup.Controls.Add(this.label16);
            this.RGBWAFGroup.Controls.Add(this.label10);
            this.RGBWAFGroup.Controls.Add(this.label11);
            this.RGBWAFGroup.Controls.Add(this.label12);
            this.RGBWAFGroup.Controls.Add(this.label13);
            this.RGBWAFGroup.Controls.Add(this.label14);
            this.RGBWAFGroup.Controls.Add(this.label15);
            this.RGBWAFGroup.Controls.Add(this.WText);
            this.RGBWAFGroup.Controls.Add(this.FText);
            this.RGBWAFGroup.Controls.Add(this.RText);
            this.RGBWAFGroup.Controls.Add(this.AText);
            this.RGBWAFGroup.Controls.Add(this.ControlText);
            this.RGBWAFGroup.Controls.Add(this.BText);
            this.RGBWAFGroup.Controls.Add(this.GText);
            this.RGBWAFGroup.FullBoxDrawing = true;
            this.RGBWAFGroup.Location = new Point(12, 284);
            this.RGBWAFGroup.MinimumSize = new Size(16, 8);
            this.RGBWAFGroup.Name = "RGBWAFGroup";
            this.RGBWAFGroup.Size = new Size(260, 128);
            this.RGBWAFGroup.TabIndex = 4;
            this.RGBWAFGroup.TabStop = false;
            this.RGBWAFGroup.Text = "Colour values RGBWAF";
            this.RGBWAFGroup.TitleMiddlePosition = false;
            this.RGBWAFGroup.TitleVerticalOffset = 0;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(92, 97);
            this.label16.Name = "label16";
            this.label16.Size = new Size(40, 13);
            this.label16.TabIndex = 13;
            this.label16.Text = "Control";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(219, 71);
            this.label10.Name = "label10";
            this.label10.Size = new Size(13, 13);
            this.label10.TabIndex = 11;
            this.label10.Text = "F";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(92, 71);
            this.label11.Name = "label11";
            this.label11.Size = new Size(14, 13);
            this.label11.TabIndex = 9;
            this.label11.Text = "B";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(219, 45);
            this.label12.Name = "label12";
            this.label12.Size = new Size(14, 13);
            this.label12.TabIndex = 7;
            this.label12.Text = "A";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(92, 45);
            this.label13.Name = "label13";
            this.label13.Size = new Size(15, 13);
            this.label13.TabIndex = 5;
            this.label13.Text = "G";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(219, 19);
            this.label14.Name = "label14";
            this.label14.Size = new Size(18, 13);
            this.label14.TabIndex = 3;
            this.label14.Text = "W";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(92, 19);
            this.label15.Name = "label15";
            this.label15.Size = new Size(15, 13);
            this.label15.TabIndex = 1;
            this.label15.Text = "R";
            // 
            // WText
            // 
            this.WText.Location = new Point(133, 19);
            this.WText.MaximumLimit = 255;
            this.WText.MinimumLimit = 0;
            this.WText.Name = "WText";
            this.WText.Size = new Size(80, 20);
            this.WText.TabIndex = 2;
            // 
            // FText
            // 
            this.FText.Location = new Point(133, 71);
            this.FText.MaximumLimit = 255;
            this.FText.MinimumLimit = 0;
            this.FText.Name = "FText";
            this.FText.Size = new Size(80, 20);
            this.FText.TabIndex = 10;
            // 
            // RText
            // 
            this.RText.Location = new Point(6, 19);
            this.RText.MaximumLimit = 255;
            this.RText.MinimumLimit = 0;
            this.RText.Name = "RText";
            this.RText.Size = new Size(80, 20);
            this.RText.TabIndex = 0;
            // 
            // AText
            // 
            this.AText.Location = new Point(133, 45);
            this.AText.MaximumLimit = 255;
            this.AText.MinimumLimit = 0;
            this.AText.Name = "AText";
            this.AText.Size = new Size(80, 20);
            this.AText.TabIndex = 6;
            // 
            // ControlText
            // 
            this.ControlText.Location = new Point(6, 97);
            this.ControlText.MaximumLimit = 255;
            this.ControlText.MinimumLimit = 0;
            this.ControlText.Name = "ControlText";
            this.ControlText.Size = new Size(80, 20);
            this.ControlText.TabIndex = 12;
            // 
            // BText
            // 
            this.BText.Location = new Point(6, 71);
            this.BText.MaximumLimit = 255;
            this.BText.MinimumLimit = 0;
            this.BText.Name = "BText";
            this.BText.Size = new Size(80, 20);
            this.BText.TabIndex = 8;
            // 
            // GText
            // 
            this.GText.Location = new Point(6, 45);
            this.GText.MaximumLimit = 255;
            this.GText.MinimumLimit = 0;
            this.GText.Name = "GText";
            this.GText.Size = new Size(80, 20);
            this.GText.TabIndex = 4;
            // 
            // cColourInfoEditorForm
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(288, 462);
            this.ControlBox = false;
            this.Controls.Add(this.RGBWAFGroup);
            this.Controls.Add(this.PrimaryGroup);
            this.Controls.Add(this.TcGroup);
            this.Controls.Add(this.XYGroup);
            this.Controls.Add(this.TypeGroup);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Location = new Point(0, 0);
            this.MaximizeBox = false;
            this.MaximumSize = new Size(300, 500);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(300, 500);
            this.Name = "cColourInfoEditorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Colour Editor";
            this.TopMost = true;
            this.TypeGroup.ResumeLayout(false);
            this.XYGroup.ResumeLayout(false);
            this.XYGroup.PerformLayout();
            this.TcGroup.ResumeLayout(false);
            this.TcGroup.PerformLayout();
            this.PrimaryGroup.ResumeLayout(false);
            this.PrimaryGroup.PerformLayout();
            this.RGBWAFGroup.ResumeLayout(false);
            this.RGBWAFGroup.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
