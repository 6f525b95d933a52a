using System;
using System.Windows.Forms;

namespace SupportLibrary.LimitedText
{
    /// <summary>
    /// Keeps the text of a control a number within Min..Max. When the control is left or Enter
    /// is pressed, a value out of range is clipped and a text that is no number returns to the
    /// last valid one.
    /// </summary>
    public abstract class aLimitedText<T> where T : struct, IComparable<T>
    {
        protected System.Windows.Forms.Control m_control;
        private string m_last_valid_text;

        public T? Min { get; set; }
        public T? Max { get; set; }

        protected aLimitedText(System.Windows.Forms.Control control, T? min, T? max)
        {
            m_control = control;
            Min = min;
            Max = max;
            m_control.Leave += new EventHandler(Check);
            m_control.KeyDown += new KeyEventHandler(KeyDown);
        }

        public string Text
        {
            get { return m_control.Text; }
            set { m_control.Text = value; }
        }

        /// <summary>The number in the text, clipped to Min..Max; null when the text is no number.</summary>
        public T? Value
        {
            get
            {
                T value;
                if (!TryParse(m_control.Text.Trim(), out value))
                    return null;
                return Clip(value);
            }
            set
            {
                m_control.Text = value.HasValue ? Format(Clip(value.Value)) : "";
                m_last_valid_text = m_control.Text;
            }
        }

        protected abstract bool TryParse(string text, out T value);

        protected abstract string Format(T value);

        private T Clip(T value)
        {
            if (Max.HasValue && value.CompareTo(Max.Value) > 0)
                return Max.Value;
            if (Min.HasValue && value.CompareTo(Min.Value) < 0)
                return Min.Value;
            return value;
        }

        private void Check(object sender, EventArgs e)
        {
            T? value = Value;
            if (value.HasValue)
                Value = value;
            else
                m_control.Text = m_last_valid_text;
        }

        private void KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                Check(sender, e);
        }
    }
}
