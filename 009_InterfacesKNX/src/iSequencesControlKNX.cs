/*
 * Lists the operations a KNX test sequence drives on a device: a connectionless link, a group
 * monitor, group data reads and writes, and connection-based reset, memory and property access.
 * Every call returns a Boolean, and reads hand their values back in a cKNXResultTestsequences
 * passed by ref, the type that cMessageEventsKNX evaluates. Stopping or flushing the monitor hands
 * back the captured traffic as a list of cKNXGroupMonitorData.
 */
using ProbitConstants.KNX.Defines;
using System;
using System.Collections.Generic;

namespace InterfacesKNX
{
    public interface iSequencesControlKNX
    {
        // connectionless

        Boolean KnxOpenConnectionLessConnection();

        Boolean KnxIsConnectionLessConnectionOpened();

        Boolean KnxCloseConnectionLessConnection();

        // group monitor

        Boolean KnxStartGroupMonitor();

        /// <summary>
        /// The protocol list is passed by ref, so an implementation may fill the caller's list or
        /// replace it.
        /// </summary>
        Boolean KnxStopGroupMonitor(ref List<cKNXGroupMonitorData> protocol);

        Boolean KnxFlushGroupMonitor(ref List<cKNXGroupMonitorData> protocol);

        // virtual ets - group data write service

        Boolean KnxGroupDataWrite(Byte main_group, Byte middle_group, Byte group_address, cKNXDefines.eKnxDataType knx_data_type, Int64 knx_data);

        /// <summary>
        /// GetGroupAddress on a monitor record yields a Byte[3] in main, middle, group order, the
        /// same parts the overload above takes separately.
        /// </summary>
        Boolean KnxGroupDataWrite(Byte[] group_address, cKNXDefines.eKnxDataType knx_data_type, Int64 knx_data);

        /// <summary>
        /// The value read arrives in the ref result, not in the Boolean return.
        /// </summary>
        Boolean KnxGroupDataRead(Byte main_group, Byte middle_group, Byte group_address, cKNXDefines.eKnxDataType knx_data_type, ref cKNXResultTestsequences result);

        Boolean KnxGroupDataRead(Byte[] group_address, cKNXDefines.eKnxDataType knx_data_type, ref cKNXResultTestsequences result);

        // virtual ets - proper. mwm, etc.

        Boolean KnxOpenConnection();

        /// <summary>
        /// Same as the overload above, but it also hands back mask_version through its ref
        /// parameter.
        /// </summary>
        Boolean KnxOpenConnection(ref Int32 mask_version);

        Boolean KnxIsConnectionOpened();

        Boolean KnxCloseConnection();

        Boolean KnxResetDevice();

        /// <summary>
        /// With params, the bytes can be listed inline, as in KnxMemoryWrite(address, 0x01, 0x02).
        /// </summary>
        Boolean KnxMemoryWrite(Int32 address, params Byte[] memory);

        Boolean KnxMemoryRead(Int32 address, Int32 size, ref cKNXResultTestsequences result);

        Boolean KnxPropertyWrite(Int32 object_index, Int32 property_id, cKNXDefines.eKnxPropertyDataTypes data_type, List<Byte[]> elements);

        /// <summary>
        /// Adds start_index, which the overload above does not take.
        /// </summary>
        Boolean KnxPropertyWrite(Int32 object_index, Int32 property_id, cKNXDefines.eKnxPropertyDataTypes data_type, Int32 start_index, List<Byte[]> elements);

        Boolean KnxPropertyRead(Int32 object_index, Int32 property_id, cKNXDefines.eKnxPropertyDataTypes data_type, Int32 num_elements, ref cKNXResultTestsequences result);

        Boolean KnxPropertyRead(Int32 object_index, Int32 property_id, cKNXDefines.eKnxPropertyDataTypes data_type, Int32 num_elements, Int32 start_index, ref cKNXResultTestsequences result);
    }
}
