/*
 * Provides a WinForms panel where a bank, an address, a clock divisor, a step count, a PWM value
 * and an increment are entered, and turns them into lists of DALI commands that are passed to
 * cMR.send_dali_command_list. Each text box is validated both when it loses focus and when Return
 * is pressed. Validation writes the parsed value into a backing field by reference, and the box
 * text is then rewritten from that field. The buttons build their commands from these fields,
 * never from the raw box text. Editing the divisor or the steps also refreshes a read-only
 * frequency box, computed from the constant 48000000.
 */
namespace Mediator.PWM
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;
   using SkinDesign.PelvoLia.Button;
   using ProbitConstants.DALI;
   using SupportLibrary.Numbers;

   /// <remarks>
   /// Control for special PWM handling.
   /// </remarks>
   public class PWM : UserControl
   {

      // ------------------------
      // PRIVATE local components
      // ------------------------

      private enum eAnswerExpected
      {

         LastBankNumber,
            LastByteAddress,
            Checksum,
            LockByte,
            Unlock

      }

      /// <remarks>
      ///  Required designer variable.
      /// </remarks>
      private IContainer components;
      /// <summary>
      /// Backing fields for the text boxes. m_value_dtr is passed as the address and m_value_dtr1
      /// as the bank to every command builder, matching the adjacent "Address" and "Bank" labels.
      /// </summary>
      private byte m_value_dtr = 16;
      private byte m_value_dtr1;
      private byte m_value_divisor = 1;
      private ushort m_value_steps = 65535;
      private ushort m_value_value;
      /// <summary>
      /// This field is signed, so a negative entry makes the Inc/Dec button lower the PWM value
      /// instead of raising it.
      /// </summary>
      private int m_value_inc_dec = 512;
      private eAnswerExpected? m_answer_expected = null;

      // -------------
      // Constructor
      // -------------

      public PWM()
      {
         // This call must run first, because the text boxes assigned below are created inside
         // InitializeComponent.
         InitializeComponent();

         // Subscriptions.
         cMR.m_enable_all_controls +=(enable_all_controls);
         cMR.m_return_backward_frame +=(return_backward_frame);

         // Replaces the designer's placeholder text "255" with the field defaults, so each box
         // starts out matching its field.
         TextBoxDTR.Text = m_value_dtr.ToString();
         TextBoxDTR1.Text = m_value_dtr1.ToString();
         TextBoxDivisor.Text = m_value_divisor.ToString();
         TextBoxSteps.Text = m_value_steps.ToString();
         TextBoxValue.Text = m_value_value.ToString();
         TextBoxIncDec.Text = m_value_inc_dec.ToString();

         // Fills TextBoxFreq from the defaults, divisor 1 and steps 65535: 48000000 / 1 / 65535 is
         // about 732.43.
         calc_pwm_frequency();
      }

      private void enable_all_controls(bool enable)
      {
         // Setting Enabled on the UserControl also disables every child box and button while the
         // flag is false.
         Enabled = enable;
      }

      private void return_backward_frame(
         Constants.eDaliResult result,
         byte answer,
         List<cDaliCommand> command_list)
      {
         Constants.eDaliCommand? actual_command = command_list[0].GetDaliCommandNumber();
      }

      private void TextBoxDTR_Leave(object sender, EventArgs e)
      {
         // The shared cMR validator gets the command kind and updates m_value_dtr through ref;
         // Leave and Return take the same path.
         cMR.validate_dali_command_textbox(
            Constants.eDaliCommand.cDTR0,
            ref m_value_dtr,
            sender
         );
      }

      private void TextBoxDTR_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
      {
         // Pressing Return commits the entry without moving focus away, with the same result as
         // Leave.
         if (e.KeyCode == Keys.Return )
         {
            cMR.validate_dali_command_textbox(
               Constants.eDaliCommand.cDTR0,
               ref m_value_dtr,
               sender
            );
         }
      }

      private void TextBoxDTR1_Leave(object sender, EventArgs e)
      {
         cMR.validate_dali_command_textbox(
            Constants.eDaliCommand.cDTR1,
            ref m_value_dtr1,
            sender
         );
      }

      private void TextBoxDTR1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
      {
         if (e.KeyCode == Keys.Return )
         {
            cMR.validate_dali_command_textbox(
               Constants.eDaliCommand.cDTR1,
               ref m_value_dtr1,
               sender
            );
         }
      }

      private void TextBoxDivisor_Leave(object sender, EventArgs e)
      {
         // The divisor byte is validated under the cWriteMemoryLocation command kind, and the
         // frequency is then recomputed because it depends on m_value_divisor.
         cMR.validate_dali_command_textbox(
            Constants.eDaliCommand.cWriteMemoryLocation,
            ref m_value_divisor,
            sender
         );
         calc_pwm_frequency();
      }

      private void TextBoxDivisor_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
      {
         if (e.KeyCode == Keys.Return )
         {
            cMR.validate_dali_command_textbox(
               Constants.eDaliCommand.cWriteMemoryLocation,
               ref m_value_divisor,
               sender
            );
            calc_pwm_frequency();
         }
      }

      private void TextBoxSteps_Leave(object sender, EventArgs e)
      {
         // Steps do not fit in a byte, so the local 16-bit validator is used here instead of the
         // shared one.
         validate_dali_command_textbox_16bit(
            ref m_value_steps,
            sender
         );
         calc_pwm_frequency();
      }

      private void TextBoxSteps_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
      {
         if (e.KeyCode == Keys.Return )
         {
            validate_dali_command_textbox_16bit(
               ref m_value_steps,
               sender
            );
            calc_pwm_frequency();
         }
      }

      private void TextBoxValue_Leave(object sender, EventArgs e)
      {
         // This only stores the value; nothing is sent until Set PWM Value or Inc/Dec PWM is
         // clicked.
         validate_dali_command_textbox_16bit(
            ref m_value_value,
            sender
         );
      }

      private void TextBoxValue_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
      {
         if (e.KeyCode == Keys.Return )
         {
            validate_dali_command_textbox_16bit(
               ref m_value_value,
               sender
            );
         }
      }

      private void TextBoxIncDec_Leave(object sender, EventArgs e)
      {
         // The increment goes through the 32-bit validator, so negative entries are accepted.
         validate_dali_command_textbox_32bit(
            ref m_value_inc_dec,
            sender
         );
      }

      private void TextBoxIncDec_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
      {
         if (e.KeyCode == Keys.Return )
         {
            validate_dali_command_textbox_32bit(
               ref m_value_inc_dec,
               sender
            );
         }
      }

      /// <summary>
      /// Builds one command list: DTR1 selects the bank and DTR0 the start location. After the
      /// write-enable, three bytes are written in sequence, then DTR0 is set again so that 0 can be
      /// written at address+5.
      /// </summary>
      private void command_pwm_value(byte bank, byte address, ushort value)
      {
         List<cDaliCommand> command_list = new List<cDaliCommand>();

         command_list.Add(
            new cDaliCommand(
               Constants.eDaliCommand.cDTR1,
               bank
            )
         );

         // Convert.ToByte throws OverflowException once address+3 exceeds 255, and the later
         // address+5 does so for any address above 250.
         command_list.Add(new cDaliCommand(Constants.eDaliCommand.cDTR0, Convert.ToByte(address + 3)));
         command_list.Add(new cDaliCommand(Constants.eDaliCommand.cEnableWriteMemory));
         // Sends the value low byte first. For example, 1000 (0x03E8) is written as 0xE8 and then
         // 0x03, followed by a 1; with DALI's auto-incrementing DTR0 these land at address+3, +4
         // and +5.
         command_list.Add(new cDaliCommand(Constants.eDaliCommand.cWriteMemoryLocation, Convert.ToByte(value & 0xFF)));
         command_list.Add(new cDaliCommand(Constants.eDaliCommand.cWriteMemoryLocation, Convert.ToByte((value >> 8) & 0xFF)));
         command_list.Add(new cDaliCommand(Constants.eDaliCommand.cWriteMemoryLocation, (byte)1));

         // Before 0 is written to address+5, DTR0 is pointed back there and writes are enabled
         // again.
         command_list.Add(
            new cDaliCommand(
               Constants.eDaliCommand.cDTR0,
               Convert.ToByte(address + 5)
            )
         );
         command_list.Add(new cDaliCommand(Constants.eDaliCommand.cEnableWriteMemory));
         command_list.Add(new cDaliCommand(Constants.eDaliCommand.cWriteMemoryLocation, (byte)0));

         cMR.send_dali_command_list(command_list);
      }

      /// <summary>
      /// Writes the divisor, then the steps low byte, then the steps high byte from location
      /// address onward. It then writes 1 and afterwards 0 at address+5, and each of those writes
      /// gets its own DTR0 and EnableWriteMemory. For example, steps 65535 gives 0xFF, 0xFF. The
      /// address must be at most 250 so that address+5 fits in a byte.
      /// </summary>
      private void command_pwm_clock_setup(byte bank, byte address, byte divisor, ushort steps)
      {
         List<cDaliCommand> command_list = new List<cDaliCommand>();

         command_list.Add(
            new cDaliCommand(
               Constants.eDaliCommand.cDTR1,
               bank
            )
         );

         command_list.Add(
            new cDaliCommand(
               Constants.eDaliCommand.cDTR0,
               Convert.ToByte(address)
            )
         );

         command_list.Add(new cDaliCommand(Constants.eDaliCommand.cEnableWriteMemory));
         command_list.Add(new cDaliCommand(Constants.eDaliCommand.cWriteMemoryLocation, divisor));
         command_list.Add(new cDaliCommand(Constants.eDaliCommand.cWriteMemoryLocation, Convert.ToByte(steps & 0xFF)));
         command_list.Add(new cDaliCommand(Constants.eDaliCommand.cWriteMemoryLocation, Convert.ToByte((steps >> 8) & 0xFF)));

         command_list.Add(
            new cDaliCommand(
               Constants.eDaliCommand.cDTR0,
               Convert.ToByte(address + 5)
            )
         );

         command_list.Add(new cDaliCommand(Constants.eDaliCommand.cEnableWriteMemory));
         command_list.Add(new cDaliCommand(Constants.eDaliCommand.cWriteMemoryLocation, (byte)1));

         command_list.Add(
            new cDaliCommand(
               Constants.eDaliCommand.cDTR0,
               Convert.ToByte(address + 5)
            )
         );

         command_list.Add(new cDaliCommand(Constants.eDaliCommand.cEnableWriteMemory));
         command_list.Add(new cDaliCommand(Constants.eDaliCommand.cWriteMemoryLocation, (byte)0));

         cMR.send_dali_command_list(command_list);
      }

      /// <summary>
      /// Writes a single byte at address+6: 1 when enable is true and 0 otherwise. Any address
      /// above 249 makes Convert.ToByte throw.
      /// </summary>
      private void command_pwm_setup_enable_disable(byte bank, byte address, bool enable)
      {
         List<cDaliCommand> command_list = new List<cDaliCommand>();

         command_list.Add(
            new cDaliCommand(
               Constants.eDaliCommand.cDTR1,
               bank
            )
         );

         command_list.Add(
            new cDaliCommand(
               Constants.eDaliCommand.cDTR0,
               Convert.ToByte(address + 6)
            )
         );

         command_list.Add(new cDaliCommand(Constants.eDaliCommand.cEnableWriteMemory));

         if (enable)
         {
            command_list.Add(new cDaliCommand(Constants.eDaliCommand.cWriteMemoryLocation, (byte)1));
         }
         else
         {
            command_list.Add(new cDaliCommand(Constants.eDaliCommand.cWriteMemoryLocation, (byte)0));
         }

         cMR.send_dali_command_list(command_list);
      }

      /// <summary>
      /// The bank and address come from the last committed field values.
      /// </summary>
      private void Button_SetupDisable_Click(object sender, EventArgs e)
      {
         command_pwm_setup_enable_disable(
            m_value_dtr1,
            m_value_dtr,
            false
         );
      }

      private void Button_SetupEnable_Click(object sender, EventArgs e)
      {
         command_pwm_setup_enable_disable(
            m_value_dtr1,
            m_value_dtr,
            true
         );
      }

      private void Button_PWMClockSetup_Click(object sender, EventArgs e)
      {
         command_pwm_clock_setup(
            m_value_dtr1,
            m_value_dtr,
            m_value_divisor,
            m_value_steps
         );
      }

      private void Button_PWMValue_Click(object sender, EventArgs e)
      {
         command_pwm_value(
            m_value_dtr1,
            m_value_dtr,
            m_value_value
         );
      }

      private void Button_PWMValueIncDec_Click(object sender, EventArgs e)
      {
         // Adds in Int32 so the sum cannot wrap, then clips it with the bounds 65535 and 0 so that
         // Convert.ToUInt16 below cannot overflow. For example, 65300 + 512 = 65812 becomes 65535,
         // and 100 - 512 = -412 becomes 0.
         Int32 new_value = ((Int32)m_value_value) + m_value_inc_dec;
         cNumbers.Clip(ref new_value, 65535, 0);

         // The box is updated before sending, so the display, the field and the transmitted value
         // all agree.
         TextBoxValue.Text = new_value.ToString();
         m_value_value = Convert.ToUInt16(new_value);

         command_pwm_value(
            m_value_dtr1,
            m_value_dtr,
            m_value_value
         );
      }

      /// <summary>
      /// Convert.ToUInt16 throws on empty text, on non-digits, and on values that are negative or
      /// above 65535. The empty catch then leaves actual_value unchanged.
      /// </summary>
      private void validate_dali_command_textbox_16bit(ref ushort actual_value, object sender)
      {
         TextBox textBox = (TextBox)sender;
         try
         {
            ushort validated_value
               = Convert.ToUInt16(textBox.Text);
            actual_value = validated_value;
         }
         catch
         {

         }
         // Runs on both success and failure. Failure restores the previous value in the box, and
         // success normalises the text, so "0042" becomes "42".
         textBox.Text = actual_value.ToString();
      }

      private void validate_dali_command_textbox_32bit(ref Int32 actual_value, object sender)
      {
         TextBox textBox = (TextBox)sender;
         try
         {
            Int32 validated_value
               = Convert.ToInt32(textBox.Text);
            actual_value = validated_value;
         }
         catch
         {

         }
         textBox.Text = actual_value.ToString();
      }

      /// <summary>
      /// A divisor or step count below 2, including 0, is treated as 1, which keeps the divisions
      /// away from zero. For example, divisor 4 and steps 1000 give 48000000 / 4 / 1000 = 12000.
      /// </summary>
      private void calc_pwm_frequency()
      {
         double divisor = 1;
         if (m_value_divisor > 1)
         {
            divisor = m_value_divisor;
         }

         double steps = 1;
         if (m_value_steps > 1)
         {
            steps = m_value_steps;
         }

         // cNumbers.Round is called with 2 before the result is displayed, and the division runs
         // in double because both operands are double.
         double freq = cNumbers.Round(48000000 / divisor / steps, 2);
         TextBoxFreq.Text = freq.ToString();
      }

      #region Vom Designer generierter Code

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         // components is disposed only when disposing is true, and only if the designer created
         // it.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.TextBoxDTR1 = new System.Windows.Forms.TextBox();
         this.TextBoxDTR = new System.Windows.Forms.TextBox();
         this.TextBoxDivisor = new System.Windows.Forms.TextBox();
         this.label1 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.TextBoxSteps = new System.Windows.Forms.TextBox();
         this.label4 = new System.Windows.Forms.Label();
         this.label5 = new System.Windows.Forms.Label();
         this.label7 = new System.Windows.Forms.Label();
         this.label8 = new System.Windows.Forms.Label();
         this.TextBoxValue = new System.Windows.Forms.TextBox();
         this.TextBoxFreq = new System.Windows.Forms.TextBox();
         this.cButton3 = new SkinDesign.PelvoLia.Button.cButton();
         this.cButton2 = new SkinDesign.PelvoLia.Button.cButton();
         this.Button_SetupDisable = new SkinDesign.PelvoLia.Button.cButton();
         this.Button_SetupEnable = new SkinDesign.PelvoLia.Button.cButton();
         this.TextBoxIncDec = new System.Windows.Forms.TextBox();
         this.Button_PWMValueIncDec = new SkinDesign.PelvoLia.Button.cButton();
         this.SuspendLayout();
         // 
         // TextBoxDTR1
         // 
         this.TextBoxDTR1.Location = new System.Drawing.Point(24, 3);
         this.TextBoxDTR1.MaxLength = 3;
         this.TextBoxDTR1.Name = "TextBoxDTR1";
         this.TextBoxDTR1.Size = new System.Drawing.Size(37, 20);
         this.TextBoxDTR1.TabIndex = 130;
         this.TextBoxDTR1.Text = "255";
         this.TextBoxDTR1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxDTR1.Leave += new System.EventHandler(this.TextBoxDTR1_Leave);
         this.TextBoxDTR1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TextBoxDTR1_PreviewKeyDown);
         // 
         // TextBoxDTR
         // 
         this.TextBoxDTR.Location = new System.Drawing.Point(137, 3);
         this.TextBoxDTR.MaxLength = 3;
         this.TextBoxDTR.Name = "TextBoxDTR";
         this.TextBoxDTR.Size = new System.Drawing.Size(37, 20);
         this.TextBoxDTR.TabIndex = 127;
         this.TextBoxDTR.Text = "255";
         this.TextBoxDTR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxDTR.Leave += new System.EventHandler(this.TextBoxDTR_Leave);
         this.TextBoxDTR.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TextBoxDTR_PreviewKeyDown);
         // 
         // TextBoxDivisor
         // 
         this.TextBoxDivisor.Location = new System.Drawing.Point(24, 93);
         this.TextBoxDivisor.MaxLength = 3;
         this.TextBoxDivisor.Name = "TextBoxDivisor";
         this.TextBoxDivisor.Size = new System.Drawing.Size(42, 20);
         this.TextBoxDivisor.TabIndex = 186;
         this.TextBoxDivisor.Text = "255";
         this.TextBoxDivisor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxDivisor.Leave += new System.EventHandler(this.TextBoxDivisor_Leave);
         this.TextBoxDivisor.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TextBoxDivisor_PreviewKeyDown);
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(181, 3);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(45, 13);
         this.label1.TabIndex = 191;
         this.label1.Text = "Address";
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Location = new System.Drawing.Point(68, 3);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(32, 13);
         this.label2.TabIndex = 191;
         this.label2.Text = "Bank";
         // 
         // label3
         // 
         this.label3.AutoSize = true;
         this.label3.Location = new System.Drawing.Point(72, 93);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(69, 13);
         this.label3.TabIndex = 191;
         this.label3.Text = "Clock Divisor";
         // 
         // TextBoxSteps
         // 
         this.TextBoxSteps.Location = new System.Drawing.Point(24, 119);
         this.TextBoxSteps.MaxLength = 5;
         this.TextBoxSteps.Name = "TextBoxSteps";
         this.TextBoxSteps.Size = new System.Drawing.Size(42, 20);
         this.TextBoxSteps.TabIndex = 186;
         this.TextBoxSteps.Text = "255";
         this.TextBoxSteps.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxSteps.Leave += new System.EventHandler(this.TextBoxSteps_Leave);
         this.TextBoxSteps.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TextBoxSteps_PreviewKeyDown);
         // 
         // label4
         // 
         this.label4.AutoSize = true;
         this.label4.Location = new System.Drawing.Point(72, 119);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(60, 13);
         this.label4.TabIndex = 191;
         this.label4.Text = "Max. Steps";
         // 
         // label5
         // 
         this.label5.AutoSize = true;
         this.label5.Location = new System.Drawing.Point(3, 68);
         this.label5.Name = "label5";
         this.label5.Size = new System.Drawing.Size(95, 13);
         this.label5.TabIndex = 191;
         this.label5.Text = "PWM Clock Setup";
         // 
         // label7
         // 
         this.label7.AutoSize = true;
         this.label7.Location = new System.Drawing.Point(3, 169);
         this.label7.Name = "label7";
         this.label7.Size = new System.Drawing.Size(64, 13);
         this.label7.TabIndex = 195;
         this.label7.Text = "PWM Value";
         // 
         // label8
         // 
         this.label8.AutoSize = true;
         this.label8.Location = new System.Drawing.Point(72, 194);
         this.label8.Name = "label8";
         this.label8.Size = new System.Drawing.Size(34, 13);
         this.label8.TabIndex = 196;
         this.label8.Text = "Value";
         // 
         // TextBoxValue
         // 
         this.TextBoxValue.Location = new System.Drawing.Point(24, 194);
         this.TextBoxValue.MaxLength = 5;
         this.TextBoxValue.Name = "TextBoxValue";
         this.TextBoxValue.Size = new System.Drawing.Size(42, 20);
         this.TextBoxValue.TabIndex = 193;
         this.TextBoxValue.Text = "255";
         this.TextBoxValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxValue.Leave += new System.EventHandler(this.TextBoxValue_Leave);
         this.TextBoxValue.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TextBoxValue_PreviewKeyDown);
         // 
         // TextBoxFreq
         // 
         this.TextBoxFreq.Location = new System.Drawing.Point(150, 90);
         this.TextBoxFreq.Name = "TextBoxFreq";
         this.TextBoxFreq.ReadOnly = true;
         this.TextBoxFreq.Size = new System.Drawing.Size(102, 20);
         this.TextBoxFreq.TabIndex = 126;
         this.TextBoxFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // cButton3
         // 
         this.cButton3.BackColor = System.Drawing.Color.Transparent;
         this.cButton3.ButtonText = "Set PWM Value";
         this.cButton3.Clickable = true;
         this.cButton3.EnableHoverAnimation = false;
         this.cButton3.HoverAnimationRate = 30;
         this.cButton3.Location = new System.Drawing.Point(150, 190);
         this.cButton3.Margin = new System.Windows.Forms.Padding(2);
         this.cButton3.MinimumSize = new System.Drawing.Size(0, 24);
         this.cButton3.Name = "cButton3";
         this.cButton3.ProgressAnimationRate = 4;
         this.cButton3.ShowFocus = true;
         this.cButton3.ShowProgressAnimation = false;
         this.cButton3.ShowProgressAnimationVertical = false;
         this.cButton3.Size = new System.Drawing.Size(102, 24);
         this.cButton3.TabIndex = 183;
         this.cButton3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.cButton3.Click += new System.EventHandler(this.Button_PWMValue_Click);
         this.cButton3.DoubleClick += new System.EventHandler(this.Button_PWMValue_Click);
         // 
         // cButton2
         // 
         this.cButton2.BackColor = System.Drawing.Color.Transparent;
         this.cButton2.ButtonText = "Set PWM Clock";
         this.cButton2.Clickable = true;
         this.cButton2.EnableHoverAnimation = false;
         this.cButton2.HoverAnimationRate = 30;
         this.cButton2.Location = new System.Drawing.Point(150, 115);
         this.cButton2.Margin = new System.Windows.Forms.Padding(2);
         this.cButton2.MinimumSize = new System.Drawing.Size(0, 24);
         this.cButton2.Name = "cButton2";
         this.cButton2.ProgressAnimationRate = 4;
         this.cButton2.ShowFocus = true;
         this.cButton2.ShowProgressAnimation = false;
         this.cButton2.ShowProgressAnimationVertical = false;
         this.cButton2.Size = new System.Drawing.Size(102, 24);
         this.cButton2.TabIndex = 183;
         this.cButton2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.cButton2.Click += new System.EventHandler(this.Button_PWMClockSetup_Click);
         this.cButton2.DoubleClick += new System.EventHandler(this.Button_PWMClockSetup_Click);
         // 
         // Button_SetupDisable
         // 
         this.Button_SetupDisable.BackColor = System.Drawing.Color.Transparent;
         this.Button_SetupDisable.ButtonText = "Setup Disable";
         this.Button_SetupDisable.Clickable = true;
         this.Button_SetupDisable.EnableHoverAnimation = false;
         this.Button_SetupDisable.HoverAnimationRate = 30;
         this.Button_SetupDisable.Location = new System.Drawing.Point(137, 28);
         this.Button_SetupDisable.Margin = new System.Windows.Forms.Padding(2);
         this.Button_SetupDisable.MinimumSize = new System.Drawing.Size(0, 24);
         this.Button_SetupDisable.Name = "Button_SetupDisable";
         this.Button_SetupDisable.ProgressAnimationRate = 4;
         this.Button_SetupDisable.ShowFocus = true;
         this.Button_SetupDisable.ShowProgressAnimation = false;
         this.Button_SetupDisable.ShowProgressAnimationVertical = false;
         this.Button_SetupDisable.Size = new System.Drawing.Size(102, 24);
         this.Button_SetupDisable.TabIndex = 183;
         this.Button_SetupDisable.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.Button_SetupDisable.Click += new System.EventHandler(this.Button_SetupDisable_Click);
         this.Button_SetupDisable.DoubleClick += new System.EventHandler(this.Button_SetupDisable_Click);
         // 
         // Button_SetupEnable
         // 
         this.Button_SetupEnable.BackColor = System.Drawing.Color.Transparent;
         this.Button_SetupEnable.ButtonText = "Setup Enable";
         this.Button_SetupEnable.Clickable = true;
         this.Button_SetupEnable.EnableHoverAnimation = false;
         this.Button_SetupEnable.HoverAnimationRate = 30;
         this.Button_SetupEnable.Location = new System.Drawing.Point(24, 28);
         this.Button_SetupEnable.Margin = new System.Windows.Forms.Padding(2);
         this.Button_SetupEnable.MinimumSize = new System.Drawing.Size(0, 24);
         this.Button_SetupEnable.Name = "Button_SetupEnable";
         this.Button_SetupEnable.ProgressAnimationRate = 4;
         this.Button_SetupEnable.ShowFocus = true;
         this.Button_SetupEnable.ShowProgressAnimation = false;
         this.Button_SetupEnable.ShowProgressAnimationVertical = false;
         this.Button_SetupEnable.Size = new System.Drawing.Size(102, 24);
         this.Button_SetupEnable.TabIndex = 183;
         this.Button_SetupEnable.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.Button_SetupEnable.Click += new System.EventHandler(this.Button_SetupEnable_Click);
         this.Button_SetupEnable.DoubleClick += new System.EventHandler(this.Button_SetupEnable_Click);
         // 
         // TextBoxIncDec
         // 
         this.TextBoxIncDec.Location = new System.Drawing.Point(24, 220);
         this.TextBoxIncDec.MaxLength = 5;
         this.TextBoxIncDec.Name = "TextBoxIncDec";
         this.TextBoxIncDec.Size = new System.Drawing.Size(42, 20);
         this.TextBoxIncDec.TabIndex = 193;
         this.TextBoxIncDec.Text = "255";
         this.TextBoxIncDec.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.TextBoxIncDec.Leave += new System.EventHandler(this.TextBoxIncDec_Leave);
         this.TextBoxIncDec.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TextBoxIncDec_PreviewKeyDown);
         // 
         // Button_PWMValueIncDec
         // 
         this.Button_PWMValueIncDec.BackColor = System.Drawing.Color.Transparent;
         this.Button_PWMValueIncDec.ButtonText = "Inc/Dec PWM";
         this.Button_PWMValueIncDec.Clickable = true;
         this.Button_PWMValueIncDec.EnableHoverAnimation = false;
         this.Button_PWMValueIncDec.HoverAnimationRate = 30;
         this.Button_PWMValueIncDec.Location = new System.Drawing.Point(150, 216);
         this.Button_PWMValueIncDec.Margin = new System.Windows.Forms.Padding(2);
         this.Button_PWMValueIncDec.MinimumSize = new System.Drawing.Size(0, 24);
         this.Button_PWMValueIncDec.Name = "Button_PWMValueIncDec";
         this.Button_PWMValueIncDec.ProgressAnimationRate = 4;
         this.Button_PWMValueIncDec.ShowFocus = true;
         this.Button_PWMValueIncDec.ShowProgressAnimation = false;
         this.Button_PWMValueIncDec.ShowProgressAnimationVertical = false;
         this.Button_PWMValueIncDec.Size = new System.Drawing.Size(102, 24);
         this.Button_PWMValueIncDec.TabIndex = 183;
         this.Button_PWMValueIncDec.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         this.Button_PWMValueIncDec.Click += new System.EventHandler(this.Button_PWMValueIncDec_Click);
         this.Button_PWMValueIncDec.DoubleClick += new System.EventHandler(this.Button_PWMValueIncDec_Click);
         // 
         // PWM
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.label7);
         this.Controls.Add(this.label8);
         this.Controls.Add(this.TextBoxIncDec);
         this.Controls.Add(this.TextBoxValue);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.label4);
         this.Controls.Add(this.label5);
         this.Controls.Add(this.label3);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.TextBoxSteps);
         this.Controls.Add(this.TextBoxDivisor);
         this.Controls.Add(this.Button_PWMValueIncDec);
         this.Controls.Add(this.cButton3);
         this.Controls.Add(this.cButton2);
         this.Controls.Add(this.Button_SetupDisable);
         this.Controls.Add(this.Button_SetupEnable);
         this.Controls.Add(this.TextBoxDTR1);
         this.Controls.Add(this.TextBoxDTR);
         this.Controls.Add(this.TextBoxFreq);
         this.DoubleBuffered = true;
         this.Name = "PWM";
         this.Size = new System.Drawing.Size(256, 301);
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      private System.Windows.Forms.TextBox TextBoxDTR1;
      private System.Windows.Forms.TextBox TextBoxDTR;
      private System.Windows.Forms.TextBox TextBoxDivisor;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.TextBox TextBoxSteps;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.Label label8;
      private System.Windows.Forms.TextBox TextBoxValue;
      private SkinDesign.PelvoLia.Button.cButton Button_SetupEnable;
      /// <summary>
      /// This button is labelled "Set PWM Clock" and raises Button_PWMClockSetup_Click.
      /// </summary>
      private SkinDesign.PelvoLia.Button.cButton cButton2;
      private System.Windows.Forms.TextBox TextBoxFreq;
      /// <summary>
      /// This button is labelled "Set PWM Value" and raises Button_PWMValue_Click.
      /// </summary>
      private SkinDesign.PelvoLia.Button.cButton cButton3;
      private SkinDesign.PelvoLia.Button.cButton Button_SetupDisable;
      private System.Windows.Forms.TextBox TextBoxIncDec;
      private SkinDesign.PelvoLia.Button.cButton Button_PWMValueIncDec;
      #endregion

   }

}
