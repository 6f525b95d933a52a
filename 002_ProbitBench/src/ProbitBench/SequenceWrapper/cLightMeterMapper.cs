/*
 * Holds the light-meter setting (automatic flag, stabilization time in seconds, on/off threshold
 * in lux) and lets the property grid edit it through a modal dialog. The editor hands the dialog a
 * copy from GetCopy. Only when the dialog closes with OK does it copy the result back into the
 * original with SetFromCopy, so cancelling leaves the original untouched. The same object
 * reference is returned, so the edit works by changing that instance in place.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace ProbitBench.SequenceWrapper
{
    class cLightMeterMapper
    {
        public bool m_automatic;
        /// <summary>
        /// The defaults of 5 s and 10 lx are repeated in SetToDefault; keep both places in step.
        /// </summary>
        public double m_stabilization_time_in_s = 5 ;
        public double m_on_off_threshold_in_lx = 10 ;

        public cLightMeterMapper()
        {
        }

        public void SetToDefault()
        {
            m_automatic = false;
            m_stabilization_time_in_s = 5;
            m_on_off_threshold_in_lx = 10;
        }

        public cLightMeterMapper GetCopy()
        {
            return new cLightMeterMapper()
            {
                m_automatic = this.m_automatic,
                m_stabilization_time_in_s = this.m_stabilization_time_in_s,
                m_on_off_threshold_in_lx = this.m_on_off_threshold_in_lx
            };
        }

        public void SetFromCopy(cLightMeterMapper v)
        {
            // A null argument is ignored and leaves all three fields as they are.
            if (v != null)
            {
                m_automatic = v.m_automatic;
                m_stabilization_time_in_s = v.m_stabilization_time_in_s;
                m_on_off_threshold_in_lx = v.m_on_off_threshold_in_lx;
            }
        }

        /// <summary>
        /// Always returns true; the values are delivered through the ref parameters.
        /// </summary>
        public bool GetValue(ref bool automatic, ref double stabilization_time, ref double on_off_threshold)
        {
            automatic = m_automatic;
            stabilization_time = m_stabilization_time_in_s;
            on_off_threshold = m_on_off_threshold_in_lx;

            return true;
        }

        public void SetFromValue(bool automatic, double stabilization_time, double on_off_threshold)
        {
            m_automatic = automatic;
            m_stabilization_time_in_s = stabilization_time;
            m_on_off_threshold_in_lx = on_off_threshold;
        }

        /// <summary>
        /// With automatic set, 5 s and 10 lx this gives "AUTOMATIC: 5s / 10lx"; the numbers use the
        /// current culture's format, so 2.5 may print as 2,5.
        /// </summary>
        public override string ToString()
        {
            if (m_automatic)
            {
                return ("AUTOMATIC:" + " " + m_stabilization_time_in_s.ToString() + "s" + " / " + m_on_off_threshold_in_lx.ToString() + "lx");
            }
            else
            {
                return ("MANUAL");
            }
        }
    }

    class cLightMeterMapperEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) { return( UITypeEditorEditStyle.Modal ); }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // If the editor service is missing or the value is not a cLightMeterMapper, no dialog
            // is shown and the value comes back unchanged.
            IWindowsFormsEditorService svc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            cLightMeterMapper m = value as cLightMeterMapper;
            if ((svc != null) && (m != null))
            {
                using (cLightMeterMapperEditorForm selector_form = new cLightMeterMapperEditorForm())
                {
                    selector_form.SetLightMeterMapper(m.GetCopy());

                    // A null context or property descriptor throws here; the empty catch swallows
                    // it and the form keeps its default caption.
                    try
                    {
                        // if possible -- give the form some name decoration -- customized for the current property
                        string title = context.PropertyDescriptor.DisplayName;
                        selector_form.Text = title;
                    }
                    catch
                    {
                    }

                    if (svc.ShowDialog(selector_form) == System.Windows.Forms.DialogResult.OK)
                    {
                        cLightMeterMapper n = selector_form.GetLightMeterMapper();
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
