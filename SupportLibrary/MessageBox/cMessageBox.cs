using System;
using System.Drawing;
using System.Windows.Forms;

namespace SupportLibrary.MessageBox
{
    /// <summary>Message boxes of the program: the system message box, boxes with own button texts, and a text input box.</summary>
    public static class cMessageBox
    {
        /// <summary>Width and text alignment of the text in the program's own boxes.</summary>
        public static int LABEL_PREFERRED_WIDTH = 300;
        public static ContentAlignment LABEL_PREFERRED_ALIGNMENT = ContentAlignment.MiddleLeft;

        public static DialogResult Show(string text, string caption)
        {
            return System.Windows.Forms.MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return System.Windows.Forms.MessageBox.Show(text, caption, buttons, icon);
        }

        /// <summary>
        /// A message box of the program's own: the button with index default_button (0 based) is
        /// the default, the text is width pixels wide (LABEL_PREFERRED_WIDTH when 0), and
        /// button_texts relabel the buttons in order; each button still returns its usual result.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, int default_button, int width = 0, params string[] button_texts)
        {
            DialogResult[] results = GetResults(buttons);
            using (Form form = CreateForm(caption))
            {
                Label label = new Label();
                label.Text = text;
                label.TextAlign = LABEL_PREFERRED_ALIGNMENT;
                int label_width = (width > 0) ? width : LABEL_PREFERRED_WIDTH;
                int label_height = Math.Max(32, TextRenderer.MeasureText(text, label.Font, new Size(label_width, 0), TextFormatFlags.WordBreak).Height);
                int left = 12;
                Icon system_icon = GetIcon(icon);
                if (system_icon != null)
                {
                    PictureBox picture = new PictureBox();
                    picture.Image = system_icon.ToBitmap();
                    picture.SetBounds(12, 12, 32, 32);
                    form.Controls.Add(picture);
                    left = 56;
                }
                label.SetBounds(left, 12, label_width, label_height);
                form.Controls.Add(label);

                int button_width = 75;
                for (int i = 0; i < results.Length; i++)
                {
                    string button_text = (button_texts != null && i < button_texts.Length) ? button_texts[i] : results[i].ToString();
                    button_width = Math.Max(button_width, TextRenderer.MeasureText(button_text, label.Font).Width + 20);
                }
                int client_width = Math.Max(left + label_width + 12, results.Length * (button_width + 6) + 18);
                for (int i = 0; i < results.Length; i++)
                {
                    Button button = new Button();
                    button.Text = (button_texts != null && i < button_texts.Length) ? button_texts[i] : results[i].ToString();
                    button.DialogResult = results[i];
                    button.SetBounds(client_width - (results.Length - i) * (button_width + 6) - 6, label_height + 24, button_width, 23);
                    form.Controls.Add(button);
                    if (i == default_button)
                    {
                        form.AcceptButton = button;
                        form.ActiveControl = button;
                    }
                }
                form.ClientSize = new Size(client_width, label_height + 59);
                return form.ShowDialog();
            }
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, IWin32Window owner, int width)
        {
            return System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon);
        }

        public static DialogResult ShowAsBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(text, caption, buttons, icon);
        }

        public static DialogResult ShowAsBoxNoFrame(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(text, caption, buttons, icon);
        }

        /// <summary>Asks for a text; input holds the preset and, after OK, the answer.</summary>
        public static DialogResult ShowInput(string text, string caption, ref string input)
        {
            using (Form form = CreateForm(caption))
            {
                Label label = new Label();
                TextBox text_box = new TextBox();
                Button ok_button = new Button();
                Button cancel_button = new Button();

                label.Text = text;
                label.TextAlign = LABEL_PREFERRED_ALIGNMENT;
                label.SetBounds(12, 12, LABEL_PREFERRED_WIDTH, 40);
                text_box.Text = input;
                text_box.SetBounds(12, 58, LABEL_PREFERRED_WIDTH, 20);
                ok_button.Text = "OK";
                ok_button.DialogResult = DialogResult.OK;
                ok_button.SetBounds(LABEL_PREFERRED_WIDTH - 150, 90, 75, 23);
                cancel_button.Text = "Cancel";
                cancel_button.DialogResult = DialogResult.Cancel;
                cancel_button.SetBounds(LABEL_PREFERRED_WIDTH - 63, 90, 75, 23);

                form.ClientSize = new Size(LABEL_PREFERRED_WIDTH + 24, 125);
                form.Controls.AddRange(new System.Windows.Forms.Control[] { label, text_box, ok_button, cancel_button });
                form.AcceptButton = ok_button;
                form.CancelButton = cancel_button;

                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                    input = text_box.Text;
                return result;
            }
        }

        private static Form CreateForm(string caption)
        {
            Form form = new Form();
            form.Text = caption;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.ShowInTaskbar = false;
            return form;
        }

        private static DialogResult[] GetResults(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    return new DialogResult[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore:
                    return new DialogResult[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel:
                    return new DialogResult[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo:
                    return new DialogResult[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel:
                    return new DialogResult[] { DialogResult.Retry, DialogResult.Cancel };
                default:
                    return new DialogResult[] { DialogResult.OK };
            }
        }

        private static Icon GetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error:
                    return SystemIcons.Error;
                case MessageBoxIcon.Question:
                    return SystemIcons.Question;
                case MessageBoxIcon.Warning:
                    return SystemIcons.Warning;
                case MessageBoxIcon.Information:
                    return SystemIcons.Information;
                default:
                    return null;
            }
        }
    }
}
