/*
 * Sets up the media check button as a small checkable box: Init runs the base setup without its
 * first-call work, applies the checkbox defaults, and only on the first call runs InitDrawing;
 * CheckBoxText forwards to Text and repaints.
 */
using System.Windows.Forms;
using System.Drawing;

namespace SkinDesign.PelvoLia.CheckBox
{
    [System.ComponentModel.DefaultEvent("ValueChanged")]
    public class cCheckBox : SkinDesign.PelvoLia.MediaCheckButton.cMediaCheckButton
    {
        [System.ComponentModel.Category("CheckBox"), System.ComponentModel.Browsable(true), System.ComponentModel.Description("The text that is displayed on the checkbox.")]
        public string CheckBoxText
        {
            get { return Text; }
            set { Text = value; Invalidate(); }
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            Name = "cCheckBox";
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            MinimumSize = new Size(8, 8);
            Size = new Size(16, 16);

            Text = "";
            TextAlignment = ContentAlignment.MiddleCenter;
            TextMargin = 2;
            EnableCheckability = true;
            CheckSizeOffset = 3;

            ResumeLayout(false);
        }

        protected override void Init(bool first_call)
        {
            base.Init(false);

            InitializeComponent();

            if (first_call)
            {
                InitDrawing();
            }
        }
    }
}
