using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Management;

using MeasurementAPI.COMPort.Classes;
using MeasurementAPI.Global.Defines;

namespace MeasurementAPI.COMPort
{
    /// <summary>
    /// 
    /// </summary>
    internal class cCOMPort
    {
        // constants
        // ---------
        private const UInt32 MAX_HOST_PIN_LENGTH = 0;                                                                   // max length of a host pin
        /// <summary>
        /// The discovery and connect paths never read this value, so the number of ports returned
        /// is not capped here.
        /// </summary>
        private const Int32 MAX_DISCOVERABLE_HOSTS = -1;                                                                // max number of hosts that can be discovered (0 = unlimited)

        /// <summary>
        /// Every entry produced by discovery is tagged with this layer type, so callers can tell
        /// serial hosts from other physical layers.
        /// </summary>
        private const ePhysicalLayerType PHYSICAL_LAYER_TYPE = ePhysicalLayerType.COMPORT;                              // physcial measurement layer is actually a RS232 com port connection

        private const Int32 DEFAULT_BAUDRATE = 9600;                                                                    // baudrate for the communication
        private const Parity DEFAULT_PARITY = Parity.None;                                                              // no parity bit for the communication
        private const Int32 DEFAULT_DATA_BITS = 8;                                                                      // number of data bits for the communication
        private const StopBits DEFAULT_STOP_BITS = StopBits.One;                                                        // one stop bit for the communication
        private const Handshake DEFAULT_HANDSHAKE = Handshake.None;                                                     // no handshake for the communication (node: use direct RTS and DTR control if specific target need that)
        private const Boolean DEFAULT_DTR_ENABLE = true;                                                                // DTR signal enabled for the com port
        private const Boolean DEFAULT_RTS_ENABLE = false;                                                               // RTS signal disabled for the com port        
        private const Int32 DEFAULT_WRITE_BUFFER_SIZE = 16384;                                                          // write buffer size for the com port
        private const Int32 DEFAULT_READ_BUFFER_SIZE = 16384;                                                           // read buffer size for the com port

        /// <summary>
        /// Probe timing is derived from this value: the pause between the query and the line
        /// terminator is 500 / 5 = 100 ms, and the reply wait is 250 ms on a short scan or 500 ms
        /// on a full scan.
        /// </summary>
        private const Int32 CHECKING_DURATION = 500;                                                                    // duration for the checking a suspect com port (in msec)
        /// <summary>
        /// A reply shorter than five characters is treated as no answer, so stray bytes or echoes
        /// do not mark a port as active.
        /// </summary>
        private const Int32 CHECKING_LENGTH = 5;                                                                        // length of the answer that needs to be received

        /// <summary>
        /// This wait is added only on a full scan, and only when a reply arrived but matched no
        /// known identification string, so a full probe of one port can take about 100 + 500 + 1500
        /// ms.
        /// </summary>
        private const Int32 OBSERVE_CHECKING_DURATION = 1500;                                                           // duration for the observe checking a suspect com port (in msec)

        
        // member variables
        // ----------------
        private SerialPort m_comport_client;                                                                            // Serial port, only used when the instrument act as a server, or when it act as a client
        /// <summary>
        /// This holds the port name of the last connect attempt and stays empty until ConnectTo is
        /// given a host.
        /// </summary>
        private String m_comport_name;                                                                                  // name of the com port to use for the system communication

        private Parity m_parity;                                                                                        // parity bit for the communication
        private Int32 m_baudrate;                                                                                       // baudrate for the communication
        private Handshake m_handshake;                                                                                  // handshake for the communication
                
        /// <summary>
        /// Init sets this flag once and nothing clears it, so later Init calls reuse the same
        /// SerialPort instance.
        /// </summary>
        private Boolean m_is_initialized;                                                                               // true when the com port context is initialized, or else false


        /// <summary>
        /// 
        /// </summary>
        /// <param name="baudrate"></param>
        public cCOMPort(int baudrate)
        {
            // create and init member variables
            m_comport_client = null;
            m_comport_name = "";

            // Zero or a negative baudrate falls back to 9600 instead of being passed to
            // SerialPort, which would reject it.
            if (baudrate <= 0)
            {
                m_baudrate = DEFAULT_BAUDRATE;
            }
            else
            {
                m_baudrate = baudrate;
            }

            m_parity = DEFAULT_PARITY;
            m_handshake = DEFAULT_HANDSHAKE;

            m_is_initialized = false;
        }

        // ===

        /// <summary>
        /// 
        /// </summary>
        ~cCOMPort()
        {
            // insure we're disconnected
            Disconnect();
        }


        // public functions
        // ================

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public Boolean Init()
        {
            // Init can be called more than once, and a repeat call leaves the existing port object
            // as it is.
            if (m_is_initialized == false)                                                                              // new init, we need to create the stuff
            {
                // create and init serial port connection and callback
                m_comport_client = new SerialPort();

                m_is_initialized = true;                                                                                // mark context as initialized
            }

            return m_is_initialized;
        }

        // ===

        /// <summary>
        /// Do a scan to test which hosts are available
        /// 
        /// node: 
        ///     to exclude or not a specific device, please adapt that code. A specific define in cMeasurementDefines.cs
        ///     could help to automatically include or exclude some devices. Please don't do it for the Probit device
        /// </summary>
        /// <param name="probit_connection_list"></param> 
        /// <param name="scan_baudrate"></param> 
        /// <param name="short_scan"></param> 
        /// <param name="include_probit_devices"></param>
        /// <returns>
        /// This function returns true when execution is ok, or else false in case of error condition
        /// </returns>
        public static Boolean GetConnectionList(List<cMeasurementConnectionInfo> probit_connection_list, Int32 scan_baudrate, Boolean short_scan, Boolean include_probit_devices)
        {
            // create local instance of the class
            cCOMPort comport = new cCOMPort(scan_baudrate);
            // init
            comport.Init();

            // return
            // ------
            return comport.DoDeviceDiscovery(probit_connection_list, short_scan, include_probit_devices);
        }

        // ===

        /// <summary>
        /// Attempt a connection to a measurement host
        /// </summary>
        /// <param name="connect_to_host"></param> // could be null if client mode
        /// <param name="host_pin"></param>
        /// <returns>
        /// This function returns a stream on success, or else null
        /// </returns>
        public Stream ConnectTo(cMeasurementConnectionInfo connect_to_host, String host_pin)
        {
            // ConnectTo returns null unless Init has already run.
            if (m_comport_client != null && m_is_initialized == true)                                                   // context is initialized, lets continue
            {
                // it's time to disconnect
                if (Disconnect() == false)                                                                              // can't disconnect
                {
                    // The previous link must close first, because the port settings below cannot
                    // all be changed on an open port.
                    return null;
                }

                // check if correct parameters for such context
                if (connect_to_host != null && host_pin.Length <= 0)
                {
                    // The link is opened only when a host is given and the pin is empty; a null
                    // host_pin throws here before any port is touched.
                    m_comport_name = connect_to_host.m_device_comport_name;

                    // COM port configuration
                    m_comport_client.PortName = m_comport_name;
                    // Baudrate, parity and handshake come from the setters, while data bits, stop
                    // bits and the DTR/RTS levels always use the defaults.
                    m_comport_client.BaudRate = m_baudrate;
                    m_comport_client.Parity = m_parity;
                    m_comport_client.DataBits = DEFAULT_DATA_BITS;
                    m_comport_client.StopBits = DEFAULT_STOP_BITS;
                    m_comport_client.Handshake = m_handshake;
                    m_comport_client.DtrEnable = DEFAULT_DTR_ENABLE;
                    m_comport_client.RtsEnable = DEFAULT_RTS_ENABLE;

                    // to force a driver buffer size bigger than the default one
                    m_comport_client.WriteBufferSize = DEFAULT_WRITE_BUFFER_SIZE;
                    // The buffer sizes must be set before Open, since SerialPort does not allow
                    // changing them on an open port.
                    m_comport_client.ReadBufferSize = DEFAULT_READ_BUFFER_SIZE;

                    // Any failure to open, such as a port held by another process, ends in the
                    // null return below rather than an exception.
                    try
                    {
                        // open the comport
                        m_comport_client.Open();

                        if (m_comport_client.IsOpen == true)
                        {
                            // The caller receives the raw BaseStream, which stays valid only while
                            // this object keeps the port open.
                            return m_comport_client.BaseStream;                                                         // return com port stream on success
                        }
                    }
                    catch { }
                }
            }
            return null;
        }

        // ===

        /// <summary>
        /// Disconnect the communication layer
        /// 
        /// </summary>
        /// <returns></returns>
        public Boolean Disconnect()
        {
            // Disconnect is also called from the finalizer, so it must tolerate a port that was
            // never created or opened.
            if (m_comport_client != null)
            {
                try
                {
                    m_comport_client.Close();
                }
                catch { }
                
                // This reports whether the port is really closed, even when Close threw.
                return (m_comport_client.IsOpen == false);
            }
            // A port object that was never created counts as already disconnected.
            return true;
        }

        // ===

        /// <summary>
        /// Disconnect on exception, without any communication on error
        /// </summary>
        /// <returns></returns>
        public Boolean ExceptionDisconnect()
        {
            // The old port is disposed, ignoring any error from the link that just faulted, so its
            // handle is released.
            if (m_comport_client != null)
            {
                try
                {
                    m_comport_client.Dispose();
                }
                catch { }
            }

            if (m_comport_client != null)
            {
                // A fresh unopened instance replaces the faulted one, so ConnectTo can reconfigure
                // and reopen it.
                m_comport_client = new SerialPort();
            }
            return true;
        }

        // ===

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public Boolean IsConnected()
        {
            // All three conditions are required, since the port object exists before Init and
            // after a failed open.
            return (m_comport_client != null && m_is_initialized == true && m_comport_client.IsOpen == true);
        }

        // ===

        /// <summary>
        /// 
        /// </summary>
        /// <param name="baudrate"></param>
        public void SetBaudrate(Int32 baudrate)
        {
            // Zero or a negative value restores the 9600 default; the new value is used only on
            // the next ConnectTo.
            if (baudrate <= 0)
            {
                m_baudrate = DEFAULT_BAUDRATE;
            }
            else
            {
                m_baudrate = baudrate;
            }
        }

        // ===

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parity"></param>
        public void SetParity(Parity? parity)
        {
            // A null value restores the default parity; the new value takes effect only on the
            // next ConnectTo.
            if (parity == null)
            {
                m_parity = DEFAULT_PARITY;
            }
            else
            {
                m_parity = (Parity)parity;
            }
        }

        // ===

        /// <summary>
        /// 
        /// </summary>
        /// <param name="handshake"></param>
        public void SetHandshake(Handshake? handshake)
        {
            // A null value restores the default handshake; the new value takes effect only on the
            // next ConnectTo.
            if (handshake == null)
            {
                m_handshake = DEFAULT_HANDSHAKE;
            }
            else
            {
                m_handshake = (Handshake)handshake;
            }
        }

        // ===

        /// <summary>
        /// 
        /// </summary>
        /// <param name="enable"></param>
        public void SetRTS(Boolean enable)
        {
            // RTS is switched only while connected; on a closed port the request is ignored and
            // the next ConnectTo resets RTS to off.
            if (m_comport_client != null && m_comport_client.IsOpen == true)
            {
                m_comport_client.RtsEnable = enable;
            }
        }

        // ===
                               
        /// <summary>
        /// 
        /// </summary>
        /// <param name="enable"></param>
        public void SetDTR(Boolean enable)
        {
            // DTR is switched only while connected; on a closed port the request is ignored and
            // the next ConnectTo resets DTR to on.
            if (m_comport_client != null && m_comport_client.IsOpen == true)
            {
                m_comport_client.DtrEnable = enable;
            }
        }

        // ===

        /// <summary>
        /// Get the current stream if a connection is currently establised (to use when connection is initiated by the device and the API Is server side)
        /// </summary>
        /// <returns></returns>
        public Stream GetStream()
        {
            // This returns null when the port is closed or was never initialized.
            if (m_comport_client != null && m_is_initialized == true)
            {
                try
                {
                    if (m_comport_client.IsOpen == true)
                    {
                        return m_comport_client.BaseStream;
                    }
                }
                catch { }
            }
            return null;
        }



        // private functions
        // =================

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private Boolean DoDeviceDiscovery(List<cMeasurementConnectionInfo> connection_list, Boolean short_scan, Boolean include_probit_devices)
        {


            // The method returns false when the list is null or Init has not run, and true when
            // the scan ran even if it found nothing.
            if (m_comport_client != null && connection_list != null && m_is_initialized == true)
            {
                // Scanning is refused while this instance holds an open link, because probing
                // reconfigures and opens ports.
                if (m_comport_client.IsOpen == false)                                        // not already connected, lets scan the ports avaialble
                {
                    // Found devices are appended to the caller's list, which is not cleared first.
                    List<cCOMPortDeviceInfo> comport_device_list = ScanPorts(short_scan, include_probit_devices);
                    for (Int32 i = 0; i < comport_device_list.Count; i++)
                    {
                        connection_list.Add(new cMeasurementConnectionInfo(PHYSICAL_LAYER_TYPE,
                                                                           comport_device_list[i].m_device_name, 
                                                                           comport_device_list[i].m_device_comport_name, 
                                                                           comport_device_list[i].m_device_comport_in_use) );              // inform we found a host
                    }
                    return true;
                }
            }
            return false;
        }

        // ===

        /// <summary>
        /// 
        /// </summary>
        /// <param name="comport_device_info"></param>
        /// <param name="device_name"></param>
        /// <param name="comport_name"></param>
        /// <param name="short_scan"></param>
        /// <param name="include_probit_devices"></param>
        /// <returns></returns>
        private Boolean CheckCOMPortForNoProbit(cCOMPortDeviceInfo comport_device_info, String device_name, String comport_name, Boolean short_scan, Boolean include_probit_devices)
        {
            // This overload probes ports listed by the generic serial driver; device_name is the
            // WMI InstanceName and must not be null.
            if (comport_device_info != null)
            {
                Boolean answer = false;

                // These FTDI product IDs are never probed unless Probit discovery is requested,
                // which overrides this exclusion below.
                if (device_name.Contains("FTDIBUS\\VID_0403+PID_D043+") == true ||                                      // include it only when it's a possible device type and not already filtered before
                    device_name.Contains("FTDIBUS\\VID_0403+PID_D044+") == true ||
                    device_name.Contains("FTDIBUS\\VID_0403+PID_D045+") == true ||
                    device_name.Contains("FTDIBUS\\VID_0403+PID_D046+") == true ||
                    device_name.Contains("FTDIBUS\\VID_0403+PID_D047+") == true ||
                    device_name.Contains("FTDIBUS\\VID_0403+PID_D042+") == true ||
                    device_name.Contains("FTDIBUS\\VID_0403+PID_D040+") == true)
                {
                    answer = false;                                                                                     // can't use that type of FTDI chip for now
                }
                else
                {
                    answer = cMeasurementConnectionInfo.IsPossibleMeasurementDevice(device_name);
                }

                // When Probit devices are included, every port is probed whatever its name.
                answer |= include_probit_devices;                                                                       // to allow or not the scan to include discovery of the Probit device

                if (answer == true)
                {
                    comport_device_info.m_device_comport_name = comport_name;
                    // The port is assumed to be in use until Open succeeds, so a failed open
                    // leaves it marked as in use in the result.
                    comport_device_info.m_device_comport_in_use = true;
                    comport_device_info.m_device_is_active = false;

                    SerialPort port = new SerialPort();

                    // COM port configuration
                    port.PortName = comport_name;
                    // Probing always uses the defaults, not the scan baudrate passed to the
                    // constructor.
                    port.BaudRate = DEFAULT_BAUDRATE;
                    port.Parity = DEFAULT_PARITY;
                    port.DataBits = DEFAULT_DATA_BITS;
                    port.StopBits = DEFAULT_STOP_BITS;
                    port.Handshake = DEFAULT_HANDSHAKE;
                    port.DtrEnable = DEFAULT_DTR_ENABLE;
                    port.RtsEnable = DEFAULT_RTS_ENABLE;

                    // to force a driver buffer size bigger than the default one
                    port.WriteBufferSize = DEFAULT_WRITE_BUFFER_SIZE;
                    port.ReadBufferSize = DEFAULT_READ_BUFFER_SIZE;
                    // Mono's ReadExisting waits for the first byte; a silent port must not stop the scan
                    port.ReadTimeout = 0;

                    // node:
                    // -----
                    // Writing to a serial port intermittently fails with an UnauthorizedAccessException
                    // Due to a bug in the serial port implementation in .NET framework versions 2.0, 3.0, 3.5, 4.0 
                    // - https://support.microsoft.com/en-us/help/2015889/writing-to-a-serial-port-intermittently-fails-with-unauthorizedaccess
                    try
                    {
                        port.Open();
                        comport_device_info.m_device_comport_in_use = false;
                    }
                    catch { }

                    // If the open failed, no probe is sent, but the port is still returned when
                    // answer is true.
                    if (port.IsOpen == true)
                    {
                        // Cougar (= Probit) uart setting
                        // ------------------------------
                        // baudrate   :  9600
                        // data bits  :  8
                        // parity     :  none
                        // stop bits  :  1
                        // hand shake : not used
                        //
                        // since considered falsely as powered down if no handshake detected

                        // need to send an query to check if this is an active Probit device
                        port.Write("*IDN?");
                        // The identification query is sent and its terminator follows 100 ms
                        // later, giving a slow receiver time to take the first part.
                        port.BaseStream.Flush();
                        System.Threading.Thread.Sleep(CHECKING_DURATION / 5);                                           // wait a while for answer
                        port.Write("\r\n");
                        port.BaseStream.Flush();

                        // wait for an answer
                        if (short_scan == true)
                        {
                            System.Threading.Thread.Sleep(CHECKING_DURATION >> 1);                                      // half the checking duration
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(CHECKING_DURATION);
                        }

                        // check the answer
                        String buffer = "";
                        try
                        {
                            // ReadExisting reads only what has already arrived and does not block,
                            // so the sleeps above set how long the device has to reply.
                            buffer = port.ReadExisting();
                            if (buffer.Length >= CHECKING_LENGTH)                                                               // checking length is valid, seems to be a measurement device as it answer to the query
                            {
                                comport_device_info.m_device_is_active = true;

                                // The checks run in this order and stop at the first match; an
                                // active port that matches none keeps the default name.
                                if (buffer.Contains("FLUKE, 8808A") == true)
                                {
                                    comport_device_info.m_device_name = eHardwareDeviceType.FLUKE_8808A.ToString();
                                }
                                else if (buffer.Contains("FLUKE, 45") == true)
                                {
                                    // A reply containing this text is reported as FLUKE_8846A.
                                    comport_device_info.m_device_name = eHardwareDeviceType.FLUKE_8846A.ToString();
                                }
                                else if (buffer.Contains("TEKTRONIX,TDS 2014") == true)
                                {
                                    comport_device_info.m_device_name = eHardwareDeviceType.TEKTRONIX_TDS2014.ToString();
                                }
                                else if (buffer.Contains("KORADKA3005P") == true)
                                {
                                    comport_device_info.m_device_name = eHardwareDeviceType.KORAD_KA3005P.ToString();
                                }
                                else if (IsExtechSDL400(buffer) == true)
                                {
                                    comport_device_info.m_device_name = eHardwareDeviceType.EXTECH_SDL400.ToString();
                                }
                                else if (short_scan == false)                                                               // enhance the scan for device that react slowly
                                {
                                    System.Threading.Thread.Sleep(OBSERVE_CHECKING_DURATION);                               // wait for more characters
                                    // This read replaces the first reply instead of appending to
                                    // it, so only the characters that arrived during the extra
                                    // wait are tested.
                                    buffer = port.ReadExisting();
                                    if (IsExtechSDL400(buffer) == true)
                                    {
                                        comport_device_info.m_device_name = eHardwareDeviceType.EXTECH_SDL400.ToString();
                                    }
                                }
                            }
                            else
                            {
                                comport_device_info.m_device_is_active = false;
                            }
                        }
                        catch { }
                    }

                    // This is always true here, and the port is closed whether or not it opened so
                    // probing leaves nothing held.
                    if (port != null)
                    {
                        try
                        {
                            port.Close();
                        }
                        catch { }
                    }
                }
                // The result reflects the name filter only, so a port that did not reply can still
                // be returned.
                return answer;
            }
            return false;
        }

        // ===

        /// <summary>
        /// 
        /// </summary>
        /// <param name="comport_device_info"></param>
        /// <param name="device_manager_name"></param>
        /// <param name="short_scan"></param>
        /// <param name="include_probit_devices"></param>
        /// <returns></returns>
        private Boolean CheckCOMPortForNoProbit(cCOMPortDeviceInfo comport_device_info, String device_manager_name, Boolean short_scan, Boolean include_probit_devices)
        {
            // The caption must contain "COM" because the port name is cut out of it below.
            if (comport_device_info != null && device_manager_name != null && device_manager_name.Contains("COM") == true)
            {
                Boolean answer = cMeasurementConnectionInfo.IsProbitDevice(device_manager_name) == false &&            // it's not a Probit device, and
                                 cMeasurementConnectionInfo.IsPossibleMeasurementDevice(device_manager_name) == true;   // it's a device which could be a possible measurement device

                answer |= include_probit_devices;                                                                       // to allow or not the scan to include discovery of the Probit device

                if (answer == true)                                                                                     // include it only when it's a possible device type and not already filtered before
                {
                    // try to recover the number from the comport name
                    String comport_name = device_manager_name.Substring(device_manager_name.IndexOf("COM"));
                    comport_name = comport_name.Replace(")", "").Replace(" ", "");

                    comport_device_info.m_device_comport_name = comport_name;
                    comport_device_info.m_device_comport_in_use = true;
                    comport_device_info.m_device_is_active = false;

                    SerialPort port = new SerialPort();

                    // COM port configuration
                    port.PortName = comport_name;
                    port.BaudRate = DEFAULT_BAUDRATE;
                    port.Parity = DEFAULT_PARITY;
                    port.DataBits = DEFAULT_DATA_BITS;
                    port.StopBits = DEFAULT_STOP_BITS;
                    port.Handshake = DEFAULT_HANDSHAKE;
                    port.DtrEnable = DEFAULT_DTR_ENABLE;
                    port.RtsEnable = DEFAULT_RTS_ENABLE;

                    // to force a driver buffer size bigger than the default one
                    port.WriteBufferSize = DEFAULT_WRITE_BUFFER_SIZE;
                    port.ReadBufferSize = DEFAULT_READ_BUFFER_SIZE;

                    // node:
                    // -----
                    // Writing to a serial port intermittently fails with an UnauthorizedAccessException
                    // Due to a bug in the serial port implementation in .NET framework versions 2.0, 3.0, 3.5, 4.0 
                    // - https://support.microsoft.com/en-us/help/2015889/writing-to-a-serial-port-intermittently-fails-with-unauthorizedaccess
                    try
                    {
                        port.Open();
                        comport_device_info.m_device_comport_in_use = false;
                    }
                    catch { }

                    if (port.IsOpen == true)
                    {
                        // Cougar (= Probit) uart setting
                        // ------------------------------
                        // baudrate   :  9600
                        // data bits  :  8
                        // parity     :  none
                        // stop bits  :  1
                        // hand shake : not used
                        //
                        // since considered falsely as powered down if no handshake detected

                        // need to send an query to check if this is an active Probit device
                        port.Write("*IDN?");
                        port.BaseStream.Flush();
                        System.Threading.Thread.Sleep(CHECKING_DURATION / 5);                                           // wait a while for answer
                        port.Write("\r\n");
                        port.BaseStream.Flush();

                        // wait for an answer
                        if (short_scan == true)
                        {
                            System.Threading.Thread.Sleep(CHECKING_DURATION >> 1);                                      // half the checking duration
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(CHECKING_DURATION);
                        }
                        
                        // check the answer
                        String buffer = "";
                        try
                        {
                            buffer = port.ReadExisting();
                            if (buffer.Length >= CHECKING_LENGTH)                                                               // checking length is valid, seems to be a measurement device as it answer to the query
                            {
                                comport_device_info.m_device_is_active = true;
                                
                                if (buffer.Contains("FLUKE, 8808A") == true) 
                                {
                                    comport_device_info.m_device_name = eHardwareDeviceType.FLUKE_8808A.ToString();
                                }
                                else if (buffer.Contains("FLUKE, 45") == true)
                                {
                                    comport_device_info.m_device_name = eHardwareDeviceType.FLUKE_8846A.ToString();
                                }
                                else if (buffer.Contains("TEKTRONIX,TDS 2014") == true)
                                {
                                    comport_device_info.m_device_name = eHardwareDeviceType.TEKTRONIX_TDS2014.ToString();
                                }
                                else if (buffer.Contains("KORADKA3005P") == true)
                                {
                                    comport_device_info.m_device_name = eHardwareDeviceType.KORAD_KA3005P.ToString();
                                }
                                else if (IsExtechSDL400(buffer) == true)
                                {
                                    comport_device_info.m_device_name = eHardwareDeviceType.EXTECH_SDL400.ToString();
                                }
                                else if (short_scan == false)                                                               // enhance the scan for device that react slowly
                                {
                                    System.Threading.Thread.Sleep(OBSERVE_CHECKING_DURATION);                               // wait for more characters
                                    buffer = port.ReadExisting();
                                    if (IsExtechSDL400(buffer) == true)
                                    {
                                        comport_device_info.m_device_name = eHardwareDeviceType.EXTECH_SDL400.ToString();
                                    }
                                }
                            }
                            else
                            {
                                comport_device_info.m_device_is_active = false;
                            }
                        }
                        catch { }
                    }

                    if (port != null)
                    {
                        try
                        {
                            port.Close();
                        }
                        catch { }
                    }
                }
                return answer;
            }
            return false;
        }

        // ===

        /// <summary>
        /// node: complex function to address COM ports that are not on the same driver as RS232 Microsoft "standard"
        ///
        /// </summary>
        /// <returns></returns>
        private List<cCOMPortDeviceInfo> ScanPorts(Boolean short_scan, Boolean include_probit_devices)
        {
            List<cCOMPortDeviceInfo> comport_device_list = new List<cCOMPortDeviceInfo>();

            // scan comport that are not using generic serial driver
            // -----------------------------------------------------
            try
            {
                // scan USB devices
                ManagementObjectSearcher device_manager_entity = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPEntity");

                // Every PnP entity is enumerated, and any failure stops the rest of this pass
                // silently.
                foreach (ManagementObject device_manager_object in device_manager_entity.Get())
                {
                    cCOMPortDeviceInfo comport_device_info = new cCOMPortDeviceInfo();
                    Object entity_caption_object = device_manager_object["Caption"];

                    if (entity_caption_object != null)
                    {
                        try
                        {
                            // An exception while probing one device skips only that device.
                            if (CheckCOMPortForNoProbit(comport_device_info, entity_caption_object.ToString(), short_scan, include_probit_devices) == true)
                            {
                                comport_device_list.Add(comport_device_info);
                            }
                        }
                        catch (Exception e) { }
                    }
                }
            }
            catch (Exception e) { }

            // scan comport using generic serial driver
            // ----------------------------------------
            // This second pass finds ports the first pass missed; a failure here keeps whatever
            // the first pass found.
            try
            {
                ManagementObjectSearcher port_entity = new ManagementObjectSearcher("root\\WMI", "SELECT * FROM MSSerial_PortName");
                foreach (ManagementObject device_object in port_entity.Get())
                {
                    cCOMPortDeviceInfo comport_device_info = new cCOMPortDeviceInfo();

                    // get the real name of this port
                    try
                    {
                        // A missing InstanceName or PortName property throws and skips only that
                        // port.
                        if (CheckCOMPortForNoProbit(comport_device_info, device_object["InstanceName"].ToString(), device_object["PortName"].ToString(), short_scan, include_probit_devices) == true)
                        {
                            // check if the port wasn't already added to the list
                            Boolean already_in_list = false;
                            foreach (cCOMPortDeviceInfo comport_info in comport_device_list)
                            {
                                // Ports are matched by name, so a port found by both passes
                                // appears once with its first-pass details.
                                if (comport_info.m_device_comport_name == comport_device_info.m_device_comport_name)
                                {
                                    already_in_list = true;
                                    break;
                                }
                            }

                            // add port to the list
                            if (already_in_list == false)
                            {
                                comport_device_list.Add(comport_device_info);
                            }
                        }
                    }
                    catch (Exception e) { }
                }
            }
            catch (NotImplementedException)
            {
                // Without WMI (Mono) there are no names to filter on: every port the platform lists
                // is probed, and only ports on which a device answers are taken.
                foreach (String comport_name in SerialPort.GetPortNames())
                {
                    cCOMPortDeviceInfo comport_device_info = new cCOMPortDeviceInfo();
                    if (CheckCOMPortForNoProbit(comport_device_info, comport_name, comport_name, short_scan, true) == true
                        && comport_device_info.m_device_is_active == true)
                    {
                        comport_device_list.Add(comport_device_info);
                    }
                }
            }
            catch (Exception e) { }

            comport_device_list.TrimExcess();
            return comport_device_list;
        }

        // ===

        /// <summary>
        /// 
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        private Boolean IsExtechSDL400(String buffer)
        {
            // This looks for an STX byte followed by a carriage return exactly 15 characters
            // later, e.g. STX at index 3 needs '\r' at index 18.
            for (Int32 i = 0; i < buffer.Length; i++)                                                                   // get around character 0x02 is the probity STX. So search for \r at after buffer position 15
            {
                if (buffer[i] == 0x02)                                                                                  // this char is Start of TeXT
                {
                    // If an STX is too close to the end to have a 15-character frame after it, the
                    // search stops, so later STX bytes are never checked.
                    if (i + 15 < buffer.Length)                                                                         // it's mean now that the length is exceed, so leave the loop
                    {
                        if (buffer[i + 15] == '\r')                                                                     // this chark is Carried Return FROM Serial Port String data
                        {
                            return true;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            return false;
        }
    }
}
