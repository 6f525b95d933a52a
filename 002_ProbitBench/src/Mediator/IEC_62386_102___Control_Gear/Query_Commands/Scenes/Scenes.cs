/*
 * Shows sixteen scene query buttons, each paired with a read-only text box for its answer. A click
 * parses the button's text as a scene number, adds it to QueryScene0 and sends that command
 * through cMR with a zero byte. Replies come back through cMR's backward-frame event, where the
 * number of the first command in the list picks the text box that gets the formatted answer. A
 * second cMR event turns the whole control on or off.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ProbitConstants.DALI;
using static ProbitConstants.DALI.Constants;
using SkinDesign.PelvoLia.Button;



namespace Mediator.IEC_62386_102___Control_Gear.Query_Commands.Scenes
{
    public class Scenes : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each of the sixteen button and text box pairs shares an index: the button's text is the
        /// scene number it queries, and the text box with the same number shows that query's
        /// answer.
        /// </summary>
        private cButton ButtonScene0;
        private TextBox TextBoxAnswerScene0;
        private cButton ButtonScene1;
        private TextBox TextBoxAnswerScene1;
        private cButton ButtonScene2;
        private TextBox TextBoxAnswerScene2;
        private cButton ButtonScene3;
        private TextBox TextBoxAnswerScene3;
        private cButton ButtonScene4;
        private TextBox TextBoxAnswerScene4;
        private cButton ButtonScene5;
        private TextBox TextBoxAnswerScene5;
        private cButton ButtonScene6;
        private TextBox TextBoxAnswerScene6;
        private cButton ButtonScene7;
        private TextBox TextBoxAnswerScene7;
        private cButton ButtonScene8;
        private TextBox TextBoxAnswerScene8;
        private cButton ButtonScene9;
        private TextBox TextBoxAnswerScene9;
        private cButton ButtonScene10;
        private TextBox TextBoxAnswerScene10;
        private cButton ButtonScene11;
        private TextBox TextBoxAnswerScene11;
        private cButton ButtonScene12;
        private TextBox TextBoxAnswerScene12;
        private cButton ButtonScene13;
        private TextBox TextBoxAnswerScene13;
        private cButton ButtonScene14;
        private TextBox TextBoxAnswerScene14;
        private cButton ButtonScene15;
        private TextBox TextBoxAnswerScene15;

        public Scenes()
        {
            InitializeComponent();

            // Subscribed after InitializeComponent so the text boxes already exist when a backward
            // frame arrives.
            cMR.m_enable_all_controls += new dEnableAllControls(enable_all_controls);
            cMR.m_return_backward_frame += new dReturnBackwardFrame(return_backward_frame);
        }

        private void enable_all_controls(bool enable)
        {
            this.Enabled = enable;
        }

        /// <summary>
        /// Only the first command in the list decides where the answer goes. Frames for commands
        /// other than the sixteen scene queries match no case and change nothing.
        /// </summary>
        private void return_backward_frame(eDaliResult result, byte answer, List<cDaliCommand> command_list)
        {
            var command_number = command_list[0].GetDaliCommandNumber();

            // With a null command number no case can be chosen, so the frame is dropped.
            if (command_number != null)
            {
                switch ((eDaliCommand)command_number)
                {
                    // The answer goes to the box whose index matches the scene. For example, a
                    // reply to QueryScene3 fills TextBoxAnswerScene3 with the text cMR builds from
                    // the result, the answer byte and the command.
                    case eDaliCommand.QueryScene0:  TextBoxAnswerScene0.Text = cMR.display_backward_frame(result, answer, command_number);            break;
                    case eDaliCommand.QueryScene1:  TextBoxAnswerScene1.Text = cMR.display_backward_frame(result, answer, command_number);            break;
                    case eDaliCommand.QueryScene2:  TextBoxAnswerScene2.Text = cMR.display_backward_frame(result, answer, command_number);            break;
                    case eDaliCommand.QueryScene3:  TextBoxAnswerScene3.Text = cMR.display_backward_frame(result, answer, command_number);            break;
                    case eDaliCommand.QueryScene4:  TextBoxAnswerScene4.Text = cMR.display_backward_frame(result, answer, command_number);            break;
                    case eDaliCommand.QueryScene5:  TextBoxAnswerScene5.Text = cMR.display_backward_frame(result, answer, command_number);            break;
                    case eDaliCommand.QueryScene6:  TextBoxAnswerScene6.Text = cMR.display_backward_frame(result, answer, command_number);            break;
                    case eDaliCommand.QueryScene7:  TextBoxAnswerScene7.Text = cMR.display_backward_frame(result, answer, command_number);            break;
                    case eDaliCommand.QueryScene8:  TextBoxAnswerScene8.Text = cMR.display_backward_frame(result, answer, command_number);            break;
                    case eDaliCommand.QueryScene9:  TextBoxAnswerScene9.Text = cMR.display_backward_frame(result, answer, command_number);            break;
                    case eDaliCommand.QueryScene10: TextBoxAnswerScene10.Text = cMR.display_backward_frame(result, answer, command_number);           break;
                    case eDaliCommand.QueryScene11: TextBoxAnswerScene11.Text = cMR.display_backward_frame(result, answer, command_number);           break;
                    case eDaliCommand.QueryScene12: TextBoxAnswerScene12.Text = cMR.display_backward_frame(result, answer, command_number);           break;
                    case eDaliCommand.QueryScene13: TextBoxAnswerScene13.Text = cMR.display_backward_frame(result, answer, command_number);           break;
                    case eDaliCommand.QueryScene14: TextBoxAnswerScene14.Text = cMR.display_backward_frame(result, answer, command_number);           break;
                    case eDaliCommand.QueryScene15: TextBoxAnswerScene15.Text = cMR.display_backward_frame(result, answer, command_number);           break;
                }
            }
        }

        /// <summary>
        /// Handles both Click and DoubleClick of every scene button, so a double click also sends
        /// the query.
        /// </summary>
        private void ButtonScene_Click(object sender, EventArgs e)
        {
            // Any exception is swallowed and nothing is sent. This includes text that is not a
            // number and a sender that is not a cButton.
            try
            {
                cButton c = (cButton)sender;
                UInt16 q = (UInt16)eDaliCommand.QueryScene0;

                // For example, button "7" gives QueryScene0 + 7. That lands on QueryScene7 only if
                // the QueryScene values run consecutively from QueryScene0.
                q += Convert.ToUInt16(c.Text);

                // The second argument is zero for every scene query.
                cMR.send_dali_command(q, (byte)0);
            }
            catch { }
        }

        /// <summary>
        /// Releases the designer component container, if there is one, before the base control does
        /// its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays the pairs out in four columns of four scenes, 89 pixels apart across and 28 pixels
        /// apart down. Each button's Text, "0" to "15", is what the click handler turns into the
        /// command, so editing a label changes the query that is sent.
        /// </summary>
        private void InitializeComponent()
        {
            this.ButtonScene0 = new cButton();
            this.TextBoxAnswerScene0 = new TextBox();
            this.ButtonScene1 = new cButton();
            this.TextBoxAnswerScene1 = new TextBox();
            this.ButtonScene2 = new cButton();
            this.TextBoxAnswerScene2 = new TextBox();
            this.ButtonScene3 = new cButton();
            this.TextBoxAnswerScene3 = new TextBox();
            this.ButtonScene4 = new cButton();
            this.TextBoxAnswerScene4 = new TextBox();
            this.ButtonScene5 = new cButton();
            this.TextBoxAnswerScene5 = new TextBox();
            this.ButtonScene6 = new cButton();
            this.TextBoxAnswerScene6 = new TextBox();
            this.ButtonScene7 = new cButton();
            this.TextBoxAnswerScene7 = new TextBox();
            this.ButtonScene8 = new cButton();
            this.TextBoxAnswerScene8 = new TextBox();
            this.ButtonScene9 = new cButton();
            this.TextBoxAnswerScene9 = new TextBox();
            this.ButtonScene10 = new cButton();
            this.TextBoxAnswerScene10 = new TextBox();
            this.ButtonScene11 = new cButton();
            this.TextBoxAnswerScene11 = new TextBox();
            this.ButtonScene12 = new cButton();
            this.TextBoxAnswerScene12 = new TextBox();
            this.ButtonScene13 = new cButton();
            this.TextBoxAnswerScene13 = new TextBox();
            this.ButtonScene14 = new cButton();
            this.TextBoxAnswerScene14 = new TextBox();
            this.ButtonScene15 = new cButton();
            this.TextBoxAnswerScene15 = new TextBox();
            this.SuspendLayout();
            // 
            // ButtonScene0
            // 
            this.ButtonScene0.ProgressAnimationRate = 4;
            this.ButtonScene0.BackColor = Color.Transparent;
            this.ButtonScene0.Text = "0";
            this.ButtonScene0.Location = new Point(4, 4);
            this.ButtonScene0.Margin = new Padding(4, 4, 2, 2);
            this.ButtonScene0.MinimumSize = new Size(0, 24);
            this.ButtonScene0.Name = "ButtonScene0";
            this.ButtonScene0.Size = new Size(30, 24);
            this.ButtonScene0.TabIndex = 140;
            this.ButtonScene0.TextAlignment = ContentAlignment.MiddleCenter;
            this.ButtonScene0.DoubleClick += new EventHandler(this.ButtonScene_Click);
            this.ButtonScene0.Click += new EventHandler(this.ButtonScene_Click);
            // 
            // TextBoxAnswerScene0
            // 
            this.TextBoxAnswerScene0.Location = new Point(39, 6);
            this.TextBoxAnswerScene0.Name = "TextBoxAnswerScene0";
            this.TextBoxAnswerScene0.ReadOnly = true;
            this.TextBoxAnswerScene0.Size = new Size(42, 20);
            this.TextBoxAnswerScene0.TabIndex = 137;
            this.TextBoxAnswerScene0.TextAlign = HorizontalAlignment.Center;
            // 
            // ButtonScene1
            // 
            this.ButtonScene1.ProgressAnimationRate = 4;
            this.ButtonScene1.BackColor = Color.Transparent;
            this.ButtonScene1.Text = "1";
            this.ButtonScene1.Location = new Point(4, 32);
            this.ButtonScene1.Margin = new Padding(2);
            this.ButtonScene1.MinimumSize = new Size(0, 24);
            this.ButtonScene1.Name = "ButtonScene1";
            this.ButtonScene1.Size = new Size(30, 24);
            this.ButtonScene1.TabIndex = 136;
            this.ButtonScene1.TextAlignment = ContentAlignment.MiddleCenter;
            this.ButtonScene1.DoubleClick += new EventHandler(this.ButtonScene_Click);
            this.ButtonScene1.Click += new EventHandler(this.ButtonScene_Click);
            // 
            // TextBoxAnswerScene1
            // 
            this.TextBoxAnswerScene1.Location = new Point(39, 34);
            this.TextBoxAnswerScene1.Name = "TextBoxAnswerScene1";
            this.TextBoxAnswerScene1.ReadOnly = true;
            this.TextBoxAnswerScene1.Size = new Size(42, 20);
            this.TextBoxAnswerScene1.TabIndex = 133;
            this.TextBoxAnswerScene1.TextAlign = HorizontalAlignment.Center;
            // 
            // ButtonScene2
            // 
            this.ButtonScene2.ProgressAnimationRate = 4;
            this.ButtonScene2.BackColor = Color.Transparent;
            this.ButtonScene2.Text = "2";
            this.ButtonScene2.Location = new Point(4, 60);
            this.ButtonScene2.Margin = new Padding(2);
            this.ButtonScene2.MinimumSize = new Size(0, 24);
            this.ButtonScene2.Name = "ButtonScene2";
            this.ButtonScene2.Size = new Size(30, 24);
            this.ButtonScene2.TabIndex = 132;
            this.ButtonScene2.TextAlignment = ContentAlignment.MiddleCenter;
            this.ButtonScene2.DoubleClick += new EventHandler(this.ButtonScene_Click);
            this.ButtonScene2.Click += new EventHandler(this.ButtonScene_Click);
            // 
            // TextBoxAnswerScene2
            // 
            this.TextBoxAnswerScene2.Location = new Point(39, 62);
            this.TextBoxAnswerScene2.Name = "TextBoxAnswerScene2";
            this.TextBoxAnswerScene2.ReadOnly = true;
            this.TextBoxAnswerScene2.Size = new Size(42, 20);
            this.TextBoxAnswerScene2.TabIndex = 129;
            this.TextBoxAnswerScene2.TextAlign = HorizontalAlignment.Center;
            // 
            // ButtonScene3
            // 
            this.ButtonScene3.ProgressAnimationRate = 4;
            this.ButtonScene3.BackColor = Color.Transparent;
            this.ButtonScene3.Text = "3";
            this.ButtonScene3.Location = new Point(4, 88);
            this.ButtonScene3.Margin = new Padding(2);
            this.ButtonScene3.MinimumSize = new Size(0, 24);
            this.ButtonScene3.Name = "ButtonScene3";
            this.ButtonScene3.Size = new Size(30, 24);
            this.ButtonScene3.TabIndex = 128;
            this.ButtonScene3.TextAlignment = ContentAlignment.MiddleCenter;
            this.ButtonScene3.DoubleClick += new EventHandler(this.ButtonScene_Click);
            this.ButtonScene3.Click += new EventHandler(this.ButtonScene_Click);
            // 
            // TextBoxAnswerScene3
            // 
            this.TextBoxAnswerScene3.Location = new Point(39, 90);
            this.TextBoxAnswerScene3.Name = "TextBoxAnswerScene3";
            this.TextBoxAnswerScene3.ReadOnly = true;
            this.TextBoxAnswerScene3.Size = new Size(42, 20);
            this.TextBoxAnswerScene3.TabIndex = 125;
            this.TextBoxAnswerScene3.TextAlign = HorizontalAlignment.Center;
            // 
            // ButtonScene4
            // 
            this.ButtonScene4.ProgressAnimationRate = 4;
            this.ButtonScene4.BackColor = Color.Transparent;
            this.ButtonScene4.Text = "4";
            this.ButtonScene4.Location = new Point(93, 4);
            this.ButtonScene4.Margin = new Padding(2);
            this.ButtonScene4.MinimumSize = new Size(0, 24);
            this.ButtonScene4.Name = "ButtonScene4";
            this.ButtonScene4.Size = new Size(30, 24);
            this.ButtonScene4.TabIndex = 124;
            this.ButtonScene4.TextAlignment = ContentAlignment.MiddleCenter;
            this.ButtonScene4.DoubleClick += new EventHandler(this.ButtonScene_Click);
            this.ButtonScene4.Click += new EventHandler(this.ButtonScene_Click);
            // 
            // TextBoxAnswerScene4
            // 
            this.TextBoxAnswerScene4.Location = new Point(128, 6);
            this.TextBoxAnswerScene4.Name = "TextBoxAnswerScene4";
            this.TextBoxAnswerScene4.ReadOnly = true;
            this.TextBoxAnswerScene4.Size = new Size(42, 20);
            this.TextBoxAnswerScene4.TabIndex = 121;
            this.TextBoxAnswerScene4.TextAlign = HorizontalAlignment.Center;
            // 
            // ButtonScene5
            // 
            this.ButtonScene5.ProgressAnimationRate = 4;
            this.ButtonScene5.BackColor = Color.Transparent;
            this.ButtonScene5.Text = "5";
            this.ButtonScene5.Location = new Point(93, 32);
            this.ButtonScene5.Margin = new Padding(2);
            this.ButtonScene5.MinimumSize = new Size(0, 24);
            this.ButtonScene5.Name = "ButtonScene5";
            this.ButtonScene5.Size = new Size(30, 24);
            this.ButtonScene5.TabIndex = 120;
            this.ButtonScene5.TextAlignment = ContentAlignment.MiddleCenter;
            this.ButtonScene5.DoubleClick += new EventHandler(this.ButtonScene_Click);
            this.ButtonScene5.Click += new EventHandler(this.ButtonScene_Click);
            // 
            // TextBoxAnswerScene5
            // 
            this.TextBoxAnswerScene5.Location = new Point(128, 34);
            this.TextBoxAnswerScene5.Name = "TextBoxAnswerScene5";
            this.TextBoxAnswerScene5.ReadOnly = true;
            this.TextBoxAnswerScene5.Size = new Size(42, 20);
            this.TextBoxAnswerScene5.TabIndex = 117;
            this.TextBoxAnswerScene5.TextAlign = HorizontalAlignment.Center;
            // 
            // ButtonScene6
            // 
            this.ButtonScene6.ProgressAnimationRate = 4;
            this.ButtonScene6.BackColor = Color.Transparent;
            this.ButtonScene6.Text = "6";
            this.ButtonScene6.Location = new Point(93, 60);
            this.ButtonScene6.Margin = new Padding(2);
            this.ButtonScene6.MinimumSize = new Size(0, 24);
            this.ButtonScene6.Name = "ButtonScene6";
            this.ButtonScene6.Size = new Size(30, 24);
            this.ButtonScene6.TabIndex = 116;
            this.ButtonScene6.TextAlignment = ContentAlignment.MiddleCenter;
            this.ButtonScene6.DoubleClick += new EventHandler(this.ButtonScene_Click);
            this.ButtonScene6.Click += new EventHandler(this.ButtonScene_Click);
            // 
            // TextBoxAnswerScene6
            // 
            this.TextBoxAnswerScene6.Location = new Point(128, 62);
            this.TextBoxAnswerScene6.Name = "TextBoxAnswerScene6";
            this.TextBoxAnswerScene6.ReadOnly = true;
            this.TextBoxAnswerScene6.Size = new Size(42, 20);
            this.TextBoxAnswerScene6.TabIndex = 113;
            this.TextBoxAnswerScene6.TextAlign = HorizontalAlignment.Center;
            // 
            // ButtonScene7
            // 
            this.ButtonScene7.ProgressAnimationRate = 4;
            this.ButtonScene7.BackColor = Color.Transparent;
            this.ButtonScene7.Text = "7";
            this.ButtonScene7.Location = new Point(93, 88);
            this.ButtonScene7.Margin = new Padding(2);
            this.ButtonScene7.MinimumSize = new Size(0, 24);
            this.ButtonScene7.Name = "ButtonScene7";
            this.ButtonScene7.Size = new Size(30, 24);
            this.ButtonScene7.TabIndex = 112;
            this.ButtonScene7.TextAlignment = ContentAlignment.MiddleCenter;
            this.ButtonScene7.DoubleClick += new EventHandler(this.ButtonScene_Click);
            this.ButtonScene7.Click += new EventHandler(this.ButtonScene_Click);
            // 
            // TextBoxAnswerScene7
            // 
            this.TextBoxAnswerScene7.Location = new Point(128, 90);
            this.TextBoxAnswerScene7.Name = "TextBoxAnswerScene7";
            this.TextBoxAnswerScene7.ReadOnly = true;
            this.TextBoxAnswerScene7.Size = new Size(42, 20);
            this.TextBoxAnswerScene7.TabIndex = 109;
            this.TextBoxAnswerScene7.TextAlign = HorizontalAlignment.Center;
            // 
            // ButtonScene8
            // 
            this.ButtonScene8.ProgressAnimationRate = 4;
            this.ButtonScene8.BackColor = Color.Transparent;
            this.ButtonScene8.Text = "8";
            this.ButtonScene8.Location = new Point(182, 4);
            this.ButtonScene8.Margin = new Padding(2);
            this.ButtonScene8.MinimumSize = new Size(0, 24);
            this.ButtonScene8.Name = "ButtonScene8";
            this.ButtonScene8.Size = new Size(30, 24);
            this.ButtonScene8.TabIndex = 108;
            this.ButtonScene8.TextAlignment = ContentAlignment.MiddleCenter;
            this.ButtonScene8.DoubleClick += new EventHandler(this.ButtonScene_Click);
            this.ButtonScene8.Click += new EventHandler(this.ButtonScene_Click);
            // 
            // TextBoxAnswerScene8
            // 
            this.TextBoxAnswerScene8.Location = new Point(217, 6);
            this.TextBoxAnswerScene8.Name = "TextBoxAnswerScene8";
            this.TextBoxAnswerScene8.ReadOnly = true;
            this.TextBoxAnswerScene8.Size = new Size(42, 20);
            this.TextBoxAnswerScene8.TabIndex = 105;
            this.TextBoxAnswerScene8.TextAlign = HorizontalAlignment.Center;
            // 
            // ButtonScene9
            // 
            this.ButtonScene9.ProgressAnimationRate = 4;
            this.ButtonScene9.BackColor = Color.Transparent;
            this.ButtonScene9.Text = "9";
            this.ButtonScene9.Location = new Point(182, 32);
            this.ButtonScene9.Margin = new Padding(2);
            this.ButtonScene9.MinimumSize = new Size(0, 24);
            this.ButtonScene9.Name = "ButtonScene9";
            this.ButtonScene9.Size = new Size(30, 24);
            this.ButtonScene9.TabIndex = 104;
            this.ButtonScene9.TextAlignment = ContentAlignment.MiddleCenter;
            this.ButtonScene9.DoubleClick += new EventHandler(this.ButtonScene_Click);
            this.ButtonScene9.Click += new EventHandler(this.ButtonScene_Click);
            // 
            // TextBoxAnswerScene9
            // 
            this.TextBoxAnswerScene9.Location = new Point(217, 34);
            this.TextBoxAnswerScene9.Name = "TextBoxAnswerScene9";
            this.TextBoxAnswerScene9.ReadOnly = true;
            this.TextBoxAnswerScene9.Size = new Size(42, 20);
            this.TextBoxAnswerScene9.TabIndex = 101;
            this.TextBoxAnswerScene9.TextAlign = HorizontalAlignment.Center;
            // 
            // ButtonScene10
            // 
            this.ButtonScene10.ProgressAnimationRate = 4;
            this.ButtonScene10.BackColor = Color.Transparent;
            this.ButtonScene10.Text = "10";
            this.ButtonScene10.Location = new Point(182, 60);
            this.ButtonScene10.Margin = new Padding(2);
            this.ButtonScene10.MinimumSize = new Size(0, 24);
            this.ButtonScene10.Name = "ButtonScene10";
            this.ButtonScene10.Size = new Size(30, 24);
            this.ButtonScene10.TabIndex = 100;
            this.ButtonScene10.TextAlignment = ContentAlignment.MiddleCenter;
            this.ButtonScene10.DoubleClick += new EventHandler(this.ButtonScene_Click);
            this.ButtonScene10.Click += new EventHandler(this.ButtonScene_Click);
            // 
            // TextBoxAnswerScene10
            // 
            this.TextBoxAnswerScene10.Location = new Point(217, 62);
            this.TextBoxAnswerScene10.Name = "TextBoxAnswerScene10";
            this.TextBoxAnswerScene10.ReadOnly = true;
            this.TextBoxAnswerScene10.Size = new Size(42, 20);
            this.TextBoxAnswerScene10.TabIndex = 97;
            this.TextBoxAnswerScene10.TextAlign = HorizontalAlignment.Center;
            // 
            // ButtonScene11
            // 
            this.ButtonScene11.ProgressAnimationRate = 4;
            this.ButtonScene11.BackColor = Color.Transparent;
            this.ButtonScene11.Text = "11";
            this.ButtonScene11.Location = new Point(182, 88);
            this.ButtonScene11.Margin = new Padding(2);
            this.ButtonScene11.MinimumSize = new Size(0, 24);
            this.ButtonScene11.Name = "ButtonScene11";
            this.ButtonScene11.Size = new Size(30, 24);
            this.ButtonScene11.TabIndex = 96;
            this.ButtonScene11.TextAlignment = ContentAlignment.MiddleCenter;
            this.ButtonScene11.DoubleClick += new EventHandler(this.ButtonScene_Click);
            this.ButtonScene11.Click += new EventHandler(this.ButtonScene_Click);
            // 
            // TextBoxAnswerScene11
            // 
            this.TextBoxAnswerScene11.Location = new Point(217, 90);
            this.TextBoxAnswerScene11.Name = "TextBoxAnswerScene11";
            this.TextBoxAnswerScene11.ReadOnly = true;
            this.TextBoxAnswerScene11.Size = new Size(42, 20);
            this.TextBoxAnswerScene11.TabIndex = 93;
            this.TextBoxAnswerScene11.TextAlign = HorizontalAlignment.Center;
            // 
            // ButtonScene12
            // 
            this.ButtonScene12.ProgressAnimationRate = 4;
            this.ButtonScene12.BackColor = Color.Transparent;
            this.ButtonScene12.Text = "12";
            this.ButtonScene12.Location = new Point(271, 4);
            this.ButtonScene12.Margin = new Padding(2);
            this.ButtonScene12.MinimumSize = new Size(0, 24);
            this.ButtonScene12.Name = "ButtonScene12";
            this.ButtonScene12.Size = new Size(30, 24);
            this.ButtonScene12.TabIndex = 92;
            this.ButtonScene12.TextAlignment = ContentAlignment.MiddleCenter;
            this.ButtonScene12.DoubleClick += new EventHandler(this.ButtonScene_Click);
            this.ButtonScene12.Click += new EventHandler(this.ButtonScene_Click);
            // 
            // TextBoxAnswerScene12
            // 
            this.TextBoxAnswerScene12.Location = new Point(306, 6);
            this.TextBoxAnswerScene12.Margin = new Padding(3, 3, 4, 3);
            this.TextBoxAnswerScene12.Name = "TextBoxAnswerScene12";
            this.TextBoxAnswerScene12.ReadOnly = true;
            this.TextBoxAnswerScene12.Size = new Size(42, 20);
            this.TextBoxAnswerScene12.TabIndex = 89;
            this.TextBoxAnswerScene12.TextAlign = HorizontalAlignment.Center;
            // 
            // ButtonScene13
            // 
            this.ButtonScene13.ProgressAnimationRate = 4;
            this.ButtonScene13.BackColor = Color.Transparent;
            this.ButtonScene13.Text = "13";
            this.ButtonScene13.Location = new Point(271, 32);
            this.ButtonScene13.Margin = new Padding(2);
            this.ButtonScene13.MinimumSize = new Size(0, 24);
            this.ButtonScene13.Name = "ButtonScene13";
            this.ButtonScene13.Size = new Size(30, 24);
            this.ButtonScene13.TabIndex = 88;
            this.ButtonScene13.TextAlignment = ContentAlignment.MiddleCenter;
            this.ButtonScene13.DoubleClick += new EventHandler(this.ButtonScene_Click);
            this.ButtonScene13.Click += new EventHandler(this.ButtonScene_Click);
            // 
            // TextBoxAnswerScene13
            // 
            this.TextBoxAnswerScene13.Location = new Point(306, 34);
            this.TextBoxAnswerScene13.Name = "TextBoxAnswerScene13";
            this.TextBoxAnswerScene13.ReadOnly = true;
            this.TextBoxAnswerScene13.Size = new Size(42, 20);
            this.TextBoxAnswerScene13.TabIndex = 85;
            this.TextBoxAnswerScene13.TextAlign = HorizontalAlignment.Center;
            // 
            // ButtonScene14
            // 
            this.ButtonScene14.ProgressAnimationRate = 4;
            this.ButtonScene14.BackColor = Color.Transparent;
            this.ButtonScene14.Text = "14";
            this.ButtonScene14.Location = new Point(271, 60);
            this.ButtonScene14.Margin = new Padding(2);
            this.ButtonScene14.MinimumSize = new Size(0, 24);
            this.ButtonScene14.Name = "ButtonScene14";
            this.ButtonScene14.Size = new Size(30, 24);
            this.ButtonScene14.TabIndex = 84;
            this.ButtonScene14.TextAlignment = ContentAlignment.MiddleCenter;
            this.ButtonScene14.DoubleClick += new EventHandler(this.ButtonScene_Click);
            this.ButtonScene14.Click += new EventHandler(this.ButtonScene_Click);
            // 
            // TextBoxAnswerScene14
            // 
            this.TextBoxAnswerScene14.Location = new Point(306, 62);
            this.TextBoxAnswerScene14.Name = "TextBoxAnswerScene14";
            this.TextBoxAnswerScene14.ReadOnly = true;
            this.TextBoxAnswerScene14.Size = new Size(42, 20);
            this.TextBoxAnswerScene14.TabIndex = 81;
            this.TextBoxAnswerScene14.TextAlign = HorizontalAlignment.Center;
            // 
            // ButtonScene15
            // 
            this.ButtonScene15.ProgressAnimationRate = 4;
            this.ButtonScene15.BackColor = Color.Transparent;
            this.ButtonScene15.Text = "15";
            this.ButtonScene15.Location = new Point(271, 88);
            this.ButtonScene15.Margin = new Padding(2);
            this.ButtonScene15.MinimumSize = new Size(0, 24);
            this.ButtonScene15.Name = "ButtonScene15";
            this.ButtonScene15.Size = new Size(30, 24);
            this.ButtonScene15.TabIndex = 80;
            this.ButtonScene15.TextAlignment = ContentAlignment.MiddleCenter;
            this.ButtonScene15.DoubleClick += new EventHandler(this.ButtonScene_Click);
            this.ButtonScene15.Click += new EventHandler(this.ButtonScene_Click);
            // 
            // TextBoxAnswerScene15
            // 
            this.TextBoxAnswerScene15.Location = new Point(306, 90);
            this.TextBoxAnswerScene15.Name = "TextBoxAnswerScene15";
            this.TextBoxAnswerScene15.ReadOnly = true;
            this.TextBoxAnswerScene15.Size = new Size(42, 20);
            this.TextBoxAnswerScene15.TabIndex = 77;
            this.TextBoxAnswerScene15.TextAlign = HorizontalAlignment.Center;
            // 
            // Scenes
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ButtonScene0);
            this.Controls.Add(this.TextBoxAnswerScene0);
            this.Controls.Add(this.ButtonScene1);
            this.Controls.Add(this.TextBoxAnswerScene1);
            this.Controls.Add(this.ButtonScene2);
            this.Controls.Add(this.TextBoxAnswerScene2);
            this.Controls.Add(this.ButtonScene3);
            this.Controls.Add(this.TextBoxAnswerScene3);
            this.Controls.Add(this.ButtonScene4);
            this.Controls.Add(this.TextBoxAnswerScene4);
            this.Controls.Add(this.ButtonScene5);
            this.Controls.Add(this.TextBoxAnswerScene5);
            this.Controls.Add(this.ButtonScene6);
            this.Controls.Add(this.TextBoxAnswerScene6);
            this.Controls.Add(this.ButtonScene7);
            this.Controls.Add(this.TextBoxAnswerScene7);
            this.Controls.Add(this.ButtonScene8);
            this.Controls.Add(this.TextBoxAnswerScene8);
            this.Controls.Add(this.ButtonScene9);
            this.Controls.Add(this.TextBoxAnswerScene9);
            this.Controls.Add(this.ButtonScene10);
            this.Controls.Add(this.TextBoxAnswerScene10);
            this.Controls.Add(this.ButtonScene11);
            this.Controls.Add(this.TextBoxAnswerScene11);
            this.Controls.Add(this.ButtonScene12);
            this.Controls.Add(this.TextBoxAnswerScene12);
            this.Controls.Add(this.ButtonScene13);
            this.Controls.Add(this.TextBoxAnswerScene13);
            this.Controls.Add(this.ButtonScene14);
            this.Controls.Add(this.TextBoxAnswerScene14);
            this.Controls.Add(this.ButtonScene15);
            this.Controls.Add(this.TextBoxAnswerScene15);
            this.DoubleBuffered = true;
            this.Name = "Scenes";
            this.Size = new Size(352, 116);
            this.DoubleClick += new EventHandler(this.ButtonScene_Click);
            this.Click += new EventHandler(this.ButtonScene_Click);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
