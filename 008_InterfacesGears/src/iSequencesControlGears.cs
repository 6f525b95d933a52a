using System.Collections.Generic;
using System.Linq;
using ProbitConstants.Probit.GearsDefines;

namespace InterfacesGears
{
    /// <summary>
    /// Operations the test sequences use to drive gears on the bus and to capture bus traffic.
    /// </summary>
    public interface iSequencesControlGears
    {
        /// <summary>
        /// get the number of gears that are in the loop
        /// </summary>
        /// <returns>number of gears</returns>
        uint GetNumberOfGears();
        /// <summary>
        /// get the supported device types of the gears as DALI/D4i specified in IEC 62386-199
        /// </summary>
        /// <returns>list of supported device types</returns>
        List<uint> GetSupportedDeviceTypes();
        
        /// <summary>
        /// set a value in the gear, blocking/waiting, depends on the variable if it is stored in DTR0/1/2 or the direct value
        /// </summary>
        /// <param name="variable">gear variable to be set, only certain selection</param>
        /// <param name="gear_numbers">list of index of gears</param>
        /// <returns>true if successful</returns>
        bool SetGearDataValue(aGearDataValue variable, params int[] gear_numbers);
        /// <summary>
        /// set a value in the gear, blocking/waiting, depends on the variable if it is stored in DTR0/1/2 or the direct value
        /// </summary>
        /// <param name="variables">gear variables to be set, only certain selection, variable should be in the order they are set, for example 1st DTR0, then DTR1, then DTR2, then device type selection register situation 255 (IEC 62386-102), then the direct value of the register like actual level, do not mix different specialist register, for example IEC 62386-205 and IEC 62386-207 register variables set</param>
        /// <param name="gear_numbers">list of index of gears</param>
        /// <returns>true if successful</returns>
        bool SetGearDataValue(List<aGearDataValue> variables, params int[] gear_numbers);
        /// <summary>
        /// get a value in the gear, blocking/waiting, depends on the variable if send via DTR0/1/2 or the querydata/status data that returns data form the gear immediately
        /// </summary>
        /// <param name="variable">gear variable to be get, only certain selection</param>
        /// <param name="gear_number">index of gear</param>
        /// <param name="result">value received from gear</param>
        /// <returns>true if gear data was read, no commands where read from the gear, read value does not indicate an error in the device</returns>
        bool GetGearDataValue(aGearDataValue variable, byte gear_number, ref cGearsResultTestsequences result);
        /// <summary>
        /// get a value in the gear, blocking/waiting, depends on the variable if send via DTR0/1/2 or the querydata/status data that returns data form the gear immediately
        /// </summary>
        /// <param name="variable">gear variable to be get, parameters should be in the order they are set, for example 1st DTR0, then DTR1, then DTR2, then actual level, do not mix different specialist register, for example IEC 62386-205 and IEC 62386-207 register variables set</param>
        /// <param name="gear_number">index of gear</param>
        /// <param name="result">value received from gear</param>
        /// <returns>true if all gear data was read, no commands where read from the gear, not all read value must have been valid gear data values if multiple are read, readings can iterrupted if some are not available in the gear, read value does not indicate an error in the device</returns>
        bool GetGearDataValue(List<aGearDataValue> variables, byte gear_number, ref cGearsResultTestsequences result);
        /// <summary>
        /// send the reset command to a gear or the gears
        /// </summary>
        /// <param name="gear_numbers">index of gear</param>
        /// <returns>true if successful</returns>
        bool ResetGear(params int[] gear_numbers);
        /// <summary>
        /// set a flag in the gear simulation that no gears where connected
        /// </summary>
        /// <param name="_lock">true to set flag</param>
        /// <returns>true if successful</returns>
        bool LockGearsSimulation(bool _lock);

        /// <summary>
        /// check if the DALI Sniffer was initialized.
        /// </summary>
        /// <returns>true when initialized</returns>
        bool IsDALISnifferAvailable();
        /// <summary>
        /// Starts the DALI Sniffer monitoring. It will track the DALI bus frames transmitted
        /// and received by the Probit MT and store them in an internal protocol.
        /// The protocol will be kept until it is deleted (flushed). It is possible to access
        /// the protocol when the monitor is stopped and started multiple times.
        /// </summary>
        /// <returns>true when the monitor was started</returns>
        bool DALISnifferStartMonitor();
        /// <summary>
        /// stop the monitoring
        /// </summary>
        /// <param name="protocol">copy of the current and cleared protocol is returned</param>
        /// <returns>true if protocol could be moved to return parameter</returns>
        bool DALISnifferStopMonitor(ref List<cDALISnifferMonitorData> protocol);
        /// <summary>
        /// clear the monitor buffer if still running
        /// </summary>
        /// <param name="protocol">copy of the current and cleared protocol is returned</param>
        /// <returns>true if protocol could be moved to return parameter</returns>
        bool DALISnifferFlushMonitor(ref List<cDALISnifferMonitorData> protocol);
    }
}
