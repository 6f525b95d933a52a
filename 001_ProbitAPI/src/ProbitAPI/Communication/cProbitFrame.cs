/*
 * Builds outgoing Probit command frames and parses incoming answer and update frames, all sharing
 * one 8-byte little-endian header of header code, frame id, length, packet index and checksum,
 * followed by typed payload items. On the sending side, CreateProbitCommand checks a parameter
 * list against the signature that GetCommandDataTypes gives for the command. SetFrameValid must
 * then fill in length, packet index and checksum before ToBytes serialises the frame. On the
 * receiving side, FromBytes decodes the header from the front of a byte list, looks up the payload
 * signature with GetAnswerDataTypes, verifies the byte-sum checksum and turns the payload into
 * aProbitDataType items. The remaining predicates classify a frame's header code as command,
 * answer or update and map it to an eProbitAnswerResult.
 */
using static ProbitAPI.Global.Defines;
using ProbitConstants.Probit.Defines;
using ProbitConstants.Probit.GearsDefines;
using SupportLibrary.Enum;
using SupportLibrary.List;
using SupportLibrary.Numbers;
using System;
using System.Collections.Generic;

namespace ProbitAPI.Communication
{
    /// <summary>
    /// One frame, either waiting to be sent or just parsed. Its fields are public and written
    /// directly, so length and checksum match the payload only if SetFrameValid runs after the
    /// payload last changes.
    /// </summary>
    public class cProbitFrame
    {
        public const int HEADER_SIZE = 2;
        public const int FRAME_ID_SIZE = 2;
        public const int FRAME_LENGTH_SIZE = 2;
        public const int FRAME_PACKET_INDEX_SIZE = 1;
        public const int CHECKSUM_SIZE = 1;
        /// <summary>
        /// Fixed header cost is 2 + 2 + 2 + 1 + 1 = 8 bytes. ToBytes and FromBytes place these
        /// fields in that order at offsets 0-1, 2-3, 4-5, 6 and 7.
        /// </summary>
        public const int PROBIT_OVERHEAD_SIZE = HEADER_SIZE + FRAME_ID_SIZE + FRAME_LENGTH_SIZE + FRAME_PACKET_INDEX_SIZE + CHECKSUM_SIZE;
        public const int PROBIT_MINIMUM_FRAME_SIZE = PROBIT_OVERHEAD_SIZE;
        /// <summary>
        /// Used only by FromBytes, to decide when an incomplete frame stops being reported as
        /// waiting for more data. GetLength does not cap at this value.
        /// </summary>
        public const int PROBIT_MAXIMUM_FRAME_SIZE = 128;
        /// <summary>
        /// Header code, matched against eProbitCommand for outgoing frames and
        /// eProbitAnswerAndUpdate for incoming ones; it is sent low byte first.
        /// </summary>
        public ushort m_header;
        /// <summary>
        /// Frame id is written and read unchanged; this class never generates or compares it.
        /// </summary>
        public ushort m_frame_id;
        /// <summary>
        /// Total frame size in bytes, including the 8 overhead bytes. It is zero on a freshly
        /// created command until SetFrameValid runs.
        /// </summary>
        public ushort m_frame_length;
        /// <summary>
        /// Set by the caller of SetFrameValid for outgoing frames and read from offset 6 for
        /// incoming ones; it is counted in the checksum.
        /// </summary>
        public byte m_frame_packet_index;
        /// <summary>
        /// Byte sum modulo 256 of every frame byte except this one.
        /// </summary>
        public byte m_checksum;
        /// <summary>
        /// Flat payload list: a list-typed parameter contributes its elements one after another,
        /// not as a nested list.
        /// </summary>
        public List<aProbitDataType> m_frame_data;

        public bool m_is_aggregated_frame;
        public bool m_aggregated_frame_has_error;

        // PROBIT COMMANDS

        public enum eProbitCommand
        {
            /// <summary>
            /// Fallback passed to cEnum.GetEnum when a header code is looked up.
            /// CreateProbitCommand returns null for it, so it is never sent.
            /// </summary>
            UNKNOWN = -1,
            /// <summary>
            /// Within each block the codes share their low byte (0x01, 0x02, 0x03 or 0x05) and
            /// differ in the high byte; ToBytes sends the low byte first.
            /// </summary>
            GET_DEVICE_INFORMATION = 0x0001,
            SET_DEVICE_DATA_VALUE = 0x0101,
            GET_DEVICE_DATA_VALUE = 0x0201,
            SET_CALIBRATION_OUTPUT_MODE = 0x0301,
            SET_CONNECTION_MODE = 0x0401,
            SET_SOFT_TRIGGER_CONDITION = 0x1101,
            SETUP_EDGE_COUNT_COMPARE_AND_TRIGGER_PULSE = 0x1201,
            SETUP_FRAME_DETECT_COMPARE_AND_TRIGGER_TRANSMIT = 0x1301,
            SETUP_FRAME_DETECT_COMPARE_AND_TRIGGER_BIT_FRAME = 0x1401,
            STOP_ALL_FRAME_DETECT_COMPARES = 0x1501,
            SETUP_MACRO_MODE = 0x2001,
            ADD_WAIT_TO_MACRO = 0x2101,
            ADD_DEVICE_DATA_TO_MACRO = 0x2201,
            SETUP_IO_EXTENSION_DATA = 0x3001,
            TRANSMIT_IO_EXTENSION_DATA = 0x3101,
            FLUSH_COMMUNICATION_PIPE = 0xFD01,
            RESET_DEVICE = 0xFE01,
            REBOOT_DEVICE = 0xFF01,
            BUILD_SESSION_BUFFER_TIMING = 0x0002,
            BUILD_SESSION_BUFFER_BIT_FRAME = 0x0102,
            ADD_SESSION_PIPE_BIT_FRAME = 0x0202,
            STOP_CURRENT_SESSION_TRANSMISSION = 0x0302,
            CLEAR_SESSION_BUFFER_AND_SESSION_PIPE = 0x0402,
            SET_GEAR_DATA_MEMORY = 0x0003,
            SET_GEAR_DATA_VALUE = 0x0103,
            GET_GEAR_DATA_VALUE = 0x0203,
            SETUP_CONDITIONAL_FRAME_GENERATOR = 0x0303,
            START_CONDITIONAL_FRAME_GENERATOR = 0x0403,
            STOP_CONDITIONAL_FRAME_GENERATOR = 0x0503,
            RESET_GEAR = 0xFE03,
            LOCK_GEARS_SIMULATION = 0xFF03,
            GET_STORAGE_INFORMATION = 0x0005,
            READ_STORAGE_BLOCK_TO_BUFFER = 0x0105,
            WRITE_BUFFER_TO_STORAGE_BLOCK = 0x0205,
            GET_STORAGE_BLOCK_BUFFER = 0x0305,
            SET_STORAGE_BLOCK_BUFFER = 0x0405,
            INIT_STORAGE_BLOCK_BUFFER = 0x0505,
            START_STORAGE_BLOCK_DOWNLOAD = 0x0605,
            STOP_STORAGE_BLOCK_DOWNLOAD = 0x0705,

        };

        /// <summary>
        /// Fills value_type with the ordered parameter signature of a command header and returns
        /// true when the header is a known command. A List&lt;T&gt; entry stands for a run of one
        /// or more T items, which ProofParameters requires to come last. Commands with no
        /// parameters return true with an empty list, while an unknown header or a null list
        /// returns false. The list is cleared first, so for an unknown header it is left empty.
        /// </summary>
        private static bool GetCommandDataTypes(ushort header, ref List<Type> value_type)
        {
            if (value_type != null)
            {
                value_type.Clear();
                // UNKNOWN, or any value with no case below, reaches the default branch and yields
                // false.
                switch (cEnum.GetEnum((int)header, eProbitCommand.UNKNOWN))
                {
                    case eProbitCommand.GET_DEVICE_INFORMATION:
                        value_type.Add(typeof(cUChar));
                        return true;
                    case eProbitCommand.SET_DEVICE_DATA_VALUE:
                        value_type.Add(typeof(List<cDeviceData>));
                        return true;
                    case eProbitCommand.GET_DEVICE_DATA_VALUE:
                        value_type.Add(typeof(List<cDeviceDataType>));
                        return true;
                    case eProbitCommand.SET_CALIBRATION_OUTPUT_MODE:
                        value_type.Add(typeof(cBool));
                        return true;
                    case eProbitCommand.SET_CONNECTION_MODE:
                        value_type.Add(typeof(cBool));
                        return true;
                    case eProbitCommand.SET_SOFT_TRIGGER_CONDITION:
                        value_type.Add(typeof(cUShort));
                        return true;
                    // Example: a valid parameter list here is three cUShort items followed by one
                    // cVoltage, in exactly that order, because ProofParameters compares position
                    // by position.
                    case eProbitCommand.SETUP_EDGE_COUNT_COMPARE_AND_TRIGGER_PULSE:
                        value_type.Add(typeof(cUShort));
                        value_type.Add(typeof(cUShort));
                        value_type.Add(typeof(cUShort));
                        value_type.Add(typeof(cVoltage));
                        return true;
                    case eProbitCommand.SETUP_FRAME_DETECT_COMPARE_AND_TRIGGER_TRANSMIT:
                        value_type.Add(typeof(cUChar));
                        value_type.Add(typeof(cUChar));
                        value_type.Add(typeof(cULongLong));
                        value_type.Add(typeof(cBool));
                        value_type.Add(typeof(cSessionControl));
                        return true;
                    case eProbitCommand.SETUP_FRAME_DETECT_COMPARE_AND_TRIGGER_BIT_FRAME:
                        value_type.Add(typeof(cUChar));
                        value_type.Add(typeof(cUChar));
                        value_type.Add(typeof(cUChar));
                        value_type.Add(typeof(cULongLong));
                        value_type.Add(typeof(cSessionControl));
                        value_type.Add(typeof(cBitFrameData));
                        return true;
                    case eProbitCommand.SETUP_MACRO_MODE:
                        value_type.Add(typeof(cUChar));
                        return true;
                    case eProbitCommand.ADD_WAIT_TO_MACRO:
                        value_type.Add(typeof(cULong));
                        return true;
                    case eProbitCommand.ADD_DEVICE_DATA_TO_MACRO:
                        value_type.Add(typeof(cDeviceData));
                        value_type.Add(typeof(cULong));
                        return true;
                    case eProbitCommand.SETUP_IO_EXTENSION_DATA:
                        value_type.Add(typeof(cUChar));
                        value_type.Add(typeof(cUChar));
                        return true;
                    case eProbitCommand.TRANSMIT_IO_EXTENSION_DATA:
                        value_type.Add(typeof(cUChar));
                        value_type.Add(typeof(cUShort));
                        // The trailing List<cUChar> lets one or more cUChar items follow the
                        // leading cUChar and cUShort.
                        value_type.Add(typeof(List<cUChar>));
                        return true;
                    case eProbitCommand.BUILD_SESSION_BUFFER_TIMING:
                        value_type.Add(typeof(cBool));
                        value_type.Add(typeof(cSessionControl));
                        value_type.Add(typeof(List<cTimingData>));
                        return true;
                    case eProbitCommand.BUILD_SESSION_BUFFER_BIT_FRAME:
                        value_type.Add(typeof(cBool));
                        value_type.Add(typeof(cSessionControl));
                        value_type.Add(typeof(cBitFrameData));
                        return true;
                    case eProbitCommand.ADD_SESSION_PIPE_BIT_FRAME:
                        value_type.Add(typeof(cBool));
                        value_type.Add(typeof(cBool));
                        value_type.Add(typeof(cSessionControl));
                        value_type.Add(typeof(cBitFrameData));
                        return true;
                    case eProbitCommand.SET_GEAR_DATA_MEMORY:
                        value_type.Add(typeof(cUShort));
                        value_type.Add(typeof(cGearsAddressMask));
                        value_type.Add(typeof(cULongLong));
                        value_type.Add(typeof(cGearData));
                        return true;
                    case eProbitCommand.SET_GEAR_DATA_VALUE:
                        value_type.Add(typeof(cUShort));
                        value_type.Add(typeof(cGearsAddressMask));
                        value_type.Add(typeof(List<cGearData>));
                        return true;
                    case eProbitCommand.GET_GEAR_DATA_VALUE:
                        value_type.Add(typeof(cUChar));
                        value_type.Add(typeof(List<cGearDataType>));
                        return true;
                    // Eleven parameters with no list entry, so the parameter list must hold at
                    // least these eleven, in this order.
                    case eProbitCommand.SETUP_CONDITIONAL_FRAME_GENERATOR:
                        value_type.Add(typeof(cSessionControl));
                        value_type.Add(typeof(cBitFrameData));
                        value_type.Add(typeof(cUShort));
                        value_type.Add(typeof(cUChar));
                        value_type.Add(typeof(cULong));
                        value_type.Add(typeof(cULongLong));
                        value_type.Add(typeof(cUChar));
                        value_type.Add(typeof(cUChar));
                        value_type.Add(typeof(cULong));
                        value_type.Add(typeof(cULongLong));
                        value_type.Add(typeof(cUChar));
                        return true;
                    case eProbitCommand.RESET_GEAR:
                        value_type.Add(typeof(cGearsAddressMask));
                        return true;
                    case eProbitCommand.LOCK_GEARS_SIMULATION:
                        value_type.Add(typeof(cBool));
                        return true;
                    case eProbitCommand.READ_STORAGE_BLOCK_TO_BUFFER:
                        value_type.Add(typeof(cULong));
                        return true;
                    case eProbitCommand.WRITE_BUFFER_TO_STORAGE_BLOCK:
                        value_type.Add(typeof(cULong));
                        return true;
                    case eProbitCommand.GET_STORAGE_BLOCK_BUFFER:
                        value_type.Add(typeof(cULong));
                        value_type.Add(typeof(cULong));
                        return true;
                    case eProbitCommand.SET_STORAGE_BLOCK_BUFFER:
                        value_type.Add(typeof(cULong));
                        value_type.Add(typeof(List<cUChar>));
                        return true;
                    case eProbitCommand.INIT_STORAGE_BLOCK_BUFFER:
                        value_type.Add(typeof(cULong));
                        value_type.Add(typeof(cULong));
                        value_type.Add(typeof(cUChar));
                        return true;
                    case eProbitCommand.START_STORAGE_BLOCK_DOWNLOAD:
                        value_type.Add(typeof(cULong));
                        value_type.Add(typeof(cUShort));
                        value_type.Add(typeof(cUChar));
                        value_type.Add(typeof(cUChar));
                        return true;
                    // These commands take no parameters: the signature stays empty and true is
                    // still returned, so CreateProbitCommand accepts them with a null or empty
                    // parameter list.
                    case eProbitCommand.GET_STORAGE_INFORMATION:
                    case eProbitCommand.STOP_CURRENT_SESSION_TRANSMISSION:
                    case eProbitCommand.CLEAR_SESSION_BUFFER_AND_SESSION_PIPE:
                    case eProbitCommand.START_CONDITIONAL_FRAME_GENERATOR:
                    case eProbitCommand.STOP_CONDITIONAL_FRAME_GENERATOR:
                    case eProbitCommand.STOP_STORAGE_BLOCK_DOWNLOAD:
                    case eProbitCommand.STOP_ALL_FRAME_DETECT_COMPARES:
                    case eProbitCommand.FLUSH_COMMUNICATION_PIPE:
                    case eProbitCommand.RESET_DEVICE:
                    case eProbitCommand.REBOOT_DEVICE:
                        return true;
                    default:
                        break;
                }
            }
            return false;
        }

        // PROBIT ANSWERS UND UPDATES

        public enum eProbitAnswerAndUpdate
        {
            /// <summary>
            /// Passed as the fallback to cEnum.GetEnum in GetAnswerHeader; IsAnswerOrUpdateHeader
            /// reports false exactly when this value comes back.
            /// </summary>
            UNKNOWN = -1,

            // ANSWERS

            ACKNOWLEDGE = 0xFFFF,
            NOT_ACKNOWLEDGE = 0xFEFF,
            BUFFER_FULL_ERROR = 0xFDFF,
            DEVICE_INFORMATION = 0x00FE,
            DEVICE_DATA_VALUE = 0x02FE,
            GEAR_DATA_VALUE = 0x02FC,

            // UPDATES

            BOOT_COMPLETE = 0xFFFE,
            DEBUG_DATA = 0xDBDA,
            IO_EXTENSION_DATA_ACKNOWLEDGE = 0x88FE,
            FRAME_RECEIVED = 0x80FC,
            GEAR_DATA_VALUE_CHANGE = 0x81FC,
            TIMING_DATA = 0xFFFD,
            TIME_EVENT = 0xFFFC,
            STORAGE_BLOCK_BUFFER_DATA = 0x83FA,
            STORAGE_BLOCK_DOWNLOAD_DATA = 0x84FA,
            STORAGE_INFORMATION = 0x00FA,

            // NAMES THE BENCH GIVES TO THE ABOVE

            GET_DEVICE_INFORMATION = DEVICE_INFORMATION,
            /// <summary>
            /// Each alias has the numeric value of the entry it names, so a matching header
            /// compares equal to both names. The switch statements list only the original names,
            /// because C# rejects two case labels with the same constant.
            /// </summary>
            GET_DEVICE_DATA_VALUE = DEVICE_DATA_VALUE,
            GET_GEAR_DATA_VALUE = GEAR_DATA_VALUE,
            GET_STORAGE_INFORMATION = STORAGE_INFORMATION,
            PUSH_PULL_DALI_FRAME = GEAR_DATA_VALUE_CHANGE,
            FRAME_RECEIVED_STATUS = TIMING_DATA,
            STORAGE_BLOCK_BUFFER = STORAGE_BLOCK_BUFFER_DATA,
            STORAGE_BLOCK_DOWNLOAD = STORAGE_BLOCK_DOWNLOAD_DATA,
        };

        /// <summary>
        /// Counterpart of GetCommandDataTypes for answers and updates: fills value_type with the
        /// ordered payload signature that FromBytes uses to decode an incoming frame. It returns
        /// true for every one of the 16 non-alias codes, including the four with no payload. It
        /// returns false for an unknown code or a null list, and FromBytes then returns null.
        /// </summary>
        private static bool GetAnswerDataTypes(ushort header, ref List<Type> value_type)
        {
            if (value_type != null)
            {
                value_type.Clear();
                switch (cEnum.GetEnum((int)header, eProbitAnswerAndUpdate.UNKNOWN))
                {
                    case eProbitAnswerAndUpdate.DEVICE_INFORMATION:
                        value_type.Add(typeof(cInformationData));
                        return true;
                    case eProbitAnswerAndUpdate.DEVICE_DATA_VALUE:
                        value_type.Add(typeof(List<cDeviceData>));
                        return true;
                    case eProbitAnswerAndUpdate.GEAR_DATA_VALUE:
                        value_type.Add(typeof(cUChar));
                        value_type.Add(typeof(List<cGearData>));
                        return true;
                    case eProbitAnswerAndUpdate.STORAGE_INFORMATION:
                        value_type.Add(typeof(cStorageInformationData));
                        return true;
                    case eProbitAnswerAndUpdate.DEBUG_DATA:
                        value_type.Add(typeof(cUChar));
                        value_type.Add(typeof(List<cUChar>));
                        return true;
                    case eProbitAnswerAndUpdate.IO_EXTENSION_DATA_ACKNOWLEDGE:
                        value_type.Add(typeof(List<cUChar>));
                        return true;
                    // Ten fixed fields, decoded by FromBytes in exactly this order. Reordering
                    // these entries changes how received bytes are interpreted.
                    case eProbitAnswerAndUpdate.FRAME_RECEIVED:
                        value_type.Add(typeof(cUChar));
                        value_type.Add(typeof(cULong48));
                        value_type.Add(typeof(cULong48));
                        value_type.Add(typeof(cULong48));
                        value_type.Add(typeof(cUChar));
                        value_type.Add(typeof(cULong));
                        value_type.Add(typeof(cBool));
                        value_type.Add(typeof(cBool));
                        value_type.Add(typeof(cBool));
                        value_type.Add(typeof(cBool));
                        return true;
                    case eProbitAnswerAndUpdate.GEAR_DATA_VALUE_CHANGE:
                        value_type.Add(typeof(cULongLong));
                        value_type.Add(typeof(cUChar));
                        value_type.Add(typeof(List<cGearData>));
                        return true;
                    case eProbitAnswerAndUpdate.TIMING_DATA:
                        value_type.Add(typeof(cUChar));
                        value_type.Add(typeof(List<cTimingData>));
                        return true;
                    case eProbitAnswerAndUpdate.TIME_EVENT:
                        value_type.Add(typeof(List<cTimeEvent>));
                        return true;
                    case eProbitAnswerAndUpdate.STORAGE_BLOCK_BUFFER_DATA:
                        value_type.Add(typeof(cUShort));
                        value_type.Add(typeof(cUShort));
                        value_type.Add(typeof(cULong));
                        value_type.Add(typeof(List<cUChar>));
                        return true;
                    case eProbitAnswerAndUpdate.STORAGE_BLOCK_DOWNLOAD_DATA:
                        value_type.Add(typeof(cULong));
                        value_type.Add(typeof(cULong));
                        value_type.Add(typeof(List<cUChar>));
                        return true;
                    // No payload types: FromBytes still counts any payload bytes covered by the
                    // frame length in the checksum, but decodes none of them.
                    case eProbitAnswerAndUpdate.BUFFER_FULL_ERROR:
                    case eProbitAnswerAndUpdate.NOT_ACKNOWLEDGE:
                    case eProbitAnswerAndUpdate.BOOT_COMPLETE:
                    case eProbitAnswerAndUpdate.ACKNOWLEDGE:
                        return true;
                    default:
                        break;
                }
            }
            return false;
        }

        // Constructor

        public cProbitFrame(ushort header, ushort frame_id, ushort frame_length, byte frame_packet_index, byte checksum, List<aProbitDataType> frame_data)
        {
            // Stores the values as given, without checking them. CreateProbitCommand passes zeros
            // for length, packet index and checksum; FromBytes passes the received values.
            m_header = header;
            m_frame_id = frame_id;
            m_frame_length = frame_length;
            m_frame_packet_index = frame_packet_index;
            m_checksum = checksum;
            m_frame_data = frame_data;
        }

        // PROOF PARAMETERS

        public static bool ProofParameters(List<aProbitDataType> parameters, List<Type> value_type)
        {
            // Checks parameters position by position against the signature. Each of the first
            // value_type.Count items must pass aProbitDataType.CompareType for its slot; a null
            // argument or fewer items than slots fails. When CompareType reports a slot as multi
            // data, that slot must be last and every later item must have exactly multi_type as
            // its runtime type. Example: signature [cUChar, List<cGearDataType>] with items
            // [cUChar, g1, g2] checks g1 at slot 1, then g2 at index 2 against multi_type. Because
            // the count must reach the slot count, a list slot needs at least one item.
            if (parameters != null && value_type != null && parameters.Count >= value_type.Count)
            {
                for (int index = 0; index < value_type.Count; index++)
                {
                    Type check_type = value_type[index];
                    Type parameter_type = parameters[index].GetType();
                    bool is_multi_data;
                    Type multi_type;
                    if (!aProbitDataType.CompareType(parameters[index], check_type, out is_multi_data, out multi_type))
                    {
                        return false;
                    }
                    else if (is_multi_data)
                    {
                        if(index < value_type.Count - 1)
                        {
                            // Only last parameter is a multi data type
                            return false;
                        }
                        else
                        {
                            // Check additional parameters
                            for (int check_index = value_type.Count; check_index < parameters.Count; check_index++)
                            {
                                if(parameters[check_index].GetType() != multi_type)
                                {
                                    // All multi type parameters must be of the same type
                                    return false;
                                }
                            }
                        }
                    }
                }
                // Also reached with an empty signature, so any parameter list, including an empty
                // one, passes for parameterless commands.
                return true;
            }
            return false;
        }

        // CREATE PROBIT COMMAND

        public static cProbitFrame CreateProbitCommand(eProbitCommand command, ushort frame_id, List<aProbitDataType> parameters)
        {
            // Returns null for UNKNOWN, for a code GetCommandDataTypes does not know, or for
            // parameters that fail ProofParameters. A null parameter list is treated as empty,
            // which only parameterless commands accept.
            if (command != eProbitCommand.UNKNOWN)
            {
                if (parameters == null)
                {
                    parameters = new List<aProbitDataType>();
                }
                ushort header = (ushort)command;
                List<Type> value_type = new List<Type>();
                // Both results are needed: for an unknown code the signature comes back empty, and
                // an empty signature passes ProofParameters for any list, so only types_found
                // rejects such codes.
                bool types_found = GetCommandDataTypes(header, ref value_type);
                bool proof_parameters = ProofParameters(parameters, value_type);
                if (types_found && proof_parameters)
                {
                    // Length, packet index and checksum start at zero. SetFrameValid must run
                    // before ToBytes, which writes these fields exactly as stored.
                    return new cProbitFrame(header, frame_id, 0, 0, 0, parameters);
                }
            }
            return null;
        }

        // SET FRAME VALID

        public bool SetFrameValid(byte frame_packet_index)
        {
            // Order matters: the checksum covers the length bytes and the packet index, so both
            // are set before GetChecksum runs. Changing either one afterwards would leave a stale
            // checksum. Always returns true.
            m_frame_length = GetLength();
            m_frame_packet_index = frame_packet_index;
            m_checksum = GetChecksum();
            return true;
        }

        // PROBIT FRAME BYTES

        public void ToBytes(List<byte> list)
        {
            // Appends the frame to list without clearing it, so several frames can be
            // concatenated; a null list gets nothing. Multi-byte fields go low byte first.
            // Example: header 0x0201 (GET_DEVICE_DATA_VALUE) with frame id 0x0005 is written as 01
            // 02 05 00.
            if (list != null)
            {
                list.Add(Convert.ToByte((m_header >> 0) & 0xFF));
                list.Add(Convert.ToByte((m_header >> 8) & 0xFF));
                list.Add(Convert.ToByte((m_frame_id >> 0) & 0xFF));
                list.Add(Convert.ToByte((m_frame_id >> 8) & 0xFF));
                list.Add(Convert.ToByte((m_frame_length >> 0) & 0xFF));
                list.Add(Convert.ToByte((m_frame_length >> 8) & 0xFF));
                list.Add(Convert.ToByte(m_frame_packet_index & 0xFF));
                list.Add(Convert.ToByte(m_checksum & 0xFF));
                // Each payload item serialises itself in list order, the same order
                // ProofParameters checked against the signature.
                foreach(aProbitDataType data in m_frame_data)
                {
                    data.ToBytes(list);
                }
            }
        }

        // PROBIT FRAME HANDLING

        public bool IsCommandHeader()
        {
            // True when the header code is one of eProbitCommand's named values, looked up through
            // cEnum.GetEnum with UNKNOWN as the fallback.
            if (cEnum.GetEnum((int)m_header, eProbitCommand.UNKNOWN) == eProbitCommand.UNKNOWN)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sums the seven header bytes that precede the checksum byte, plus each payload item's own
        /// checksum, into one byte. Byte additions wrap modulo 256 in C#'s default unchecked
        /// context. Example: header 0x0001, frame id 0x0005, length 0x0008, packet index 0 and no
        /// payload give 0x01 + 0x00 + 0x05 + 0x00 + 0x08 + 0x00 + 0x00 = 0x0E. FromBytes computes
        /// the same sum over raw payload bytes when verifying.
        /// </summary>
        private byte GetChecksum()
        {
            byte checksum = 0;

            checksum += (byte)((m_header >> 0) & 0xFF);
            checksum += (byte)((m_header >> 8) & 0xFF);
            checksum += (byte)((m_frame_id >> 0) & 0xFF);
            checksum += (byte)((m_frame_id >> 8) & 0xFF);
            checksum += (byte)((m_frame_length >> 0) & 0xFF);
            checksum += (byte)((m_frame_length >> 8) & 0xFF);
            checksum += m_frame_packet_index;
            if(m_frame_data != null)
            {
                foreach (aProbitDataType frame_data in m_frame_data)
                {
                    checksum += frame_data.GetChecksum();
                }
            }
            
            return checksum;
        }

        /// <summary>
        /// Adds each payload item's length to the 8 overhead bytes. The int is then passed through
        /// cNumbers.Clip, with ushort.MaxValue and PROBIT_OVERHEAD_SIZE as bounds, before narrowing
        /// to ushort. Example: items reporting 1 and 4 bytes give 8 + 1 + 4 = 13; an empty or null
        /// payload gives 8.
        /// </summary>
        private ushort GetLength()
        {
            int length = PROBIT_OVERHEAD_SIZE;
            if (m_frame_data != null)
            {
                foreach (aProbitDataType frame_data in m_frame_data)
                {
                    length += frame_data.GetLength();
                }
            }
            cNumbers.Clip(ref length, ushort.MaxValue, PROBIT_OVERHEAD_SIZE);
            return (ushort)length;
        }

        /// <summary>
        /// Same value as PROBIT_MINIMUM_FRAME_SIZE: the 8 header bytes every frame carries before
        /// any payload.
        /// </summary>
        public static int GetMinLength()
        {
            return PROBIT_OVERHEAD_SIZE;
        }

        /// <summary>
        /// Tries to decode one answer or update frame from the start of list. It returns null with
        /// enough_data false when fewer than 8 bytes are buffered, or when the declared frame is
        /// incomplete and at most 128 bytes are buffered. It returns null with enough_data true for
        /// an unknown header or a declared length too short for the payload signature.
        /// checksum_error is set only when a fully buffered frame fails its checksum. Bytes leave
        /// list only when a frame is returned and remove_data is true.
        /// </summary>
        public static cProbitFrame FromBytes(List<byte> list, bool remove_data, ref bool enough_data, ref bool checksum_error)
        {
            // Both flags are reset first, so a null return never carries values left from an
            // earlier call.
            enough_data = false;
            checksum_error = false;

            if (list != null && list.Count >= GetMinLength())
            {
                enough_data = true;

                // Header fields are read little-endian, mirroring ToBytes: bytes FF FF give header
                // 0xFFFF (ACKNOWLEDGE).
                ushort header = (ushort)((list[1] << 8) | list[0]);
                ushort frame_id = (ushort)((list[3] << 8) | list[2]);
                ushort frame_length = (ushort)((list[5] << 8) | list[4]);
                byte frame_packet_index = list[6];
                byte frame_checksum = list[7];

                List<Type> value_type = new List<Type>();
                if (GetAnswerDataTypes(header, ref value_type))
                {
                    // A frame must declare at least the 8 header bytes plus the minimum size
                    // aProbitDataType reports for its payload signature. Shorter declarations are
                    // rejected before any checksum work.
                    int min_length = GetMinLength() + aProbitDataType.GetMinLength(value_type);
                    if (frame_length >= min_length)
                    {
                        if (list.Count >= frame_length)
                        {
                            // frame_data_list is built with cList.CopyList over the first
                            // frame_length bytes. Removing the 8 overhead bytes from it leaves the
                            // payload, and because the checksum byte at offset 7 is among those
                            // removed, it stays out of the recomputed sum.
                            List<byte> frame_data_list = cList<byte>.CopyList(list, 0, frame_length);
                            frame_data_list.RemoveRange(0, GetMinLength());
                            byte checksum = 0;
                            // Same byte sum as GetChecksum, but over raw payload bytes. Example:
                            // an ACKNOWLEDGE frame starting FF FF 05 00 08 00 00 with no payload
                            // sums to 0xFE (0xFF + 0xFF wrapped) + 0x05 + 0x08 = 0x0B, so its
                            // checksum byte must be 0B.
                            checksum += (byte)((header >> 0) & 0xFF);
                            checksum += (byte)((header >> 8) & 0xFF);
                            checksum += (byte)((frame_id >> 0) & 0xFF);
                            checksum += (byte)((frame_id >> 8) & 0xFF);
                            checksum += (byte)((frame_length >> 0) & 0xFF);
                            checksum += (byte)((frame_length >> 8) & 0xFF);
                            checksum += frame_packet_index;
                            if(frame_data_list != null)
                            {
                                foreach (byte @byte in frame_data_list)
                                {
                                    checksum += @byte;
                                }
                            }
                            if (checksum == frame_checksum)
                            {
                                List<aProbitDataType> frame_data = new List<aProbitDataType>();
                                // Decodes the payload in signature order, handing every call the
                                // same frame_data_list with true as its removal flag. A null
                                // result is skipped without failing the frame. A multi-data result
                                // is flattened into frame_data, giving the same flat layout
                                // ProofParameters expects for commands.
                                foreach (Type data_type in value_type)
                                {
                                    bool is_multi_data;
                                    object parsed_data = aProbitDataType.FromBytes(frame_data_list, true, data_type, out is_multi_data);
                                    if(parsed_data != null)
                                    {
                                        if (!is_multi_data)
                                        {
                                            frame_data.Add((aProbitDataType)parsed_data);
                                        }
                                        else
                                        {
                                            frame_data.AddRange((List<aProbitDataType>)parsed_data);
                                        }
                                    }
                                }
                                // Removal happens only on success, so list is left untouched after
                                // every null return, checksum errors included.
                                if (remove_data)
                                {
                                    list.RemoveRange(0, frame_length);
                                }
                                return new cProbitFrame(header, frame_id, frame_length, frame_packet_index, frame_checksum, frame_data);
                            }
                            // Reached only when the full frame was buffered but the sums differ;
                            // enough_data stays true and list is not modified.
                            checksum_error = true;
                        }
                        else
                        {
                            // While at most 128 bytes are buffered, an incomplete frame reports
                            // enough_data false; above that it reports true even though the frame
                            // is still incomplete. Example: a declared length of 200 with 150
                            // bytes buffered gives true.
                            enough_data = list.Count > PROBIT_MAXIMUM_FRAME_SIZE;
                        }
                    }
                }
            }
            return null;
        }

        // ANSWER AND UPDATE HANDLING

        public eProbitAnswerAndUpdate GetAnswerHeader()
        {
            // Maps m_header onto eProbitAnswerAndUpdate with UNKNOWN as the fallback. For aliased
            // codes the result compares equal to both the original entry and its alias.
            return cEnum.GetEnum((int)m_header, eProbitAnswerAndUpdate.UNKNOWN);

        }

        /// <summary>
        /// Every code other than UNKNOWN counts, since the answer and update lists below together
        /// cover all 16 non-alias entries.
        /// </summary>
        public bool IsAnswerOrUpdateHeader()
        {
            if (GetAnswerHeader() == eProbitAnswerAndUpdate.UNKNOWN)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The seven codes classed as answers; this set shares no code with IsUpdateHeader's nine.
        /// Aliases such as GET_DEVICE_INFORMATION match through their shared value.
        /// </summary>
        public bool IsAnswerHeader()
        {
            switch (GetAnswerHeader())
            {
                case eProbitAnswerAndUpdate.ACKNOWLEDGE:
                case eProbitAnswerAndUpdate.NOT_ACKNOWLEDGE:
                case eProbitAnswerAndUpdate.BUFFER_FULL_ERROR:
                case eProbitAnswerAndUpdate.DEVICE_INFORMATION:
                case eProbitAnswerAndUpdate.DEVICE_DATA_VALUE:
                case eProbitAnswerAndUpdate.GEAR_DATA_VALUE:
                case eProbitAnswerAndUpdate.STORAGE_INFORMATION:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The nine codes classed as updates. This includes BOOT_COMPLETE and DEBUG_DATA, which
        /// GetAnswerResult nonetheless maps to their own results rather than UPDATE.
        /// </summary>
        public bool IsUpdateHeader()
        {
            switch (GetAnswerHeader())
            {
                case eProbitAnswerAndUpdate.BOOT_COMPLETE:
                case eProbitAnswerAndUpdate.DEBUG_DATA:
                case eProbitAnswerAndUpdate.IO_EXTENSION_DATA_ACKNOWLEDGE:
                case eProbitAnswerAndUpdate.FRAME_RECEIVED:
                case eProbitAnswerAndUpdate.GEAR_DATA_VALUE_CHANGE:
                case eProbitAnswerAndUpdate.TIMING_DATA:
                case eProbitAnswerAndUpdate.TIME_EVENT:
                case eProbitAnswerAndUpdate.STORAGE_BLOCK_BUFFER_DATA:
                case eProbitAnswerAndUpdate.STORAGE_BLOCK_DOWNLOAD_DATA:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Reduces a header code to an eProbitAnswerResult. ACKNOWLEDGE and the four data answers
        /// give OK; NOT_ACKNOWLEDGE and BUFFER_FULL_ERROR both give EXECUTION_ERROR, so this value
        /// alone cannot tell them apart. BOOT_COMPLETE and DEBUG_DATA keep dedicated results, the
        /// other seven updates give UPDATE, and anything unknown gives UNKNOWN.
        /// </summary>
        public eProbitAnswerResult GetAnswerResult()
        {
            switch (GetAnswerHeader())
            {
                case eProbitAnswerAndUpdate.ACKNOWLEDGE:
                    return eProbitAnswerResult.OK;
                case eProbitAnswerAndUpdate.NOT_ACKNOWLEDGE:
                    return eProbitAnswerResult.EXECUTION_ERROR;
                case eProbitAnswerAndUpdate.BUFFER_FULL_ERROR:
                    return eProbitAnswerResult.EXECUTION_ERROR;
                case eProbitAnswerAndUpdate.DEVICE_INFORMATION:
                    return eProbitAnswerResult.OK;
                case eProbitAnswerAndUpdate.DEVICE_DATA_VALUE:
                    return eProbitAnswerResult.OK;
                case eProbitAnswerAndUpdate.GEAR_DATA_VALUE:
                    return eProbitAnswerResult.OK;
                case eProbitAnswerAndUpdate.STORAGE_INFORMATION:
                    return eProbitAnswerResult.OK;
                case eProbitAnswerAndUpdate.BOOT_COMPLETE:
                    return eProbitAnswerResult.BOOT_COMPLETE;
                case eProbitAnswerAndUpdate.DEBUG_DATA:
                    return eProbitAnswerResult.DEBUG_DATA;
                case eProbitAnswerAndUpdate.IO_EXTENSION_DATA_ACKNOWLEDGE:
                case eProbitAnswerAndUpdate.FRAME_RECEIVED:
                case eProbitAnswerAndUpdate.GEAR_DATA_VALUE_CHANGE:
                case eProbitAnswerAndUpdate.TIMING_DATA:
                case eProbitAnswerAndUpdate.TIME_EVENT:
                case eProbitAnswerAndUpdate.STORAGE_BLOCK_BUFFER_DATA:
                case eProbitAnswerAndUpdate.STORAGE_BLOCK_DOWNLOAD_DATA:
                    return eProbitAnswerResult.UPDATE;
                default:
                    return eProbitAnswerResult.UNKNOWN;
            }
        }
    }
}
