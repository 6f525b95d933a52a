using System;
using System.Drawing;
using System.Windows.Forms;
using GeneralInterfaces;

namespace PelvoLia
{
    /// <summary>
    /// Shows the DALI bus signal form with its low level, bus power supply voltage and current
    /// limit. A click opens a dialog to change these values, which go to the owner through the
    /// set-value delegate.
    /// </summary>
    public class cSignalFormControl : UserControl
    {
        public delegate void dSetValue(double? low_level, double? bps_voltage, double? bps_current_limit);

        private cSignalFormView m_view;
        private dSetValue m_set_value;
        private bool m_clickable = true;

        private double m_low_level = cBasicTestsequenceParameters.m_standard_low_voltage;
        private double m_bps_voltage = cBasicTestsequenceParameters.m_standard_bps_voltage;
        private double m_bps_current_limit = cBasicTestsequenceParameters.m_standard_bps_current_limit;

        private Font m_text_font = new Font("Arial", 7, FontStyle.Bold);

        public cSignalFormControl()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            m_view = new cSignalFormView(new Point(0, 0), this.ClientSize);
            m_view.ResizeWindow(new Point(0, 0), this.ClientSize);
        }

        public bool Clickable
        {
            get { return m_clickable; }
            set { m_clickable = value; this.Cursor = value ? Cursors.Hand : Cursors.Default; }
        }

        public void SetDelegates(dSetValue set_value)
        {
            m_set_value = set_value;
        }

        public void UpdateValues()
        {
            Invalidate();
        }

        /// <summary>
        /// Values given as null stay as they are. The timing values are drawn by the fixed form,
        /// so only the levels and the current limit are kept.
        /// </summary>
        public void UpdateValues(byte? rise_time, byte? fall_time, ushort? te_high, ushort? te_low, double? low_level, double? bps_voltage, double? bps_current_limit)
        {
            if (low_level != null) m_low_level = low_level.Value;
            if (bps_voltage != null) m_bps_voltage = bps_voltage.Value;
            if (bps_current_limit != null) m_bps_current_limit = bps_current_limit.Value;
            Invalidate();
        }

        /// <summary>
        /// Sets the standard signal of the test sequences and hands it to the owner.
        /// </summary>
        public void ResetToDefault()
        {
            m_low_level = cBasicTestsequenceParameters.m_standard_low_voltage;
            m_bps_voltage = cBasicTestsequenceParameters.m_standard_bps_voltage;
            m_bps_current_limit = cBasicTestsequenceParameters.m_standard_bps_current_limit;
            if (m_set_value != null) m_set_value(m_low_level, m_bps_voltage, m_bps_current_limit);
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            m_view.ResizeWindow(new Point(0, 0), this.ClientSize);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            m_view.Paint(e.Graphics, this.Enabled);

            // The values stand at the levels they belong to: the supply voltage on the high level,
            // the low level below it and the current limit at the right.
            Brush text = this.Enabled ? Brushes.White : Brushes.Gray;
            Rectangle inner = m_view.m_main_inner_view;
            e.Graphics.DrawString(m_bps_voltage.ToString("0.0") + " V", m_text_font, text, inner.X + m_view.x2, inner.Y);
            e.Graphics.DrawString(m_low_level.ToString("0.0") + " V", m_text_font, text, inner.X + m_view.x4, inner.Y + m_view.y1 - m_text_font.Height);
            e.Graphics.DrawString(m_bps_current_limit.ToString("0") + " mA", m_text_font, text, inner.X + m_view.x7, inner.Y + m_view.y2);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (!m_clickable || !this.Enabled) return;

            using (Form dialog = new Form())
            {
                dialog.Text = "Bus signal";
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.MinimizeBox = false;
                dialog.MaximizeBox = false;
                dialog.ClientSize = new Size(230, 130);

                // The limits of IEC 62386-101: high level up to 22.5 V, low level within
                // +-4.5 V, supply current up to 250 mA.
                NumericUpDown bps_voltage = AddValue(dialog, 0, "Supply voltage [V]", m_bps_voltage, 0m, 22.5m, 1);
                NumericUpDown low_level = AddValue(dialog, 1, "Low level [V]", m_low_level, -4.5m, 4.5m, 1);
                NumericUpDown bps_current_limit = AddValue(dialog, 2, "Current limit [mA]", m_bps_current_limit, 0m, 250m, 0);

                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.Location = new Point(70, 98);
                Button cancel = new Button();
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.Location = new Point(150, 98);
                dialog.Controls.Add(ok);
                dialog.Controls.Add(cancel);
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;

                if (dialog.ShowDialog(this) == DialogResult.OK && m_set_value != null)
                {
                    m_set_value((double)low_level.Value, (double)bps_voltage.Value, (double)bps_current_limit.Value);
                }
            }
        }

        private static NumericUpDown AddValue(Form dialog, int row, string name, double value, decimal min, decimal max, int decimals)
        {
            Label label = new Label();
            label.Text = name;
            label.Location = new Point(8, 10 + row * 28);
            label.AutoSize = true;
            NumericUpDown number = new NumericUpDown();
            number.DecimalPlaces = decimals;
            number.Minimum = min;
            number.Maximum = max;
            number.Value = Math.Max(min, Math.Min(max, (decimal)value));
            number.Location = new Point(140, 8 + row * 28);
            number.Width = 80;
            dialog.Controls.Add(label);
            dialog.Controls.Add(number);
            return number;
        }
    }
}
