using System;

namespace MeasurementAPI.COMPort.Classes
{
    /// <summary>
    /// Result of probing one port, filled in by cCOMPort during discovery.
    /// </summary>
    internal class cCOMPortDeviceInfo
    {
        /// <summary>
        /// This name remains when a port answers nothing or matches no known identification reply.
        /// </summary>
        private const String DEFAULT_NAME = "no device";                                                                // default name when instance is constructed
        private const String DEFAULT_COM_PORT = "no comport";                                                           // default comport number when instance is constructed


        public String m_device_name;                                                                                    // comport device name 
        public String m_device_comport_name;                                                                           // com port name (e.g. 'COM4')
        /// <summary>
        /// This is true when the probe could not open the port.
        /// </summary>
        public Boolean m_device_comport_in_use;                                                                         // flag to know if this device is already in use
        /// <summary>
        /// This is true only when at least five characters came back after the identification
        /// query.
        /// </summary>
        public Boolean m_device_is_active;                                                                              // flag to know if a device answer on the COM port


        /// <summary>
        /// 
        /// </summary>
        public cCOMPortDeviceInfo()
        {
            m_device_name = DEFAULT_NAME;
            m_device_comport_name = DEFAULT_COM_PORT;
            m_device_comport_in_use = false;
            m_device_is_active = false;
        }
    }
}
