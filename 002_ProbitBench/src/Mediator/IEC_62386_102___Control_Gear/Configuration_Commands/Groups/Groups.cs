/*
 * A WinForms user control that shows two rows of numbered buttons: an "Add to Group" row and a
 * "Remove from Group" row below it. The constructor builds the whole layout through
 * InitializeComponent. No click handlers are attached here, so the buttons carry labels and
 * positions only. The upper box holds labels 0–13. Its "14" and "15" buttons sit directly on the
 * control, overlapping the box's right edge.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Mediator.IEC_62386_102___Control_Gear.Configuration_Commands.Groups
{
    public class Groups : UserControl
    {
        /// <summary>
        /// Upper box at (3,3); only the fourteen buttons labelled 0–13 are its children.
        /// </summary>
        private SkinDesign.PelvoLia.GroupBox.cGroupBox groupBox2;
        private SkinDesign.PelvoLia.Button.cButton cButton1;
        /// <summary>
        /// Labelled "15" but added to the control itself, so its (447,21) is in control
        /// coordinates, not box coordinates.
        /// </summary>
        private SkinDesign.PelvoLia.Button.cButton cButton2;
        private SkinDesign.PelvoLia.Button.cButton cButton3;
        private SkinDesign.PelvoLia.Button.cButton cButton4;
        private SkinDesign.PelvoLia.Button.cButton cButton5;
        private SkinDesign.PelvoLia.Button.cButton cButton6;
        private SkinDesign.PelvoLia.Button.cButton cButton7;
        private SkinDesign.PelvoLia.Button.cButton cButton8;
        private SkinDesign.PelvoLia.Button.cButton cButton9;
        private SkinDesign.PelvoLia.Button.cButton cButton10;
        private SkinDesign.PelvoLia.Button.cButton cButton11;
        private SkinDesign.PelvoLia.Button.cButton cButton12;
        private SkinDesign.PelvoLia.Button.cButton cButton13;
        private SkinDesign.PelvoLia.Button.cButton cButton14;
        private SkinDesign.PelvoLia.Button.cButton cButton15;
        private SkinDesign.PelvoLia.Button.cButton cButton16;
        /// <summary>
        /// Lower box at (3,53), directly under the 47-pixel-high upper box; it holds all sixteen
        /// buttons, 0–15.
        /// </summary>
        private SkinDesign.PelvoLia.GroupBox.cGroupBox groupBox1;
        private SkinDesign.PelvoLia.Button.cButton cButton32;
        private SkinDesign.PelvoLia.Button.cButton cButton31;
        private SkinDesign.PelvoLia.Button.cButton cButton17;
        private SkinDesign.PelvoLia.Button.cButton cButton18;
        private SkinDesign.PelvoLia.Button.cButton cButton19;
        private SkinDesign.PelvoLia.Button.cButton cButton20;
        private SkinDesign.PelvoLia.Button.cButton cButton21;
        private SkinDesign.PelvoLia.Button.cButton cButton22;
        private SkinDesign.PelvoLia.Button.cButton cButton23;
        private SkinDesign.PelvoLia.Button.cButton cButton24;
        private SkinDesign.PelvoLia.Button.cButton cButton25;
        private SkinDesign.PelvoLia.Button.cButton cButton26;
        private SkinDesign.PelvoLia.Button.cButton cButton27;
        private SkinDesign.PelvoLia.Button.cButton cButton28;
        private SkinDesign.PelvoLia.Button.cButton cButton29;
        private SkinDesign.PelvoLia.Button.cButton cButton30;
        private IContainer components;

        public Groups()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container only when called from Dispose() rather than a finalizer, and
            // only if it exists.
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Single-digit buttons are 24 wide and step 28 from x=4 (label 7 sits at 4+7·28=200).
        /// Two-digit buttons are 28 wide and step 32 from 284.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox2 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.groupBox1 = new SkinDesign.PelvoLia.GroupBox.cGroupBox();
            this.cButton2 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton4 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton1 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton3 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton5 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton6 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton7 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton8 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton9 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton10 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton11 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton12 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton13 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton14 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton15 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton16 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton32 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton31 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton17 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton18 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton19 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton20 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton21 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton22 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton23 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton24 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton25 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton26 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton27 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton28 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton29 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton30 = new SkinDesign.PelvoLia.Button.cButton();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox2.Controls.Add(this.cButton1);
            this.groupBox2.Controls.Add(this.cButton3);
            this.groupBox2.Controls.Add(this.cButton5);
            this.groupBox2.Controls.Add(this.cButton6);
            this.groupBox2.Controls.Add(this.cButton7);
            this.groupBox2.Controls.Add(this.cButton8);
            this.groupBox2.Controls.Add(this.cButton9);
            this.groupBox2.Controls.Add(this.cButton10);
            this.groupBox2.Controls.Add(this.cButton11);
            this.groupBox2.Controls.Add(this.cButton12);
            this.groupBox2.Controls.Add(this.cButton13);
            this.groupBox2.Controls.Add(this.cButton14);
            this.groupBox2.Controls.Add(this.cButton15);
            this.groupBox2.Controls.Add(this.cButton16);
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(477, 47);
            this.groupBox2.TabIndex = 50;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Add to Group";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cButton32);
            this.groupBox1.Controls.Add(this.cButton31);
            this.groupBox1.Controls.Add(this.cButton17);
            this.groupBox1.Controls.Add(this.cButton18);
            this.groupBox1.Controls.Add(this.cButton19);
            this.groupBox1.Controls.Add(this.cButton20);
            this.groupBox1.Controls.Add(this.cButton21);
            this.groupBox1.Controls.Add(this.cButton22);
            this.groupBox1.Controls.Add(this.cButton23);
            this.groupBox1.Controls.Add(this.cButton24);
            this.groupBox1.Controls.Add(this.cButton25);
            this.groupBox1.Controls.Add(this.cButton26);
            this.groupBox1.Controls.Add(this.cButton27);
            this.groupBox1.Controls.Add(this.cButton28);
            this.groupBox1.Controls.Add(this.cButton29);
            this.groupBox1.Controls.Add(this.cButton30);
            this.groupBox1.Location = new System.Drawing.Point(3, 53);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(477, 47);
            this.groupBox1.TabIndex = 51;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Remove from Group";
            // 
            // cButton2
            // 
            this.cButton2.BackColor = System.Drawing.Color.Transparent;
            this.cButton2.ButtonText = "15";
            this.cButton2.Clickable = true;
            this.cButton2.EnableHoverAnimation = false;
            this.cButton2.HoverAnimationRate = 30;
            this.cButton2.Location = new System.Drawing.Point(447, 21);
            this.cButton2.Margin = new System.Windows.Forms.Padding(2);
            this.cButton2.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton2.Name = "cButton2";
            this.cButton2.ProgressAnimationRate = 4;
            this.cButton2.ShowFocus = true;
            this.cButton2.ShowProgressAnimation = false;
            this.cButton2.ShowProgressAnimationVertical = false;
            this.cButton2.Size = new System.Drawing.Size(28, 24);
            this.cButton2.TabIndex = 46;
            this.cButton2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton4
            // 
            this.cButton4.BackColor = System.Drawing.Color.Transparent;
            this.cButton4.ButtonText = "14";
            this.cButton4.Clickable = true;
            this.cButton4.EnableHoverAnimation = false;
            this.cButton4.HoverAnimationRate = 30;
            this.cButton4.Location = new System.Drawing.Point(415, 21);
            this.cButton4.Margin = new System.Windows.Forms.Padding(2);
            this.cButton4.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton4.Name = "cButton4";
            this.cButton4.ProgressAnimationRate = 4;
            this.cButton4.ShowFocus = true;
            this.cButton4.ShowProgressAnimation = false;
            this.cButton4.ShowProgressAnimationVertical = false;
            this.cButton4.Size = new System.Drawing.Size(28, 24);
            this.cButton4.TabIndex = 45;
            this.cButton4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton1
            // 
            this.cButton1.BackColor = System.Drawing.Color.Transparent;
            this.cButton1.ButtonText = "0";
            this.cButton1.Clickable = true;
            this.cButton1.EnableHoverAnimation = false;
            this.cButton1.HoverAnimationRate = 30;
            this.cButton1.Location = new System.Drawing.Point(4, 18);
            this.cButton1.Margin = new System.Windows.Forms.Padding(2);
            this.cButton1.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton1.Name = "cButton1";
            this.cButton1.ProgressAnimationRate = 4;
            this.cButton1.ShowFocus = true;
            this.cButton1.ShowProgressAnimation = false;
            this.cButton1.ShowProgressAnimationVertical = false;
            this.cButton1.Size = new System.Drawing.Size(24, 24);
            this.cButton1.TabIndex = 31;
            this.cButton1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton3
            // 
            this.cButton3.BackColor = System.Drawing.Color.Transparent;
            this.cButton3.ButtonText = "1";
            this.cButton3.Clickable = true;
            this.cButton3.EnableHoverAnimation = false;
            this.cButton3.HoverAnimationRate = 30;
            this.cButton3.Location = new System.Drawing.Point(32, 18);
            this.cButton3.Margin = new System.Windows.Forms.Padding(2);
            this.cButton3.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton3.Name = "cButton3";
            this.cButton3.ProgressAnimationRate = 4;
            this.cButton3.ShowFocus = true;
            this.cButton3.ShowProgressAnimation = false;
            this.cButton3.ShowProgressAnimationVertical = false;
            this.cButton3.Size = new System.Drawing.Size(24, 24);
            this.cButton3.TabIndex = 32;
            this.cButton3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton5
            // 
            this.cButton5.BackColor = System.Drawing.Color.Transparent;
            this.cButton5.ButtonText = "2";
            this.cButton5.Clickable = true;
            this.cButton5.EnableHoverAnimation = false;
            this.cButton5.HoverAnimationRate = 30;
            this.cButton5.Location = new System.Drawing.Point(60, 18);
            this.cButton5.Margin = new System.Windows.Forms.Padding(2);
            this.cButton5.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton5.Name = "cButton5";
            this.cButton5.ProgressAnimationRate = 4;
            this.cButton5.ShowFocus = true;
            this.cButton5.ShowProgressAnimation = false;
            this.cButton5.ShowProgressAnimationVertical = false;
            this.cButton5.Size = new System.Drawing.Size(24, 24);
            this.cButton5.TabIndex = 33;
            this.cButton5.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton6
            // 
            this.cButton6.BackColor = System.Drawing.Color.Transparent;
            this.cButton6.ButtonText = "13";
            this.cButton6.Clickable = true;
            this.cButton6.EnableHoverAnimation = false;
            this.cButton6.HoverAnimationRate = 30;
            this.cButton6.Location = new System.Drawing.Point(380, 18);
            this.cButton6.Margin = new System.Windows.Forms.Padding(2);
            this.cButton6.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton6.Name = "cButton6";
            this.cButton6.ProgressAnimationRate = 4;
            this.cButton6.ShowFocus = true;
            this.cButton6.ShowProgressAnimation = false;
            this.cButton6.ShowProgressAnimationVertical = false;
            this.cButton6.Size = new System.Drawing.Size(28, 24);
            this.cButton6.TabIndex = 44;
            this.cButton6.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton7
            // 
            this.cButton7.BackColor = System.Drawing.Color.Transparent;
            this.cButton7.ButtonText = "3";
            this.cButton7.Clickable = true;
            this.cButton7.EnableHoverAnimation = false;
            this.cButton7.HoverAnimationRate = 30;
            this.cButton7.Location = new System.Drawing.Point(88, 18);
            this.cButton7.Margin = new System.Windows.Forms.Padding(2);
            this.cButton7.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton7.Name = "cButton7";
            this.cButton7.ProgressAnimationRate = 4;
            this.cButton7.ShowFocus = true;
            this.cButton7.ShowProgressAnimation = false;
            this.cButton7.ShowProgressAnimationVertical = false;
            this.cButton7.Size = new System.Drawing.Size(24, 24);
            this.cButton7.TabIndex = 34;
            this.cButton7.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton8
            // 
            this.cButton8.BackColor = System.Drawing.Color.Transparent;
            this.cButton8.ButtonText = "12";
            this.cButton8.Clickable = true;
            this.cButton8.EnableHoverAnimation = false;
            this.cButton8.HoverAnimationRate = 30;
            this.cButton8.Location = new System.Drawing.Point(348, 18);
            this.cButton8.Margin = new System.Windows.Forms.Padding(2);
            this.cButton8.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton8.Name = "cButton8";
            this.cButton8.ProgressAnimationRate = 4;
            this.cButton8.ShowFocus = true;
            this.cButton8.ShowProgressAnimation = false;
            this.cButton8.ShowProgressAnimationVertical = false;
            this.cButton8.Size = new System.Drawing.Size(28, 24);
            this.cButton8.TabIndex = 43;
            this.cButton8.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton9
            // 
            this.cButton9.BackColor = System.Drawing.Color.Transparent;
            this.cButton9.ButtonText = "4";
            this.cButton9.Clickable = true;
            this.cButton9.EnableHoverAnimation = false;
            this.cButton9.HoverAnimationRate = 30;
            this.cButton9.Location = new System.Drawing.Point(116, 18);
            this.cButton9.Margin = new System.Windows.Forms.Padding(2);
            this.cButton9.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton9.Name = "cButton9";
            this.cButton9.ProgressAnimationRate = 4;
            this.cButton9.ShowFocus = true;
            this.cButton9.ShowProgressAnimation = false;
            this.cButton9.ShowProgressAnimationVertical = false;
            this.cButton9.Size = new System.Drawing.Size(24, 24);
            this.cButton9.TabIndex = 35;
            this.cButton9.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton10
            // 
            this.cButton10.BackColor = System.Drawing.Color.Transparent;
            this.cButton10.ButtonText = "11";
            this.cButton10.Clickable = true;
            this.cButton10.EnableHoverAnimation = false;
            this.cButton10.HoverAnimationRate = 30;
            this.cButton10.Location = new System.Drawing.Point(316, 18);
            this.cButton10.Margin = new System.Windows.Forms.Padding(2);
            this.cButton10.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton10.Name = "cButton10";
            this.cButton10.ProgressAnimationRate = 4;
            this.cButton10.ShowFocus = true;
            this.cButton10.ShowProgressAnimation = false;
            this.cButton10.ShowProgressAnimationVertical = false;
            this.cButton10.Size = new System.Drawing.Size(28, 24);
            this.cButton10.TabIndex = 42;
            this.cButton10.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton11
            // 
            this.cButton11.BackColor = System.Drawing.Color.Transparent;
            this.cButton11.ButtonText = "5";
            this.cButton11.Clickable = true;
            this.cButton11.EnableHoverAnimation = false;
            this.cButton11.HoverAnimationRate = 30;
            this.cButton11.Location = new System.Drawing.Point(144, 18);
            this.cButton11.Margin = new System.Windows.Forms.Padding(2);
            this.cButton11.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton11.Name = "cButton11";
            this.cButton11.ProgressAnimationRate = 4;
            this.cButton11.ShowFocus = true;
            this.cButton11.ShowProgressAnimation = false;
            this.cButton11.ShowProgressAnimationVertical = false;
            this.cButton11.Size = new System.Drawing.Size(24, 24);
            this.cButton11.TabIndex = 36;
            this.cButton11.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton12
            // 
            this.cButton12.BackColor = System.Drawing.Color.Transparent;
            this.cButton12.ButtonText = "10";
            this.cButton12.Clickable = true;
            this.cButton12.EnableHoverAnimation = false;
            this.cButton12.HoverAnimationRate = 30;
            this.cButton12.Location = new System.Drawing.Point(284, 18);
            this.cButton12.Margin = new System.Windows.Forms.Padding(2);
            this.cButton12.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton12.Name = "cButton12";
            this.cButton12.ProgressAnimationRate = 4;
            this.cButton12.ShowFocus = true;
            this.cButton12.ShowProgressAnimation = false;
            this.cButton12.ShowProgressAnimationVertical = false;
            this.cButton12.Size = new System.Drawing.Size(28, 24);
            this.cButton12.TabIndex = 41;
            this.cButton12.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton13
            // 
            this.cButton13.BackColor = System.Drawing.Color.Transparent;
            this.cButton13.ButtonText = "6";
            this.cButton13.Clickable = true;
            this.cButton13.EnableHoverAnimation = false;
            this.cButton13.HoverAnimationRate = 30;
            this.cButton13.Location = new System.Drawing.Point(172, 18);
            this.cButton13.Margin = new System.Windows.Forms.Padding(2);
            this.cButton13.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton13.Name = "cButton13";
            this.cButton13.ProgressAnimationRate = 4;
            this.cButton13.ShowFocus = true;
            this.cButton13.ShowProgressAnimation = false;
            this.cButton13.ShowProgressAnimationVertical = false;
            this.cButton13.Size = new System.Drawing.Size(24, 24);
            this.cButton13.TabIndex = 37;
            this.cButton13.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton14
            // 
            this.cButton14.BackColor = System.Drawing.Color.Transparent;
            this.cButton14.ButtonText = "9";
            this.cButton14.Clickable = true;
            this.cButton14.EnableHoverAnimation = false;
            this.cButton14.HoverAnimationRate = 30;
            this.cButton14.Location = new System.Drawing.Point(256, 18);
            this.cButton14.Margin = new System.Windows.Forms.Padding(2);
            this.cButton14.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton14.Name = "cButton14";
            this.cButton14.ProgressAnimationRate = 4;
            this.cButton14.ShowFocus = true;
            this.cButton14.ShowProgressAnimation = false;
            this.cButton14.ShowProgressAnimationVertical = false;
            this.cButton14.Size = new System.Drawing.Size(24, 24);
            this.cButton14.TabIndex = 40;
            this.cButton14.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton15
            // 
            this.cButton15.BackColor = System.Drawing.Color.Transparent;
            this.cButton15.ButtonText = "7";
            this.cButton15.Clickable = true;
            this.cButton15.EnableHoverAnimation = false;
            this.cButton15.HoverAnimationRate = 30;
            this.cButton15.Location = new System.Drawing.Point(200, 18);
            this.cButton15.Margin = new System.Windows.Forms.Padding(2);
            this.cButton15.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton15.Name = "cButton15";
            this.cButton15.ProgressAnimationRate = 4;
            this.cButton15.ShowFocus = true;
            this.cButton15.ShowProgressAnimation = false;
            this.cButton15.ShowProgressAnimationVertical = false;
            this.cButton15.Size = new System.Drawing.Size(24, 24);
            this.cButton15.TabIndex = 38;
            this.cButton15.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton16
            // 
            this.cButton16.BackColor = System.Drawing.Color.Transparent;
            this.cButton16.ButtonText = "8";
            this.cButton16.Clickable = true;
            this.cButton16.EnableHoverAnimation = false;
            this.cButton16.HoverAnimationRate = 30;
            this.cButton16.Location = new System.Drawing.Point(228, 18);
            this.cButton16.Margin = new System.Windows.Forms.Padding(2);
            this.cButton16.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton16.Name = "cButton16";
            this.cButton16.ProgressAnimationRate = 4;
            this.cButton16.ShowFocus = true;
            this.cButton16.ShowProgressAnimation = false;
            this.cButton16.ShowProgressAnimationVertical = false;
            this.cButton16.Size = new System.Drawing.Size(24, 24);
            this.cButton16.TabIndex = 39;
            this.cButton16.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton32
            // 
            this.cButton32.BackColor = System.Drawing.Color.Transparent;
            this.cButton32.ButtonText = "15";
            this.cButton32.Clickable = true;
            this.cButton32.EnableHoverAnimation = false;
            this.cButton32.HoverAnimationRate = 30;
            this.cButton32.Location = new System.Drawing.Point(444, 18);
            this.cButton32.Margin = new System.Windows.Forms.Padding(2);
            this.cButton32.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton32.Name = "cButton32";
            this.cButton32.ProgressAnimationRate = 4;
            this.cButton32.ShowFocus = true;
            this.cButton32.ShowProgressAnimation = false;
            this.cButton32.ShowProgressAnimationVertical = false;
            this.cButton32.Size = new System.Drawing.Size(28, 24);
            this.cButton32.TabIndex = 52;
            this.cButton32.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton31
            // 
            this.cButton31.BackColor = System.Drawing.Color.Transparent;
            this.cButton31.ButtonText = "14";
            this.cButton31.Clickable = true;
            this.cButton31.EnableHoverAnimation = false;
            this.cButton31.HoverAnimationRate = 30;
            this.cButton31.Location = new System.Drawing.Point(412, 18);
            this.cButton31.Margin = new System.Windows.Forms.Padding(2);
            this.cButton31.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton31.Name = "cButton31";
            this.cButton31.ProgressAnimationRate = 4;
            this.cButton31.ShowFocus = true;
            this.cButton31.ShowProgressAnimation = false;
            this.cButton31.ShowProgressAnimationVertical = false;
            this.cButton31.Size = new System.Drawing.Size(28, 24);
            this.cButton31.TabIndex = 52;
            this.cButton31.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton17
            // 
            this.cButton17.BackColor = System.Drawing.Color.Transparent;
            this.cButton17.ButtonText = "0";
            this.cButton17.Clickable = true;
            this.cButton17.EnableHoverAnimation = false;
            this.cButton17.HoverAnimationRate = 30;
            this.cButton17.Location = new System.Drawing.Point(4, 18);
            this.cButton17.Margin = new System.Windows.Forms.Padding(2);
            this.cButton17.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton17.Name = "cButton17";
            this.cButton17.ProgressAnimationRate = 4;
            this.cButton17.ShowFocus = true;
            this.cButton17.ShowProgressAnimation = false;
            this.cButton17.ShowProgressAnimationVertical = false;
            this.cButton17.Size = new System.Drawing.Size(24, 24);
            this.cButton17.TabIndex = 31;
            this.cButton17.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton18
            // 
            this.cButton18.BackColor = System.Drawing.Color.Transparent;
            this.cButton18.ButtonText = "1";
            this.cButton18.Clickable = true;
            this.cButton18.EnableHoverAnimation = false;
            this.cButton18.HoverAnimationRate = 30;
            this.cButton18.Location = new System.Drawing.Point(32, 18);
            this.cButton18.Margin = new System.Windows.Forms.Padding(2);
            this.cButton18.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton18.Name = "cButton18";
            this.cButton18.ProgressAnimationRate = 4;
            this.cButton18.ShowFocus = true;
            this.cButton18.ShowProgressAnimation = false;
            this.cButton18.ShowProgressAnimationVertical = false;
            this.cButton18.Size = new System.Drawing.Size(24, 24);
            this.cButton18.TabIndex = 32;
            this.cButton18.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton19
            // 
            this.cButton19.BackColor = System.Drawing.Color.Transparent;
            this.cButton19.ButtonText = "2";
            this.cButton19.Clickable = true;
            this.cButton19.EnableHoverAnimation = false;
            this.cButton19.HoverAnimationRate = 30;
            this.cButton19.Location = new System.Drawing.Point(60, 18);
            this.cButton19.Margin = new System.Windows.Forms.Padding(2);
            this.cButton19.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton19.Name = "cButton19";
            this.cButton19.ProgressAnimationRate = 4;
            this.cButton19.ShowFocus = true;
            this.cButton19.ShowProgressAnimation = false;
            this.cButton19.ShowProgressAnimationVertical = false;
            this.cButton19.Size = new System.Drawing.Size(24, 24);
            this.cButton19.TabIndex = 33;
            this.cButton19.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton20
            // 
            this.cButton20.BackColor = System.Drawing.Color.Transparent;
            this.cButton20.ButtonText = "13";
            this.cButton20.Clickable = true;
            this.cButton20.EnableHoverAnimation = false;
            this.cButton20.HoverAnimationRate = 30;
            this.cButton20.Location = new System.Drawing.Point(380, 18);
            this.cButton20.Margin = new System.Windows.Forms.Padding(2);
            this.cButton20.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton20.Name = "cButton20";
            this.cButton20.ProgressAnimationRate = 4;
            this.cButton20.ShowFocus = true;
            this.cButton20.ShowProgressAnimation = false;
            this.cButton20.ShowProgressAnimationVertical = false;
            this.cButton20.Size = new System.Drawing.Size(28, 24);
            this.cButton20.TabIndex = 44;
            this.cButton20.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton21
            // 
            this.cButton21.BackColor = System.Drawing.Color.Transparent;
            this.cButton21.ButtonText = "3";
            this.cButton21.Clickable = true;
            this.cButton21.EnableHoverAnimation = false;
            this.cButton21.HoverAnimationRate = 30;
            this.cButton21.Location = new System.Drawing.Point(88, 18);
            this.cButton21.Margin = new System.Windows.Forms.Padding(2);
            this.cButton21.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton21.Name = "cButton21";
            this.cButton21.ProgressAnimationRate = 4;
            this.cButton21.ShowFocus = true;
            this.cButton21.ShowProgressAnimation = false;
            this.cButton21.ShowProgressAnimationVertical = false;
            this.cButton21.Size = new System.Drawing.Size(24, 24);
            this.cButton21.TabIndex = 34;
            this.cButton21.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton22
            // 
            this.cButton22.BackColor = System.Drawing.Color.Transparent;
            this.cButton22.ButtonText = "12";
            this.cButton22.Clickable = true;
            this.cButton22.EnableHoverAnimation = false;
            this.cButton22.HoverAnimationRate = 30;
            this.cButton22.Location = new System.Drawing.Point(348, 18);
            this.cButton22.Margin = new System.Windows.Forms.Padding(2);
            this.cButton22.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton22.Name = "cButton22";
            this.cButton22.ProgressAnimationRate = 4;
            this.cButton22.ShowFocus = true;
            this.cButton22.ShowProgressAnimation = false;
            this.cButton22.ShowProgressAnimationVertical = false;
            this.cButton22.Size = new System.Drawing.Size(28, 24);
            this.cButton22.TabIndex = 43;
            this.cButton22.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton23
            // 
            this.cButton23.BackColor = System.Drawing.Color.Transparent;
            this.cButton23.ButtonText = "4";
            this.cButton23.Clickable = true;
            this.cButton23.EnableHoverAnimation = false;
            this.cButton23.HoverAnimationRate = 30;
            this.cButton23.Location = new System.Drawing.Point(116, 18);
            this.cButton23.Margin = new System.Windows.Forms.Padding(2);
            this.cButton23.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton23.Name = "cButton23";
            this.cButton23.ProgressAnimationRate = 4;
            this.cButton23.ShowFocus = true;
            this.cButton23.ShowProgressAnimation = false;
            this.cButton23.ShowProgressAnimationVertical = false;
            this.cButton23.Size = new System.Drawing.Size(24, 24);
            this.cButton23.TabIndex = 35;
            this.cButton23.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton24
            // 
            this.cButton24.BackColor = System.Drawing.Color.Transparent;
            this.cButton24.ButtonText = "11";
            this.cButton24.Clickable = true;
            this.cButton24.EnableHoverAnimation = false;
            this.cButton24.HoverAnimationRate = 30;
            this.cButton24.Location = new System.Drawing.Point(316, 18);
            this.cButton24.Margin = new System.Windows.Forms.Padding(2);
            this.cButton24.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton24.Name = "cButton24";
            this.cButton24.ProgressAnimationRate = 4;
            this.cButton24.ShowFocus = true;
            this.cButton24.ShowProgressAnimation = false;
            this.cButton24.ShowProgressAnimationVertical = false;
            this.cButton24.Size = new System.Drawing.Size(28, 24);
            this.cButton24.TabIndex = 42;
            this.cButton24.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton25
            // 
            this.cButton25.BackColor = System.Drawing.Color.Transparent;
            this.cButton25.ButtonText = "5";
            this.cButton25.Clickable = true;
            this.cButton25.EnableHoverAnimation = false;
            this.cButton25.HoverAnimationRate = 30;
            this.cButton25.Location = new System.Drawing.Point(144, 18);
            this.cButton25.Margin = new System.Windows.Forms.Padding(2);
            this.cButton25.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton25.Name = "cButton25";
            this.cButton25.ProgressAnimationRate = 4;
            this.cButton25.ShowFocus = true;
            this.cButton25.ShowProgressAnimation = false;
            this.cButton25.ShowProgressAnimationVertical = false;
            this.cButton25.Size = new System.Drawing.Size(24, 24);
            this.cButton25.TabIndex = 36;
            this.cButton25.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton26
            // 
            this.cButton26.BackColor = System.Drawing.Color.Transparent;
            this.cButton26.ButtonText = "10";
            this.cButton26.Clickable = true;
            this.cButton26.EnableHoverAnimation = false;
            this.cButton26.HoverAnimationRate = 30;
            this.cButton26.Location = new System.Drawing.Point(284, 18);
            this.cButton26.Margin = new System.Windows.Forms.Padding(2);
            this.cButton26.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton26.Name = "cButton26";
            this.cButton26.ProgressAnimationRate = 4;
            this.cButton26.ShowFocus = true;
            this.cButton26.ShowProgressAnimation = false;
            this.cButton26.ShowProgressAnimationVertical = false;
            this.cButton26.Size = new System.Drawing.Size(28, 24);
            this.cButton26.TabIndex = 41;
            this.cButton26.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton27
            // 
            this.cButton27.BackColor = System.Drawing.Color.Transparent;
            this.cButton27.ButtonText = "6";
            this.cButton27.Clickable = true;
            this.cButton27.EnableHoverAnimation = false;
            this.cButton27.HoverAnimationRate = 30;
            this.cButton27.Location = new System.Drawing.Point(172, 18);
            this.cButton27.Margin = new System.Windows.Forms.Padding(2);
            this.cButton27.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton27.Name = "cButton27";
            this.cButton27.ProgressAnimationRate = 4;
            this.cButton27.ShowFocus = true;
            this.cButton27.ShowProgressAnimation = false;
            this.cButton27.ShowProgressAnimationVertical = false;
            this.cButton27.Size = new System.Drawing.Size(24, 24);
            this.cButton27.TabIndex = 37;
            this.cButton27.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton28
            // 
            this.cButton28.BackColor = System.Drawing.Color.Transparent;
            this.cButton28.ButtonText = "9";
            this.cButton28.Clickable = true;
            this.cButton28.EnableHoverAnimation = false;
            this.cButton28.HoverAnimationRate = 30;
            this.cButton28.Location = new System.Drawing.Point(256, 18);
            this.cButton28.Margin = new System.Windows.Forms.Padding(2);
            this.cButton28.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton28.Name = "cButton28";
            this.cButton28.ProgressAnimationRate = 4;
            this.cButton28.ShowFocus = true;
            this.cButton28.ShowProgressAnimation = false;
            this.cButton28.ShowProgressAnimationVertical = false;
            this.cButton28.Size = new System.Drawing.Size(24, 24);
            this.cButton28.TabIndex = 40;
            this.cButton28.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton29
            // 
            this.cButton29.BackColor = System.Drawing.Color.Transparent;
            this.cButton29.ButtonText = "7";
            this.cButton29.Clickable = true;
            this.cButton29.EnableHoverAnimation = false;
            this.cButton29.HoverAnimationRate = 30;
            this.cButton29.Location = new System.Drawing.Point(200, 18);
            this.cButton29.Margin = new System.Windows.Forms.Padding(2);
            this.cButton29.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton29.Name = "cButton29";
            this.cButton29.ProgressAnimationRate = 4;
            this.cButton29.ShowFocus = true;
            this.cButton29.ShowProgressAnimation = false;
            this.cButton29.ShowProgressAnimationVertical = false;
            this.cButton29.Size = new System.Drawing.Size(24, 24);
            this.cButton29.TabIndex = 38;
            this.cButton29.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton30
            // 
            this.cButton30.BackColor = System.Drawing.Color.Transparent;
            this.cButton30.ButtonText = "8";
            this.cButton30.Clickable = true;
            this.cButton30.EnableHoverAnimation = false;
            this.cButton30.HoverAnimationRate = 30;
            this.cButton30.Location = new System.Drawing.Point(228, 18);
            this.cButton30.Margin = new System.Windows.Forms.Padding(2);
            this.cButton30.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton30.Name = "cButton30";
            this.cButton30.ProgressAnimationRate = 4;
            this.cButton30.ShowFocus = true;
            this.cButton30.ShowProgressAnimation = false;
            this.cButton30.ShowProgressAnimationVertical = false;
            this.cButton30.Size = new System.Drawing.Size(24, 24);
            this.cButton30.TabIndex = 39;
            this.cButton30.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Groups
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cButton2);
            this.Controls.Add(this.cButton4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "Groups";
            this.Size = new System.Drawing.Size(482, 102);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
