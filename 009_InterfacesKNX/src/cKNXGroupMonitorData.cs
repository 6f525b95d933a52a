/*
 * Holds one captured KNX group monitor record and offers views of it. The constructor maps raw
 * integer codes for callback and message type onto the two enums, with UNKNOWN as the fallback,
 * and stores the packed group address, flags and payload as given. GetGroupAddress splits the
 * packed address into main, middle and sub parts, and the byte-array IsSameGroupAddress builds on
 * it, while the integer overload compares the packed value directly. Address methods refuse STATUS
 * and UNKNOWN records, and GetData and Compare refuse records whose error flag is set.
 */
using System;
using System.Collections.Generic;
using SupportLibrary.Numbers;

namespace InterfacesKNX
{
    // https://www.knx.org/media/docs/software/KNX-Tools/ETS4-Manuals/ETS4_Reference_v2.pdf
    // see page 112
    public class cKNXGroupMonitorData
    {
        /// <summary>
        /// Kind of monitor callback: indications and confirmations of read, response and write,
        /// plus STATUS, which gets no group address from GetGroupAddress or IsSameGroupAddress.
        /// </summary>
        public enum eGroupDataCallbackType : int
        {
            UNKNOWN = -1,
            IND_READ = 0,
            IND_RESPONSE = 1,
            IND_WRITE = 2,
            CONF_READ = 3,
            CONF_RESPONSE = 4,
            CONF_WRITE = 5,
            STATUS = 6
        }

        /// <summary>
        /// Status message kinds kept in m_msg_type alongside the raw m_msg value; UNKNOWN is the
        /// constructor's fallback.
        /// </summary>
        public enum eMessageType : int
        {
            UNKNOWN = -1,
            UNDEFINED = 0,
            BCU_RESET_RECEIVED = 1,    /* BCU (e.g. ETS) has been reset  */
            DUMMY_MESSAGE = 2,         /* only used  for  testing  merge */
            REINIT_BCU = 3,            /* BCU (System Service) send KNX re-init after KNX connect */
            LIFE_TIME_INFO = 4,        /* Life time notification KNX Messages in queue expired */
            QUEUE_OVERFLOW = 5,        /* Queue overflow - KNX Messages to fast for group monitor  */
        }

        public eGroupDataCallbackType m_callback_type;
        public Int32 m_group_address;
        public Int32 m_priority;
        public Int32 m_routing_count;
        public Boolean m_error;
        /// <summary>
        /// Payload, either already typed or a Byte[]; GetData and Compare read it only when m_error
        /// is false.
        /// </summary>
        public Object m_data;

        public eMessageType m_msg_type;
        public Int32 m_msg;

        public cKNXGroupMonitorData(Int32 callback_type, Int32 group_address, Boolean error, Int32 priority, Int32 routing_count, Object data, Int32 msg_type, Int32 msg)
        {
            // UNKNOWN is passed to GetEnum as the fallback for codes it cannot map, and a record
            // typed UNKNOWN gets no group address later.
            this.m_callback_type = (eGroupDataCallbackType)SupportLibrary.Enum.cEnum.GetEnum<eGroupDataCallbackType>((Int32)callback_type, eGroupDataCallbackType.UNKNOWN);
            this.m_group_address = group_address;     // (C) address within 64K range
            this.m_error = error;
            this.m_priority = priority;               // whether the message is low-, or high-priority, PRIORITY_SYSTEM etc.
            this.m_routing_count = routing_count;     // (C) whether the message has reached end of life
            this.m_data = data;                       // (24bit - byte0, byte1, byte2)

            this.m_msg_type = (eMessageType)SupportLibrary.Enum.cEnum.GetEnum<eMessageType>((Int32)msg_type, eMessageType.UNKNOWN);
            this.m_msg = msg;
        }

        public Byte[] GetGroupAddress()
        {
            // Records without an address return null, so callers must handle a null array.
            if ((this.m_callback_type == eGroupDataCallbackType.STATUS) || (this.m_callback_type == eGroupDataCallbackType.UNKNOWN))
            {
                return null;
            }
            else
            {
                // Example: 0x0A03 gives main (0x0A03 >> 11) & 0x0F = 1, middle (0x0A03 >> 8) &
                // 0x07 = 2 and group 0x03, so {1, 2, 3}.
                return new Byte[3]
                {
                    (Byte)((this.m_group_address >> 11) & 0x000F),  // main_group
                    (Byte)((this.m_group_address >> 8) & 0x0007),  // middle_group
                    (Byte)((this.m_group_address >> 0) & 0x00FF),  // group_address
                };
            }
        }

        /// <summary>
        /// Compares the packed value as stored, without splitting it.
        /// </summary>
        public Boolean IsSameGroupAddress(Int32 group_address)
        {
            if ((this.m_callback_type == eGroupDataCallbackType.STATUS) || (this.m_callback_type == eGroupDataCallbackType.UNKNOWN))
            {
                return false;
            }
            else
            {
                return (this.m_group_address == group_address);
            }
        }

        public Boolean IsSameGroupAddress(Byte[] group_address)
        {
            Byte[] _group_address = this.GetGroupAddress();

            // A null from GetGroupAddress, a null argument or an array shorter than three bytes
            // throws inside the try and becomes false; bytes past the third are ignored.
            try
            {
                return ((_group_address[0] == group_address[0]) &&
                        (_group_address[1] == group_address[1]) &&
                        (_group_address[2] == group_address[2]));
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Error records never compare equal; otherwise payload and value go to
        /// cNumbers.CompareObject with reverse_array passed through unchanged.
        /// </summary>
        public Boolean Compare(Object value, Boolean reverse_array)
        {
            if (this.m_error == true)
            {
                return false;
            }

            return (cNumbers.CompareObject(this.m_data, value, reverse_array));
        }

        public T GetData<T>()
        {
            if (this.m_error == false && this.m_data != null)
            {
                // An exact type match is returned as is, so asking for Byte[] yields the stored
                // array itself.
                if (this.m_data.GetType() == typeof(T))
                {
                    return (T)this.m_data;
                }
                else if (this.m_data.GetType() == typeof(Byte[]))
                {
                    // Only a Byte[] whose length equals the size of T is converted; any other
                    // length or target type falls through to default(T).
                    Byte[] data = (Byte[])this.m_data;

                    if (typeof(T) == typeof(Byte) && data.Length == 1)
                    {
                        return (T)(Object)(data[0]);
                    }
                    else if (typeof(T) == typeof(UInt16) && data.Length == 2)
                    {
                        // Byte 0 is least significant: {0x34, 0x12} gives 0x1234.
                        return (T)(Object)((UInt16)(data[0] | ((UInt16)data[1]) << 8));
                    }
                    else if (typeof(T) == typeof(UInt32) && data.Length == 4)
                    {
                        return (T)(Object)((UInt32)(data[0] | ((UInt32)data[1]) << 8 | ((UInt32)data[2]) << 16 | ((UInt32)data[3]) << 24));
                    }
                    else if (typeof(T) == typeof(Int32) && data.Length == 4)
                    {
                        // When byte 3 is 0x80 or more the shift sets the sign bit, so {0, 0, 0,
                        // 0x80} gives Int32.MinValue.
                        return (T)(Object)((Int32)(data[0] | ((Int32)data[1]) << 8 | ((Int32)data[2]) << 16 | ((Int32)data[3]) << 24));
                    }
                    else if (typeof(T) == typeof(UInt64) && data.Length == 8)
                    {
                        return (T)(Object)((UInt64)(data[0] | ((UInt64)data[1]) << 8 | ((UInt64)data[2]) << 16 | ((UInt64)data[3]) << 24 | ((UInt64)data[4]) << 32 | ((UInt64)data[5]) << 40 | ((UInt64)data[6]) << 48 | ((UInt64)data[7]) << 56));
                    }
                    else if (typeof(T) == typeof(Int64) && data.Length == 8)
                    {
                        return (T)(Object)((Int64)(data[0] | ((Int64)data[1]) << 8 | ((Int64)data[2]) << 16 | ((Int64)data[3]) << 24 | ((Int64)data[4]) << 32 | ((Int64)data[5]) << 40 | ((Int64)data[6]) << 48 | ((Int64)data[7]) << 56));
                    }
                }
            }

            // Reached for error records, a null payload or an unsupported conversion, so a zero or
            // null result does not by itself mean the payload was zero.
            return default(T);
        }
    }
}
