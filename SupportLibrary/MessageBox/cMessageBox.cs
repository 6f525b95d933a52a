using System;
using System.Drawing;
using System.Threading;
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
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // asked for from a thread without forms: the program's own box, shown on the forms' thread (see ShowForm)
            if (GetFormsThreadForm() != null)
            {
                return Show(text, caption, buttons, icon, 0);
            }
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
            return ShowForm(caption, delegate (Form form)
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
            });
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
            string answer = input;
            DialogResult result = ShowForm(caption, delegate (Form form)
            {
                Label label = new Label();
                TextBox text_box = new TextBox();
                Button ok_button = new Button();
                Button cancel_button = new Button();

                label.Text = text;
                label.TextAlign = LABEL_PREFERRED_ALIGNMENT;
                label.SetBounds(12, 12, LABEL_PREFERRED_WIDTH, 40);
                text_box.Text = answer;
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
                form.FormClosing += delegate { answer = text_box.Text; };
            });
            if (result == DialogResult.OK)
                input = answer;
            return result;
        }

        /// <summary>
        /// Makes a box with build on a new form, shows it and returns its result. Mono's forms are not
        /// safe on a second thread: asked for from a thread without forms while another thread runs
        /// them, the box is made and shown on that thread, not modal, as a box of a thread of its own
        /// is (the program's windows stay usable, e.g. Abort in Sequences), and the calling thread
        /// waits for the answer. A button closes the box with its result, the close box with Cancel;
        /// a wait ended without an answer (thread aborted) closes the box.
        /// </summary>
        private static DialogResult ShowForm(string caption, Action<Form> build)
        {
            Form forms_thread_form = GetFormsThreadForm();
            if (forms_thread_form == null)
            {
                using (Form form = CreateForm(caption))
                {
                    build(form);
                    return form.ShowDialog();
                }
            }

            DialogResult result = DialogResult.Cancel;
            ManualResetEvent answered = new ManualResetEvent(false);
            Form shown_form = null;
            forms_thread_form.BeginInvoke((MethodInvoker)delegate
            {
                Form form = CreateForm(caption);
                shown_form = form;
                build(form);
                foreach (System.Windows.Forms.Control control in form.Controls)
                {
                    if (control is Button)
                        control.Click += delegate { shown_form.Close(); };
                }
                form.FormClosed += delegate
                {
                    result = (form.DialogResult == DialogResult.None) ? DialogResult.Cancel : form.DialogResult;
                    answered.Set();
                };
                form.Show(forms_thread_form);
            });
            try
            {
                answered.WaitOne();
            }
            finally
            {
                // the wait ended without an answer (the test thread is aborted): the box goes too
                if (!answered.WaitOne(0))
                    forms_thread_form.BeginInvoke((MethodInvoker)delegate { shown_form.Close(); });
            }
            return result;
        }

        /// <summary>A form of the thread that runs the program's forms when the calling thread runs none, else null.</summary>
        private static Form GetFormsThreadForm()
        {
            lock (Application.OpenForms)
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (!form.InvokeRequired)
                        return null;
                }
                return (Application.OpenForms.Count > 0) ? Application.OpenForms[0] : null;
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
