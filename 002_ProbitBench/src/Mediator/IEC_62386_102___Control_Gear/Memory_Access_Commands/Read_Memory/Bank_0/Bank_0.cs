/*
 * Reads fields of memory bank 0 from DALI control gear and shows each returned byte, plus a
 * combined GTIN and serial number. Each button builds a command list that writes DTR0 (the start
 * offset) and DTR1 (bank 0), then repeats QUERY_CONTENT_DTR0 as many times as there are bytes to
 * read, and hands the list to cMR.send_dali_command_list. Answers arrive later through the
 * cMR.m_return_backward_frame event. m_answer_expected records which byte comes next, so
 * return_backward_frame can route each answer to its text box and advance through a multi-byte
 * read. The button handlers set this state after sending.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;



using ProbitConstants.DALI;




namespace Mediator.IEC_62386_102___Control_Gear.Memory_Access_Commands.Read_Memory.Bank_0
{
	public class Bank_0 : UserControl
	{
		/// <summary>
		/// Steps of the pending read; GTIN, firmware and serial steps follow each other in the
		/// order shown, one step per answer.
		/// </summary>
		private enum eAnswerExpected
		{
			LastAddress,
			Checksum,
			LastBank,
			GTIN1,
			GTIN2,
			GTIN3,
			GTIN4,
			GTIN5,
			GTIN6,
			Firmware1,
			Firmware2,
			SerialNumber1,
			SerialNumber2,
			SerialNumber3,
			SerialNumber4
		}

		/// <summary>
		/// Built from six answer bytes in bits 0..47; bits 48..63 are never written, so they stay
		/// zero. Kept between reads, so a byte whose answer failed keeps its earlier value.
		/// </summary>
		ulong
			m_gtin;

		/// <summary>
		/// Built from four answer bytes, most significant first; like m_gtin, it is kept between
		/// reads.
		/// </summary>
		uint
			m_serial_number;

		/// <summary>
		/// Null means no read is pending, and incoming answers are ignored.
		/// </summary>
		eAnswerExpected
			? m_answer_expected = null;

		private System.ComponentModel.IContainer components = null;
		private SkinDesign.PelvoLia.Button.cButton ButtonGTIN;
		private SkinDesign.PelvoLia.Button.cButton ButtonFirmware;
		private SkinDesign.PelvoLia.Button.cButton ButtonSerialNumber;
		private System.Windows.Forms.TextBox TextBoxAnswerGTIN1;
		private System.Windows.Forms.TextBox TextBoxAnswerFirmwareH;
		private System.Windows.Forms.TextBox TextBoxAnswerSerial1;
		private System.Windows.Forms.TextBox TextBoxAnswerFirmwareL;
		private System.Windows.Forms.TextBox TextBoxAnswerGTIN2;
		private System.Windows.Forms.TextBox TextBoxAnswerSerial2;
		private System.Windows.Forms.TextBox TextBoxAnswerSerial4;
		private System.Windows.Forms.TextBox TextBoxAnswerSerial3;
		private System.Windows.Forms.TextBox TextBoxAnswerGTIN4;
		private System.Windows.Forms.TextBox TextBoxAnswerGTIN3;
		private System.Windows.Forms.TextBox TextBoxAnswerGTIN6;
		private System.Windows.Forms.TextBox TextBoxAnswerGTIN5;
		private System.Windows.Forms.TextBox TextBoxAnswerGTIN;
		private System.Windows.Forms.TextBox TextBoxAnswerSerial;
		private System.Windows.Forms.TextBox TextBoxAnswerLastBank;
		private System.Windows.Forms.TextBox TextBoxAnswerChecksum;
		private SkinDesign.PelvoLia.Button.cButton ButtonChecksum;
		private SkinDesign.PelvoLia.Button.cButton ButtonLastAddress;
		private System.Windows.Forms.TextBox TextBoxAnswerLastAddress;
		private SkinDesign.PelvoLia.Button.cButton ButtonLastBank;

		/// <summary>
		/// Subscribes to cMR's shared events, so this control is enabled or disabled together with
		/// the rest of the UI and receives every backward frame.
		/// </summary>
		public Bank_0()
		{
			InitializeComponent();

			cMR.m_enable_all_controls += new dEnableAllControls(enable_all_controls);

			cMR.m_return_backward_frame += new dReturnBackwardFrame(return_backward_frame);
		}

		private void enable_all_controls(
			bool enable)
		{
			this.Enabled = enable;
		}

		/// <summary>
		/// Acts only when the first command in the reported list is QUERY_CONTENT_DTR0; a null or
		/// any other command number returns or falls through without changes. Single-byte steps
		/// clear m_answer_expected after one answer, while GTIN, firmware and serial steps move to
		/// the next step even when result is not eOK, so one failed byte does not stall the
		/// sequence.
		/// </summary>
		private void return_backward_frame(
			Constants.eDaliResult result,
			byte answer,
			List<cDaliCommand> command_list)
		{
			Constants.eDaliCommand? command_number = command_list[0].GetDaliCommandNumber();

			if (command_number == null)
			{
				return;
			}

			switch (command_number.Value)
			{
				case Constants.eDaliCommand.QUERY_CONTENT_DTR0:

					if (m_answer_expected != null)
					{
						switch (m_answer_expected)
						{
							case eAnswerExpected.LastAddress:
								TextBoxAnswerLastAddress.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
								m_answer_expected = null;
								break;
							case eAnswerExpected.Checksum:
								TextBoxAnswerChecksum.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
								m_answer_expected = null;
								break;
							case eAnswerExpected.LastBank:
								TextBoxAnswerLastBank.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
								m_answer_expected = null;
								break;
							// Each GTIN step clears its own byte with the mask, then adds the
							// answer shifted into place, first answer highest. For answers 01 02
							// 03 04 05 06 (hex), m_gtin becomes 0x010203040506 = 1108152157446.
							case eAnswerExpected.GTIN1:
								TextBoxAnswerGTIN1.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
								// The byte is merged only on eOK; on failure the text box still
								// shows the result text, but m_gtin keeps its old byte.
								if (result == Constants.eDaliResult.eOK)
								{
									m_gtin &= 0xFFFF00FFFFFFFFFF;
									m_gtin += ((ulong)answer << 40);
								}
								m_answer_expected = eAnswerExpected.GTIN2;
								break;
							case eAnswerExpected.GTIN2:
								TextBoxAnswerGTIN2.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
								if (result == Constants.eDaliResult.eOK)
								{
									m_gtin &= 0xFFFFFF00FFFFFFFF;
									m_gtin += ((ulong)answer << 32);
								}
								m_answer_expected = eAnswerExpected.GTIN3;
								break;
							case eAnswerExpected.GTIN3:
								TextBoxAnswerGTIN3.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
								if (result == Constants.eDaliResult.eOK)
								{
									m_gtin &= 0xFFFFFFFF00FFFFFF;
									m_gtin += ((ulong)answer << 24);
								}
								m_answer_expected = eAnswerExpected.GTIN4;
								break;
							case eAnswerExpected.GTIN4:
								TextBoxAnswerGTIN4.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
								if (result == Constants.eDaliResult.eOK)
								{
									m_gtin &= 0xFFFFFFFFFF00FFFF;
									m_gtin += ((ulong)answer << 16);
								}
								m_answer_expected = eAnswerExpected.GTIN5;
								break;
							case eAnswerExpected.GTIN5:
								TextBoxAnswerGTIN5.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
								if (result == Constants.eDaliResult.eOK)
								{
									m_gtin &= 0xFFFFFFFFFFFF00FF;
									m_gtin += ((ulong)answer << 8);
								}
								m_answer_expected = eAnswerExpected.GTIN6;
								break;
							case eAnswerExpected.GTIN6:
								TextBoxAnswerGTIN6.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
								if (result == Constants.eDaliResult.eOK)
								{
									m_gtin &= 0xFFFFFFFFFFFFFF00;
									m_gtin += answer;
								}
								// Shown in decimal after the sixth byte, whether or not every byte
								// succeeded.
								TextBoxAnswerGTIN.Text = Convert.ToString(m_gtin);
								m_answer_expected = null;
								break;
							// Firmware bytes are only shown as high and low parts; no combined
							// value is built.
							case eAnswerExpected.Firmware1:
								TextBoxAnswerFirmwareH.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
								m_answer_expected = eAnswerExpected.Firmware2;
								break;
							case eAnswerExpected.Firmware2:
								TextBoxAnswerFirmwareL.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
								m_answer_expected = null;
								break;
							// Same scheme as GTIN over 32 bits: answers 12 34 56 78 (hex) give
							// 0x12345678 = 305419896.
							case eAnswerExpected.SerialNumber1:
								TextBoxAnswerSerial1.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
								if (result == Constants.eDaliResult.eOK)
								{
									m_serial_number &= 0xFFFFFF;
									// answer is promoted to int before the shift, so a byte of
									// 0x80 or more gives a negative int; in the default unchecked
									// context, the uint cast keeps the intended bit pattern.
									m_serial_number += (uint)(answer << 24);
								}
								m_answer_expected = eAnswerExpected.SerialNumber2;
								break;
							case eAnswerExpected.SerialNumber2:
								TextBoxAnswerSerial2.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
								if (result == Constants.eDaliResult.eOK)
								{
									m_serial_number &= 0xFF00FFFF;
									m_serial_number += (uint)(answer << 16);
								}
								m_answer_expected = eAnswerExpected.SerialNumber3;
								break;
							case eAnswerExpected.SerialNumber3:
								TextBoxAnswerSerial3.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
								if (result == Constants.eDaliResult.eOK)
								{
									m_serial_number &= 0xFFFF00FF;
									m_serial_number += (uint)(answer << 8);
								}
								m_answer_expected = eAnswerExpected.SerialNumber4;
								break;
							case eAnswerExpected.SerialNumber4:
								TextBoxAnswerSerial4.Text = cMR.display_backward_frame(result, answer, command_list[0].GetDaliCommandNumber());
								if (result == Constants.eDaliResult.eOK)
								{
									m_serial_number &= 0xFFFFFF00;
									m_serial_number += answer;
								}
								TextBoxAnswerSerial.Text = Convert.ToString(m_serial_number);
								m_answer_expected = null;
								break;
						}
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Reads the single byte at offset 0 of bank 0.
		/// </summary>
		private void ButtonLastAddress_Click(object sender, EventArgs e)
		{
			command_with_dtr(0, 0, Constants.eDaliCommand.QUERY_CONTENT_DTR0, (byte?)null);
			m_answer_expected = eAnswerExpected.LastAddress;
		}

		/// <summary>
		/// Reads the single byte at offset 1.
		/// </summary>
		private void ButtonChecksum_Click(object sender, EventArgs e)
		{
			command_with_dtr(1, 0, Constants.eDaliCommand.QUERY_CONTENT_DTR0, (byte?)null);
			m_answer_expected = eAnswerExpected.Checksum;
		}

		/// <summary>
		/// Reads the single byte at offset 2.
		/// </summary>
		private void ButtonLastBank_Click(object sender, EventArgs e)
		{
			command_with_dtr(2, 0, Constants.eDaliCommand.QUERY_CONTENT_DTR0, (byte?)null);
			m_answer_expected = eAnswerExpected.LastBank;
		}

		/// <summary>
		/// DTR0 = 3 and DTR1 = 0, then six identical queries. Under IEC 62386-102 the gear advances
		/// DTR0 after each memory read, so the queries return offsets 3 to 8 in order, matching
		/// steps GTIN1 to GTIN6.
		/// </summary>
		private void ButtonGTIN_Click(object sender, EventArgs e)
		{
			List<cDaliCommand> command_list = new List<cDaliCommand>();

			command_list.Add(new cDaliCommand(Constants.eDaliCommand.DTR0, 3));
			command_list.Add(new cDaliCommand(Constants.eDaliCommand.DTR1, 0));

			command_list.Add(new cDaliCommand(Constants.eDaliCommand.QUERY_CONTENT_DTR0));
			command_list.Add(new cDaliCommand(Constants.eDaliCommand.QUERY_CONTENT_DTR0));
			command_list.Add(new cDaliCommand(Constants.eDaliCommand.QUERY_CONTENT_DTR0));
			command_list.Add(new cDaliCommand(Constants.eDaliCommand.QUERY_CONTENT_DTR0));
			command_list.Add(new cDaliCommand(Constants.eDaliCommand.QUERY_CONTENT_DTR0));
			command_list.Add(new cDaliCommand(Constants.eDaliCommand.QUERY_CONTENT_DTR0));

			cMR.send_dali_command_list(command_list);

			m_answer_expected = eAnswerExpected.GTIN1;
		}

		/// <summary>
		/// Two queries starting at offset 9, so offsets 9 and 10 go to the high and low firmware
		/// boxes.
		/// </summary>
		private void ButtonFirmware_Click(object sender, EventArgs e)
		{
			List<cDaliCommand> command_list = new List<cDaliCommand>();

			command_list.Add(new cDaliCommand(Constants.eDaliCommand.DTR0, 9));
			command_list.Add(new cDaliCommand(Constants.eDaliCommand.DTR1, 0));

			command_list.Add(new cDaliCommand(Constants.eDaliCommand.QUERY_CONTENT_DTR0));
			command_list.Add(new cDaliCommand(Constants.eDaliCommand.QUERY_CONTENT_DTR0));

			cMR.send_dali_command_list(command_list);

			m_answer_expected = eAnswerExpected.Firmware1;
		}

		/// <summary>
		/// Four queries starting at offset 0x0B, so offsets 11 to 14 fill SerialNumber1 to
		/// SerialNumber4.
		/// </summary>
		private void ButtonSerialNumber_Click(object sender, EventArgs e)
		{
			List<cDaliCommand> command_list = new List<cDaliCommand>();

			command_list.Add(new cDaliCommand(Constants.eDaliCommand.DTR0, 0x0B));
			command_list.Add(new cDaliCommand(Constants.eDaliCommand.DTR1, 0));

			command_list.Add(new cDaliCommand(Constants.eDaliCommand.QUERY_CONTENT_DTR0));
			command_list.Add(new cDaliCommand(Constants.eDaliCommand.QUERY_CONTENT_DTR0));
			command_list.Add(new cDaliCommand(Constants.eDaliCommand.QUERY_CONTENT_DTR0));
			command_list.Add(new cDaliCommand(Constants.eDaliCommand.QUERY_CONTENT_DTR0));

			cMR.send_dali_command_list(command_list);

			m_answer_expected = eAnswerExpected.SerialNumber1;
		}

		/// <summary>
		/// Builds a list of an optional DTR0 write, then an optional DTR1 write, then the command.
		/// The DTR writes must come first, because the command reads from the registers they set. A
		/// null value skips that write.
		/// </summary>
		private void command_with_dtr(
			byte? value_dtr,
			byte? value_dtr1,
			Constants.eDaliCommand command_number,
			byte? command_value)
		{
			List<cDaliCommand> command_list = new List<cDaliCommand>();

			if (value_dtr != null)
			{
				command_list.Add(new cDaliCommand(Constants.eDaliCommand.DTR0, value_dtr));
			}
			if (value_dtr1 != null)
			{
				command_list.Add(new cDaliCommand(Constants.eDaliCommand.DTR1, value_dtr1));
			}

			command_list.Add(new cDaliCommand(command_number, command_value));

			cMR.send_dali_command_list(command_list);
		}

		/// <summary>
		/// Releases designer components. The cMR event subscriptions made in the constructor stay
		/// in place.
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
		/// Designer layout. Each button's Click and DoubleClick events call the same handler, so a
		/// double click sends the request again and restarts m_answer_expected at the first step.
		/// </summary>
		private void InitializeComponent()
		{
			this.ButtonGTIN = new SkinDesign.PelvoLia.Button.cButton();
			this.ButtonFirmware = new SkinDesign.PelvoLia.Button.cButton();
			this.ButtonSerialNumber = new SkinDesign.PelvoLia.Button.cButton();
			this.TextBoxAnswerGTIN1 = new System.Windows.Forms.TextBox();
			this.TextBoxAnswerFirmwareH = new System.Windows.Forms.TextBox();
			this.TextBoxAnswerSerial1 = new System.Windows.Forms.TextBox();
			this.TextBoxAnswerFirmwareL = new System.Windows.Forms.TextBox();
			this.TextBoxAnswerGTIN2 = new System.Windows.Forms.TextBox();
			this.TextBoxAnswerSerial2 = new System.Windows.Forms.TextBox();
			this.TextBoxAnswerSerial4 = new System.Windows.Forms.TextBox();
			this.TextBoxAnswerSerial3 = new System.Windows.Forms.TextBox();
			this.TextBoxAnswerGTIN4 = new System.Windows.Forms.TextBox();
			this.TextBoxAnswerGTIN3 = new System.Windows.Forms.TextBox();
			this.TextBoxAnswerGTIN6 = new System.Windows.Forms.TextBox();
			this.TextBoxAnswerGTIN5 = new System.Windows.Forms.TextBox();
			this.TextBoxAnswerGTIN = new System.Windows.Forms.TextBox();
			this.TextBoxAnswerSerial = new System.Windows.Forms.TextBox();
			this.TextBoxAnswerLastBank = new System.Windows.Forms.TextBox();
			this.TextBoxAnswerChecksum = new System.Windows.Forms.TextBox();
			this.ButtonChecksum = new SkinDesign.PelvoLia.Button.cButton();
			this.ButtonLastAddress = new SkinDesign.PelvoLia.Button.cButton();
			this.TextBoxAnswerLastAddress = new System.Windows.Forms.TextBox();
			this.ButtonLastBank = new SkinDesign.PelvoLia.Button.cButton();
			this.SuspendLayout();
			// 
			// ButtonGTIN
			// 
			this.ButtonGTIN.ProgressAnimationRate = 4;
			this.ButtonGTIN.BackColor = System.Drawing.Color.Transparent;
			this.ButtonGTIN.Text = "GTIN";
			this.ButtonGTIN.Location = new System.Drawing.Point(4, 88);
			this.ButtonGTIN.Margin = new System.Windows.Forms.Padding(2);
			this.ButtonGTIN.MinimumSize = new System.Drawing.Size(0, 24);
			this.ButtonGTIN.Name = "ButtonGTIN";
			this.ButtonGTIN.Size = new System.Drawing.Size(82, 24);
			this.ButtonGTIN.TabIndex = 0;
			this.ButtonGTIN.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.ButtonGTIN.DoubleClick += new System.EventHandler(this.ButtonGTIN_Click);
			this.ButtonGTIN.Click += new System.EventHandler(this.ButtonGTIN_Click);
			// 
			// ButtonFirmware
			// 
			this.ButtonFirmware.ProgressAnimationRate = 4;
			this.ButtonFirmware.BackColor = System.Drawing.Color.Transparent;
			this.ButtonFirmware.Text = "Firmware";
			this.ButtonFirmware.Location = new System.Drawing.Point(4, 167);
			this.ButtonFirmware.Margin = new System.Windows.Forms.Padding(2);
			this.ButtonFirmware.MinimumSize = new System.Drawing.Size(0, 24);
			this.ButtonFirmware.Name = "ButtonFirmware";
			this.ButtonFirmware.Size = new System.Drawing.Size(82, 24);
			this.ButtonFirmware.TabIndex = 1;
			this.ButtonFirmware.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.ButtonFirmware.DoubleClick += new System.EventHandler(this.ButtonFirmware_Click);
			this.ButtonFirmware.Click += new System.EventHandler(this.ButtonFirmware_Click);
			// 
			// ButtonSerialNumber
			// 
			this.ButtonSerialNumber.ProgressAnimationRate = 4;
			this.ButtonSerialNumber.BackColor = System.Drawing.Color.Transparent;
			this.ButtonSerialNumber.Text = "Serial No";
			this.ButtonSerialNumber.Location = new System.Drawing.Point(4, 195);
			this.ButtonSerialNumber.Margin = new System.Windows.Forms.Padding(2);
			this.ButtonSerialNumber.MinimumSize = new System.Drawing.Size(0, 24);
			this.ButtonSerialNumber.Name = "ButtonSerialNumber";
			this.ButtonSerialNumber.Size = new System.Drawing.Size(82, 24);
			this.ButtonSerialNumber.TabIndex = 2;
			this.ButtonSerialNumber.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.ButtonSerialNumber.DoubleClick += new System.EventHandler(this.ButtonSerialNumber_Click);
			this.ButtonSerialNumber.Click += new System.EventHandler(this.ButtonSerialNumber_Click);
			// 
			// TextBoxAnswerGTIN1
			// 
			this.TextBoxAnswerGTIN1.Location = new System.Drawing.Point(91, 90);
			this.TextBoxAnswerGTIN1.Name = "TextBoxAnswerGTIN1";
			this.TextBoxAnswerGTIN1.ReadOnly = true;
			this.TextBoxAnswerGTIN1.Size = new System.Drawing.Size(42, 20);
			this.TextBoxAnswerGTIN1.TabIndex = 135;
			this.TextBoxAnswerGTIN1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TextBoxAnswerFirmwareH
			// 
			this.TextBoxAnswerFirmwareH.Location = new System.Drawing.Point(91, 169);
			this.TextBoxAnswerFirmwareH.Name = "TextBoxAnswerFirmwareH";
			this.TextBoxAnswerFirmwareH.ReadOnly = true;
			this.TextBoxAnswerFirmwareH.Size = new System.Drawing.Size(42, 20);
			this.TextBoxAnswerFirmwareH.TabIndex = 136;
			this.TextBoxAnswerFirmwareH.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TextBoxAnswerSerial1
			// 
			this.TextBoxAnswerSerial1.Location = new System.Drawing.Point(91, 197);
			this.TextBoxAnswerSerial1.Name = "TextBoxAnswerSerial1";
			this.TextBoxAnswerSerial1.ReadOnly = true;
			this.TextBoxAnswerSerial1.Size = new System.Drawing.Size(42, 20);
			this.TextBoxAnswerSerial1.TabIndex = 137;
			this.TextBoxAnswerSerial1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TextBoxAnswerFirmwareL
			// 
			this.TextBoxAnswerFirmwareL.Location = new System.Drawing.Point(139, 169);
			this.TextBoxAnswerFirmwareL.Name = "TextBoxAnswerFirmwareL";
			this.TextBoxAnswerFirmwareL.ReadOnly = true;
			this.TextBoxAnswerFirmwareL.Size = new System.Drawing.Size(42, 20);
			this.TextBoxAnswerFirmwareL.TabIndex = 138;
			this.TextBoxAnswerFirmwareL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TextBoxAnswerGTIN2
			// 
			this.TextBoxAnswerGTIN2.Location = new System.Drawing.Point(139, 90);
			this.TextBoxAnswerGTIN2.Name = "TextBoxAnswerGTIN2";
			this.TextBoxAnswerGTIN2.ReadOnly = true;
			this.TextBoxAnswerGTIN2.Size = new System.Drawing.Size(42, 20);
			this.TextBoxAnswerGTIN2.TabIndex = 139;
			this.TextBoxAnswerGTIN2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TextBoxAnswerSerial2
			// 
			this.TextBoxAnswerSerial2.Location = new System.Drawing.Point(139, 197);
			this.TextBoxAnswerSerial2.Name = "TextBoxAnswerSerial2";
			this.TextBoxAnswerSerial2.ReadOnly = true;
			this.TextBoxAnswerSerial2.Size = new System.Drawing.Size(42, 20);
			this.TextBoxAnswerSerial2.TabIndex = 140;
			this.TextBoxAnswerSerial2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TextBoxAnswerSerial4
			// 
			this.TextBoxAnswerSerial4.Location = new System.Drawing.Point(139, 223);
			this.TextBoxAnswerSerial4.Name = "TextBoxAnswerSerial4";
			this.TextBoxAnswerSerial4.ReadOnly = true;
			this.TextBoxAnswerSerial4.Size = new System.Drawing.Size(42, 20);
			this.TextBoxAnswerSerial4.TabIndex = 142;
			this.TextBoxAnswerSerial4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TextBoxAnswerSerial3
			// 
			this.TextBoxAnswerSerial3.Location = new System.Drawing.Point(91, 223);
			this.TextBoxAnswerSerial3.Name = "TextBoxAnswerSerial3";
			this.TextBoxAnswerSerial3.ReadOnly = true;
			this.TextBoxAnswerSerial3.Size = new System.Drawing.Size(42, 20);
			this.TextBoxAnswerSerial3.TabIndex = 141;
			this.TextBoxAnswerSerial3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TextBoxAnswerGTIN4
			// 
			this.TextBoxAnswerGTIN4.Location = new System.Drawing.Point(91, 116);
			this.TextBoxAnswerGTIN4.Name = "TextBoxAnswerGTIN4";
			this.TextBoxAnswerGTIN4.ReadOnly = true;
			this.TextBoxAnswerGTIN4.Size = new System.Drawing.Size(42, 20);
			this.TextBoxAnswerGTIN4.TabIndex = 144;
			this.TextBoxAnswerGTIN4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TextBoxAnswerGTIN3
			// 
			this.TextBoxAnswerGTIN3.Location = new System.Drawing.Point(187, 90);
			this.TextBoxAnswerGTIN3.Name = "TextBoxAnswerGTIN3";
			this.TextBoxAnswerGTIN3.ReadOnly = true;
			this.TextBoxAnswerGTIN3.Size = new System.Drawing.Size(42, 20);
			this.TextBoxAnswerGTIN3.TabIndex = 143;
			this.TextBoxAnswerGTIN3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TextBoxAnswerGTIN6
			// 
			this.TextBoxAnswerGTIN6.Location = new System.Drawing.Point(187, 116);
			this.TextBoxAnswerGTIN6.Name = "TextBoxAnswerGTIN6";
			this.TextBoxAnswerGTIN6.ReadOnly = true;
			this.TextBoxAnswerGTIN6.Size = new System.Drawing.Size(42, 20);
			this.TextBoxAnswerGTIN6.TabIndex = 146;
			this.TextBoxAnswerGTIN6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TextBoxAnswerGTIN5
			// 
			this.TextBoxAnswerGTIN5.Location = new System.Drawing.Point(139, 116);
			this.TextBoxAnswerGTIN5.Name = "TextBoxAnswerGTIN5";
			this.TextBoxAnswerGTIN5.ReadOnly = true;
			this.TextBoxAnswerGTIN5.Size = new System.Drawing.Size(42, 20);
			this.TextBoxAnswerGTIN5.TabIndex = 145;
			this.TextBoxAnswerGTIN5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TextBoxAnswerGTIN
			// 
			this.TextBoxAnswerGTIN.Location = new System.Drawing.Point(91, 142);
			this.TextBoxAnswerGTIN.Name = "TextBoxAnswerGTIN";
			this.TextBoxAnswerGTIN.ReadOnly = true;
			this.TextBoxAnswerGTIN.Size = new System.Drawing.Size(138, 20);
			this.TextBoxAnswerGTIN.TabIndex = 147;
			this.TextBoxAnswerGTIN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TextBoxAnswerSerial
			// 
			this.TextBoxAnswerSerial.Location = new System.Drawing.Point(91, 249);
			this.TextBoxAnswerSerial.Name = "TextBoxAnswerSerial";
			this.TextBoxAnswerSerial.ReadOnly = true;
			this.TextBoxAnswerSerial.Size = new System.Drawing.Size(90, 20);
			this.TextBoxAnswerSerial.TabIndex = 148;
			this.TextBoxAnswerSerial.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TextBoxAnswerLastBank
			// 
			this.TextBoxAnswerLastBank.Location = new System.Drawing.Point(91, 62);
			this.TextBoxAnswerLastBank.Name = "TextBoxAnswerLastBank";
			this.TextBoxAnswerLastBank.ReadOnly = true;
			this.TextBoxAnswerLastBank.Size = new System.Drawing.Size(42, 20);
			this.TextBoxAnswerLastBank.TabIndex = 152;
			this.TextBoxAnswerLastBank.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// TextBoxAnswerChecksum
			// 
			this.TextBoxAnswerChecksum.Location = new System.Drawing.Point(91, 34);
			this.TextBoxAnswerChecksum.Name = "TextBoxAnswerChecksum";
			this.TextBoxAnswerChecksum.ReadOnly = true;
			this.TextBoxAnswerChecksum.Size = new System.Drawing.Size(42, 20);
			this.TextBoxAnswerChecksum.TabIndex = 151;
			this.TextBoxAnswerChecksum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// ButtonChecksum
			// 
			this.ButtonChecksum.ProgressAnimationRate = 4;
			this.ButtonChecksum.BackColor = System.Drawing.Color.Transparent;
			this.ButtonChecksum.Text = "Checksum";
			this.ButtonChecksum.Location = new System.Drawing.Point(4, 32);
			this.ButtonChecksum.Margin = new System.Windows.Forms.Padding(2);
			this.ButtonChecksum.MinimumSize = new System.Drawing.Size(0, 24);
			this.ButtonChecksum.Name = "ButtonChecksum";
			this.ButtonChecksum.Size = new System.Drawing.Size(82, 24);
			this.ButtonChecksum.TabIndex = 150;
			this.ButtonChecksum.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.ButtonChecksum.DoubleClick += new System.EventHandler(this.ButtonChecksum_Click);
			this.ButtonChecksum.Click += new System.EventHandler(this.ButtonChecksum_Click);
			// 
			// ButtonLastAddress
			// 
			this.ButtonLastAddress.ProgressAnimationRate = 4;
			this.ButtonLastAddress.BackColor = System.Drawing.Color.Transparent;
			this.ButtonLastAddress.Text = "Last Address";
			this.ButtonLastAddress.Location = new System.Drawing.Point(4, 4);
			this.ButtonLastAddress.Margin = new System.Windows.Forms.Padding(2);
			this.ButtonLastAddress.MinimumSize = new System.Drawing.Size(0, 24);
			this.ButtonLastAddress.Name = "ButtonLastAddress";
			this.ButtonLastAddress.Size = new System.Drawing.Size(82, 24);
			this.ButtonLastAddress.TabIndex = 149;
			this.ButtonLastAddress.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.ButtonLastAddress.DoubleClick += new System.EventHandler(this.ButtonLastAddress_Click);
			this.ButtonLastAddress.Click += new System.EventHandler(this.ButtonLastAddress_Click);
			// 
			// TextBoxAnswerLastAddress
			// 
			this.TextBoxAnswerLastAddress.Location = new System.Drawing.Point(91, 7);
			this.TextBoxAnswerLastAddress.Name = "TextBoxAnswerLastAddress";
			this.TextBoxAnswerLastAddress.ReadOnly = true;
			this.TextBoxAnswerLastAddress.Size = new System.Drawing.Size(42, 20);
			this.TextBoxAnswerLastAddress.TabIndex = 154;
			this.TextBoxAnswerLastAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// ButtonLastBank
			// 
			this.ButtonLastBank.ProgressAnimationRate = 4;
			this.ButtonLastBank.BackColor = System.Drawing.Color.Transparent;
			this.ButtonLastBank.Text = "Last Bank";
			this.ButtonLastBank.Location = new System.Drawing.Point(4, 60);
			this.ButtonLastBank.Margin = new System.Windows.Forms.Padding(2);
			this.ButtonLastBank.MinimumSize = new System.Drawing.Size(0, 24);
			this.ButtonLastBank.Name = "ButtonLastBank";
			this.ButtonLastBank.Size = new System.Drawing.Size(82, 24);
			this.ButtonLastBank.TabIndex = 153;
			this.ButtonLastBank.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.ButtonLastBank.DoubleClick += new System.EventHandler(this.ButtonLastBank_Click);
			this.ButtonLastBank.Click += new System.EventHandler(this.ButtonLastBank_Click);
			// 
			// Bank_0
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.TextBoxAnswerLastAddress);
			this.Controls.Add(this.ButtonLastBank);
			this.Controls.Add(this.TextBoxAnswerLastBank);
			this.Controls.Add(this.TextBoxAnswerChecksum);
			this.Controls.Add(this.ButtonChecksum);
			this.Controls.Add(this.ButtonLastAddress);
			this.Controls.Add(this.TextBoxAnswerSerial);
			this.Controls.Add(this.TextBoxAnswerGTIN);
			this.Controls.Add(this.TextBoxAnswerGTIN6);
			this.Controls.Add(this.TextBoxAnswerGTIN5);
			this.Controls.Add(this.TextBoxAnswerGTIN4);
			this.Controls.Add(this.TextBoxAnswerGTIN3);
			this.Controls.Add(this.TextBoxAnswerSerial4);
			this.Controls.Add(this.TextBoxAnswerSerial3);
			this.Controls.Add(this.TextBoxAnswerSerial2);
			this.Controls.Add(this.TextBoxAnswerGTIN2);
			this.Controls.Add(this.TextBoxAnswerFirmwareL);
			this.Controls.Add(this.TextBoxAnswerSerial1);
			this.Controls.Add(this.TextBoxAnswerFirmwareH);
			this.Controls.Add(this.TextBoxAnswerGTIN1);
			this.Controls.Add(this.ButtonSerialNumber);
			this.Controls.Add(this.ButtonFirmware);
			this.Controls.Add(this.ButtonGTIN);
			this.DoubleBuffered = true;
			this.Name = "Bank_0";
			this.Size = new System.Drawing.Size(256, 273);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
