/*
 * Builds and parses byte frames for BLE scanning. A command frame made by CreateCommand is turned
 * into wire bytes by ToBytes. Incoming bytes go to FromBytes, which recognises scan
 * acknowledgements and scan-result frames and returns a frame object. On the wire, every frame is
 * four header bytes followed by a payload whose size is in the second byte, so a whole frame is
 * that byte plus 4. Callers then read a decoded frame through GetAnswerResult and GetRSSI, which
 * work on the command and on the positional m_parameters array that FromBytes filled.
 */
using System;
using System.Collections.Generic;




using MeasurementAPI.Global.Defines;



namespace MeasurementAPI.BGLIB
{
    #region BGLIB - FRAME

    public class cBGLIBFrame
    {
        /// <summary>
        /// The enum values are never written to the wire; the wire ids are the literal bytes in
        /// ToBytes and FromBytes.
        /// </summary>
        public eBGLIBCommand m_command = eBGLIBCommand.UNKNOWN;
        /// <summary>
        /// Total byte size of a decoded frame, which is the payload length byte plus the 4 header
        /// bytes; only FromBytes sets it, so encoded frames keep 0.
        /// </summary>
        public int m_frame_length;

        /// <summary>
        /// For encoding these are the caller's values; for a decoded scan response they are rssi,
        /// packet type, address, address type, bonding and advertisement data, in that order.
        /// </summary>
        public object[] m_parameters;

        #region INIT

        public cBGLIBFrame(eBGLIBCommand command, params object[] parameters)
        {
            m_command = command;
            m_parameters = parameters;
        }

        /// <summary>
        /// Returns null for UNKNOWN, a command ToBytes has no case for and would write nothing for.
        /// </summary>
        public static cBGLIBFrame CreateCommand(eBGLIBCommand command, params object[] parameters)
        {
            if (command == eBGLIBCommand.UNKNOWN)
                return null;

            return new cBGLIBFrame(command, parameters);
        }

        #endregion

        #region ENCODE

        /// <summary>
        /// Nothing is appended when list is null, when the command has no case (ACKNOWLEDGE,
        /// NOT_ACKNOWLEDGE, SCAN_RESPONSE) or when the parameter count is wrong. Parameters are
        /// unboxed with (int), so each must be a boxed int or the cast throws.
        /// </summary>
        public void ToBytes(List<byte> list)
        {
            if (list != null)
            {
                switch (m_command)
                {
                    case eBGLIBCommand.BLE_DISCOVER_START_SCAN:
                        {
                            if (m_parameters == null)
                                return;
                            if (m_parameters.Length != 1)
                                return;

                            // Header 0x20, payload length 1, then the id bytes 0x03 0x02; the
                            // single payload byte is the low byte of parameter 0.
                            list.Add(0x20);
                            list.Add(0x01);
                            list.Add(0x03);
                            list.Add(0x02);
                            list.Add(Convert.ToByte((int)m_parameters[0] & 0xFF));
                            break;
                        }
                    case eBGLIBCommand.BLE_DISCOVER_STOP_SCAN:
                        {
                            // Same header with payload length 0, so this frame is just these four
                            // bytes.
                            list.Add(0x20);
                            list.Add(0x00);
                            list.Add(0x03);
                            list.Add(0x03);
                            break;
                        }
                    case eBGLIBCommand.BLE_DISCOVER_SCAN_RESPONSE:
                        {
                            break;
                        }
                    case eBGLIBCommand.BLE_DISCOVER_SET_SCAN_TIMINGS:
                        {
                            if (m_parameters == null)
                                return;
                            if (m_parameters.Length != 3)
                                return;

                            // Payload length 5: one byte from parameter 0, then parameters 1 and 2
                            // as 16-bit little-endian values.
                            list.Add(0x20);
                            list.Add(0x05);
                            list.Add(0x03);
                            list.Add(0x16);

                            list.Add(Convert.ToByte((int)m_parameters[0] & 0xFF));
                            // Low byte first, so 0x0140 is written as 0x40 then 0x01; bits above
                            // 16 are dropped.
                            list.Add(Convert.ToByte(((int)m_parameters[1] >> 0) & 0xFF));
                            list.Add(Convert.ToByte(((int)m_parameters[1] >> 8) & 0xFF));
                            list.Add(Convert.ToByte(((int)m_parameters[2] >> 0) & 0xFF));
                            list.Add(Convert.ToByte(((int)m_parameters[2] >> 8) & 0xFF));
                            break;
                        }
                }
            }
        }

        #endregion

        #region DECODE

        public enum eBGLIBCommand
        {
            UNKNOWN = -1,
            ACKNOWLEDGE = 0,
            NOT_ACKNOWLEDGE,

            BLE_DISCOVER_START_SCAN,
            BLE_DISCOVER_STOP_SCAN,

            BLE_DISCOVER_SCAN_RESPONSE,
            BLE_DISCOVER_SET_SCAN_TIMINGS
        }

        /// <summary>
        /// The four header bytes must be present before the payload length in byte 1 can be read.
        /// </summary>
        public static int GetMinLength()
        {
            return 4;
        }

        /// <summary>
        /// Decodes the frame at the start of list; with remove_data the matched frame is cut from
        /// the front. enough_data is false when fewer than 4 bytes, or fewer than the announced
        /// length plus 4, are present. A null result with enough_data true means the bytes matched
        /// no known frame and nothing was removed. checksum_error is never set to true here.
        /// </summary>
        public static cBGLIBFrame FromBytes(List<byte> list, bool remove_data, out bool enough_data, out bool checksum_error)
        {
            enough_data = false;
            checksum_error = false;
            if (list != null)
            {
                if (list.Count >= GetMinLength())
                {
                    enough_data = true;
                    int offset = 4;

                    int length_byte = (int)list[1];

                    // Example: length byte 2 needs 6 bytes, which also makes list[4] and list[5]
                    // valid in the branches below.
                    if (list.Count >= (length_byte + offset))
                    {
                        // Start-scan response: a 2-byte payload whose bytes are both 0 gives
                        // ACKNOWLEDGE, and any other value gives NOT_ACKNOWLEDGE.
                        if (list[0] == 0x20 && length_byte == 0x02 && list[2] == 0x03 && list[3] == 0x02)
                        {
                            if (list[4] == 0x00 && list[5] == 0x00)
                            {
                                if (remove_data)
                                    list.RemoveRange(0, length_byte + offset);

                                return new cBGLIBFrame(eBGLIBCommand.ACKNOWLEDGE, null)
                                {
                                    m_frame_length = length_byte + offset
                                };
                            }
                            else
                            {
                                if (remove_data)
                                    list.RemoveRange(0, length_byte + offset);

                                return new cBGLIBFrame(eBGLIBCommand.NOT_ACKNOWLEDGE, null)
                                {
                                    m_frame_length = length_byte + offset
                                };
                            }
                        }
                        else if (list[0] == 0x20 && length_byte == 0x02 && list[2] == 0x03 && list[3] == 0x03)
                        {
                            // Reached for the stop-scan response id 0x03 and decoded with the same
                            // zero-result rule.
                            if (list[4] == 0x00 && list[5] == 0x00)
                            {
                                if (remove_data)
                                    list.RemoveRange(0, length_byte + offset);

                                return new cBGLIBFrame(eBGLIBCommand.ACKNOWLEDGE, null)
                                {
                                    m_frame_length = length_byte + offset
                                };
                            }
                            else
                            {
                                if (remove_data)
                                    list.RemoveRange(0, length_byte + offset);

                                return new cBGLIBFrame(eBGLIBCommand.NOT_ACKNOWLEDGE, null)
                                {
                                    m_frame_length = length_byte + offset
                                };
                            }
                        }
                        else if (list[0] == 0x20 && length_byte == 0x02 && list[2] == 0x03 && list[3] == 0x16)
                        {
                            // Reached for the scan-timings response id 0x16 and decoded with the
                            // same zero-result rule.
                            if (list[4] == 0x00 && list[5] == 0x00)
                            {
                                if (remove_data)
                                    list.RemoveRange(0, length_byte + offset);

                                return new cBGLIBFrame(eBGLIBCommand.ACKNOWLEDGE, null)
                                {
                                    m_frame_length = length_byte + offset
                                };
                            }
                            else
                            {
                                if (remove_data)
                                    list.RemoveRange(0, length_byte + offset);

                                return new cBGLIBFrame(eBGLIBCommand.NOT_ACKNOWLEDGE, null)
                                {
                                    m_frame_length = length_byte + offset
                                };
                            }
                        }
                        else if (list[0] == 0xa0 && length_byte >= 0x0b && list[2] == 0x03 && list[3] == 0x00)
                        {
                            // Scan-result frame: header 0xa0, id 0x00, at least 11 payload bytes.
                            // Byte 4 is a signed RSSI, so 0xC4 (196) becomes 196 - 256 = -60.
                            int rssi = (int)list[4];
                            if(rssi >= 128)
                                rssi = rssi - 256;

                            byte packet_type = list[5];

                            byte[] bt_address = new byte[6] { list[6], list[7], list[8], list[9], list[10], list[11] };

                            byte address_type = list[12];
                            byte bonding = list[13];
                            byte advertisement_length = list[14];

                            // The payload must be exactly 11 fixed bytes plus the advertisement;
                            // for example, 20 advertisement bytes need length byte 31, giving a
                            // 35-byte frame. On a mismatch control falls through to the final
                            // return null, and nothing is removed.
                            if (length_byte == advertisement_length + 11)
                            {
                                byte[] advertisementData = new byte[(int)advertisement_length];

                                for (int i = 0; i < advertisement_length; i++)
                                {
                                    advertisementData[i] = list[15 + i];
                                }

                                if (remove_data)
                                    list.RemoveRange(0, length_byte + offset);

                                // GetRSSI reads its values by these parameter positions.
                                return new cBGLIBFrame(eBGLIBCommand.BLE_DISCOVER_SCAN_RESPONSE, rssi, packet_type, bt_address, address_type, bonding, advertisementData)
                                {
                                    m_frame_length = length_byte + offset
                                };
                            }
                        }
                        else
                        {
                            // Unknown header or id returns null with enough_data still true and
                            // list untouched.
                            return null;
                        }
                    }
                    else
                    {
                        // The header is present but the payload is incomplete, so the caller
                        // should wait for more bytes.
                        enough_data = false;
                        return null;
                    }
                }
            }

            return null;
        }

        #endregion

        #region PARSER

        /// <summary>
        /// ACKNOWLEDGE and scan responses map to OK, NOT_ACKNOWLEDGE to an execution error, and
        /// anything else to UNKNOWN.
        /// </summary>
        public eMeasurementAnswerResult GetAnswerResult()
        {
            switch (m_command)
            {
                case eBGLIBCommand.ACKNOWLEDGE:
                case eBGLIBCommand.BLE_DISCOVER_SCAN_RESPONSE:
                    {
                        return eMeasurementAnswerResult.OK;
                    }
                case eBGLIBCommand.NOT_ACKNOWLEDGE:
                    {
                        return eMeasurementAnswerResult.EXECUTION_ERROR;
                    }
                default:
                    break;
            }

            return eMeasurementAnswerResult.UNKNOWN;
        }

        /// <summary>
        /// Acts only on scan responses: it fills bt_address from parameter 2 and name from
        /// parameter 5, and returns the RSSI from parameter 0. Each read is guarded on its own, so
        /// a missing or mistyped slot sets only that output to null. For other commands it returns
        /// null and leaves both refs unchanged.
        /// </summary>
        public int? GetRSSI(ref byte[] bt_address, ref string name)
        {
            int? rssi = null;

            if (m_command == eBGLIBCommand.BLE_DISCOVER_SCAN_RESPONSE)
            {
                try { rssi = (int)m_parameters[0]; }
                catch { rssi = null; }

                try { bt_address = (byte[])m_parameters[2]; }
                catch { bt_address = null; }

                try { name = (string)m_parameters[5]; }
                catch { name = null; }
            }

            return rssi;
        }

        #endregion
    }
    #endregion
}
