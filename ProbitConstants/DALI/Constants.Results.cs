using System;
using System.Collections.Generic;
using ProbitConstants.TimeElement;

namespace ProbitConstants.DALI
{
    public static partial class Constants
    {
        /// <summary>Result of one DRS command: forward frame, backward frame (answer) and their stream positions.</summary>
        public struct sDRSResult
        {
            private eDRSResult m_result;
            private int m_answer;
            private long m_forward_frame;
            public cTimeElement ff;
            public cTimeElement bf;
            public int ff_index;
            public int ff_timeindex;
            public int bf_index;
            public int bf_timeindex;
            public ulong ff_bf_delta;

            public sDRSResult(eDRSResult result, int answer = 0, long forward_frame = 0)
            {
                m_result = result;
                m_answer = answer;
                m_forward_frame = forward_frame;
                ff = new cTimeElement();
                bf = new cTimeElement();
                ff_index = -1;
                ff_timeindex = -1;
                bf_index = -1;
                bf_timeindex = -1;
                ff_bf_delta = 0;
            }

            public eDRSResult GetResult() { return m_result; }

            public byte GetAnswer() { return (byte)(m_answer & 0xFF); }

            public uint GetForwardFrame() { return (uint)m_forward_frame; }

            public bool IsForwardFrame() { return ff_index >= 0; }

            public bool IsForwardFrameElement() { return ff_index >= 0 && ff.GetTag() != null; }

            public bool IsBackwardFrameElement() { return bf_index >= 0 && bf.GetTag() != null; }

            /// <summary>A 24 bit forward frame: a control-device command or event (IEC 62386-103).</summary>
            public bool IsEventFrameClass() { return IsForwardFrameElement() && cDALIFrameInfo.IsFF24(ff); }

            /// <summary>Several answers at once (a corrupted frame) count as a framing error.</summary>
            public bool IsAnswerFramingError()
            {
                return m_result == eDRSResult.DISTURBED_RESPONSE || m_result == eDRSResult.MULTI_TRANSMITTER || (m_result == eDRSResult.INVALID && bf_index >= 0);
            }

            /// <summary>No backward frame: the answer NO.</summary>
            public bool IsAnswerTimeout() { return bf_index < 0 && !IsAnswerFramingError(); }

            public bool IsAnswer() { return bf_index >= 0 && !IsAnswerFramingError(); }

            public bool IsAnswerYes() { return IsAnswer() && GetAnswer() == cDALIConstants.YES; }

            public bool IsError()
            {
                switch (m_result)
                {
                    case eDRSResult.INIT_ERROR: case eDRSResult.INTERNAL: case eDRSResult.UNKNOWN_ERROR_OCCURED:
                    case eDRSResult.UNKNOWN_NO_RESULT: case eDRSResult.EXECUTION_FAILED: case eDRSResult.ERROR_NO_FRAME: case eDRSResult.BLOCKED:
                        return true;
                }
                return (int)m_result < 0;
            }

            public ulong? GetFFStart()
            {
                ulong start = 0;
                if (IsForwardFrameElement() && cDALIFrameInfo.GetFrameFirstEdge(ff, ref start)) { return start; }
                return null;
            }

            public List<sData> GetDRSResultData()
            {
                List<sData> data = new List<sData>();
                data.Add(new sData("DRS result", m_result.ToString()));
                data.Add(new sData("Forward frame", (uint)m_forward_frame));
                data.Add(new sData("Forward frame index", ff_index));
                if (bf_index >= 0)
                {
                    data.Add(new sData("Backward frame", GetAnswer()));
                    data.Add(new sData("Backward frame index", bf_index));
                    data.Add(new sData("Forward backward delta", ff_bf_delta));
                }
                return data;
            }
        }

        /// <summary>Result of one edition-1 DALI command.</summary>
        public struct sDaliResult
        {
            private eDaliResult m_result;
            private byte m_answer;
            public cTimeElement ff;
            public cTimeElement bf;
            public int ff_index;
            public int ff_timeindex;
            public int bf_index;
            public int bf_timeindex;
            public ulong ff_bf_delta;

            public sDaliResult(eDaliResult result, int answer)
            {
                m_result = result;
                m_answer = (byte)(answer & 0xFF);
                ff = new cTimeElement();
                bf = new cTimeElement();
                ff_index = -1;
                ff_timeindex = -1;
                bf_index = -1;
                bf_timeindex = -1;
                ff_bf_delta = 0;
            }

            public eDaliResult GetResult() { return m_result; }

            public byte GetAnswer() { return m_answer; }
        }

        /// <summary>One level period of the bus signal.</summary>
        public struct sPulse
        {
            public ePulseLevel m_level;
            public ulong m_pulse_width;

            public sPulse(ulong pulse_width, ePulseLevel level)
            {
                m_level = level;
                m_pulse_width = pulse_width;
            }
        }

        public class cSnifferResult
        {
            public eSnifferResult m_result;
            public uint m_frame;
            public sbyte m_frame_size;
            public ulong m_timestamp_0;
            public ulong m_timestamp_1;
            public ulong m_timestamp_2;

            public cSnifferResult GetCopy() { return (cSnifferResult)MemberwiseClone(); }
        }

        /// <summary>One edition-1 command to send: command, data byte, address and its timing limits.</summary>
        public class cCommandElement
        {
            public eDaliCommand command;
            public byte? additional_data;
            public eAddressType? address_type;
            public byte? address_info;
            public uint? min_idle_time;
            public uint? min_timeout;
            public eDaliDeviceType? device_type;

            public cCommandElement(eDaliCommand command, byte? additional_data, eAddressType? address_type = null, byte? address_info = null, uint? min_idle_time = null, uint? min_timeout = null, eDaliDeviceType? device_type = null)
            {
                this.command = command;
                this.additional_data = additional_data;
                this.address_type = address_type;
                this.address_info = address_info;
                this.min_idle_time = min_idle_time;
                this.min_timeout = min_timeout;
                this.device_type = device_type;
            }

            public void SetAddress(eAddressType address_type, byte? address_info)
            {
                this.address_type = address_type;
                this.address_info = address_info;
            }
        }

        public static class cBackwardCompatibility
        {
            /// <summary>Set by the host to read and write data in the older form.</summary>
            public static bool m_backward_compatibility = false;

            public static bool IsBackwardCompatibility() { return m_backward_compatibility; }
        }
    }
}
