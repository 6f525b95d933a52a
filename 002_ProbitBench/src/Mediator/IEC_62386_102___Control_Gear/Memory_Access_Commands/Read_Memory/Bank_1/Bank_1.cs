/*
 * Reads fields of DALI memory bank 1 from control gear and shows each returned byte in a read-only
 * text box. Each button sends a DTR0/DTR1 setup and one or more READ_MEMORY_LOCATION commands
 * through cMR.send_dali_command_list, then records in m_answer_expected which answer this control
 * is waiting for. Replies come back through the cMR.m_return_backward_frame event into
 * return_backward_frame. That method writes the byte to the box for the current state, then either
 * clears the state or moves it to the next byte of a multi-byte field. The GTIN and serial bytes
 * are collected into m_gtin and m_serial_number, most significant byte first, and shown as
 * decimals once the last byte arrives.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static ProbitConstants.DALI.Constants;

namespace Mediator.IEC_62386_102___Control_Gear.Memory_Access_Commands.Read_Memory.Bank_1
{
    public partial class Bank_1 : UserControl
    {
        #region Events

        public Bank_1()
        {
            // InitializeComponent must run before the handlers are attached, because
            // return_backward_frame writes to the text boxes it creates.
            InitializeComponent();
            cMR.m_enable_all_controls += enable_all_controls;
            cMR.m_return_backward_frame += return_backward_frame;
        }

        private void enable_all_controls(bool enable)
        {
            // Setting Enabled on the UserControl turns off all its buttons and text boxes
            // together, so no read can be started while it is false.
            Enabled = enable;
        }
        
        /// <summary>
        /// Handles every backward frame that cMR raises, not only replies to this control. It
        /// dispatches first on the command number, then on m_answer_expected. When
        /// m_answer_expected is null, no inner case matches and the frame is ignored. Each case
        /// writes its box whatever the result is, since display_backward_frame turns both result
        /// and answer into the text shown.
        /// </summary>
        private void return_backward_frame(eDaliResult result, byte answer, List<cDaliCommand> command_list)
        {
            // Only the first command of the handed-over list is checked; any command other than
            // READ_MEMORY_LOCATION falls to default and changes nothing.
            switch (command_list[0].GetDaliCommandNumber())
            {
                case eDaliCommand.READ_MEMORY_LOCATION:
                    switch (m_answer_expected)
                    {
                        case eAnswerExpected.LastAddress:
                            TextBoxAnswerLastAddress.Text = cMR.display_backward_frame(result, answer, eDaliCommand.READ_MEMORY_LOCATION);
                            // Single-byte fields clear the state after their one reply, so later
                            // frames are not written into this box.
                            m_answer_expected = null;
                            break;
                        case eAnswerExpected.Checksum:
                            TextBoxAnswerChecksum.Text = cMR.display_backward_frame(result, answer, eDaliCommand.READ_MEMORY_LOCATION);
                            m_answer_expected = null;
                            break;
                        case eAnswerExpected.LockByte:
                            TextBoxAnswerLockByte.Text = cMR.display_backward_frame(result, answer, eDaliCommand.READ_MEMORY_LOCATION);
                            m_answer_expected = null;
                            break;
                        // OEMGTIN1 to OEMGTIN6 form a chain: each case shows its byte and advances
                        // the state, so the next read lands in the next box. Only FRAME_8 results
                        // change m_gtin. Otherwise that byte slot keeps what an earlier read left
                        // there, but the chain still advances.
                        case eAnswerExpected.OEMGTIN1:
                            TextBoxAnswerOEMGTIN1.Text = cMR.display_backward_frame(result, answer, eDaliCommand.READ_MEMORY_LOCATION);
                            if (result == eDaliResult.FRAME_8)
                            {
                                // Clearing bits 40 to 47 before the addition makes it a byte
                                // insert with no carry; for example, answer 0x12 adds
                                // 0x0000120000000000. Bits 48 to 63 are never written and stay
                                // zero.
                                m_gtin &= 0xFFFF00FFFFFFFFFF;
                                m_gtin += ((ulong)answer << 40);
                            }
                            m_answer_expected = eAnswerExpected.OEMGTIN2;
                            break;
                        case eAnswerExpected.OEMGTIN2:
                            TextBoxAnswerOEMGTIN2.Text = cMR.display_backward_frame(result, answer, eDaliCommand.READ_MEMORY_LOCATION);
                            if (result == eDaliResult.FRAME_8)
                            {
                                m_gtin &= 0xFFFFFF00FFFFFFFF;
                                m_gtin += ((ulong)answer << 32);
                            }
                            m_answer_expected = eAnswerExpected.OEMGTIN3;
                            break;
                        case eAnswerExpected.OEMGTIN3:
                            TextBoxAnswerOEMGTIN3.Text = cMR.display_backward_frame(result, answer, eDaliCommand.READ_MEMORY_LOCATION);
                            if (result == eDaliResult.FRAME_8)
                            {
                                m_gtin &= 0xFFFFFFFF00FFFFFF;
                                m_gtin += ((ulong)answer << 24);
                            }
                            m_answer_expected = eAnswerExpected.OEMGTIN4;
                            break;
                        case eAnswerExpected.OEMGTIN4:
                            TextBoxAnswerOEMGTIN4.Text = cMR.display_backward_frame(result, answer, eDaliCommand.READ_MEMORY_LOCATION);
                            if (result == eDaliResult.FRAME_8)
                            {
                                m_gtin &= 0xFFFFFFFFFF00FFFF;
                                m_gtin += ((ulong)answer << 16);
                            }
                            m_answer_expected = eAnswerExpected.OEMGTIN5;
                            break;
                        case eAnswerExpected.OEMGTIN5:
                            TextBoxAnswerOEMGTIN5.Text = cMR.display_backward_frame(result, answer, eDaliCommand.READ_MEMORY_LOCATION);
                            if (result == eDaliResult.FRAME_8)
                            {
                                m_gtin &= 0xFFFFFFFFFFFF00FF;
                                m_gtin += ((ulong)answer << 8);
                            }
                            m_answer_expected = eAnswerExpected.OEMGTIN6;
                            break;
                        case eAnswerExpected.OEMGTIN6:
                            TextBoxAnswerOEMGTIN6.Text = cMR.display_backward_frame(result, answer, eDaliCommand.READ_MEMORY_LOCATION);
                            if (result == eDaliResult.FRAME_8)
                            {
                                m_gtin &= 0xFFFFFFFFFFFFFF00;
                                m_gtin += answer;
                            }
                            // The 48-bit value is shown only after the sixth byte, in decimal; for
                            // example, bytes 00 00 00 00 01 00 display as 256.
                            TextBoxAnswerOEMGTIN.Text = Convert.ToString(m_gtin);
                            m_answer_expected = null;
                            break;
                        // The serial number chain works like the GTIN chain, over four bytes in a
                        // 32-bit value, and also advances on non-FRAME_8 results.
                        case eAnswerExpected.OEMSerialNumber1:
                            TextBoxAnswerOEMSerial1.Text = cMR.display_backward_frame(result, answer, eDaliCommand.READ_MEMORY_LOCATION);
                            if (result == eDaliResult.FRAME_8)
                            {
                                // Mask-then-add places the first byte in bits 24 to 31. Bytes
                                // 0x00, 0x00, 0x01, 0x2C in order build 0x0000012C, which is shown
                                // at the end as 300.
                                m_serial_number &= 0x00FFFFFF;
                                m_serial_number += ((uint)answer << 24);
                            }
                            m_answer_expected = eAnswerExpected.OEMSerialNumber2;
                            break;
                        case eAnswerExpected.OEMSerialNumber2:
                            TextBoxAnswerOEMSerial2.Text = cMR.display_backward_frame(result, answer, eDaliCommand.READ_MEMORY_LOCATION);
                            if (result == eDaliResult.FRAME_8)
                            {
                                m_serial_number &= 0xFF00FFFF;
                                m_serial_number += ((uint)answer << 16);
                            }
                            m_answer_expected = eAnswerExpected.OEMSerialNumber3;
                            break;
                        case eAnswerExpected.OEMSerialNumber3:
                            TextBoxAnswerOEMSerial3.Text = cMR.display_backward_frame(result, answer, eDaliCommand.READ_MEMORY_LOCATION);
                            if (result == eDaliResult.FRAME_8)
                            {
                                m_serial_number &= 0xFFFF00FF;
                                m_serial_number += ((uint)answer << 8);
                            }
                            m_answer_expected = eAnswerExpected.OEMSerialNumber4;
                            break;
                        case eAnswerExpected.OEMSerialNumber4:
                            TextBoxAnswerOEMSerial4.Text = cMR.display_backward_frame(result, answer, eDaliCommand.READ_MEMORY_LOCATION);
                            if (result == eDaliResult.FRAME_8)
                            {
                                m_serial_number &= 0xFFFFFF00;
                                m_serial_number += answer;
                            }
                            TextBoxAnswerOEMSerial.Text = Convert.ToString(m_serial_number);
                            m_answer_expected = null;
                            break;
                        case eAnswerExpected.Subsystem:
                            // One byte carries two nibbles. The high nibble goes to the subsystem
                            // box and the low nibble to the device box; for example, answer 0x5A
                            // passes 0x05 and 0x0A to display_backward_frame.
                            TextBoxAnswerSubsystem.Text = cMR.display_backward_frame(result, (byte)(answer >> 4), eDaliCommand.READ_MEMORY_LOCATION);
                            TextBoxAnswerDevice.Text = cMR.display_backward_frame(result, (byte)(answer & 0x0F), eDaliCommand.READ_MEMORY_LOCATION);
                            m_answer_expected = null;
                            break;
                        case eAnswerExpected.LampType1:
                            // The two lamp type bytes are shown separately and are not combined
                            // into one value.
                            TextBoxAnswerLampType1.Text = cMR.display_backward_frame(result, answer, eDaliCommand.READ_MEMORY_LOCATION);
                            m_answer_expected = eAnswerExpected.LampType2;
                            break;
                        case eAnswerExpected.LampType2:
                            TextBoxAnswerLampType2.Text = cMR.display_backward_frame(result, answer, eDaliCommand.READ_MEMORY_LOCATION);
                            m_answer_expected = null;
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Single-byte reads set DTR1 = 1 and DTR0 = location. Under IEC 62386-102, READ MEMORY
        /// LOCATION reads the bank named by DTR1 at the location in DTR0. m_answer_expected then
        /// routes the reply to this field's box.
        /// </summary>
        private void ButtonLastAddress_Click(object sender, EventArgs e)
        {
            command_with_dtr(0x00, 0x01, eDaliCommand.READ_MEMORY_LOCATION, new byte?());
            m_answer_expected = eAnswerExpected.LastAddress;
        }
        
        private void ButtonChecksum_Click(object sender, EventArgs e)
        {
            command_with_dtr(0x01, 0x01, eDaliCommand.READ_MEMORY_LOCATION, new byte?());
            m_answer_expected = eAnswerExpected.Checksum;
        }
        
        private void ButtonLockByte_Click(object sender, EventArgs e)
        {
            command_with_dtr(0x02, 0x01, eDaliCommand.READ_MEMORY_LOCATION, new byte?());
            m_answer_expected = eAnswerExpected.LockByte;
        }

        /// <summary>
        /// Sets DTR0 = 0x03 and DTR1 = 1 once, then issues six reads. Per IEC 62386-102, each READ
        /// MEMORY LOCATION increments DTR0, so the replies come from locations 0x03 to 0x08 in
        /// order, matching OEMGTIN1 to OEMGTIN6.
        /// </summary>
        private void ButtonOEMGTIN_Click(object sender, EventArgs e)
        {
            List<cDaliCommand> command_list = new List<cDaliCommand>();
            command_list.Add(new cDaliCommand(eDaliCommand.DTR0, 0x03, new eAddressType?(), new byte?()));
            command_list.Add(new cDaliCommand(eDaliCommand.DTR1, 0x01, new eAddressType?(), new byte?()));
            // The reads carry no value of their own; the location they read comes only from DTR0
            // as left by the setup and the previous reads.
            command_list.Add(new cDaliCommand(eDaliCommand.READ_MEMORY_LOCATION, new byte?(), new eAddressType?(), new byte?()));
            command_list.Add(new cDaliCommand(eDaliCommand.READ_MEMORY_LOCATION, new byte?(), new eAddressType?(), new byte?()));
            command_list.Add(new cDaliCommand(eDaliCommand.READ_MEMORY_LOCATION, new byte?(), new eAddressType?(), new byte?()));
            command_list.Add(new cDaliCommand(eDaliCommand.READ_MEMORY_LOCATION, new byte?(), new eAddressType?(), new byte?()));
            command_list.Add(new cDaliCommand(eDaliCommand.READ_MEMORY_LOCATION, new byte?(), new eAddressType?(), new byte?()));
            command_list.Add(new cDaliCommand(eDaliCommand.READ_MEMORY_LOCATION, new byte?(), new eAddressType?(), new byte?()));
            cMR.send_dali_command_list(command_list);
            // The number of reads sent must equal the chain length. With fewer replies, the state
            // stays mid-chain until another button sets a new one.
            m_answer_expected = eAnswerExpected.OEMGTIN1;
        }

        /// <summary>
        /// Four auto-incrementing reads from location 0x09 to 0x0C feed OEMSerialNumber1 to
        /// OEMSerialNumber4.
        /// </summary>
        private void ButtonOEMSerial_Click(object sender, EventArgs e)
        {
            List<cDaliCommand> command_list = new List<cDaliCommand>();
            command_list.Add(new cDaliCommand(eDaliCommand.DTR0, 0x09, new eAddressType?(), new byte?()));
            command_list.Add(new cDaliCommand(eDaliCommand.DTR1, 0x01, new eAddressType?(), new byte?()));
            command_list.Add(new cDaliCommand(eDaliCommand.READ_MEMORY_LOCATION, new byte?(), new eAddressType?(), new byte?()));
            command_list.Add(new cDaliCommand(eDaliCommand.READ_MEMORY_LOCATION, new byte?(), new eAddressType?(), new byte?()));
            command_list.Add(new cDaliCommand(eDaliCommand.READ_MEMORY_LOCATION, new byte?(), new eAddressType?(), new byte?()));
            command_list.Add(new cDaliCommand(eDaliCommand.READ_MEMORY_LOCATION, new byte?(), new eAddressType?(), new byte?()));
            cMR.send_dali_command_list(command_list);
            m_answer_expected = eAnswerExpected.OEMSerialNumber1;
        }
        
        private void ButtonSubsystem_Click(object sender, EventArgs e)
        {
            // One read at location 0x0D returns the byte that is split into subsystem and device
            // nibbles.
            command_with_dtr(0x0D, 0x01, eDaliCommand.READ_MEMORY_LOCATION, new byte?());
            m_answer_expected = eAnswerExpected.Subsystem;
        }

        /// <summary>
        /// Two reads from 0x0E and 0x0F fill LampType1 and then LampType2.
        /// </summary>
        private void ButtonLampType_Click(object sender, EventArgs e)
        {
            List<cDaliCommand> command_list = new List<cDaliCommand>();
            command_list.Add(new cDaliCommand(eDaliCommand.DTR0, 0x0E, new eAddressType?(), new byte?()));
            command_list.Add(new cDaliCommand(eDaliCommand.DTR1, 0x01, new eAddressType?(), new byte?()));
            command_list.Add(new cDaliCommand(eDaliCommand.READ_MEMORY_LOCATION, new byte?(), new eAddressType?(), new byte?()));
            command_list.Add(new cDaliCommand(eDaliCommand.READ_MEMORY_LOCATION, new byte?(), new eAddressType?(), new byte?()));
            cMR.send_dali_command_list(command_list);
            m_answer_expected = eAnswerExpected.LampType1;
        }

        /// <summary>
        /// Builds the optional DTR0 and DTR1 setup followed by the command, and sends them as one
        /// list. A null DTR value skips that setup, so the gear uses whatever that register already
        /// holds. Every caller here passes a null command_value.
        /// </summary>
        private void command_with_dtr(byte? value_dtr, byte? value_dtr1, eDaliCommand command_number, byte? command_value)
        {
            List<cDaliCommand> command_list = new List<cDaliCommand>();
            if (value_dtr != null)
            {
                command_list.Add(new cDaliCommand(eDaliCommand.DTR0, value_dtr, new eAddressType?(), new byte?()));
            }
            if (value_dtr1 != null)
            {
                command_list.Add(new cDaliCommand(eDaliCommand.DTR1, value_dtr1, new eAddressType?(), new byte?()));
            }
            // The target command always comes last, after the DTR writes it depends on.
            command_list.Add(new cDaliCommand(command_number, command_value, new eAddressType?(), new byte?()));
            cMR.send_dali_command_list(command_list);
        }
        #endregion

        #region Enums
        /// <summary>
        /// States for routing replies. The numbered members of each field must stay in the order
        /// that the auto-incremented reads return them.
        /// </summary>
        private enum eAnswerExpected
        {
            LastAddress,
            Checksum,
            LockByte,
            OEMGTIN1,
            OEMGTIN2,
            OEMGTIN3,
            OEMGTIN4,
            OEMGTIN5,
            OEMGTIN6,
            OEMSerialNumber1,
            OEMSerialNumber2,
            OEMSerialNumber3,
            OEMSerialNumber4,
            Subsystem,
            LampType1,
            LampType2,
        }
        #endregion

        #region Variables
        /// <summary>
        /// Holds the GTIN bytes between replies. Nothing here resets it when a new read starts;
        /// each byte slot is replaced only by a FRAME_8 reply.
        /// </summary>
        private ulong m_gtin = 0x0000000000000000;
        /// <summary>
        /// Holds the serial number bytes between replies, with the same replace-only-on-FRAME_8
        /// rule as m_gtin.
        /// </summary>
        private uint m_serial_number = 0x00000000;
        /// <summary>
        /// Null means no reply is expected, which makes return_backward_frame ignore
        /// READ_MEMORY_LOCATION frames.
        /// </summary>
        private eAnswerExpected? m_answer_expected = null;
        #endregion
    }
}
