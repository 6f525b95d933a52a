/*
 * Makes a TextBox that holds an integer within optional limits. On Enter it stores its text in
 * Tag. On Leave it replaces the text with the result of GetValidatedIntegerString, which clamps an
 * out-of-range number or falls back to the stored text if parsing fails. Pressing Return runs the
 * leave step and then the enter step, so the validated text becomes the new fallback. The static
 * helpers keep no state of their own and pass data only through Tag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelvoLia.IntLimitTextBox
{
    public class cIntLimitTextBox : System.Windows.Forms.TextBox
    {

        int? m_max = null;
        int? m_min = null;

        [Category("Limits")]
        [Description("Sets max limit.")]
        public int? MaximumLimit
        {
            get
            {
                return m_max;
            }
            set
            {
                m_max = value;
            }
        }
        [Category("Limits")]
        [Description("Sets min limit.")]
        public int? MinimumLimit
        {
            get
            {
                return m_min;
            }
            set 
            {
                m_min = value;
            }
        }

        static public string GetValidatedIntegerString(string text, string failed_text, int? min, int? max)
        {
            // Input longer than 16 characters is cut to its first 16 before parsing.
            if (text.Length > 16)
            {
                text = text.Remove(16);
            }

            // A number that parses and lies in range is returned exactly as typed, not
            // reformatted, so "007" stays "007". With min 0 and max 100, "150" becomes "100" and
            // "-5" becomes "0". "abc", an empty string or an overflow such as "99999999999" makes
            // Convert throw, and failed_text is returned.
            int value = 0;
            try
            {
                value = Convert.ToInt32(text);
                if (min.HasValue == true && value < min.Value)
                {
                    text = min.Value.ToString();
                }
                if (max.HasValue == true && value > max.Value)
                {
                    text = max.Value.ToString();
                }
            }
            catch
            {
                text = failed_text;
            }

            return text;
        }
        static public void TextBox_SaveValueInTag_Enter(object sender)
        {
            if (sender != null)
            {
                // The type checks compare exact types, so a subclass of either type is not saved.
                if (sender.GetType() == typeof(cIntLimitTextBox))
                {
                    (sender as cIntLimitTextBox).Tag = (sender as cIntLimitTextBox).Text;
                }
                if (sender.GetType() == typeof(TextBox))
                {
                    (sender as TextBox).Tag = (sender as TextBox).Text;
                }
            }
        }
        static public string TextBox_GetSavedValueFromTag_Leave(object sender)
        {
            // Returns "" when the sender is not exactly a cIntLimitTextBox or Tag holds no string,
            // so text that cannot be parsed is then cleared.
            string last_text = "";
            if (sender != null &&
                sender.GetType() == typeof(cIntLimitTextBox) &&
                (sender as cIntLimitTextBox).Tag != null &&
                (sender as cIntLimitTextBox).Tag.GetType() == typeof(string))
            {
                try
                {
                    last_text = (string)((sender as cIntLimitTextBox).Tag);
                }
                catch
                {

                }
            }
            return last_text;
        }


        public cIntLimitTextBox()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Enter has to run before Leave for the fallback to exist, and the WinForms focus
            // order gives that order.
            this.Leave += LeaveEvent;
            this.Enter += EnterEvent;
            PreviewKeyDown += PreviewKeyDownEvent;
        }

        private void EnterEvent(object sender, EventArgs args)
        {
            TextBox_SaveValueInTag_Enter(sender);
        }
        private void LeaveEvent(object sender, EventArgs args)
        {
            string last_text = TextBox_GetSavedValueFromTag_Leave(sender);

            string current_text = Text;

            Text = GetValidatedIntegerString(current_text, last_text, m_min, m_max);
        }
        private void PreviewKeyDownEvent(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Passing null args is harmless because neither handler reads them.
                LeaveEvent(sender, null); 
                EnterEvent(sender, null);
            }
        }
    }
}
