using System;
using System.Collections.Generic;
using ProbitConstants.Tag.Defines;
using ProbitConstants.TimeElement;

namespace ProbitConstants.DALI.Constants2
{
    /// <summary>
    /// One command of a test step or macro: the command type version (2 = IEC 62386-102 control
    /// gear ... 7 = IEC 62386-105), timing, accepted exceptions and, once preprocessed, its frame.
    /// </summary>
    public class cCommandElementBase
    {
        public enum eCommandTypeVersion
        {
            DALI = 2,
            DALI_DEVICE = 3,
            DALI_INSTANCE = 4,
            DALI_FEATURE = 5,
            DALI_EVENT = 6,
            DALI_105 = 7,
        }

        public enum eCommandStringMode
        {
            NORMAL,
            MACRO_LIST,
        }

        /// <summary>The frame a preprocessed command sends.</summary>
        public class cPreprocessedData
        {
            public ulong m_frame;
            public byte m_frame_size;
            public bool m_includes_start_bit;
            public ushort m_number_of_transmits = 1;
        }

        protected int m_command_type_version;
        public cTransmitInformation m_transmit_info;
        public cPreprocessedData m_preprocessed_data;
        public eExceptionType[] m_accept_exceptions;
        public eCommandStringMode m_string_mode = eCommandStringMode.NORMAL;
        public object Tag;

        protected cCommandElementBase(int command_type_version)
        {
            m_command_type_version = command_type_version;
        }

        public bool IsCommandTypeVersion(int command_type_version) { return m_command_type_version == command_type_version; }

        public int GetCommandTypeVersion() { return m_command_type_version; }

        public void SetStringMode(eCommandStringMode mode) { m_string_mode = mode; }

        /// <summary>A command given as a ready frame (no command, nothing to preprocess).</summary>
        public bool IsRawFrame() { return m_raw_frame; }

        protected bool m_raw_frame;

        protected void SetRawFrame(ulong frame, byte frame_size, bool includes_start_bit, uint? min_idle_time_before_first_session_loop, uint? min_idle_time_before_other_session_loops, uint? min_idle_time_after_last_session_loop, uint? min_idle_time_after_other_session_loops, ushort? number_of_transmits)
        {
            m_raw_frame = true;
            m_preprocessed_data = new cPreprocessedData();
            m_preprocessed_data.m_frame = frame;
            m_preprocessed_data.m_frame_size = frame_size;
            m_preprocessed_data.m_includes_start_bit = includes_start_bit;
            m_preprocessed_data.m_number_of_transmits = number_of_transmits ?? 1;
            m_transmit_info = new cTransmitInformation(min_idle_time_before_first_session_loop, min_idle_time_before_other_session_loops, min_idle_time_after_last_session_loop, min_idle_time_after_other_session_loops, number_of_transmits);
        }
    }

    /// <summary>The members the numbered command elements share.</summary>
    public class cCommandElement<TSelf, TCommand, TData, TAddress> : cCommandElementBase
        where TSelf : cCommandElement<TSelf, TCommand, TData, TAddress>
        where TCommand : struct
        where TData : struct
        where TAddress : class
    {
        public TCommand m_command;
        public TData? m_additional_data;
        public TAddress m_address_info;

        protected cCommandElement(int command_type_version, TCommand command, TData? additional_data, TAddress address_info, cTransmitInformation transmit_info, eExceptionType[] accept_exceptions)
            : base(command_type_version)
        {
            m_command = command;
            m_additional_data = additional_data;
            m_address_info = address_info;
            m_transmit_info = transmit_info;
            m_accept_exceptions = accept_exceptions;
        }

        protected cCommandElement(int command_type_version, ulong frame, byte frame_size, bool includes_start_bit, uint? min_idle_time_before_first_session_loop, uint? min_idle_time_before_other_session_loops, uint? min_idle_time_after_last_session_loop, uint? min_idle_time_after_other_session_loops, ushort? number_of_transmits)
            : base(command_type_version)
        {
            SetRawFrame(frame, frame_size, includes_start_bit, min_idle_time_before_first_session_loop, min_idle_time_before_other_session_loops, min_idle_time_after_last_session_loop, min_idle_time_after_other_session_loops, number_of_transmits);
        }

        public TSelf GetCopy() { return (TSelf)MemberwiseClone(); }

        /// <summary>A copy with other additional data and address.</summary>
        public TSelf GetCopy(TData? additional_data, TAddress address_info)
        {
            TSelf copy = GetCopy();
            copy.m_additional_data = additional_data;
            copy.m_address_info = address_info;
            copy.m_preprocessed_data = null;
            return copy;
        }

        public static cTimeElement? GetElementFromCommandElement(TSelf element) { return (element == null) ? (cTimeElement?)null : ToElement(element); }

        public static TSelf GetCommandElementFromElement(cTimeElement element)
        {
            TCommand command = default(TCommand);
            TData? data = null;
            TAddress address = null;
            if (!FromElement(element, ref command, ref data, ref address)) { return null; }
            return (TSelf)Activator.CreateInstance(typeof(TSelf), command, data, address, null, new eExceptionType[0]);
        }

        /// <summary>Writes the command as an element of a macro file.</summary>
        private static cTimeElement ToElement(TSelf element)
        {
            List<sData> data = new List<sData>();
            data.Add(new sData("Command type version", element.m_command_type_version));
            data.Add(new sData("Command", element.m_command.ToString()));
            if (element.m_additional_data.HasValue) { data.Add(new sData("Additional data", Convert.ToInt64(element.m_additional_data.Value))); }
            if (element.m_raw_frame)
            {
                data.Add(new sData("Frame", element.m_preprocessed_data.m_frame));
                data.Add(new sData("Frame size", element.m_preprocessed_data.m_frame_size));
                data.Add(new sData("Includes start bit", element.m_preprocessed_data.m_includes_start_bit));
            }
            if (element.m_address_info != null)
            {
                foreach (System.Reflection.FieldInfo field in typeof(TAddress).GetFields())
                {
                    object value = field.GetValue(element.m_address_info);
                    if (value != null) { data.Add(new sData("Address " + field.Name, value.ToString())); }
                }
            }
            return new cTimeElement(0, eSequenceEventTag.STEP, eCreator.APP, data);
        }

        /// <summary>Reads command, additional data and address back from a macro file element.</summary>
        private static bool FromElement(cTimeElement element, ref TCommand command, ref TData? additional_data, ref TAddress address_info)
        {
            string command_text = null;
            if (!element.GetData("Command", ref command_text) || !Enum.TryParse(command_text, out command)) { return false; }
            long data = 0;
            if (element.GetData("Additional data", ref data)) { additional_data = (TData)Convert.ChangeType(data, typeof(TData)); }
            if (element.m_data != null)
            {
                foreach (sData item in element.m_data)
                {
                    if (!item.m_name.StartsWith("Address ")) { continue; }
                    System.Reflection.FieldInfo field = typeof(TAddress).GetField(item.m_name.Substring(8));
                    if (field == null) { continue; }
                    if (address_info == null) { address_info = (TAddress)Activator.CreateInstance(typeof(TAddress), new object[] { null }); }
                    Type type = Nullable.GetUnderlyingType(field.FieldType) ?? field.FieldType;
                    field.SetValue(address_info, type.IsEnum ? Enum.Parse(type, (string)item.m_data) : Convert.ChangeType(item.m_data, type));
                }
            }
            return true;
        }
    }

    public class cCommandElement2 : cCommandElement<cCommandElement2, eDALICommand2, int, cAddressInformation2>
    {
        public cCommandElement2(eDALICommand2 command, int? additional_data = null, cAddressInformation2 address_info = null, cTransmitInformation transmit_info = null, params eExceptionType[] accept_exceptions)
            : base(2, command, additional_data, address_info, transmit_info, accept_exceptions) { }

        public cCommandElement2(ulong frame, byte frame_size = 16, bool includes_start_bit = false, uint? min_idle_time_before_first_session_loop = null, uint? min_idle_time_before_other_session_loops = null, uint? min_idle_time_after_last_session_loop = null, uint? min_idle_time_after_other_session_loops = null, ushort? number_of_transmits = null)
            : base(2, frame, frame_size, includes_start_bit, min_idle_time_before_first_session_loop, min_idle_time_before_other_session_loops, min_idle_time_after_last_session_loop, min_idle_time_after_other_session_loops, number_of_transmits) { }
    }

    public class cCommandElement3 : cCommandElement<cCommandElement3, eDALICommand3, int, cAddressInformation3>
    {
        public cCommandElement3(eDALICommand3 command, int? additional_data = null, cAddressInformation3 address_info = null, cTransmitInformation transmit_info = null, params eExceptionType[] accept_exceptions)
            : base(3, command, additional_data, address_info, transmit_info, accept_exceptions) { }

        public cCommandElement3(ulong frame, byte frame_size = 24, bool includes_start_bit = false, uint? min_idle_time_before_first_session_loop = null, uint? min_idle_time_before_other_session_loops = null, uint? min_idle_time_after_last_session_loop = null, uint? min_idle_time_after_other_session_loops = null, ushort? number_of_transmits = null)
            : base(3, frame, frame_size, includes_start_bit, min_idle_time_before_first_session_loop, min_idle_time_before_other_session_loops, min_idle_time_after_last_session_loop, min_idle_time_after_other_session_loops, number_of_transmits) { }
    }

    public class cCommandElement4 : cCommandElement<cCommandElement4, eDALICommand4, int, cAddressInformation4>
    {
        public cCommandElement4(eDALICommand4 command, int? additional_data = null, cAddressInformation4 address_info = null, cTransmitInformation transmit_info = null, params eExceptionType[] accept_exceptions)
            : base(4, command, additional_data, address_info, transmit_info, accept_exceptions) { }

        public cCommandElement4(ulong frame, byte frame_size = 24, bool includes_start_bit = false, uint? min_idle_time_before_first_session_loop = null, uint? min_idle_time_before_other_session_loops = null, uint? min_idle_time_after_last_session_loop = null, uint? min_idle_time_after_other_session_loops = null, ushort? number_of_transmits = null)
            : base(4, frame, frame_size, includes_start_bit, min_idle_time_before_first_session_loop, min_idle_time_before_other_session_loops, min_idle_time_after_last_session_loop, min_idle_time_after_other_session_loops, number_of_transmits) { }
    }

    public class cCommandElement5 : cCommandElement<cCommandElement5, eDALICommand5, int, cAddressInformation5>
    {
        public cCommandElement5(eDALICommand5 command, int? additional_data = null, cAddressInformation5 address_info = null, cTransmitInformation transmit_info = null, params eExceptionType[] accept_exceptions)
            : base(5, command, additional_data, address_info, transmit_info, accept_exceptions) { }

        public cCommandElement5(ulong frame, byte frame_size = 24, bool includes_start_bit = false, uint? min_idle_time_before_first_session_loop = null, uint? min_idle_time_before_other_session_loops = null, uint? min_idle_time_after_last_session_loop = null, uint? min_idle_time_after_other_session_loops = null, ushort? number_of_transmits = null)
            : base(5, frame, frame_size, includes_start_bit, min_idle_time_before_first_session_loop, min_idle_time_before_other_session_loops, min_idle_time_after_last_session_loop, min_idle_time_after_other_session_loops, number_of_transmits) { }
    }

    public class cCommandElement6 : cCommandElement<cCommandElement6, eDALICommand6, int, cAddressInformation6>
    {
        public cCommandElement6(eDALICommand6 command, int? additional_data = null, cAddressInformation6 address_info = null, cTransmitInformation transmit_info = null, params eExceptionType[] accept_exceptions)
            : base(6, command, additional_data, address_info, transmit_info, accept_exceptions) { }

        public cCommandElement6(ulong frame, byte frame_size = 24, bool includes_start_bit = false, uint? min_idle_time_before_first_session_loop = null, uint? min_idle_time_before_other_session_loops = null, uint? min_idle_time_after_last_session_loop = null, uint? min_idle_time_after_other_session_loops = null, ushort? number_of_transmits = null)
            : base(6, frame, frame_size, includes_start_bit, min_idle_time_before_first_session_loop, min_idle_time_before_other_session_loops, min_idle_time_after_last_session_loop, min_idle_time_after_other_session_loops, number_of_transmits) { }
    }

    public class cCommandElement7 : cCommandElement<cCommandElement7, eDALICommand7, long, cAddressInformation7>
    {
        public cCommandElement7(eDALICommand7 command, long? additional_data = null, cAddressInformation7 address_info = null, cTransmitInformation transmit_info = null, params eExceptionType[] accept_exceptions)
            : base(7, command, additional_data, address_info, transmit_info, accept_exceptions) { }

        public cCommandElement7(ulong frame, byte frame_size = 24, bool includes_start_bit = false, uint? min_idle_time_before_first_session_loop = null, uint? min_idle_time_before_other_session_loops = null, uint? min_idle_time_after_last_session_loop = null, uint? min_idle_time_after_other_session_loops = null, ushort? number_of_transmits = null)
            : base(7, frame, frame_size, includes_start_bit, min_idle_time_before_first_session_loop, min_idle_time_before_other_session_loops, min_idle_time_after_last_session_loop, min_idle_time_after_other_session_loops, number_of_transmits) { }
    }
}
