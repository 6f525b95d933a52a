/*
 * Reads and writes the colour settings of a DALI device through cMR. Buttons build lists of
 * cDaliCommand frames and hand them to cMR.send_dali_command_list: data bytes go in DTR0, DTR1 and
 * DTR2, then a CMD_DTR frame with 0x08, then command 32992 with a selector byte. Replies come back
 * through the cMR.m_return_backward_frame event into return_backward_frame. It builds each 16-bit
 * value from a high-byte reply and a low-byte reply, using LastDTR to pick the field that receives
 * the value. The current x/y point and six rows of x, y and TY values are fields shared by the
 * text boxes, the mouse handlers, the paint handler and the write buttons. panel1 draws the point
 * and the first three rows, using the mouse mapping's scale factors in reverse.
 */
using System;
using System.Windows.Forms;
using SupportLibrary.Numbers;
using SkinDesign.PelvoLia.Button;
using SkinDesign.PelvoLia.CheckBox;
using System.Drawing;

using System.Collections.Generic;
using static ProbitConstants.DALI.Constants;

namespace Mediator.IEC_62386_209___Colour_Control.XY.Output_Attributes     // Template: IEC 62386-209: Colour Control - XY - Output Attributes-XY_Read_Write
{
    /// <summary>
    /// All state lives in instance fields. The read buttons set LastDTR when they queue a read, and
    /// the reply handler interprets replies according to the most recent read request.
    /// </summary>
    public class XY_Read_Write : UserControl
    {
        /// <summary>
        /// Accumulator for a value that arrives in two replies. A reply numbered 250 sets the high
        /// byte, which also zeroes the low byte, and the next reply numbered 152 ORs in the low
        /// byte. Example: 0x55 then 0x3E gives 0x553E, which is 21822.
        /// </summary>
        UInt16 CombinedAnswer;
        /// <summary>
        /// Selects which field the next pair of replies fills. The values 0 and 1 are the current X
        /// and Y, and 64 to 81 are the six output rows with three values each: 64 + 3k is X, 65 +
        /// 3k is Y and 66 + 3k is TY of row k. cButton1_Click sets it to 0 and cButton4_Click sets
        /// it to 64. Each completed value except at 1 and 81 advances it by one, so one read walks
        /// through its whole sequence.
        /// </summary>
        Int32 LastDTR;

        // Current co-ordinates
        Int32 current_x_coordinate = 0x553E; // 0.333
        /// <summary>
        /// Mouse-picked coordinates are passed through Clip with bounds 0xFFFE and 0.
        /// cButton2_Click splits them into a high byte for DTR1 and a low byte for DTR0, and
        /// panel1_Paint scales them to pixels.
        /// </summary>
        int current_y_coordinate = 0x553E;   // 0.333

        // Output co-ordinates
        int[] Output_x = new int[6];
        /// <summary>
        /// Index 0 to 5 matches text box rows 1 to 6, named red, green, blue, white, amber and
        /// freecolour in the reply comments. The arrays are filled by read replies or by
        /// validate_xyty_textbox, drawn by panel1_Paint (rows 0 to 2 only) and sent back by
        /// cButton3_Click.
        /// </summary>
        int[] Output_y = new int[6];
        /// <summary>
        /// TY values use the same two-byte layout as the coordinates and are sent first in each
        /// row's write sequence.
        /// </summary>
        int[] Output_TY = new int[6];

        private System.ComponentModel.IContainer components = null;
        private cButton cButton1;
        private cButton cButton2;
        private TextBox textBox1;
        private Label label1;
        private Label label2;
        private TextBox textBox2;
        private Panel panel1;
        private Label label3;
        private TextBox textBoxY1;
        private Label label4;
        private TextBox textBoxX1;
        private Label label5;
        private TextBox textBoxTY1;
        private TextBox textBoxTY2;
        private TextBox textBoxY2;
        private TextBox textBoxX2;
        private TextBox textBoxTY3;
        private TextBox textBoxY3;
        private TextBox textBoxX3;
        private TextBox textBoxTY4;
        private TextBox textBoxY4;
        private TextBox textBoxX4;
        private TextBox textBoxTY5;
        private TextBox textBoxY5;
        private TextBox textBoxX5;
        private TextBox textBoxTY6;
        private TextBox textBoxY6;
        private TextBox textBoxX6;
        private cButton cButton3;
        private cButton cButton4;
        private ListBox listBox1;
        private cButton cButton5;
        private TextBox textBox3;
        private TextBox textBox4;
        private cButton cButton6;
        private cButton cButton7;
        private cCheckBox cCheckBox1;
        private TextBox textBox5;
        private Label label6;
        private TextBox textBox6;
        private Label label7;
        private cButton cButton8;

        /// <summary>
        /// Creates the controls and then subscribes to two cMR events. Enable requests switch the
        /// whole control on or off, and backward frames are decoded by return_backward_frame, which
        /// writes into the controls created here.
        /// </summary>
        public XY_Read_Write()
        {
            // Must be called first
            InitializeComponent();

            // Register events
            cMR.m_enable_all_controls += new dEnableAllControls(enable_all_controls);
            cMR.m_return_backward_frame += new dReturnBackwardFrame(return_backward_frame);
        }

        // RETURN BACKWARD FRAME
        void return_backward_frame(ProbitConstants.DALI.Constants.eDaliResult result, byte answer, List<cDaliCommand> command_list)
        {
            // Only the first command of the list passed back is inspected, and its number picks
            // the branch. It is cast to UInt16 so that it can be matched against plain numeric
            // cases; reply numbers not listed below are ignored.
            eDaliCommand? cmd_number = command_list[0].GetDaliCommandNumber();
            switch ((UInt16)cmd_number.Value)
            {
                /////////////////////////////////////////////////////////////////////
                case 249:
                    // Shows the raw one-byte reply, formatted by GetValueBinary, in textBox4, the
                    // box placed next to the Features button.
                    textBox4.Text = cDALIConstants.GetValueBinary(answer, 0xFF);
                    break;

                /////////////////////////////////////////////////////////////////////
                case 248:
                    // The same display for replies numbered 248, which go to textBox3, the box
                    // placed next to the Status button.
                    textBox3.Text = cDALIConstants.GetValueBinary(answer, 0xFF);
                    break;

                /////////////////////////////////////////////////////////////////////
                case 250:
                    {
                        // First half of a 16-bit read: every listed LastDTR value stores the byte
                        // as the high byte. Assigning rather than ORing clears the previous
                        // value's low byte, so the OR in the 152 branch starts from zero. LastDTR
                        // values that are not listed leave CombinedAnswer as it was.
                        switch (LastDTR)
                        {
                            /////////////////////////////////////////////////////////////////
                            case 0: // Read X
                                CombinedAnswer = (UInt16)(answer << 8);
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 1: // Read Y
                                CombinedAnswer = (UInt16)(answer << 8);
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 64: // Read Red X
                                CombinedAnswer = (UInt16)(answer << 8);
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 65: // Read Red Y
                                CombinedAnswer = (UInt16)(answer << 8);
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 66: // Read Red TY
                                CombinedAnswer = (UInt16)(answer << 8);
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 67: // Read Green X
                                CombinedAnswer = (UInt16)(answer << 8);
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 68: // Read Green Y
                                CombinedAnswer = (UInt16)(answer << 8);
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 69: // Read Green TY
                                CombinedAnswer = (UInt16)(answer << 8);
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 70: // Read Blue X
                                CombinedAnswer = (UInt16)(answer << 8);
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 71: // Read Blue Y
                                CombinedAnswer = (UInt16)(answer << 8);
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 72: // Read Blue TY
                                CombinedAnswer = (UInt16)(answer << 8);
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 73: // Read White X
                                CombinedAnswer = (UInt16)(answer << 8);
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 74: // Read White Y
                                CombinedAnswer = (UInt16)(answer << 8);
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 75: // Read White TY
                                CombinedAnswer = (UInt16)(answer << 8);
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 76: // Read Amber X
                                CombinedAnswer = (UInt16)(answer << 8);
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 77: // Read Amber Y
                                CombinedAnswer = (UInt16)(answer << 8);
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 78: // Read Amber TY
                                CombinedAnswer = (UInt16)(answer << 8);
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 79: // Read Freecolour X
                                CombinedAnswer = (UInt16)(answer << 8);
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 80: // Read Freecolour Y
                                CombinedAnswer = (UInt16)(answer << 8);
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 81: // Read Freecolour TY
                                CombinedAnswer = (UInt16)(answer << 8);
                                break;
                        }
                    }
                    break;

                /////////////////////////////////////////////////////////////////////
                case 152:
                    {
                        // Second half of a read: ORs in the low byte and shows the complete value
                        // in the text box for the current LastDTR. It also stores the value in the
                        // matching field and advances LastDTR, so the next pair lands in the next
                        // field. Example after cButton4_Click: 64 fills row 1 X and becomes 65,
                        // which fills row 1 Y, and so on up to 81.
                        switch (LastDTR)
                        {
                            /////////////////////////////////////////////////////////////////
                            case 0: // Read the X coordinate
                                CombinedAnswer |= answer;
                                textBox1.Text = CombinedAnswer.ToString();
                                // The value read here is stored without clipping, so it can be
                                // 0xFFFF, one more than a mouse-picked value can reach.
                                current_x_coordinate = CombinedAnswer;
                                // Moves on to Y so that the second query group queued by
                                // cButton1_Click fills current_y_coordinate.
                                LastDTR++;
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 1: // Read the Y coordinate
                                // LastDTR is not advanced here, so the current-point read ends at
                                // Y. Refresh repaints the panel so the marker moves to the newly
                                // read point.
                                CombinedAnswer |= answer;
                                textBox2.Text = CombinedAnswer.ToString();
                                current_y_coordinate = CombinedAnswer;

                                {
                                    // Redraw as we dropped the mouse event
                                    this.Refresh();

                                    // Appends rather than replaces, so each completed read adds
                                    // one "x, y" line; only cButton2_Click clears the list.
                                    string data = current_x_coordinate + ", " + current_y_coordinate;
                                    listBox1.Items.Add(data);
                                }
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 64: // Read the Red X coordinate
                                CombinedAnswer |= answer;
                                textBoxX1.Text = CombinedAnswer.ToString();

                                // The row index equals (LastDTR - 64) / 3, so 64 maps to
                                // Output_x[0] and 67 maps to Output_x[1].
                                Output_x[0] = CombinedAnswer;

                                LastDTR++;
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 65: // Read the Red Y coordinate
                                CombinedAnswer |= answer;
                                textBoxY1.Text = CombinedAnswer.ToString();

                                Output_y[0] = CombinedAnswer;

                                LastDTR++;
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 66: // Read the Red Transition time
                                CombinedAnswer |= answer;
                                textBoxTY1.Text = CombinedAnswer.ToString();

                                Output_TY[0] = CombinedAnswer;

                                LastDTR++;
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 67: // Read the Green X coordinate
                                CombinedAnswer |= answer;
                                textBoxX2.Text = CombinedAnswer.ToString();
                                Output_x[1] = CombinedAnswer;

                                LastDTR++;
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 68: // Read the Green Y coordinate
                                CombinedAnswer |= answer;
                                textBoxY2.Text = CombinedAnswer.ToString();
                                Output_y[1] = CombinedAnswer;

                                LastDTR++;
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 69: // Read the Green Transition time
                                CombinedAnswer |= answer;
                                textBoxTY2.Text = CombinedAnswer.ToString();
                                Output_TY[1] = CombinedAnswer;

                                LastDTR++;
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 70: // Read the Blue X coordinate
                                CombinedAnswer |= answer;
                                textBoxX3.Text = CombinedAnswer.ToString();
                                Output_x[2] = CombinedAnswer;

                                LastDTR++;
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 71: // Read the Blue Y coordinate
                                CombinedAnswer |= answer;
                                textBoxY3.Text = CombinedAnswer.ToString();
                                Output_y[2] = CombinedAnswer;

                                LastDTR++;
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 72: // Read the Blue Transition time
                                CombinedAnswer |= answer;
                                textBoxTY3.Text = CombinedAnswer.ToString();
                                Output_TY[2] = CombinedAnswer;

                                LastDTR++;
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 73: // Read the White X coordinate
                                CombinedAnswer |= answer;
                                textBoxX4.Text = CombinedAnswer.ToString();
                                Output_x[3] = CombinedAnswer;

                                LastDTR++;
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 74: // Read the White Y coordinate
                                CombinedAnswer |= answer;
                                textBoxY4.Text = CombinedAnswer.ToString();
                                Output_y[3] = CombinedAnswer;

                                LastDTR++;
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 75: // Read the White TY
                                CombinedAnswer |= answer;
                                textBoxTY4.Text = CombinedAnswer.ToString();
                                Output_TY[3] = CombinedAnswer;

                                LastDTR++;
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 76: // Read the Amber X coordinate
                                CombinedAnswer |= answer;
                                textBoxX5.Text = CombinedAnswer.ToString();
                                Output_x[4] = CombinedAnswer;

                                LastDTR++;
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 77: // Read the Amber Y coordinate
                                CombinedAnswer |= answer;
                                textBoxY5.Text = CombinedAnswer.ToString();
                                Output_y[4] = CombinedAnswer;

                                LastDTR++;
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 78: // Read the Amber Transition time
                                CombinedAnswer |= answer;
                                textBoxTY5.Text = CombinedAnswer.ToString();
                                Output_TY[4] = CombinedAnswer;

                                LastDTR++;
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 79: // Read the Freecolour X coordinate
                                CombinedAnswer |= answer;
                                textBoxX6.Text = CombinedAnswer.ToString();
                                Output_x[5] = CombinedAnswer;

                                LastDTR++;
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 80: // Read the Freecolour Y coordinate
                                CombinedAnswer |= answer;
                                textBoxY6.Text = CombinedAnswer.ToString();
                                Output_y[5] = CombinedAnswer;

                                LastDTR++;
                                break;

                            /////////////////////////////////////////////////////////////////
                            case 81: // Read the Freecolour Transition time
                                // The last of the 18 output values. LastDTR stays at 81, and the
                                // repaint redraws the triangle from the newly read first three
                                // rows.
                                CombinedAnswer |= answer;
                                textBoxTY6.Text = CombinedAnswer.ToString();
                                Output_TY[5] = CombinedAnswer;

                                {
                                    // Redraw as we dropped the mouse event
                                    this.Refresh();
                                }

                                break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Called through cMR.m_enable_all_controls. Disabling a UserControl also blocks input to
        /// every child control it contains.
        /// </summary>
        void enable_all_controls(bool enable)
        {
            this.Enabled = enable;
        }


        /// <summary>
        /// Sends the current point as two 16-bit writes, each split into bytes. Example: x = 0x553E
        /// queues DTR0 0x3E and DTR1 0x55, then the 0x08 CMD_DTR frame and command 32992 with
        /// selector 0x00; Y uses selector 0x01. With cCheckBox1 checked, the pair that
        /// cButton7_Click sends is appended, so both go out in one list.
        /// </summary>
        private void cButton2_Click(object sender, EventArgs e)
        {
            byte LSB = 0;
            byte MSB = 0;
            // Every frame goes into this one list, and the DTR0, DTR1, CMD_DTR, 32992 order is
            // repeated for each value.
            List<cDaliCommand> command_list = new List<cDaliCommand>();

            // Write X
            //

            // Get the most significant byte (XXXX XXXX XXXXXXXX)
            MSB = (byte)((current_x_coordinate >> 8));

            // Get the least significant byte (XXXXXXXX XXXXXXXX)
            LSB = (byte)((current_x_coordinate & 0x00FF));

            // Write an X as frame command with an argument of 0xXX
            command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR0, LSB));

            // Write an as frame command with an argument of 0xXX
            command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR1, MSB));

            // Write a 00001000 as frame command
            command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR, (byte)0x08));

            // Write X as extended operating command with the data byte 0x00
            command_list.Add(new cDaliCommand((eDaliCommand)32992, (byte)0x00));

            // Write Y
            //

            // Get the most significant byte (XXXX XXXX XXXXXXXX)
            MSB = (byte)((current_y_coordinate >> 8));

            // Get the least significant byte (XXXXXXXX XXXXXXXX)
            LSB = (byte)((current_y_coordinate & 0x00FF));

            // Write an Y as frame command with an argument of 0xXX
            command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR0, LSB));

            // Write an as frame command with an argument of 0xXX
            command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR1, MSB));

            // Write a 00001000 as frame command
            command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR, (byte)0x08));

            // Write Y as extended operating command with the data byte 0x01
            command_list.Add(new cDaliCommand((eDaliCommand)32992, (byte)0x01));

            // Write increase time
            //
            if (cCheckBox1.Checked)
            {
                // Write a 00001000 as frame command
                command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR, (byte)0x08));

                // Write Increase Time as extended operating command with the data byte 0x02
                command_list.Add(new cDaliCommand((eDaliCommand)32992, (byte)0x02));
            }


            // Send data
            cMR.send_dali_command_list(command_list);

            // Update the list
            listBox1.Items.Clear();
            {
                // The list was cleared just before this line, so after a write it shows only the
                // point just sent; later reads append below it.
                string data = current_x_coordinate + ", " + current_y_coordinate;
                listBox1.Items.Add(data);
            }
        }

        private void panel1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Maps a click on panel1 to coordinate values. X starts 25 px from the left and 400 px
        /// span 52427 units: e.X = 125 gives 52427 * 100 / 400 = 13106.75, rounded to 13107. Y
        /// grows upwards, from e.Y = 450 (value 0) to e.Y = 0 (value 58981): e.Y = 90 gives 58981 *
        /// 0.8 = 47184.8, rounded to 47185. Clicks left of 25 px or below 450 px give negative
        /// results, which are passed to Clip with bounds 0xFFFE and 0.
        /// </summary>
        private void panel1_MouseClick(object sender, MouseEventArgs e)
        {
            // Update the text box
            current_x_coordinate = cNumbers.Clip((int)cNumbers.Round(52427 * (((double)(e.X - 25)) / 400), 0), 0xFFFE, 0);
            current_y_coordinate = cNumbers.Clip((int)cNumbers.Round(58981 * (1 - (((double)e.Y) / 450)), 0), 0xFFFE, 0);

            textBox1.Text = current_x_coordinate.ToString();
            textBox2.Text = current_y_coordinate.ToString();

            // Redraw
            this.Refresh();
        }

        /// <summary>
        /// A double click both picks and sends. The mapping runs first, so cButton2_Click writes
        /// the coordinates just picked, and the final Refresh redraws after the write.
        /// </summary>
        private void panel1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            panel1_MouseClick(sender, e);
            cButton2_Click(sender, e);
            this.Refresh();
        }
    
    /// <summary>
    /// Queues two reads of the current point. Each read puts a selector in DTR0 (0 for X, 1 for Y),
    /// then sends the 0x08 CMD_DTR frame, command 32992 with 0x1A and CMD_QUERY_COLOUR_STATUS.
    /// LastDTR is set to 0 here, so return_backward_frame puts the first completed value into X.
    /// </summary>
    private void cButton1_Click(object sender, EventArgs e)
        {
            List<cDaliCommand> command_list = new List<cDaliCommand>();

            // Read the Current X coordinate
            command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR0,(byte)0x00));
            command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR, (byte)0x08));
            command_list.Add(new cDaliCommand((eDaliCommand)32992, (byte)0x1A));
            command_list.Add(new cDaliCommand(eDaliCommand.CMD_QUERY_COLOUR_STATUS));
            
            // Read the Current Y coordinate
            command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR0, (byte)0x01));
            command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR, (byte)0x08));
            command_list.Add(new cDaliCommand((eDaliCommand)32992, (byte)0x1A));
            command_list.Add(new cDaliCommand(eDaliCommand.CMD_QUERY_COLOUR_STATUS));

            // Send data
            cMR.send_dali_command_list(command_list);

            // Clear last DTR
            LastDTR = 0;
        }

        /// <summary>
        /// Attached to textBoxTY1's TextChanged event and has no body, so TY values are stored only
        /// by the Leave and Enter-key handlers.
        /// </summary>
        private void textBox5_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads all 18 output values in one list, queuing for each id the same four frames as
        /// cButton1_Click with the id in DTR0. LastDTR starts at 64, so return_backward_frame fills
        /// Output_x, Output_y and Output_TY row by row as the values complete.
        /// </summary>
        private void cButton4_Click(object sender, EventArgs e)
        {
            List<cDaliCommand> command_list = new List<cDaliCommand>();

            // The upper bound 82 is exclusive: 18 ids, three per row for six rows, or 72 frames in
            // all.
            for (byte id = 64; id < 82; id++)
            {
                command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR0, id));
                command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR, (byte)0x08));
                command_list.Add(new cDaliCommand((eDaliCommand)32992, 0x1A));
                command_list.Add(new cDaliCommand(eDaliCommand.CMD_QUERY_COLOUR_STATUS));
            }

            // Send data
            cMR.send_dali_command_list(command_list);

            // Clear last DTR
            LastDTR = 64;
        }

        /// <summary>
        /// Converts stored values back to pixels with integer arithmetic, the reverse of
        /// panel1_MouseClick: px = 25 + v * 400 / 52427 and py = 475 - (v * 450 / 58981 + 25).
        /// Example: x 13107 gives 125, and y 47185 gives 475 - (359 + 25) = 91, one pixel off the
        /// 90 it came from because division truncates. v * 450 stays within Int32 for any 16-bit
        /// value.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;

            Pen pen = new Pen(Color.Black);

            // Only rows 0 to 2 form the triangle. A row that was never read or typed is 0 and maps
            // to the pixel (25, 450).
            Point A = new Point(25 + ((Output_x[0] * 400) / 52427), 475 - ((Output_y[0] * 450) / (58981) + 25));
            Point B = new Point(25 + ((Output_x[1] * 400) / 52427), 475 - ((Output_y[1] * 450) / (58981) + 25));
            Point C = new Point(25 + ((Output_x[2] * 400) / 52427), 475 - ((Output_y[2] * 450) / (58981) + 25));


            // RGB
            graphics.DrawLine(pen, A, B);
            // Three lines close the triangle A-B-C. Identical points collapse it to a line or a
            // dot without error.
            graphics.DrawLine(pen, B, C);
            graphics.DrawLine(pen, C, A);

            // CURRENT
            Size Ssize = new Size(9, 9);
            // Subtracting 4 on both axes centres the 9 by 9 ellipse on the point, so the middle of
            // pixels 0 to 8 lands on it.
            Point S = new Point(25 + ((current_x_coordinate * 400) / 52427) - 4, 475 - ((current_y_coordinate * 450) / (58981) + 25 + 4));
            Rectangle CURRENT = new Rectangle(S, Ssize);

            graphics.DrawEllipse(pen, CURRENT);
        }

        /// <summary>
        /// Writes all six rows back, one row per loop pass. DTR2 is set once to the row index, and
        /// the later DTR0/DTR1 writes in the same pass leave it alone. Each value goes out as DTR0
        /// (low byte) and DTR1 (high byte), then the 0x08 CMD_DTR frame and command 32992 with a
        /// selector: 0x10 for TY, 0x00 for X and 0x01 for Y. The pass ends with 0x11. Each pass
        /// queues 17 frames, 102 in total, sent as one list.
        /// </summary>
        private void cButton3_Click(object sender, EventArgs e)
        {
            byte LSB = 0;
            byte MSB = 0;
            // Example: Output_x[0] = 0x553E queues DTR0 0x3E and then DTR1 0x55. The text box
            // handlers keep the typed values within 0 to 65534, so the high byte fits in a byte.
            List<cDaliCommand> command_list = new List<cDaliCommand>();

            // For each RGBWAF channel
            for (byte i = 0; i < 6; i++)
            {
                // Select a channel
                command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR2, i));                

                // Write TY
                //

                // Get the most significant byte (XXXX XXXX XXXXXXXX)
                MSB = (byte)((Output_TY[i] >> 8));

                // Get the least significant byte (XXXXXXXX XXXXXXXX)
                LSB = (byte)((Output_TY[i] & 0x00FF));

                // Write an X as frame command with an argument of 0xXX
                command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR0, LSB));

                // Write an as frame command with an argument of 0xXX
                command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR1, MSB));

                // Write a 00001000 as frame command
                command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR, (byte)0x08));

                // Write TY as extended operating command
                command_list.Add(new cDaliCommand((eDaliCommand)32992, 0x10));
                // Command 32992 with 0x10 is queued twice in a row after a single 0x08 CMD_DTR
                // frame. Removing either copy changes the frame sequence that is sent.
                command_list.Add(new cDaliCommand((eDaliCommand)32992, 0x10));

                // Write X
                //

                // Get the most significant byte (XXXX XXXX XXXXXXXX)
                MSB = (byte)(Output_x[i] >> 8);

                // Get the least significant byte (XXXXXXXX XXXXXXXX)
                LSB = (byte)((Output_x[i] & 0x00FF));

                // Write an X as frame command with an argument of 0xXX
                command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR0, LSB));

                // Write an as frame command with an argument of 0xXX
                command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR1, MSB));

                // Write a 00001000 as frame command
                command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR, (byte)0x08));

                // Write X as extended operating command
                command_list.Add(new cDaliCommand((eDaliCommand)32992, (byte)0x00));

                // Write Y
                //

                // Get the most significant byte (XXXX XXXX XXXXXXXX)
                MSB = (byte)((Output_y[i] >> 8));

                // Get the least significant byte (XXXXXXXX XXXXXXXX)
                LSB = (byte)((Output_y[i] & 0x00FF));

                // Write an Y as frame command with an argument of 0xXX
                command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR0, LSB));

                // Write an as frame command with an argument of 0xXX
                command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR1, MSB));

                // Write a 00001000 as frame command
                command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR, (byte)0x08));

                // Write Y as extended operating command
                command_list.Add(new cDaliCommand((eDaliCommand)32992, (byte)0x01));
                
                // Store
                command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR, (byte)0x08));
                // The same doubling applies to selector 0x11, which ends each row's pass after X
                // and Y have been sent.
                command_list.Add(new cDaliCommand((eDaliCommand)32992, (byte)0x11));
                command_list.Add(new cDaliCommand((eDaliCommand)32992, (byte)0x11));
            }
            
            // Send data
            cMR.send_dali_command_list(command_list);
        }

        /// <summary>
        /// Parses the box text with Convert.ToInt32, passes the result to Clip with bounds 65534
        /// and 0 and stores it through the ref parameter. Empty, non-numeric or out-of-range text
        /// throws inside the try and is swallowed, leaving actual_value unchanged. The box is then
        /// rewritten with the stored value, so "70000" becomes 65534 and "abc" reverts. A ref to an
        /// array element updates the Output array directly.
        /// </summary>
        void validate_xyty_textbox(ref int actual_value, object sender)
        {
            // The cast relies on the sender being a TextBox, as it is in each caller below.
            TextBox textbox = (TextBox)sender;

            try
            {
                // Get the string value
                Int32 actual_int = Convert.ToInt32(textbox.Text);

                // Clip value
                actual_value = cNumbers.Clip(actual_int, 65534, 0);

            }
            catch
            { }

            // Return the value to the box
            textbox.Text = actual_value.ToString();
        }

        /// <summary>
        /// Each Leave handler and each Enter-key handler ties one box to one array slot. Box suffix
        /// n maps to index n - 1, and the X, Y and TY boxes map to Output_x, Output_y and
        /// Output_TY. Changing the grid means updating both groups.
        /// </summary>
        private void textBoxX1_Leave(object sender, EventArgs e)
        {
            validate_xyty_textbox(ref Output_x[0], sender);
        }

        private void textBoxY1_Leave(object sender, EventArgs e)
        {
            validate_xyty_textbox(ref Output_y[0], sender);
        }

        private void textBoxTY1_Leave(object sender, EventArgs e)
        {
            validate_xyty_textbox(ref Output_TY[0], sender);
        }

        private void textBoxX2_Leave(object sender, EventArgs e)
        {
            validate_xyty_textbox(ref Output_x[1], sender);
        }

        private void textBoxY2_Leave(object sender, EventArgs e)
        {
            validate_xyty_textbox(ref Output_y[1], sender);
        }

        private void textBoxTY2_Leave(object sender, EventArgs e)
        {
            validate_xyty_textbox(ref Output_TY[1], sender);
        }

        private void textBoxX3_Leave(object sender, EventArgs e)
        {
            validate_xyty_textbox(ref Output_x[2], sender);
        }

        private void textBoxY3_Leave(object sender, EventArgs e)
        {
            validate_xyty_textbox(ref Output_y[2], sender);
        }

        private void textBoxTY3_Leave(object sender, EventArgs e)
        {
            validate_xyty_textbox(ref Output_TY[2], sender);
        }

        private void textBoxX4_Leave(object sender, EventArgs e)
        {
            validate_xyty_textbox(ref Output_x[3], sender);
        }

        private void textBoxY4_Leave(object sender, EventArgs e)
        {
            validate_xyty_textbox(ref Output_y[3], sender);
        }

        private void textBoxTY4_Leave(object sender, EventArgs e)
        {
            validate_xyty_textbox(ref Output_TY[3], sender);
        }

        private void textBoxX5_Leave(object sender, EventArgs e)
        {
            validate_xyty_textbox(ref Output_x[4], sender);
        }

        private void textBoxY5_Leave(object sender, EventArgs e)
        {
            validate_xyty_textbox(ref Output_y[4], sender);
        }

        private void textBoxTY5_Leave(object sender, EventArgs e)
        {
            validate_xyty_textbox(ref Output_TY[4], sender);
        }

        private void textBoxX6_Leave(object sender, EventArgs e)
        {
            validate_xyty_textbox(ref Output_x[5], sender);
        }

        private void textBoxY6_Leave(object sender, EventArgs e)
        {
            validate_xyty_textbox(ref Output_y[5], sender);
        }

        private void textBoxTY6_Leave(object sender, EventArgs e)
        {
            validate_xyty_textbox(ref Output_TY[5], sender);
        }

        /// <summary>
        /// PreviewKeyDown runs before the key is processed, so Enter validates and rewrites the box
        /// without leaving it; other keys pass through untouched.
        /// </summary>
        private void textBoxX1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                validate_xyty_textbox(ref Output_x[0], sender);
            }
        }

        private void textBoxY1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                validate_xyty_textbox(ref Output_y[0], sender);
            }
        }

        private void textBoxTY1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                validate_xyty_textbox(ref Output_TY[0], sender);
            }
        }

        private void textBoxX2_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                validate_xyty_textbox(ref Output_x[1], sender);
            }
        }

        private void textBoxY2_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                validate_xyty_textbox(ref Output_y[1], sender);
            }
        }

        private void textBoxTY2_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                validate_xyty_textbox(ref Output_TY[1], sender);
            }
        }

        private void textBoxX3_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                validate_xyty_textbox(ref Output_x[2], sender);
            }
        }

        private void textBoxY3_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                validate_xyty_textbox(ref Output_y[2], sender);
            }
        }

        private void textBoxTY3_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                validate_xyty_textbox(ref Output_TY[2], sender);
            }
        }

        private void textBoxX4_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                validate_xyty_textbox(ref Output_x[3], sender);
            }
        }

        private void textBoxY4_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                validate_xyty_textbox(ref Output_y[3], sender);
            }
        }

        private void textBoxTY4_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                validate_xyty_textbox(ref Output_TY[3], sender);
            }
        }

        private void textBoxX5_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                validate_xyty_textbox(ref Output_x[4], sender);
            }
        }

        private void textBoxY5_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                validate_xyty_textbox(ref Output_y[4], sender);
            }
        }

        private void textBoxTY5_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                validate_xyty_textbox(ref Output_TY[4], sender);
            }
        }

        private void textBoxX6_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                validate_xyty_textbox(ref Output_x[5], sender);
            }
        }

        private void textBoxY6_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                validate_xyty_textbox(ref Output_y[5], sender);
            }
        }

        private void textBoxTY6_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                validate_xyty_textbox(ref Output_TY[5], sender);
            }
        }

        /// <summary>
        /// Sends only the 0x08 CMD_DTR frame and command 32992 with 0x18. textBox3, beside this
        /// button, is where return_backward_frame shows replies numbered 248.
        /// </summary>
        private void cButton5_Click(object sender, EventArgs e)
        {
            List<cDaliCommand> command_list = new List<cDaliCommand>();

            // Query Colour Status
            command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR, (byte)0x08));
            command_list.Add(new cDaliCommand((eDaliCommand)32992, 0x18));

            // Send data
            cMR.send_dali_command_list(command_list);
        }

        /// <summary>
        /// The same two-frame pattern with selector 0x19. textBox4, beside this button, shows
        /// replies numbered 249.
        /// </summary>
        private void cButton6_Click(object sender, EventArgs e)
        {
            List<cDaliCommand> command_list = new List<cDaliCommand>();

            // Query Features/Failure
            command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR, (byte)0x08));
            command_list.Add(new cDaliCommand((eDaliCommand)32992, 0x19));

            // Send data
            cMR.send_dali_command_list(command_list);
        }

        /// <summary>
        /// Sends the 0x08 frame and command 32992 with 0x02, the same pair that cButton2_Click and
        /// cButton8_Click append when cCheckBox1 is checked.
        /// </summary>
        private void cButton7_Click(object sender, EventArgs e)
        {
            List<cDaliCommand> command_list = new List<cDaliCommand>();

            // Activate to current
            command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR, (byte)0x08));
            command_list.Add(new cDaliCommand((eDaliCommand)32992, 0x02));

            // Send data
            cMR.send_dali_command_list(command_list);
        }

        /// <summary>
        /// Writes a single primary level. The level from textBox5 is limited to 0..65535 and split
        /// into DTR0 (low byte) and DTR1 (high byte). The channel from textBox6 is limited to 0..5
        /// and placed in DTR2, followed by the 0x08 CMD_DTR frame and command 32992 with 0x0A.
        /// Example: level 1000 = 0x03E8 on channel 2 gives DTR0 0xE8, DTR1 0x03 and DTR2 0x02.
        /// </summary>
        private void cButton8_Click(object sender, EventArgs e)
        {
            byte LSB = 0;
            byte MSB = 0;
            byte N = 0;
            List<cDaliCommand> command_list = new List<cDaliCommand>();

            Int32 Level = 0;
            Int32 ChannelN = 0;

            // Get the values from the text boxes
            try
            {
                // The upper limit here is 65535, not the 65534 used by validate_xyty_textbox, and
                // the box text is not rewritten with the limited value.
                Level = Convert.ToInt32(textBox5.Text);
                if (Level < 0) Level = 0;
                if (Level > 65535) Level = 65535;

                ChannelN = Convert.ToInt32(textBox6.Text);
                if (ChannelN < 0) ChannelN = 0;
                if(ChannelN > 5) ChannelN = 5;
            }
            catch
            {
                // A parse failure in either box, including an empty box, returns before any frame
                // is queued, so nothing is sent.
                return;
            }

            // Break down the primary level: get the most significant byte (XXXXXXXX XXXXXXXX)
            MSB = (byte)((Level >> 8) & 0xFF);

            // Get the least significant byte (XXXXXXXX XXXXXXXX)
            LSB = (byte)((Level & 0x00FF));

            // Convert N
            N = (byte)((ChannelN & 0xFF));


            // Write the X level(LSB)            
            command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR0, LSB));

            // .. (MSB)                            
            command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR1, MSB));

            // Primary N          
            command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR2, N));


            // Write a 00001000 as frame command
            command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR, (byte)0x08));

            // Write the primary level as extended operating command with the data byte 0x0A
            command_list.Add(new cDaliCommand((eDaliCommand)32992, (byte)0x0A));




            // Write increase time
            //
            if (cCheckBox1.Checked)
            {
                // Write a 00001000 as frame command
                command_list.Add(new cDaliCommand(eDaliCommand.CMD_DTR, (byte)0x08));

                // Write Increase Time as extended operating command with the data byte 0x02
                command_list.Add(new cDaliCommand((eDaliCommand)32992, (byte)0x02));
            }


            // Send data
            cMR.send_dali_command_list(command_list);
        }

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose call, not from a
        /// finalizer. The base class then releases the child controls.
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
        /// Builds the layout. panel1 is 425 by 475 px at (13, 55), with a background image from the
        /// resources; its 25 px margins match the coordinate mapping. The 18 row boxes sit in six
        /// rows 40 px apart, in X, Y and TY columns, each wired to its Leave and PreviewKeyDown
        /// handler. The buttons get their Click handlers, and textBoxTY1's TextChanged is routed to
        /// textBox5_TextChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XY_Read_Write));
            this.cButton1 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton2 = new SkinDesign.PelvoLia.Button.cButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxY1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxX1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxTY1 = new System.Windows.Forms.TextBox();
            this.textBoxTY2 = new System.Windows.Forms.TextBox();
            this.textBoxY2 = new System.Windows.Forms.TextBox();
            this.textBoxX2 = new System.Windows.Forms.TextBox();
            this.textBoxTY3 = new System.Windows.Forms.TextBox();
            this.textBoxY3 = new System.Windows.Forms.TextBox();
            this.textBoxX3 = new System.Windows.Forms.TextBox();
            this.textBoxTY4 = new System.Windows.Forms.TextBox();
            this.textBoxY4 = new System.Windows.Forms.TextBox();
            this.textBoxX4 = new System.Windows.Forms.TextBox();
            this.textBoxTY5 = new System.Windows.Forms.TextBox();
            this.textBoxY5 = new System.Windows.Forms.TextBox();
            this.textBoxX5 = new System.Windows.Forms.TextBox();
            this.textBoxTY6 = new System.Windows.Forms.TextBox();
            this.textBoxY6 = new System.Windows.Forms.TextBox();
            this.textBoxX6 = new System.Windows.Forms.TextBox();
            this.cButton3 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton4 = new SkinDesign.PelvoLia.Button.cButton();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.cButton5 = new SkinDesign.PelvoLia.Button.cButton();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.cButton6 = new SkinDesign.PelvoLia.Button.cButton();
            this.cButton7 = new SkinDesign.PelvoLia.Button.cButton();
            this.cCheckBox1 = new SkinDesign.PelvoLia.CheckBox.cCheckBox();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cButton8 = new SkinDesign.PelvoLia.Button.cButton();
            this.SuspendLayout();
            // 
            // cButton1
            // 
            this.cButton1.BackColor = System.Drawing.Color.Transparent;
            this.cButton1.ButtonText = "Read XY";
            this.cButton1.Clickable = true;
            this.cButton1.EnableHoverAnimation = false;
            this.cButton1.HoverAnimationRate = 30;
            this.cButton1.Location = new System.Drawing.Point(13, 13);
            this.cButton1.Margin = new System.Windows.Forms.Padding(2);
            this.cButton1.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton1.Name = "cButton1";
            this.cButton1.ProgressAnimationRate = 4;
            this.cButton1.ShowFocus = true;
            this.cButton1.ShowProgressAnimation = false;
            this.cButton1.ShowProgressAnimationVertical = false;
            this.cButton1.Size = new System.Drawing.Size(82, 24);
            this.cButton1.TabIndex = 0;
            this.cButton1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton1.Click += new System.EventHandler(this.cButton1_Click);
            // 
            // cButton2
            // 
            this.cButton2.BackColor = System.Drawing.Color.Transparent;
            this.cButton2.ButtonText = "Write XY";
            this.cButton2.Clickable = true;
            this.cButton2.EnableHoverAnimation = false;
            this.cButton2.HoverAnimationRate = 30;
            this.cButton2.Location = new System.Drawing.Point(356, 13);
            this.cButton2.Margin = new System.Windows.Forms.Padding(2);
            this.cButton2.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton2.Name = "cButton2";
            this.cButton2.ProgressAnimationRate = 4;
            this.cButton2.ShowFocus = true;
            this.cButton2.ShowProgressAnimation = false;
            this.cButton2.ShowProgressAnimationVertical = false;
            this.cButton2.Size = new System.Drawing.Size(82, 24);
            this.cButton2.TabIndex = 1;
            this.cButton2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton2.Click += new System.EventHandler(this.cButton2_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(127, 16);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(91, 20);
            this.textBox1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(107, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(14, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "X";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(226, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Y";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(246, 16);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(91, 20);
            this.textBox2.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Location = new System.Drawing.Point(13, 55);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(425, 475);
            this.panel1.TabIndex = 6;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            this.panel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseClick);
            this.panel1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDoubleClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(594, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(14, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Y";
            // 
            // textBoxY1
            // 
            this.textBoxY1.Location = new System.Drawing.Point(556, 71);
            this.textBoxY1.Name = "textBoxY1";
            this.textBoxY1.Size = new System.Drawing.Size(91, 20);
            this.textBoxY1.TabIndex = 9;
            this.textBoxY1.Leave += new System.EventHandler(this.textBoxY1_Leave);
            this.textBoxY1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxY1_PreviewKeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(495, 55);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(14, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "X";
            // 
            // textBoxX1
            // 
            this.textBoxX1.Location = new System.Drawing.Point(459, 71);
            this.textBoxX1.Name = "textBoxX1";
            this.textBoxX1.Size = new System.Drawing.Size(91, 20);
            this.textBoxX1.TabIndex = 7;
            this.textBoxX1.Leave += new System.EventHandler(this.textBoxX1_Leave);
            this.textBoxX1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxX1_PreviewKeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(687, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(21, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "TY";
            // 
            // textBoxTY1
            // 
            this.textBoxTY1.Location = new System.Drawing.Point(653, 71);
            this.textBoxTY1.Margin = new System.Windows.Forms.Padding(3, 10, 10, 10);
            this.textBoxTY1.Name = "textBoxTY1";
            this.textBoxTY1.Size = new System.Drawing.Size(91, 20);
            this.textBoxTY1.TabIndex = 11;
            this.textBoxTY1.TextChanged += new System.EventHandler(this.textBox5_TextChanged);
            this.textBoxTY1.Leave += new System.EventHandler(this.textBoxTY1_Leave);
            this.textBoxTY1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxTY1_PreviewKeyDown);
            // 
            // textBoxTY2
            // 
            this.textBoxTY2.Location = new System.Drawing.Point(653, 111);
            this.textBoxTY2.Margin = new System.Windows.Forms.Padding(3, 10, 10, 10);
            this.textBoxTY2.Name = "textBoxTY2";
            this.textBoxTY2.Size = new System.Drawing.Size(91, 20);
            this.textBoxTY2.TabIndex = 17;
            this.textBoxTY2.Leave += new System.EventHandler(this.textBoxTY2_Leave);
            this.textBoxTY2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxTY2_PreviewKeyDown);
            // 
            // textBoxY2
            // 
            this.textBoxY2.Location = new System.Drawing.Point(556, 111);
            this.textBoxY2.Name = "textBoxY2";
            this.textBoxY2.Size = new System.Drawing.Size(91, 20);
            this.textBoxY2.TabIndex = 15;
            this.textBoxY2.Leave += new System.EventHandler(this.textBoxY2_Leave);
            this.textBoxY2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxY2_PreviewKeyDown);
            // 
            // textBoxX2
            // 
            this.textBoxX2.Location = new System.Drawing.Point(459, 111);
            this.textBoxX2.Name = "textBoxX2";
            this.textBoxX2.Size = new System.Drawing.Size(91, 20);
            this.textBoxX2.TabIndex = 13;
            this.textBoxX2.Leave += new System.EventHandler(this.textBoxX2_Leave);
            this.textBoxX2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxX2_PreviewKeyDown);
            // 
            // textBoxTY3
            // 
            this.textBoxTY3.Location = new System.Drawing.Point(653, 151);
            this.textBoxTY3.Margin = new System.Windows.Forms.Padding(3, 10, 10, 10);
            this.textBoxTY3.Name = "textBoxTY3";
            this.textBoxTY3.Size = new System.Drawing.Size(91, 20);
            this.textBoxTY3.TabIndex = 20;
            this.textBoxTY3.Leave += new System.EventHandler(this.textBoxTY3_Leave);
            this.textBoxTY3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxTY3_PreviewKeyDown);
            // 
            // textBoxY3
            // 
            this.textBoxY3.Location = new System.Drawing.Point(556, 151);
            this.textBoxY3.Name = "textBoxY3";
            this.textBoxY3.Size = new System.Drawing.Size(91, 20);
            this.textBoxY3.TabIndex = 19;
            this.textBoxY3.Leave += new System.EventHandler(this.textBoxY3_Leave);
            this.textBoxY3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxY3_PreviewKeyDown);
            // 
            // textBoxX3
            // 
            this.textBoxX3.Location = new System.Drawing.Point(459, 151);
            this.textBoxX3.Name = "textBoxX3";
            this.textBoxX3.Size = new System.Drawing.Size(91, 20);
            this.textBoxX3.TabIndex = 18;
            this.textBoxX3.Leave += new System.EventHandler(this.textBoxX3_Leave);
            this.textBoxX3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxX3_PreviewKeyDown);
            // 
            // textBoxTY4
            // 
            this.textBoxTY4.Location = new System.Drawing.Point(653, 191);
            this.textBoxTY4.Margin = new System.Windows.Forms.Padding(3, 10, 10, 10);
            this.textBoxTY4.Name = "textBoxTY4";
            this.textBoxTY4.Size = new System.Drawing.Size(91, 20);
            this.textBoxTY4.TabIndex = 23;
            this.textBoxTY4.Leave += new System.EventHandler(this.textBoxTY4_Leave);
            this.textBoxTY4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxTY4_PreviewKeyDown);
            // 
            // textBoxY4
            // 
            this.textBoxY4.Location = new System.Drawing.Point(556, 191);
            this.textBoxY4.Name = "textBoxY4";
            this.textBoxY4.Size = new System.Drawing.Size(91, 20);
            this.textBoxY4.TabIndex = 22;
            this.textBoxY4.Leave += new System.EventHandler(this.textBoxY4_Leave);
            this.textBoxY4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxY4_PreviewKeyDown);
            // 
            // textBoxX4
            // 
            this.textBoxX4.Location = new System.Drawing.Point(459, 191);
            this.textBoxX4.Name = "textBoxX4";
            this.textBoxX4.Size = new System.Drawing.Size(91, 20);
            this.textBoxX4.TabIndex = 21;
            this.textBoxX4.Leave += new System.EventHandler(this.textBoxX4_Leave);
            this.textBoxX4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxX4_PreviewKeyDown);
            // 
            // textBoxTY5
            // 
            this.textBoxTY5.Location = new System.Drawing.Point(653, 231);
            this.textBoxTY5.Margin = new System.Windows.Forms.Padding(3, 10, 10, 10);
            this.textBoxTY5.Name = "textBoxTY5";
            this.textBoxTY5.Size = new System.Drawing.Size(91, 20);
            this.textBoxTY5.TabIndex = 26;
            this.textBoxTY5.Leave += new System.EventHandler(this.textBoxTY5_Leave);
            this.textBoxTY5.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxTY5_PreviewKeyDown);
            // 
            // textBoxY5
            // 
            this.textBoxY5.Location = new System.Drawing.Point(556, 231);
            this.textBoxY5.Name = "textBoxY5";
            this.textBoxY5.Size = new System.Drawing.Size(91, 20);
            this.textBoxY5.TabIndex = 25;
            this.textBoxY5.Leave += new System.EventHandler(this.textBoxY5_Leave);
            this.textBoxY5.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxY5_PreviewKeyDown);
            // 
            // textBoxX5
            // 
            this.textBoxX5.Location = new System.Drawing.Point(459, 231);
            this.textBoxX5.Name = "textBoxX5";
            this.textBoxX5.Size = new System.Drawing.Size(91, 20);
            this.textBoxX5.TabIndex = 24;
            this.textBoxX5.Leave += new System.EventHandler(this.textBoxX5_Leave);
            this.textBoxX5.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxX5_PreviewKeyDown);
            // 
            // textBoxTY6
            // 
            this.textBoxTY6.Location = new System.Drawing.Point(653, 271);
            this.textBoxTY6.Margin = new System.Windows.Forms.Padding(3, 10, 10, 10);
            this.textBoxTY6.Name = "textBoxTY6";
            this.textBoxTY6.Size = new System.Drawing.Size(91, 20);
            this.textBoxTY6.TabIndex = 29;
            this.textBoxTY6.Leave += new System.EventHandler(this.textBoxTY6_Leave);
            this.textBoxTY6.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxTY6_PreviewKeyDown);
            // 
            // textBoxY6
            // 
            this.textBoxY6.Location = new System.Drawing.Point(556, 271);
            this.textBoxY6.Name = "textBoxY6";
            this.textBoxY6.Size = new System.Drawing.Size(91, 20);
            this.textBoxY6.TabIndex = 28;
            this.textBoxY6.Leave += new System.EventHandler(this.textBoxY6_Leave);
            this.textBoxY6.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxY6_PreviewKeyDown);
            // 
            // textBoxX6
            // 
            this.textBoxX6.Location = new System.Drawing.Point(459, 271);
            this.textBoxX6.Name = "textBoxX6";
            this.textBoxX6.Size = new System.Drawing.Size(91, 20);
            this.textBoxX6.TabIndex = 27;
            this.textBoxX6.Leave += new System.EventHandler(this.textBoxX6_Leave);
            this.textBoxX6.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxX6_PreviewKeyDown);
            // 
            // cButton3
            // 
            this.cButton3.BackColor = System.Drawing.Color.Transparent;
            this.cButton3.ButtonText = "Write";
            this.cButton3.Clickable = true;
            this.cButton3.EnableHoverAnimation = false;
            this.cButton3.HoverAnimationRate = 30;
            this.cButton3.Location = new System.Drawing.Point(608, 13);
            this.cButton3.Margin = new System.Windows.Forms.Padding(2);
            this.cButton3.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton3.Name = "cButton3";
            this.cButton3.ProgressAnimationRate = 4;
            this.cButton3.ShowFocus = true;
            this.cButton3.ShowProgressAnimation = false;
            this.cButton3.ShowProgressAnimationVertical = false;
            this.cButton3.Size = new System.Drawing.Size(82, 24);
            this.cButton3.TabIndex = 31;
            this.cButton3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton3.Click += new System.EventHandler(this.cButton3_Click);
            // 
            // cButton4
            // 
            this.cButton4.BackColor = System.Drawing.Color.Transparent;
            this.cButton4.ButtonText = "Read";
            this.cButton4.Clickable = true;
            this.cButton4.EnableHoverAnimation = false;
            this.cButton4.HoverAnimationRate = 30;
            this.cButton4.Location = new System.Drawing.Point(498, 12);
            this.cButton4.Margin = new System.Windows.Forms.Padding(2);
            this.cButton4.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton4.Name = "cButton4";
            this.cButton4.ProgressAnimationRate = 4;
            this.cButton4.ShowFocus = true;
            this.cButton4.ShowProgressAnimation = false;
            this.cButton4.ShowProgressAnimationVertical = false;
            this.cButton4.Size = new System.Drawing.Size(82, 24);
            this.cButton4.TabIndex = 30;
            this.cButton4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton4.Click += new System.EventHandler(this.cButton4_Click);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(459, 298);
            this.listBox1.Name = "listBox1";
            this.listBox1.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBox1.Size = new System.Drawing.Size(91, 225);
            this.listBox1.TabIndex = 32;
            // 
            // cButton5
            // 
            this.cButton5.BackColor = System.Drawing.Color.Transparent;
            this.cButton5.ButtonText = "Status";
            this.cButton5.Clickable = true;
            this.cButton5.EnableHoverAnimation = false;
            this.cButton5.HoverAnimationRate = 30;
            this.cButton5.Location = new System.Drawing.Point(565, 300);
            this.cButton5.Margin = new System.Windows.Forms.Padding(2);
            this.cButton5.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton5.Name = "cButton5";
            this.cButton5.ProgressAnimationRate = 4;
            this.cButton5.ShowFocus = true;
            this.cButton5.ShowProgressAnimation = false;
            this.cButton5.ShowProgressAnimationVertical = false;
            this.cButton5.Size = new System.Drawing.Size(82, 24);
            this.cButton5.TabIndex = 33;
            this.cButton5.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton5.Click += new System.EventHandler(this.cButton5_Click);
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(653, 302);
            this.textBox3.Margin = new System.Windows.Forms.Padding(3, 10, 10, 10);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(91, 20);
            this.textBox3.TabIndex = 34;
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(653, 330);
            this.textBox4.Margin = new System.Windows.Forms.Padding(3, 10, 10, 10);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(91, 20);
            this.textBox4.TabIndex = 36;
            // 
            // cButton6
            // 
            this.cButton6.BackColor = System.Drawing.Color.Transparent;
            this.cButton6.ButtonText = "Features";
            this.cButton6.Clickable = true;
            this.cButton6.EnableHoverAnimation = false;
            this.cButton6.HoverAnimationRate = 30;
            this.cButton6.Location = new System.Drawing.Point(565, 328);
            this.cButton6.Margin = new System.Windows.Forms.Padding(2);
            this.cButton6.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton6.Name = "cButton6";
            this.cButton6.ProgressAnimationRate = 4;
            this.cButton6.ShowFocus = true;
            this.cButton6.ShowProgressAnimation = false;
            this.cButton6.ShowProgressAnimationVertical = false;
            this.cButton6.Size = new System.Drawing.Size(82, 24);
            this.cButton6.TabIndex = 35;
            this.cButton6.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton6.Click += new System.EventHandler(this.cButton6_Click);
            // 
            // cButton7
            // 
            this.cButton7.BackColor = System.Drawing.Color.Transparent;
            this.cButton7.ButtonText = "Activate";
            this.cButton7.Clickable = true;
            this.cButton7.EnableHoverAnimation = false;
            this.cButton7.HoverAnimationRate = 30;
            this.cButton7.Location = new System.Drawing.Point(565, 356);
            this.cButton7.Margin = new System.Windows.Forms.Padding(2);
            this.cButton7.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton7.Name = "cButton7";
            this.cButton7.ProgressAnimationRate = 4;
            this.cButton7.ShowFocus = true;
            this.cButton7.ShowProgressAnimation = false;
            this.cButton7.ShowProgressAnimationVertical = false;
            this.cButton7.Size = new System.Drawing.Size(82, 24);
            this.cButton7.TabIndex = 35;
            this.cButton7.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton7.Click += new System.EventHandler(this.cButton7_Click);
            // 
            // cCheckBox1
            // 
            this.cCheckBox1.BackColor = System.Drawing.Color.Transparent;
            this.cCheckBox1.CheckBoxText = "";
            this.cCheckBox1.Checked = false;
            this.cCheckBox1.Clickable = true;
            this.cCheckBox1.EnableHoverAnimation = false;
            this.cCheckBox1.HoverAnimationRate = 30;
            this.cCheckBox1.Location = new System.Drawing.Point(653, 356);
            this.cCheckBox1.Margin = new System.Windows.Forms.Padding(2);
            this.cCheckBox1.MinimumSize = new System.Drawing.Size(16, 16);
            this.cCheckBox1.Name = "cCheckBox1";
            this.cCheckBox1.ShowFocus = true;
            this.cCheckBox1.Size = new System.Drawing.Size(16, 16);
            this.cCheckBox1.TabIndex = 37;
            this.cCheckBox1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(653, 422);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(91, 20);
            this.textBox5.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(577, 425);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Primary Level";
            // 
            // textBox6
            // 
            this.textBox6.Location = new System.Drawing.Point(653, 448);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new System.Drawing.Size(91, 20);
            this.textBox6.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(577, 451);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "Primary N";
            // 
            // cButton8
            // 
            this.cButton8.BackColor = System.Drawing.Color.Transparent;
            this.cButton8.ButtonText = "Write Primary";
            this.cButton8.Clickable = true;
            this.cButton8.EnableHoverAnimation = false;
            this.cButton8.HoverAnimationRate = 30;
            this.cButton8.Location = new System.Drawing.Point(653, 473);
            this.cButton8.Margin = new System.Windows.Forms.Padding(2);
            this.cButton8.MinimumSize = new System.Drawing.Size(0, 24);
            this.cButton8.Name = "cButton8";
            this.cButton8.ProgressAnimationRate = 4;
            this.cButton8.ShowFocus = true;
            this.cButton8.ShowProgressAnimation = false;
            this.cButton8.ShowProgressAnimationVertical = false;
            this.cButton8.Size = new System.Drawing.Size(91, 24);
            this.cButton8.TabIndex = 1;
            this.cButton8.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.cButton8.Click += new System.EventHandler(this.cButton8_Click);
            // 
            // XY_Read_Write
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cCheckBox1);
            this.Controls.Add(this.textBox4);
            this.Controls.Add(this.cButton7);
            this.Controls.Add(this.cButton6);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.cButton5);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.cButton3);
            this.Controls.Add(this.cButton4);
            this.Controls.Add(this.textBoxTY6);
            this.Controls.Add(this.textBoxY6);
            this.Controls.Add(this.textBoxX6);
            this.Controls.Add(this.textBoxTY5);
            this.Controls.Add(this.textBoxY5);
            this.Controls.Add(this.textBoxX5);
            this.Controls.Add(this.textBoxTY4);
            this.Controls.Add(this.textBoxY4);
            this.Controls.Add(this.textBoxX4);
            this.Controls.Add(this.textBoxTY3);
            this.Controls.Add(this.textBoxY3);
            this.Controls.Add(this.textBoxX3);
            this.Controls.Add(this.textBoxTY2);
            this.Controls.Add(this.textBoxY2);
            this.Controls.Add(this.textBoxX2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxTY1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxY1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxX1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox6);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.cButton8);
            this.Controls.Add(this.cButton2);
            this.Controls.Add(this.cButton1);
            this.Name = "XY_Read_Write";
            this.Size = new System.Drawing.Size(763, 542);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
