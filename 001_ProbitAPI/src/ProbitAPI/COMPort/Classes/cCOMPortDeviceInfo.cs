/*
 * Holds the result of scanning one serial port: hardware name, port name, device ID, an in-use
 * flag and an active flag. The constructor fills in placeholder text and false, so fields the scan
 * never sets can be recognised.
 */
namespace ProbitAPI.COMPort.Classes
{
    internal class cCOMPortDeviceInfo
    {
        private const string DEFAULT_NAME = "no device";
        private const string DEFAULT_COM_PORT = "no comport";
        private const string DEFAULT_ID = "no id";
        public string m_device_name;
        public string m_device_comport_name;
        public string m_device_id;
        public bool m_device_comport_in_use;
        public bool m_device_is_active;

        public cCOMPortDeviceInfo()
        {
            m_device_name = DEFAULT_NAME;
            m_device_comport_name = DEFAULT_COM_PORT;
            m_device_id = DEFAULT_ID;
            m_device_comport_in_use = false;
            m_device_is_active = false;
        }
    }
}
