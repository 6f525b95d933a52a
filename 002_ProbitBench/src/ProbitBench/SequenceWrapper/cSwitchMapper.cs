/*
 * Wraps an eSwitchMappingValue flags value that says which outputs switch the device under test.
 * These are an optional mains power switch (AC or DC in), up to six digital switches and up to
 * four digital outputs, each with its own invert flag. NONE means manual operation and any other
 * value is automatic, and the mains flags only count when m_allow_mains_usage is set. The value is
 * stored as a long through GetValue and SetFromValue and shown in the property grid through
 * ToString. The editor class edits it in a modal dialog on a copy and copies the result back only
 * on OK.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using GeneralInterfaces;

namespace ProbitBench.SequenceWrapper
{
    class cSwitchMapper
    {
        public aTestsequenceOptions.cOption.eSwitchMappingValue m_value;
        public bool m_allow_mains_usage;

        private const string INVERT_SYMBOL = "*";
        /// <summary>
        /// Exactly one of IsAutomatic and IsManual is true for any value.
        /// </summary>
        public bool IsAutomatic { get { return (m_value != aTestsequenceOptions.cOption.eSwitchMappingValue.NONE); } }
        public bool IsManual { get { return (m_value == aTestsequenceOptions.cOption.eSwitchMappingValue.NONE); } }

        /// <summary>
        /// Returns false whenever mains usage is not allowed, even if the MAINS_SWITCH flag is set
        /// in m_value.
        /// </summary>
        public bool IsMainsSwitch()
        {
            return (m_allow_mains_usage && m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.MAINS_SWITCH));
        }

        public bool IsMainsDCMode()
        {
            return (m_allow_mains_usage && m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.MAINS_SWITCH_DC_SOURCE));
        }

        /// <summary>
        /// The index is zero-based: 0 checks SWITCH1 and 5 checks SWITCH6; any other index returns
        /// false.
        /// </summary>
        public bool IsDigitalSwitch(int i)
        {
            switch (i)
            {
                case 0: return m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.SWITCH1);
                case 1: return m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.SWITCH2);
                case 2: return m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.SWITCH3);
                case 3: return m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.SWITCH4);
                case 4: return m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.SWITCH5);
                case 5: return m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.SWITCH6);
            }

            return false;
        }

        /// <summary>
        /// Uses the same zero-based indexing as IsDigitalSwitch; the invert flag is read on its
        /// own, so it can be set for a switch that is not selected.
        /// </summary>
        public bool IsDigitalSwitchInvert(int i)
        {
            switch (i)
            {
                case 0: return m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.SWITCH1_INVERT);
                case 1: return m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.SWITCH2_INVERT);
                case 2: return m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.SWITCH3_INVERT);
                case 3: return m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.SWITCH4_INVERT);
                case 4: return m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.SWITCH5_INVERT);
                case 5: return m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.SWITCH6_INVERT);
            }

            return false;
        }

        /// <summary>
        /// Zero-based: 0 to 3 map to DIGITAL_OUT1 to DIGITAL_OUT4; other indexes return false.
        /// </summary>
        public bool IsDigitalOut(int i)
        {
            switch (i)
            {
                case 0: return m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.DIGITAL_OUT1);
                case 1: return m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.DIGITAL_OUT2);
                case 2: return m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.DIGITAL_OUT3);
                case 3: return m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.DIGITAL_OUT4);
            }

            return false;
        }

        public bool IsDigitalOutInvert(int i)
        {
            switch (i)
            {
                case 0: return m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.DIGITAL_OUT1_INVERT);
                case 1: return m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.DIGITAL_OUT2_INVERT);
                case 2: return m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.DIGITAL_OUT3_INVERT);
                case 3: return m_value.HasFlag(aTestsequenceOptions.cOption.eSwitchMappingValue.DIGITAL_OUT4_INVERT);
            }

            return false;
        }

        public cSwitchMapper(bool allow_mains_usage)
        {
            m_allow_mains_usage = allow_mains_usage;
        }

        public void SetToDefault()
        {
            m_value = aTestsequenceOptions.cOption.eSwitchMappingValue.NONE;
        }

        /// <summary>
        /// The constructor argument is overwritten by the initializer, so the copy keeps this
        /// instance's mains setting.
        /// </summary>
        public cSwitchMapper GetCopy()
        {
            return new cSwitchMapper(false)
            {
                m_value = this.m_value,
                m_allow_mains_usage = this.m_allow_mains_usage
            };
        }

        /// <summary>
        /// Copies the mains permission as well as the flags; null is ignored.
        /// </summary>
        public void SetFromCopy(cSwitchMapper v)
        {
            if (v != null)
            {
                m_value = v.m_value;
                m_allow_mains_usage = v.m_allow_mains_usage;
            }
        }

        /// <summary>
        /// NONE is reported as 0; any other value is its numeric flag combination.
        /// </summary>
        public long GetValue()
        {
            if (m_value != aTestsequenceOptions.cOption.eSwitchMappingValue.NONE)
            {
                return (long)m_value;
            }

            return 0;
        }

        /// <summary>
        /// Zero and negative numbers both become NONE; positive numbers are cast straight to the
        /// enum without checking that only known flags are set.
        /// </summary>
        public void SetFromValue(long v)
        {
            if (v <= 0)
            {
                m_value = aTestsequenceOptions.cOption.eSwitchMappingValue.NONE;
            }
            else
            {
                m_value = (aTestsequenceOptions.cOption.eSwitchMappingValue)v;
            }
        }

        /// <summary>
        /// Example: with mains allowed, MAINS_SWITCH and MAINS_SWITCH_DC_SOURCE set, switches 1 and
        /// 3 with 3 inverted, and digital out 2, the result is "AUTOMATIC: DUT power switch (DC in)
        /// / digital switch 1, 3* / digital out 2".
        /// </summary>
        public override string ToString()
        {
            if (m_value == aTestsequenceOptions.cOption.eSwitchMappingValue.NONE)
            {
                return ("MANUAL");
            }
            else
            {
                string value = "";

                if (IsMainsSwitch())
                {
                    // DC mode is only consulted once the mains switch is in use; otherwise no
                    // power text appears.
                    if (IsMainsDCMode())
                        value += " DUT power switch (DC in)";
                    else
                        value += " DUT power switch (AC in)";
                }

                bool added;

                // added tracks whether this group already has an entry. The first entry gets the
                // group label, joined with " / " when earlier text exists, and later entries only
                // get ", n".
                added = false;
                for (int i = 0; i < 6; i++)
                {
                    if (IsDigitalSwitch(i))
                    {
                        bool invert = IsDigitalSwitchInvert(i);

                        if (added)
                            value += ", " + (i + 1).ToString();
                        else if (value != "")
                            value += " / digital switch " + (i + 1).ToString();
                        else
                            value += " digital switch " + (i + 1).ToString();

                        if (invert)
                            value += INVERT_SYMBOL;

                        added = true;
                    }
                }

                // Reset so the digital-out group starts with its own label instead of continuing
                // the switch list.
                added = false;
                for (int i = 0; i < 4; i++)
                {
                    if (IsDigitalOut(i))
                    {
                        bool invert = IsDigitalOutInvert(i);

                        if (added)
                            value += ", " + (i + 1).ToString();
                        else if (value != "")
                            value += " / digital out " + (i + 1).ToString();
                        else
                            value += " digital out " + (i + 1).ToString();

                        if (invert)
                            value += INVERT_SYMBOL;

                        added = true;
                    }
                }

                // Reached when the value is not NONE but none of the listed flags applies, for
                // example a mains flag while mains usage is not allowed, giving "AUTOMATIC: no
                // source selected".
                if (value == "")
                    value += " no source selected";

                return ("AUTOMATIC:" + value);
            }
        }
    }

    class cSwitchMapperEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) { return (UITypeEditorEditStyle.Modal); }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without the editor service or a cSwitchMapper value, nothing is shown and the value
            // is returned unchanged.
            IWindowsFormsEditorService svc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            cSwitchMapper m = value as cSwitchMapper;
            if ((svc != null) && (m != null))
            {
                using (cSwitchMapperEditorForm selector_form = new cSwitchMapperEditorForm())
                {
                    selector_form.SetSwitchMapper(m.GetCopy());

                    // A null context or property descriptor throws here; the empty catch keeps the
                    // form's default caption.
                    try
                    {
                        // if possible -- give the form some name decoration -- customized for the current property
                        string title = context.PropertyDescriptor.DisplayName;
                        selector_form.Text = title;
                    }
                    catch
                    {
                    }

                    // Only OK copies the dialog result into the original instance; the original
                    // reference is returned either way, so the grid sees an in-place change.
                    if (svc.ShowDialog(selector_form) == System.Windows.Forms.DialogResult.OK)
                    {
                        cSwitchMapper n = selector_form.GetSwitchMapper();
                        if (n != null)
                        {
                            m.SetFromCopy(n);
                        }
                    }
                }

            }

            return value;
        }
    }
}
