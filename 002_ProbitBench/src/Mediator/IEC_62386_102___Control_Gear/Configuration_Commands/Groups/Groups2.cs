/*
 * A panel of 32 buttons in two boxes sends group add and remove commands through
 * cMR.send_dali_command. Each click builds a 16-bit command as a base value plus the number shown
 * on the clicked button: 0x0060 for the "Add to Group" box and 0x0070 for the "Remove from Group"
 * box. The whole control can be enabled or disabled through the cMR.m_enable_all_controls event.
 */
using System;
using SkinDesign.PelvoLia.Button;
using SkinDesign.PelvoLia.Panel;
using SkinDesign.PelvoLia.GroupBox;
using System.Windows.Forms;

namespace Mediator.IEC_62386_102___Control_Gear.Configuration_Commands.Groups
{
    public class Groups2 : UserControl
    {
        private System.ComponentModel.IContainer components;
        private cButton b_Add_Group_0;
        private cButton b_Add_Group_1;
        private cButton b_Add_Group_2;
        private cButton b_Add_Group_15;
        private cButton b_Add_Group_3;
        private cButton b_Add_Group_14;
        private cButton b_Add_Group_4;
        private cButton b_Add_Group_13;
        private cButton b_Add_Group_5;
        private cButton b_Add_Group_12;
        private cButton b_Add_Group_6;
        private cButton b_Add_Group_11;
        private cButton b_Add_Group_7;
        private cButton b_Add_Group_10;
        private cButton b_Add_Group_8;
        private cButton b_Add_Group_9;
        private cGroupBox groupBox1;
        private cGroupBox groupBox2;
        private cButton b_Remove_Group_0;
        private cButton b_Remove_Group_1;
        private cButton b_Remove_Group_2;
        private cButton b_Remove_Group_15;
        private cButton b_Remove_Group_3;
        private cButton b_Remove_Group_14;
        private cButton b_Remove_Group_4;
        private cButton b_Remove_Group_13;
        private cButton b_Remove_Group_5;
        private cButton b_Remove_Group_12;
        private cButton b_Remove_Group_6;
        private cButton b_Remove_Group_11;
        private cButton b_Remove_Group_7;
        private cButton b_Remove_Group_10;
        private cButton b_Remove_Group_8;
        private cButton b_Remove_Group_9;

        #region - Constructor -

        public Groups2()
        {
            this.InitializeComponent();
            // Handing this method to cMR.m_enable_all_controls lets one broadcast enable or
            // disable the control and every button inside it at once.
            cMR.m_enable_all_controls += new dEnableAllControls(this.enable_all_controls);
        }

        private void enable_all_controls(bool enable)
        {
            this.Enabled = enable;
        }
        #endregion
        #region - Button - 
        /// <summary>
        /// Both Click and DoubleClick of all 16 add buttons come here. The group number is parsed
        /// from the button's Text, so button "5" gives 0x0060 + 5 = 0x0065 and button "15" gives
        /// 0x006F. Any exception ends the handler without sending anything.
        /// </summary>
        private void b_Add_Group_Click(object sender, EventArgs e)
        {
            try
            {
                cButton p_send_button = (cButton)sender;

                ushort ccc = (ushort)(0x0060 + Convert.ToUInt16(p_send_button.Text));

                cMR.send_dali_command(ccc);
            }
            catch { }

        }
        /// <summary>
        /// Uses the same scheme with base 0x0070, so button "3" sends 0x0073.
        /// </summary>
        private void b_Remove_Group_Click(object sender, EventArgs e)
        {
            try
            {
                cButton p_send_button = (cButton)sender;

                ushort ccc = (ushort)(0x0070 + Convert.ToUInt16(p_send_button.Text));

                cMR.send_dali_command(ccc);
            }
            catch { }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The handlers parse each button's Text value "0" to "15", so editing a label changes the
        /// command that button sends.
        /// </summary>
        private void InitializeComponent()
        {
            this.b_Add_Group_0 = new cButton();
            this.b_Add_Group_1 = new cButton();
            this.b_Add_Group_2 = new cButton();
            this.b_Add_Group_15 = new cButton();
            this.b_Add_Group_3 = new cButton();
            this.b_Add_Group_14 = new cButton();
            this.b_Add_Group_4 = new cButton();
            this.b_Add_Group_13 = new cButton();
            this.b_Add_Group_5 = new cButton();
            this.b_Add_Group_12 = new cButton();
            this.b_Add_Group_6 = new cButton();
            this.b_Add_Group_11 = new cButton();
            this.b_Add_Group_7 = new cButton();
            this.b_Add_Group_10 = new cButton();
            this.b_Add_Group_8 = new cButton();
            this.b_Add_Group_9 = new cButton();
            this.groupBox1 = new cGroupBox();
            this.groupBox2 = new cGroupBox();
            this.b_Remove_Group_0 = new cButton();
            this.b_Remove_Group_1 = new cButton();
            this.b_Remove_Group_2 = new cButton();
            this.b_Remove_Group_15 = new cButton();
            this.b_Remove_Group_3 = new cButton();
            this.b_Remove_Group_14 = new cButton();
            this.b_Remove_Group_4 = new cButton();
            this.b_Remove_Group_13 = new cButton();
            this.b_Remove_Group_5 = new cButton();
            this.b_Remove_Group_12 = new cButton();
            this.b_Remove_Group_6 = new cButton();
            this.b_Remove_Group_11 = new cButton();
            this.b_Remove_Group_7 = new cButton();
            this.b_Remove_Group_10 = new cButton();
            this.b_Remove_Group_8 = new cButton();
            this.b_Remove_Group_9 = new cButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // b_Add_Group_0
            // 
            this.b_Add_Group_0.ProgressAnimationRate = 4;
            this.b_Add_Group_0.BackColor = System.Drawing.Color.Transparent;
            this.b_Add_Group_0.Text = "0";
            this.b_Add_Group_0.Location = new System.Drawing.Point(7, 16);
            this.b_Add_Group_0.Margin = new System.Windows.Forms.Padding(4, 2, 2, 2);
            this.b_Add_Group_0.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Add_Group_0.Name = "b_Add_Group_0";
            this.b_Add_Group_0.Size = new System.Drawing.Size(35, 35);
            this.b_Add_Group_0.TabIndex = 16;
            this.b_Add_Group_0.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Add_Group_0.DoubleClick += new System.EventHandler(this.b_Add_Group_Click);
            this.b_Add_Group_0.Click += new System.EventHandler(this.b_Add_Group_Click);
            // 
            // b_Add_Group_1
            // 
            this.b_Add_Group_1.ProgressAnimationRate = 4;
            this.b_Add_Group_1.BackColor = System.Drawing.Color.Transparent;
            this.b_Add_Group_1.Text = "1";
            this.b_Add_Group_1.Location = new System.Drawing.Point(46, 16);
            this.b_Add_Group_1.Margin = new System.Windows.Forms.Padding(2);
            this.b_Add_Group_1.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Add_Group_1.Name = "b_Add_Group_1";
            this.b_Add_Group_1.Size = new System.Drawing.Size(35, 35);
            this.b_Add_Group_1.TabIndex = 17;
            this.b_Add_Group_1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Add_Group_1.DoubleClick += new System.EventHandler(this.b_Add_Group_Click);
            this.b_Add_Group_1.Click += new System.EventHandler(this.b_Add_Group_Click);
            // 
            // b_Add_Group_2
            // 
            this.b_Add_Group_2.ProgressAnimationRate = 4;
            this.b_Add_Group_2.BackColor = System.Drawing.Color.Transparent;
            this.b_Add_Group_2.Text = "2";
            this.b_Add_Group_2.Location = new System.Drawing.Point(85, 16);
            this.b_Add_Group_2.Margin = new System.Windows.Forms.Padding(2);
            this.b_Add_Group_2.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Add_Group_2.Name = "b_Add_Group_2";
            this.b_Add_Group_2.Size = new System.Drawing.Size(35, 35);
            this.b_Add_Group_2.TabIndex = 18;
            this.b_Add_Group_2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Add_Group_2.DoubleClick += new System.EventHandler(this.b_Add_Group_Click);
            this.b_Add_Group_2.Click += new System.EventHandler(this.b_Add_Group_Click);
            // 
            // b_Add_Group_15
            // 
            this.b_Add_Group_15.ProgressAnimationRate = 4;
            this.b_Add_Group_15.BackColor = System.Drawing.Color.Transparent;
            this.b_Add_Group_15.Text = "15";
            this.b_Add_Group_15.Location = new System.Drawing.Point(280, 55);
            this.b_Add_Group_15.Margin = new System.Windows.Forms.Padding(2);
            this.b_Add_Group_15.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Add_Group_15.Name = "b_Add_Group_15";
            this.b_Add_Group_15.Size = new System.Drawing.Size(35, 35);
            this.b_Add_Group_15.TabIndex = 31;
            this.b_Add_Group_15.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Add_Group_15.DoubleClick += new System.EventHandler(this.b_Add_Group_Click);
            this.b_Add_Group_15.Click += new System.EventHandler(this.b_Add_Group_Click);
            // 
            // b_Add_Group_3
            // 
            this.b_Add_Group_3.ProgressAnimationRate = 4;
            this.b_Add_Group_3.BackColor = System.Drawing.Color.Transparent;
            this.b_Add_Group_3.Text = "3";
            this.b_Add_Group_3.Location = new System.Drawing.Point(124, 16);
            this.b_Add_Group_3.Margin = new System.Windows.Forms.Padding(2);
            this.b_Add_Group_3.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Add_Group_3.Name = "b_Add_Group_3";
            this.b_Add_Group_3.Size = new System.Drawing.Size(35, 35);
            this.b_Add_Group_3.TabIndex = 19;
            this.b_Add_Group_3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Add_Group_3.DoubleClick += new System.EventHandler(this.b_Add_Group_Click);
            this.b_Add_Group_3.Click += new System.EventHandler(this.b_Add_Group_Click);
            // 
            // b_Add_Group_14
            // 
            this.b_Add_Group_14.ProgressAnimationRate = 4;
            this.b_Add_Group_14.BackColor = System.Drawing.Color.Transparent;
            this.b_Add_Group_14.Text = "14";
            this.b_Add_Group_14.Location = new System.Drawing.Point(241, 55);
            this.b_Add_Group_14.Margin = new System.Windows.Forms.Padding(2);
            this.b_Add_Group_14.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Add_Group_14.Name = "b_Add_Group_14";
            this.b_Add_Group_14.Size = new System.Drawing.Size(35, 35);
            this.b_Add_Group_14.TabIndex = 30;
            this.b_Add_Group_14.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Add_Group_14.DoubleClick += new System.EventHandler(this.b_Add_Group_Click);
            this.b_Add_Group_14.Click += new System.EventHandler(this.b_Add_Group_Click);
            // 
            // b_Add_Group_4
            // 
            this.b_Add_Group_4.ProgressAnimationRate = 4;
            this.b_Add_Group_4.BackColor = System.Drawing.Color.Transparent;
            this.b_Add_Group_4.Text = "4";
            this.b_Add_Group_4.Location = new System.Drawing.Point(163, 16);
            this.b_Add_Group_4.Margin = new System.Windows.Forms.Padding(2);
            this.b_Add_Group_4.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Add_Group_4.Name = "b_Add_Group_4";
            this.b_Add_Group_4.Size = new System.Drawing.Size(35, 35);
            this.b_Add_Group_4.TabIndex = 20;
            this.b_Add_Group_4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Add_Group_4.DoubleClick += new System.EventHandler(this.b_Add_Group_Click);
            this.b_Add_Group_4.Click += new System.EventHandler(this.b_Add_Group_Click);
            // 
            // b_Add_Group_13
            // 
            this.b_Add_Group_13.ProgressAnimationRate = 4;
            this.b_Add_Group_13.BackColor = System.Drawing.Color.Transparent;
            this.b_Add_Group_13.Text = "13";
            this.b_Add_Group_13.Location = new System.Drawing.Point(202, 55);
            this.b_Add_Group_13.Margin = new System.Windows.Forms.Padding(2);
            this.b_Add_Group_13.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Add_Group_13.Name = "b_Add_Group_13";
            this.b_Add_Group_13.Size = new System.Drawing.Size(35, 35);
            this.b_Add_Group_13.TabIndex = 29;
            this.b_Add_Group_13.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Add_Group_13.DoubleClick += new System.EventHandler(this.b_Add_Group_Click);
            this.b_Add_Group_13.Click += new System.EventHandler(this.b_Add_Group_Click);
            // 
            // b_Add_Group_5
            // 
            this.b_Add_Group_5.ProgressAnimationRate = 4;
            this.b_Add_Group_5.BackColor = System.Drawing.Color.Transparent;
            this.b_Add_Group_5.Text = "5";
            this.b_Add_Group_5.Location = new System.Drawing.Point(202, 16);
            this.b_Add_Group_5.Margin = new System.Windows.Forms.Padding(2);
            this.b_Add_Group_5.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Add_Group_5.Name = "b_Add_Group_5";
            this.b_Add_Group_5.Size = new System.Drawing.Size(35, 35);
            this.b_Add_Group_5.TabIndex = 21;
            this.b_Add_Group_5.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Add_Group_5.DoubleClick += new System.EventHandler(this.b_Add_Group_Click);
            this.b_Add_Group_5.Click += new System.EventHandler(this.b_Add_Group_Click);
            // 
            // b_Add_Group_12
            // 
            this.b_Add_Group_12.ProgressAnimationRate = 4;
            this.b_Add_Group_12.BackColor = System.Drawing.Color.Transparent;
            this.b_Add_Group_12.Text = "12";
            this.b_Add_Group_12.Location = new System.Drawing.Point(163, 55);
            this.b_Add_Group_12.Margin = new System.Windows.Forms.Padding(2);
            this.b_Add_Group_12.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Add_Group_12.Name = "b_Add_Group_12";
            this.b_Add_Group_12.Size = new System.Drawing.Size(35, 35);
            this.b_Add_Group_12.TabIndex = 28;
            this.b_Add_Group_12.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Add_Group_12.DoubleClick += new System.EventHandler(this.b_Add_Group_Click);
            this.b_Add_Group_12.Click += new System.EventHandler(this.b_Add_Group_Click);
            // 
            // b_Add_Group_6
            // 
            this.b_Add_Group_6.ProgressAnimationRate = 4;
            this.b_Add_Group_6.BackColor = System.Drawing.Color.Transparent;
            this.b_Add_Group_6.Text = "6";
            this.b_Add_Group_6.Location = new System.Drawing.Point(241, 16);
            this.b_Add_Group_6.Margin = new System.Windows.Forms.Padding(2);
            this.b_Add_Group_6.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Add_Group_6.Name = "b_Add_Group_6";
            this.b_Add_Group_6.Size = new System.Drawing.Size(35, 35);
            this.b_Add_Group_6.TabIndex = 22;
            this.b_Add_Group_6.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Add_Group_6.DoubleClick += new System.EventHandler(this.b_Add_Group_Click);
            this.b_Add_Group_6.Click += new System.EventHandler(this.b_Add_Group_Click);
            // 
            // b_Add_Group_11
            // 
            this.b_Add_Group_11.ProgressAnimationRate = 4;
            this.b_Add_Group_11.BackColor = System.Drawing.Color.Transparent;
            this.b_Add_Group_11.Text = "11";
            this.b_Add_Group_11.Location = new System.Drawing.Point(124, 55);
            this.b_Add_Group_11.Margin = new System.Windows.Forms.Padding(2);
            this.b_Add_Group_11.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Add_Group_11.Name = "b_Add_Group_11";
            this.b_Add_Group_11.Size = new System.Drawing.Size(35, 35);
            this.b_Add_Group_11.TabIndex = 27;
            this.b_Add_Group_11.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Add_Group_11.DoubleClick += new System.EventHandler(this.b_Add_Group_Click);
            this.b_Add_Group_11.Click += new System.EventHandler(this.b_Add_Group_Click);
            // 
            // b_Add_Group_7
            // 
            this.b_Add_Group_7.ProgressAnimationRate = 4;
            this.b_Add_Group_7.BackColor = System.Drawing.Color.Transparent;
            this.b_Add_Group_7.Text = "7";
            this.b_Add_Group_7.Location = new System.Drawing.Point(280, 16);
            this.b_Add_Group_7.Margin = new System.Windows.Forms.Padding(2);
            this.b_Add_Group_7.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Add_Group_7.Name = "b_Add_Group_7";
            this.b_Add_Group_7.Size = new System.Drawing.Size(35, 35);
            this.b_Add_Group_7.TabIndex = 23;
            this.b_Add_Group_7.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Add_Group_7.DoubleClick += new System.EventHandler(this.b_Add_Group_Click);
            this.b_Add_Group_7.Click += new System.EventHandler(this.b_Add_Group_Click);
            // 
            // b_Add_Group_10
            // 
            this.b_Add_Group_10.ProgressAnimationRate = 4;
            this.b_Add_Group_10.BackColor = System.Drawing.Color.Transparent;
            this.b_Add_Group_10.Text = "10";
            this.b_Add_Group_10.Location = new System.Drawing.Point(85, 55);
            this.b_Add_Group_10.Margin = new System.Windows.Forms.Padding(2);
            this.b_Add_Group_10.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Add_Group_10.Name = "b_Add_Group_10";
            this.b_Add_Group_10.Size = new System.Drawing.Size(35, 35);
            this.b_Add_Group_10.TabIndex = 26;
            this.b_Add_Group_10.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Add_Group_10.DoubleClick += new System.EventHandler(this.b_Add_Group_Click);
            this.b_Add_Group_10.Click += new System.EventHandler(this.b_Add_Group_Click);
            // 
            // b_Add_Group_8
            // 
            this.b_Add_Group_8.ProgressAnimationRate = 4;
            this.b_Add_Group_8.BackColor = System.Drawing.Color.Transparent;
            this.b_Add_Group_8.Text = "8";
            this.b_Add_Group_8.Location = new System.Drawing.Point(7, 55);
            this.b_Add_Group_8.Margin = new System.Windows.Forms.Padding(2);
            this.b_Add_Group_8.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Add_Group_8.Name = "b_Add_Group_8";
            this.b_Add_Group_8.Size = new System.Drawing.Size(35, 35);
            this.b_Add_Group_8.TabIndex = 24;
            this.b_Add_Group_8.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Add_Group_8.DoubleClick += new System.EventHandler(this.b_Add_Group_Click);
            this.b_Add_Group_8.Click += new System.EventHandler(this.b_Add_Group_Click);
            // 
            // b_Add_Group_9
            // 
            this.b_Add_Group_9.ProgressAnimationRate = 4;
            this.b_Add_Group_9.BackColor = System.Drawing.Color.Transparent;
            this.b_Add_Group_9.Text = "9";
            this.b_Add_Group_9.Location = new System.Drawing.Point(46, 55);
            this.b_Add_Group_9.Margin = new System.Windows.Forms.Padding(2);
            this.b_Add_Group_9.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Add_Group_9.Name = "b_Add_Group_9";
            this.b_Add_Group_9.Size = new System.Drawing.Size(35, 35);
            this.b_Add_Group_9.TabIndex = 25;
            this.b_Add_Group_9.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Add_Group_9.DoubleClick += new System.EventHandler(this.b_Add_Group_Click);
            this.b_Add_Group_9.Click += new System.EventHandler(this.b_Add_Group_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.b_Add_Group_0);
            this.groupBox1.Controls.Add(this.b_Add_Group_1);
            this.groupBox1.Controls.Add(this.b_Add_Group_2);
            this.groupBox1.Controls.Add(this.b_Add_Group_15);
            this.groupBox1.Controls.Add(this.b_Add_Group_3);
            this.groupBox1.Controls.Add(this.b_Add_Group_14);
            this.groupBox1.Controls.Add(this.b_Add_Group_4);
            this.groupBox1.Controls.Add(this.b_Add_Group_13);
            this.groupBox1.Controls.Add(this.b_Add_Group_5);
            this.groupBox1.Controls.Add(this.b_Add_Group_12);
            this.groupBox1.Controls.Add(this.b_Add_Group_6);
            this.groupBox1.Controls.Add(this.b_Add_Group_11);
            this.groupBox1.Controls.Add(this.b_Add_Group_7);
            this.groupBox1.Controls.Add(this.b_Add_Group_10);
            this.groupBox1.Controls.Add(this.b_Add_Group_8);
            this.groupBox1.Controls.Add(this.b_Add_Group_9);
            this.groupBox1.Location = new System.Drawing.Point(23, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(322, 97);
            this.groupBox1.TabIndex = 32;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Add to Group";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.b_Remove_Group_0);
            this.groupBox2.Controls.Add(this.b_Remove_Group_1);
            this.groupBox2.Controls.Add(this.b_Remove_Group_2);
            this.groupBox2.Controls.Add(this.b_Remove_Group_15);
            this.groupBox2.Controls.Add(this.b_Remove_Group_3);
            this.groupBox2.Controls.Add(this.b_Remove_Group_14);
            this.groupBox2.Controls.Add(this.b_Remove_Group_4);
            this.groupBox2.Controls.Add(this.b_Remove_Group_13);
            this.groupBox2.Controls.Add(this.b_Remove_Group_5);
            this.groupBox2.Controls.Add(this.b_Remove_Group_12);
            this.groupBox2.Controls.Add(this.b_Remove_Group_6);
            this.groupBox2.Controls.Add(this.b_Remove_Group_11);
            this.groupBox2.Controls.Add(this.b_Remove_Group_7);
            this.groupBox2.Controls.Add(this.b_Remove_Group_10);
            this.groupBox2.Controls.Add(this.b_Remove_Group_8);
            this.groupBox2.Controls.Add(this.b_Remove_Group_9);
            this.groupBox2.Location = new System.Drawing.Point(23, 102);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(322, 97);
            this.groupBox2.TabIndex = 33;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Remove from Group";
            // 
            // b_Remove_Group_0
            // 
            this.b_Remove_Group_0.ProgressAnimationRate = 4;
            this.b_Remove_Group_0.BackColor = System.Drawing.Color.Transparent;
            this.b_Remove_Group_0.Text = "0";
            this.b_Remove_Group_0.Location = new System.Drawing.Point(7, 16);
            this.b_Remove_Group_0.Margin = new System.Windows.Forms.Padding(2);
            this.b_Remove_Group_0.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Remove_Group_0.Name = "b_Remove_Group_0";
            this.b_Remove_Group_0.Size = new System.Drawing.Size(35, 35);
            this.b_Remove_Group_0.TabIndex = 16;
            this.b_Remove_Group_0.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Remove_Group_0.DoubleClick += new System.EventHandler(this.b_Remove_Group_Click);
            this.b_Remove_Group_0.Click += new System.EventHandler(this.b_Remove_Group_Click);
            // 
            // b_Remove_Group_1
            // 
            this.b_Remove_Group_1.ProgressAnimationRate = 4;
            this.b_Remove_Group_1.BackColor = System.Drawing.Color.Transparent;
            this.b_Remove_Group_1.Text = "1";
            this.b_Remove_Group_1.Location = new System.Drawing.Point(46, 16);
            this.b_Remove_Group_1.Margin = new System.Windows.Forms.Padding(2);
            this.b_Remove_Group_1.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Remove_Group_1.Name = "b_Remove_Group_1";
            this.b_Remove_Group_1.Size = new System.Drawing.Size(35, 35);
            this.b_Remove_Group_1.TabIndex = 17;
            this.b_Remove_Group_1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Remove_Group_1.DoubleClick += new System.EventHandler(this.b_Remove_Group_Click);
            this.b_Remove_Group_1.Click += new System.EventHandler(this.b_Remove_Group_Click);
            // 
            // b_Remove_Group_2
            // 
            this.b_Remove_Group_2.ProgressAnimationRate = 4;
            this.b_Remove_Group_2.BackColor = System.Drawing.Color.Transparent;
            this.b_Remove_Group_2.Text = "2";
            this.b_Remove_Group_2.Location = new System.Drawing.Point(85, 16);
            this.b_Remove_Group_2.Margin = new System.Windows.Forms.Padding(2);
            this.b_Remove_Group_2.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Remove_Group_2.Name = "b_Remove_Group_2";
            this.b_Remove_Group_2.Size = new System.Drawing.Size(35, 35);
            this.b_Remove_Group_2.TabIndex = 18;
            this.b_Remove_Group_2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Remove_Group_2.DoubleClick += new System.EventHandler(this.b_Remove_Group_Click);
            this.b_Remove_Group_2.Click += new System.EventHandler(this.b_Remove_Group_Click);
            // 
            // b_Remove_Group_15
            // 
            this.b_Remove_Group_15.ProgressAnimationRate = 4;
            this.b_Remove_Group_15.BackColor = System.Drawing.Color.Transparent;
            this.b_Remove_Group_15.Text = "15";
            this.b_Remove_Group_15.Location = new System.Drawing.Point(280, 55);
            this.b_Remove_Group_15.Margin = new System.Windows.Forms.Padding(2);
            this.b_Remove_Group_15.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Remove_Group_15.Name = "b_Remove_Group_15";
            this.b_Remove_Group_15.Size = new System.Drawing.Size(35, 35);
            this.b_Remove_Group_15.TabIndex = 31;
            this.b_Remove_Group_15.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Remove_Group_15.DoubleClick += new System.EventHandler(this.b_Remove_Group_Click);
            this.b_Remove_Group_15.Click += new System.EventHandler(this.b_Remove_Group_Click);
            // 
            // b_Remove_Group_3
            // 
            this.b_Remove_Group_3.ProgressAnimationRate = 4;
            this.b_Remove_Group_3.BackColor = System.Drawing.Color.Transparent;
            this.b_Remove_Group_3.Text = "3";
            this.b_Remove_Group_3.Location = new System.Drawing.Point(124, 16);
            this.b_Remove_Group_3.Margin = new System.Windows.Forms.Padding(2);
            this.b_Remove_Group_3.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Remove_Group_3.Name = "b_Remove_Group_3";
            this.b_Remove_Group_3.Size = new System.Drawing.Size(35, 35);
            this.b_Remove_Group_3.TabIndex = 19;
            this.b_Remove_Group_3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Remove_Group_3.DoubleClick += new System.EventHandler(this.b_Remove_Group_Click);
            this.b_Remove_Group_3.Click += new System.EventHandler(this.b_Remove_Group_Click);
            // 
            // b_Remove_Group_14
            // 
            this.b_Remove_Group_14.ProgressAnimationRate = 4;
            this.b_Remove_Group_14.BackColor = System.Drawing.Color.Transparent;
            this.b_Remove_Group_14.Text = "14";
            this.b_Remove_Group_14.Location = new System.Drawing.Point(241, 55);
            this.b_Remove_Group_14.Margin = new System.Windows.Forms.Padding(2);
            this.b_Remove_Group_14.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Remove_Group_14.Name = "b_Remove_Group_14";
            this.b_Remove_Group_14.Size = new System.Drawing.Size(35, 35);
            this.b_Remove_Group_14.TabIndex = 30;
            this.b_Remove_Group_14.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Remove_Group_14.DoubleClick += new System.EventHandler(this.b_Remove_Group_Click);
            this.b_Remove_Group_14.Click += new System.EventHandler(this.b_Remove_Group_Click);
            // 
            // b_Remove_Group_4
            // 
            this.b_Remove_Group_4.ProgressAnimationRate = 4;
            this.b_Remove_Group_4.BackColor = System.Drawing.Color.Transparent;
            this.b_Remove_Group_4.Text = "4";
            this.b_Remove_Group_4.Location = new System.Drawing.Point(163, 16);
            this.b_Remove_Group_4.Margin = new System.Windows.Forms.Padding(2);
            this.b_Remove_Group_4.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Remove_Group_4.Name = "b_Remove_Group_4";
            this.b_Remove_Group_4.Size = new System.Drawing.Size(35, 35);
            this.b_Remove_Group_4.TabIndex = 20;
            this.b_Remove_Group_4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Remove_Group_4.DoubleClick += new System.EventHandler(this.b_Remove_Group_Click);
            this.b_Remove_Group_4.Click += new System.EventHandler(this.b_Remove_Group_Click);
            // 
            // b_Remove_Group_13
            // 
            this.b_Remove_Group_13.ProgressAnimationRate = 4;
            this.b_Remove_Group_13.BackColor = System.Drawing.Color.Transparent;
            this.b_Remove_Group_13.Text = "13";
            this.b_Remove_Group_13.Location = new System.Drawing.Point(202, 55);
            this.b_Remove_Group_13.Margin = new System.Windows.Forms.Padding(2);
            this.b_Remove_Group_13.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Remove_Group_13.Name = "b_Remove_Group_13";
            this.b_Remove_Group_13.Size = new System.Drawing.Size(35, 35);
            this.b_Remove_Group_13.TabIndex = 29;
            this.b_Remove_Group_13.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Remove_Group_13.DoubleClick += new System.EventHandler(this.b_Remove_Group_Click);
            this.b_Remove_Group_13.Click += new System.EventHandler(this.b_Remove_Group_Click);
            // 
            // b_Remove_Group_5
            // 
            this.b_Remove_Group_5.ProgressAnimationRate = 4;
            this.b_Remove_Group_5.BackColor = System.Drawing.Color.Transparent;
            this.b_Remove_Group_5.Text = "5";
            this.b_Remove_Group_5.Location = new System.Drawing.Point(202, 16);
            this.b_Remove_Group_5.Margin = new System.Windows.Forms.Padding(2);
            this.b_Remove_Group_5.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Remove_Group_5.Name = "b_Remove_Group_5";
            this.b_Remove_Group_5.Size = new System.Drawing.Size(35, 35);
            this.b_Remove_Group_5.TabIndex = 21;
            this.b_Remove_Group_5.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Remove_Group_5.DoubleClick += new System.EventHandler(this.b_Remove_Group_Click);
            this.b_Remove_Group_5.Click += new System.EventHandler(this.b_Remove_Group_Click);
            // 
            // b_Remove_Group_12
            // 
            this.b_Remove_Group_12.ProgressAnimationRate = 4;
            this.b_Remove_Group_12.BackColor = System.Drawing.Color.Transparent;
            this.b_Remove_Group_12.Text = "12";
            this.b_Remove_Group_12.Location = new System.Drawing.Point(163, 55);
            this.b_Remove_Group_12.Margin = new System.Windows.Forms.Padding(2);
            this.b_Remove_Group_12.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Remove_Group_12.Name = "b_Remove_Group_12";
            this.b_Remove_Group_12.Size = new System.Drawing.Size(35, 35);
            this.b_Remove_Group_12.TabIndex = 28;
            this.b_Remove_Group_12.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Remove_Group_12.DoubleClick += new System.EventHandler(this.b_Remove_Group_Click);
            this.b_Remove_Group_12.Click += new System.EventHandler(this.b_Remove_Group_Click);
            // 
            // b_Remove_Group_6
            // 
            this.b_Remove_Group_6.ProgressAnimationRate = 4;
            this.b_Remove_Group_6.BackColor = System.Drawing.Color.Transparent;
            this.b_Remove_Group_6.Text = "6";
            this.b_Remove_Group_6.Location = new System.Drawing.Point(241, 16);
            this.b_Remove_Group_6.Margin = new System.Windows.Forms.Padding(2);
            this.b_Remove_Group_6.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Remove_Group_6.Name = "b_Remove_Group_6";
            this.b_Remove_Group_6.Size = new System.Drawing.Size(35, 35);
            this.b_Remove_Group_6.TabIndex = 22;
            this.b_Remove_Group_6.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Remove_Group_6.DoubleClick += new System.EventHandler(this.b_Remove_Group_Click);
            this.b_Remove_Group_6.Click += new System.EventHandler(this.b_Remove_Group_Click);
            // 
            // b_Remove_Group_11
            // 
            this.b_Remove_Group_11.ProgressAnimationRate = 4;
            this.b_Remove_Group_11.BackColor = System.Drawing.Color.Transparent;
            this.b_Remove_Group_11.Text = "11";
            this.b_Remove_Group_11.Location = new System.Drawing.Point(124, 55);
            this.b_Remove_Group_11.Margin = new System.Windows.Forms.Padding(2);
            this.b_Remove_Group_11.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Remove_Group_11.Name = "b_Remove_Group_11";
            this.b_Remove_Group_11.Size = new System.Drawing.Size(35, 35);
            this.b_Remove_Group_11.TabIndex = 27;
            this.b_Remove_Group_11.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Remove_Group_11.DoubleClick += new System.EventHandler(this.b_Remove_Group_Click);
            this.b_Remove_Group_11.Click += new System.EventHandler(this.b_Remove_Group_Click);
            // 
            // b_Remove_Group_7
            // 
            this.b_Remove_Group_7.ProgressAnimationRate = 4;
            this.b_Remove_Group_7.BackColor = System.Drawing.Color.Transparent;
            this.b_Remove_Group_7.Text = "7";
            this.b_Remove_Group_7.Location = new System.Drawing.Point(280, 16);
            this.b_Remove_Group_7.Margin = new System.Windows.Forms.Padding(2);
            this.b_Remove_Group_7.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Remove_Group_7.Name = "b_Remove_Group_7";
            this.b_Remove_Group_7.Size = new System.Drawing.Size(35, 35);
            this.b_Remove_Group_7.TabIndex = 23;
            this.b_Remove_Group_7.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Remove_Group_7.DoubleClick += new System.EventHandler(this.b_Remove_Group_Click);
            this.b_Remove_Group_7.Click += new System.EventHandler(this.b_Remove_Group_Click);
            // 
            // b_Remove_Group_10
            // 
            this.b_Remove_Group_10.ProgressAnimationRate = 4;
            this.b_Remove_Group_10.BackColor = System.Drawing.Color.Transparent;
            this.b_Remove_Group_10.Text = "10";
            this.b_Remove_Group_10.Location = new System.Drawing.Point(85, 55);
            this.b_Remove_Group_10.Margin = new System.Windows.Forms.Padding(2);
            this.b_Remove_Group_10.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Remove_Group_10.Name = "b_Remove_Group_10";
            this.b_Remove_Group_10.Size = new System.Drawing.Size(35, 35);
            this.b_Remove_Group_10.TabIndex = 26;
            this.b_Remove_Group_10.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Remove_Group_10.DoubleClick += new System.EventHandler(this.b_Remove_Group_Click);
            this.b_Remove_Group_10.Click += new System.EventHandler(this.b_Remove_Group_Click);
            // 
            // b_Remove_Group_8
            // 
            this.b_Remove_Group_8.ProgressAnimationRate = 4;
            this.b_Remove_Group_8.BackColor = System.Drawing.Color.Transparent;
            this.b_Remove_Group_8.Text = "8";
            this.b_Remove_Group_8.Location = new System.Drawing.Point(7, 55);
            this.b_Remove_Group_8.Margin = new System.Windows.Forms.Padding(2);
            this.b_Remove_Group_8.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Remove_Group_8.Name = "b_Remove_Group_8";
            this.b_Remove_Group_8.Size = new System.Drawing.Size(35, 35);
            this.b_Remove_Group_8.TabIndex = 24;
            this.b_Remove_Group_8.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Remove_Group_8.DoubleClick += new System.EventHandler(this.b_Remove_Group_Click);
            this.b_Remove_Group_8.Click += new System.EventHandler(this.b_Remove_Group_Click);
            // 
            // b_Remove_Group_9
            // 
            this.b_Remove_Group_9.ProgressAnimationRate = 4;
            this.b_Remove_Group_9.BackColor = System.Drawing.Color.Transparent;
            this.b_Remove_Group_9.Text = "9";
            this.b_Remove_Group_9.Location = new System.Drawing.Point(46, 55);
            this.b_Remove_Group_9.Margin = new System.Windows.Forms.Padding(2);
            this.b_Remove_Group_9.MinimumSize = new System.Drawing.Size(0, 24);
            this.b_Remove_Group_9.Name = "b_Remove_Group_9";
            this.b_Remove_Group_9.Size = new System.Drawing.Size(35, 35);
            this.b_Remove_Group_9.TabIndex = 25;
            this.b_Remove_Group_9.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.b_Remove_Group_9.DoubleClick += new System.EventHandler(this.b_Remove_Group_Click);
            this.b_Remove_Group_9.Click += new System.EventHandler(this.b_Remove_Group_Click);
            // 
            // Groups2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.DoubleBuffered = true;
            this.Name = "Groups2";
            this.Size = new System.Drawing.Size(368, 203);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
