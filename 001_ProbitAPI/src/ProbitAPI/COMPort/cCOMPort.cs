/*
 * Finds serial ports that carry ProBIT hardware and opens one of them as a byte stream. ScanPorts
 * first queries WMI for Plug and Play entities and serial port names; where the WMI port-name
 * query throws NotImplementedException, it walks the platform's port names instead. Each candidate
 * is classified by name and briefly opened to see whether it is free and streaming.
 * DoDeviceDiscovery turns those results into cProbitConnectionInfo entries and groups extra
 * channels under their channel-0 device. Init must run before discovery, ConnectTo or GetStream,
 * and discovery refuses to run while this instance's own port is open.
 */
using ProbitAPI.COMPort.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Threading;
using static ProbitAPI.Global.Defines;

namespace ProbitAPI.COMPort
{
    /// <summary>
    /// Owns one SerialPort, created by Init and reused by every ConnectTo. Probing uses separate
    /// short-lived SerialPort objects, so classifying ports never changes this connection's
    /// settings or state.
    /// </summary>
    internal class cCOMPort
    {
        #region constants
        private const uint MAX_HOST_PIN_LENGTH = 0u;
        private const int MAX_DISCOVERABLE_HOSTS = -1; // checks all available comports for a ProBIT Hardware
        private const ePhysicalLayerType PHYSICAL_LAYER_TYPE = ePhysicalLayerType.COMPORT;
        /// <summary>
        /// Used when the constructor or SetBaudrate gets zero or a negative value. It is also the
        /// probe rate for PROBIT_LAB and unidentified ports; the other identified types are probed
        /// at 921600.
        /// </summary>
        private const int DEFAULT_BAUDRATE = 230400;
        private const Parity DEFAULT_PARITY = Parity.None;
        private const int DEFAULT_DATA_BITS = 8;
        private const StopBits DEFAULT_STOP_BITS = StopBits.One;
        private const Handshake DEFAULT_HANDSHAKE = Handshake.None;
        /// <summary>
        /// DTR is raised and RTS left low on every open, both by ConnectTo and by the probes.
        /// Values set through SetDTR or SetRTS while connected are therefore overwritten on the
        /// next ConnectTo.
        /// </summary>
        private const bool DEFAULT_DTR_ENABLE = true;
        private const bool DEFAULT_RTS_ENABLE = false;
        private const int DEFAULT_WRITE_BUFFER_SIZE = 16384;
        private const int DEFAULT_READ_BUFFER_SIZE = 16384;
        /// <summary>
        /// Milliseconds a probe waits after opening a port before reading what has arrived, so each
        /// probed port adds at least about one second to the scan.
        /// </summary>
        private const int CHECKING_DURATION = 1000;
        /// <summary>
        /// Minimum number of characters ReadExisting must return for a probed port to count as
        /// active; for example, 19 characters after the wait leave m_device_is_active false.
        /// </summary>
        private const int CHECKING_LENGTH = 20;
        #endregion constants

        #region attributes
        /// <summary>
        /// Null until Init runs; ExceptionDisconnect replaces it with a fresh, unopened instance.
        /// </summary>
        private SerialPort m_comport_client;
        /// <summary>
        /// Port name taken from the host passed to ConnectTo; it stays empty until a connect
        /// attempt reaches the configuration step.
        /// </summary>
        private string m_comport_name;
        private Parity m_parity;
        private int m_baudrate;
        private Handshake m_handshake;
        /// <summary>
        /// Gate checked by ConnectTo, GetStream, IsConnected and discovery; Init sets it and
        /// nothing here clears it.
        /// </summary>
        private bool m_is_initialized;
        #endregion attributes

        #region methods
        /// <summary>
        /// Stores configuration only; no SerialPort exists until Init. A baudrate of 0 or below
        /// selects DEFAULT_BAUDRATE, so cCOMPort(0) connects at 230400 and cCOMPort(921600) at
        /// 921600.
        /// </summary>
        public cCOMPort(int baudrate)
        {
            m_comport_client = null;
            m_comport_name = "";

            // Setzen der Defaultwerte:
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

        /// <summary>
        /// If this object is finalised while still connected, Disconnect closes the port.
        /// </summary>
        ~cCOMPort()
        {
            Disconnect();
        }

        /// <summary>
        /// The first call creates the SerialPort; later calls keep it and return true, so calling
        /// Init again does not drop an open connection.
        /// </summary>
        public bool Init()
        {
            if (!m_is_initialized)
            {
                m_comport_client = new SerialPort();
                m_is_initialized = true;
            }

            return m_is_initialized;
        }

        /// <summary>
        /// Filtered discovery: ports whose names match no known ProBIT type are left out. Entries
        /// are appended to the caller's list, which is not cleared first.
        /// </summary>
        public bool GetConnectionList(List<cProbitConnectionInfo> probit_connection_list)
        {
            return DoDeviceDiscovery(probit_connection_list, true);
        }
        /// <summary>
        /// With filter false, unmatched ports are reported as PROBIT_UNKNOWN instead of being
        /// dropped. The result is false when Init has not run, the list is null or this instance's
        /// port is open.
        /// </summary>
        public bool GetConnectionList(List<cProbitConnectionInfo> probit_connection_list, bool filter)
        {
            return DoDeviceDiscovery(probit_connection_list, filter);
        }

        /// <summary>
        /// Returns the open port's BaseStream, or null in any of these cases: Init has not run, the
        /// previous connection cannot be closed, connect_to_host is null, host_pin is not empty, or
        /// opening throws or leaves the port closed. The stream belongs to this instance's
        /// SerialPort, so Disconnect ends it.
        /// </summary>
        public Stream ConnectTo(cProbitConnectionInfo connect_to_host, string host_pin, bool use_rts_workaround)
        {
            // Any earlier connection is closed first so the port settings below can be changed; if
            // the port is still open afterwards, the attempt is aborted with null.
            if (m_comport_client != null && m_is_initialized)
            {
                // Verbindung trennen, falls vorhanden:
                if (!Disconnect())
                {
                    return null;
                }

                // Only an empty host_pin leads to a connection; a non-empty PIN falls through to
                // the null result. The host's port name is used as given.
                if (connect_to_host != null && host_pin.Length <= 0)
                {
                    // Verbindung aufbauen:
                    m_comport_name = connect_to_host.m_device_comport_name;
                    m_comport_client.PortName = m_comport_name;
                    // Baud, parity and handshake come from the fields set by the constructor and
                    // the Set methods. All other settings are the fixed defaults, so RTS and DTR
                    // return to their defaults on each connect.
                    m_comport_client.BaudRate = m_baudrate;
                    m_comport_client.Parity = m_parity;
                    m_comport_client.DataBits = DEFAULT_DATA_BITS;
                    m_comport_client.StopBits = DEFAULT_STOP_BITS;
                    m_comport_client.Handshake = m_handshake;
                    m_comport_client.DtrEnable = DEFAULT_DTR_ENABLE;
                    m_comport_client.RtsEnable = DEFAULT_RTS_ENABLE;
                    m_comport_client.WriteBufferSize = DEFAULT_WRITE_BUFFER_SIZE;
                    m_comport_client.ReadBufferSize = DEFAULT_READ_BUFFER_SIZE;
                    try
                    {
                        // Open throws when the port is missing or held elsewhere; the empty catch
                        // turns that into the null result at the end.
                        m_comport_client.Open();
                        if (m_comport_client.IsOpen)
                        {
                            // With the workaround, the RTS line is raised and immediately lowered
                            // once after opening, leaving it low as configured.
                            if (use_rts_workaround)
                            {
                                m_comport_client.RtsEnable = true;
                                m_comport_client.RtsEnable = false;
                            }
                            // GetStream returns this same BaseStream for as long as the port stays
                            // open.
                            return m_comport_client.BaseStream;
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns true when no SerialPort exists or when it is closed after Close. Exceptions from
        /// Close are swallowed, and IsOpen afterwards decides the result.
        /// </summary>
        public bool Disconnect()
        {
            if (m_comport_client != null)
            {
                try
                {
                    m_comport_client.Close();
                }
                catch
                {
                }
                return !m_comport_client.IsOpen;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Drops the current SerialPort without calling Close: its finalizer is suppressed and a
        /// new, unopened instance takes its place. IsConnected and GetStream then report no
        /// connection, and a later ConnectTo starts from the fresh object. The result is always
        /// true, and before Init nothing changes.
        /// </summary>
        public bool ExceptionDisconnect()
        {
            if (m_comport_client != null)
            {
                GC.SuppressFinalize(m_comport_client);
            }
            if(m_comport_client != null)
            {
                m_comport_client = new SerialPort();
            }
            return true;
        }

        /// <summary>
        /// False before Init; otherwise it mirrors SerialPort.IsOpen.
        /// </summary>
        public bool IsConnected()
        {
            if (m_comport_client != null && m_is_initialized)
            {
                return m_comport_client.IsOpen;
            }
            else return false;
        }

        // Settings for 'Advanced' menue mode
        // setze Baudrate (wird nur in nächstem
        // Verbindungsaufbau berücksichtigt)
        public void SetBaudrate(int baudrate)
        {
            // Zero or a negative value restores DEFAULT_BAUDRATE, as in the constructor; for
            // example, SetBaudrate(-1) gives 230400.
            if (baudrate <= 0)
            {
                m_baudrate = DEFAULT_BAUDRATE;
            }
            else
            {
                m_baudrate = baudrate;
            }
        }

        // setze Parität (wird nur in nächstem
        // Verbindungsaufbau berücksichtigt)
        public void SetParity(Parity? parity)
        {
            // Null restores DEFAULT_PARITY, which is no parity.
            if (parity == null)
            {
                m_parity = DEFAULT_PARITY;
            }
            else
            {
                m_parity = parity.Value;
            }
        }

        // setze Handshake (wird nur in nächstem
        // Verbindungsaufbau berücksichtigt)
        public void SetHandshake(Handshake? handshake)
        {
            // Null restores DEFAULT_HANDSHAKE, which is no handshake.
            if (handshake == null)
            {
                m_handshake = DEFAULT_HANDSHAKE;
            }
            else
            {
                m_handshake = handshake.Value;
            }
        }

        // setze RTS (wird sofort aktiviert, falls überhaupt sinnvoll)
        public void SetRTS(bool enable)
        {
            // Ignored while the port is closed. ConnectTo sets RTS to DEFAULT_RTS_ENABLE on every
            // open, so a value set here does not survive a reconnect.
            if (m_comport_client != null && m_comport_client.IsOpen)
            {
                m_comport_client.RtsEnable = enable;
            }
        }

        // setze DTR (wird sofort aktiviert, falls überhaupt sinnvoll)
        public void SetDTR(bool enable)
        {
            // Ignored while the port is closed. ConnectTo sets DTR to DEFAULT_DTR_ENABLE on every
            // open, so a value set here does not survive a reconnect.
            if (m_comport_client != null && m_comport_client.IsOpen)
            {
                m_comport_client.DtrEnable = enable;
            }
        }

        /// <summary>
        /// Null before Init or while the port is closed; because the BaseStream access is inside
        /// try, a failure there also yields null.
        /// </summary>
        public Stream GetStream()
        {
            if (m_comport_client != null && m_is_initialized)
            {
                try
                {
                    if (m_comport_client.IsOpen)
                    {
                        return m_comport_client.BaseStream;
                    }
                }
                catch
                {
                }
            }

            return null;
        }

        /// <summary>
        /// Fills probit_connection_list in two passes over the ScanPorts results. Pass one wraps
        /// each result in a cProbitConnectionInfo and adds channel-0 entries, unless an entry with
        /// the same device ID is already listed; entries on any other channel are held back. Pass
        /// two attaches each held-back entry to the multichannel_connection_info of the first
        /// listed entry for the same device. Example: results for device X on channels 0 and 1 give
        /// one list entry for channel 0, with the channel-1 entry nested under it.
        /// </summary>
        private bool DoDeviceDiscovery(List<cProbitConnectionInfo> probit_connection_list, bool filter)
        {
            // Returns false without scanning when Init has not run, the list is null or this
            // instance's own port is open. Otherwise the result is true, even when no port is
            // found.
            if (m_comport_client != null && probit_connection_list != null && m_is_initialized)
            {
                // Obwohl der COMPort selbst nicht verfügbar zu sein braucht, um die
                // Kommunikationsdaten eines Geräts am COMPort zu erhalten, wird explizit
                // gefordert, dass der COMPort nicht geöffnet ist.
                if (!m_comport_client.IsOpen)
                {
                    // alle COMPorts analysieren, doch mit ProbitDeviceInfo unterlegt:
                    List<cCOMPortDeviceInfo> comport_device_info = ScanPorts(filter);

                    // alle Channels, die erst in einer zweiten Runde eingetragen werden dürfen:
                    List<cProbitConnectionInfo> multichannel_connection_list = new List<cProbitConnectionInfo>();
                    // Each scan result is copied field by field; PHYSICAL_LAYER_TYPE marks every
                    // entry as a serial-port connection.
                    for (int cpdi_index = 0; cpdi_index < comport_device_info.Count; cpdi_index++)
                    {
                        cProbitConnectionInfo probit_device_info = new cProbitConnectionInfo(
                            PHYSICAL_LAYER_TYPE,
                            comport_device_info[cpdi_index].m_device_name,
                            comport_device_info[cpdi_index].m_device_comport_name,
                            comport_device_info[cpdi_index].m_device_id,
                            comport_device_info[cpdi_index].m_device_comport_in_use,
                            comport_device_info[cpdi_index].m_device_is_active);

                        // Channel 0 wird zuerst eingetragen, damit danach die zugehörigen
                        // Channelangaben nachgetragen werden können.
                        // Channel <> 0 -> multichannel_connection_list
                        // Channel = 0 -> probit_connection_list
                        if (probit_device_info.GetChannelNumber() == 0)
                        {
                            // Ist diese Verbindung als einfach oder multichannel bereits eingetragen?
                            bool found = false;
                            for (int probit_connection_list_index = 0; probit_connection_list_index < probit_connection_list.Count; probit_connection_list_index++)
                            {
                                // The duplicate test uses the device ID, so running discovery
                                // twice into the same list does not add the same channel-0 device
                                // again.
                                if (probit_connection_list[probit_connection_list_index].IsSameDevice(probit_device_info.m_device_id))
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                probit_connection_list.Add(probit_device_info);
                            }
                        }
                        else
                        {
                            multichannel_connection_list.Add(probit_device_info);
                        }
                    }
                    
                    // die multichannel_connection_list in die probit_connection_list eintragen:
                    while (multichannel_connection_list.Count > 0)
                    {
                        // Always takes the head of the queue. The head is removed at the end of
                        // every iteration whether or not it was attached, so the loop visits each
                        // deferred entry exactly once.
                        cProbitConnectionInfo current_info = multichannel_connection_list[0];
                        // prüfe, ob dieses Device bereits in die probit_device_list eingetragen ist,
                        // und ob es eine bestimmte Channelangabe besitzt:
                        int index = -1;
                        for (int probit_connection_list_index = 0; probit_connection_list_index < probit_connection_list.Count; probit_connection_list_index++)
                        {
                            // Only the first entry with the same device ID is considered. If its
                            // channel number equals the deferred entry's, the deferred entry is
                            // dropped as already known; otherwise that entry becomes the parent.
                            if (probit_connection_list[probit_connection_list_index].IsSameDevice(current_info.m_device_id))
                            {
                                // bereits vorhanden, wird der der jeweilige Channel bereits eingetragen,
                                // bzw. nur eingetragen, wenn er einen anderen Channel repräsentiert:
                                if (probit_connection_list[probit_connection_list_index].GetChannelNumber() == current_info.GetChannelNumber())
                                {
                                    // die Verbindung ist bereits bekannt:
                                    break;
                                }
                                index = probit_connection_list_index;
                                break;
                            }
                        }
                        // A deferred channel with no matching device in the list leaves index at
                        // -1 and is discarded.
                        if (index >= 0)
                        {
                            probit_connection_list[index].multichannel_connection_info.Add(current_info);
                        }

                        multichannel_connection_list.RemoveAt(0);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Classifies a port from the WMI serial port-name table or from the no-WMI fallback;
        /// device_name is the instance name and comport_name the port name, which must contain
        /// "COM" or start with "/dev/". The first matching device-ID fragment in device_name sets
        /// the hardware type and probe baud rate. A matched port, or an unknown port when filter is
        /// false, is then probed. The result says only whether the port is reported; busy or silent
        /// ports still return true, with their flags showing their state.
        /// </summary>
        private bool CheckCOMPortForProbit2(cCOMPortDeviceInfo comport_device_info, string device_name, string comport_name, bool filter)
        {
            if (comport_device_info != null && device_name != null && comport_name != null
                && (comport_name.Contains("COM") || comport_name.StartsWith("/dev/")))
            {
                // prüft, ob ProBIT über den gegebenen device_name COMPort vorhanden ist und
                // ließt die Geräte-ID aus.
                bool isProBITport = false;
                int baudrate = DEFAULT_BAUDRATE;

                // Fragments are tested in this order and the first hit wins; all types except
                // PROBIT_LAB are probed at 921600 baud.
                if (device_name.Contains(@"FTDIBUS\VID_0403+PID_D047+"))
                {
                    comport_device_info.m_device_name = eHardwareDeviceType.PROBIT_LAB2.ToString();
                    baudrate = 921600;
                    isProBITport = true;
                }
                else if (device_name.Contains(@"FTDIBUS\VID_0403+PID_D043+"))
                {
                    comport_device_info.m_device_name = eHardwareDeviceType.PROBIT_LAB.ToString();
                    baudrate = DEFAULT_BAUDRATE;
                    isProBITport = true;
                }
                else if (device_name.Contains(@"FTDIBUS\VID_0403+PID_D044+"))
                {
                    comport_device_info.m_device_name = eHardwareDeviceType.PROBIT_GEARS.ToString();
                    baudrate = 921600;
                    isProBITport = true;
                }
                else if (device_name.Contains(@"FTDIBUS\VID_0403+PID_D045+"))
                {
                    comport_device_info.m_device_name = eHardwareDeviceType.PROBIT_DIAGNOSTIC.ToString();
                    baudrate = 921600;
                    isProBITport = true;
                }
                else if (device_name.Contains(@"FTDIBUS\VID_0403+PID_D046+"))
                {
                    comport_device_info.m_device_name = eHardwareDeviceType.PROBIT_SNIFFER.ToString();
                    baudrate = 921600;
                    isProBITport = true;
                }
                else if (device_name.Contains(@"FTDIBUS\VID_0403+PID_D042+"))
                {
                    comport_device_info.m_device_name = eHardwareDeviceType.PROBIT_SITE.ToString();
                    baudrate = 921600;
                    isProBITport = true;
                }
                else if (device_name.Contains(@"FTDIBUS\VID_0403+PID_D040+"))
                {
                    comport_device_info.m_device_name = eHardwareDeviceType.PROBIT_DONGLE.ToString();
                    baudrate = 921600;
                    isProBITport = true;
                }
                else
                {
                    // An unidentified port keeps DEFAULT_BAUDRATE for its probe when filter is
                    // false.
                    comport_device_info.m_device_name = eHardwareDeviceType.PROBIT_UNKNOWN.ToString();
                    if (filter)
                    {
                        // gefilterte Listen scheiden auch nicht genauer bestimmte
                        // ProBIT Ports aus.
                        isProBITport = false;
                    }
                    else
                    {
                        isProBITport = true;
                    }
                }

                if (isProBITport)
                {
                    // probe existing comport, if there is a ProBIT device which can collect information about it
                    comport_device_info.m_device_comport_name = comport_name;
                    // The device ID is the instance name without its last two characters. In the
                    // fallback scan the instance name ends in "_0", so the ID prefix plus
                    // "ttyUSB0_0" becomes the prefix plus "ttyUSB0".
                    comport_device_info.m_device_id = device_name.Substring(0, device_name.Length - 2);

                    comport_device_info.m_device_comport_in_use = true;       // conservative approach; force setting to false if comport is accessible
                    comport_device_info.m_device_is_active = false;        // conservative approach; force setting to true if actual data on serial stream are available

                    // A separate SerialPort is used for the probe, so this instance's connection
                    // settings are left untouched.
                    SerialPort comport_client = new SerialPort();
                    comport_client.PortName = comport_name;
                    comport_client.BaudRate = baudrate;
                    comport_client.Parity = DEFAULT_PARITY;
                    comport_client.DataBits = DEFAULT_DATA_BITS;
                    comport_client.StopBits = DEFAULT_STOP_BITS;
                    comport_client.Handshake = DEFAULT_HANDSHAKE;
                    comport_client.DtrEnable = DEFAULT_DTR_ENABLE;
                    comport_client.RtsEnable = DEFAULT_RTS_ENABLE;
                    comport_client.WriteBufferSize = DEFAULT_WRITE_BUFFER_SIZE;
                    comport_client.ReadBufferSize = DEFAULT_READ_BUFFER_SIZE;
                    // Mono's ReadExisting waits for the first byte; a silent port must not stop the scan
                    comport_client.ReadTimeout = 0;
                    try
                    {
                        // A successful Open clears the in-use flag. If Open throws because the
                        // port is missing, busy or denied, the flag stays true and the data check
                        // is skipped.
                        comport_client.Open();
                        comport_device_info.m_device_comport_in_use = false;
                    }
                    catch
                    {
                    }

                    if (comport_client.IsOpen)
                    {
                        Stream s = comport_client.BaseStream;

                        // The probe sends no request and only reads what arrives during the
                        // one-second wait, so only a device that transmits unprompted counts as
                        // active.
                        s.Flush();
                        Thread.Sleep(CHECKING_DURATION);

                        try 
                        {
                            string read = comport_client.ReadExisting();
                            if (read.Length >= CHECKING_LENGTH)
                            {
                                comport_device_info.m_device_is_active = true;
                            }
                            else
                            {
                                comport_device_info.m_device_is_active = false;
                            }
                        }
                        catch
                        {
                        }
                    }
                    // The probe port is closed before returning so that a later ConnectTo can open
                    // it; errors from Close are ignored.
                    if (comport_client != null)
                    {
                        try
                        {
                            comport_client.Close();
                        }
                        catch 
                        {
                        }
                    }
                }

                return isProBITport;
            }
            return false;
        }

        /// <summary>
        /// Classifies a Plug and Play entity from Win32_PnPEntity; device_manager_name is its
        /// Caption and id its DeviceID. The caption must contain "COM" and is matched against each
        /// type's hardware name in a fixed order, first hit wins. The port name is then cut out of
        /// the caption. Probing and the return value follow CheckCOMPortForProbit2, except that the
        /// device ID is stored unchanged and no read timeout is set.
        /// </summary>
        private bool CheckCOMPortForProbit1(cCOMPortDeviceInfo comport_device_info, string device_manager_name, string id, bool filter)
        {
            if (comport_device_info != null && device_manager_name != null 
                && device_manager_name.Contains("COM"))
            {
                // prüft, ob ProBIT über den gegebenen device_manager_name COMPort vorhanden ist und 
                // ließt die Geräte-ID aus.
                bool isProBITport = false;
                int baudrate = DEFAULT_BAUDRATE;

                // Tests run in this order and the first contained hardware name wins, so if one
                // hardware name contains another, the earlier test claims the caption.
                if (device_manager_name.Contains(cProbitConnectionInfo.GetHardwareName(eHardwareDeviceType.PROBIT_LAB2)))
                {
                    comport_device_info.m_device_name = eHardwareDeviceType.PROBIT_LAB2.ToString();
                    baudrate = 921600;
                    isProBITport = true;
                }
                else if (device_manager_name.Contains(cProbitConnectionInfo.GetHardwareName(eHardwareDeviceType.PROBIT_LAB)))
                {
                    comport_device_info.m_device_name = eHardwareDeviceType.PROBIT_LAB.ToString();
                    baudrate = DEFAULT_BAUDRATE;
                    isProBITport = true;
                }
                else if (device_manager_name.Contains(cProbitConnectionInfo.GetHardwareName(eHardwareDeviceType.PROBIT_GEARS)))
                {
                    comport_device_info.m_device_name = eHardwareDeviceType.PROBIT_GEARS.ToString();
                    baudrate = 921600;
                    isProBITport = true;
                }
                else if (device_manager_name.Contains(cProbitConnectionInfo.GetHardwareName(eHardwareDeviceType.PROBIT_DIAGNOSTIC)))
                {
                    comport_device_info.m_device_name = eHardwareDeviceType.PROBIT_DIAGNOSTIC.ToString();
                    baudrate = 921600;
                    isProBITport = true;
                }
                else if (device_manager_name.Contains(cProbitConnectionInfo.GetHardwareName(eHardwareDeviceType.PROBIT_SNIFFER)))
                {
                    comport_device_info.m_device_name = eHardwareDeviceType.PROBIT_SNIFFER.ToString();
                    baudrate = 921600;
                    isProBITport = true;
                }
                else if (device_manager_name.Contains(cProbitConnectionInfo.GetHardwareName(eHardwareDeviceType.PROBIT_SITE)))
                {
                    comport_device_info.m_device_name = eHardwareDeviceType.PROBIT_SITE.ToString();
                    baudrate = 921600;
                    isProBITport = true;
                }
                else if (device_manager_name.Contains(cProbitConnectionInfo.GetHardwareName(eHardwareDeviceType.PROBIT_DONGLE)))
                {
                    comport_device_info.m_device_name = eHardwareDeviceType.PROBIT_DONGLE.ToString();
                    baudrate = 921600;
                    isProBITport = true;
                }
                else
                {
                    comport_device_info.m_device_name = eHardwareDeviceType.PROBIT_UNKNOWN.ToString();
                    if (filter)
                    {
                        // gefilterte Listen scheiden auch nicht genauer bestimmte 
                        // ProBIT Ports aus.
                        isProBITport = false;
                    }
                    else
                    {
                        isProBITport = true;
                    }
                }

                if(isProBITport)
                {
                    // probe existing comport, if there is a ProBIT device which can collect information about it
                    String portname = device_manager_name.Substring(device_manager_name.IndexOf("COM"));
                    portname = portname.Replace(")", "");
                    portname = portname.Replace(" ", "");

                    comport_device_info.m_device_comport_name = portname;
                    // The WMI DeviceID is kept whole here. ScanPorts compares port names, not IDs,
                    // when it removes duplicates.
                    comport_device_info.m_device_id = id;

                    comport_device_info.m_device_comport_in_use = true;       // conservative approach; force setting to false if comport is accessible
                    comport_device_info.m_device_is_active = false;        // conservative approach; force setting to true if actual data on serial stream are available

                    // The probe settings match CheckCOMPortForProbit2, but ReadTimeout is left at
                    // its default here.
                    SerialPort comport_client = new SerialPort();
                    comport_client.PortName = portname;
                    comport_client.BaudRate = baudrate;
                    comport_client.Parity = DEFAULT_PARITY;
                    comport_client.DataBits = DEFAULT_DATA_BITS;
                    comport_client.StopBits = DEFAULT_STOP_BITS;
                    comport_client.Handshake = DEFAULT_HANDSHAKE;
                    comport_client.DtrEnable = DEFAULT_DTR_ENABLE;
                    comport_client.RtsEnable = DEFAULT_RTS_ENABLE;
                    comport_client.WriteBufferSize = DEFAULT_WRITE_BUFFER_SIZE;
                    comport_client.ReadBufferSize = DEFAULT_READ_BUFFER_SIZE;
                    try
                    {
                        comport_client.Open();
                        comport_device_info.m_device_comport_in_use = false;
                    }
                    catch
                    {
                    }

                    if(comport_client.IsOpen)
                    {
                        // Same one-second passive listen as in CheckCOMPortForProbit2:
                        // CHECKING_LENGTH or more received characters mark the port active.
                        comport_client.BaseStream.Flush();
                        Thread.Sleep(CHECKING_DURATION);

                        try
                        {
                            string read = comport_client.ReadExisting();
                            if (read.Length >= CHECKING_LENGTH)
                            {
                                comport_device_info.m_device_is_active = true;
                            }
                            else
                            {
                                comport_device_info.m_device_is_active = false;
                            }
                        }
                        catch
                        {
                        }
                    }
                    // The probe port is closed before returning so that a later ConnectTo can open
                    // it; errors from Close are ignored.
                    if (comport_client != null)
                    {
                        try
                        {
                            comport_client.Close();
                        }
                        catch
                        {
                        }
                    }
                }

                return isProBITport;
            }
            return false;
        }

        /// <summary>
        /// POSIX realpath from libc resolves symbolic links into the buffer it is given and returns
        /// a null pointer on failure. It is reached only through GetProductID in the fallback scan,
        /// which runs when the WMI port query is not implemented.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("libc")]
        private static extern IntPtr realpath(string path, System.Text.StringBuilder resolved_path);

        /// <summary>
        /// udev links a USB serial port under /dev/serial/by-id by its product string
        /// (usb-maker_ProbitLab_serial-if00-port0, the name the Device Manager caption shows);
        /// the product's ID prefix, or the current product's for a port without such a link.
        /// </summary>
        private static string GetProductID(string port_name)
        {
            // For enum value type, entry type-1 is returned, so this array must stay in the order
            // of eHardwareDeviceType values 1 to 7, and a new type needs an entry in both.
            string[] product_ids = { cProbitConnectionInfo.basic_pbl_id, cProbitConnectionInfo.basic_pbg_id, cProbitConnectionInfo.basic_pbd_id, cProbitConnectionInfo.basic_pbs_id,
                                     cProbitConnectionInfo.basic_pbl2_id, cProbitConnectionInfo.basic_pbsite_id, cProbitConnectionInfo.basic_pbdongle_id };
            // Buffers that realpath writes the resolved paths into; both are reused for every
            // link.
            System.Text.StringBuilder port = new System.Text.StringBuilder(4096), link = new System.Text.StringBuilder(4096);
            // Without /dev/serial/by-id the loop runs zero times and the default ID is returned.
            foreach (string link_name in Directory.Exists("/dev/serial/by-id") ? Directory.GetFiles("/dev/serial/by-id") : new string[0])
            {
                // A port and a link match when both resolve to the same absolute path; if either
                // path fails to resolve, that link is skipped.
                if (realpath(port_name, port) != IntPtr.Zero && realpath(link_name, link) != IntPtr.Zero && port.ToString() == link.ToString())
                {
                    for (int type = 1; type <= product_ids.Length; type++)
                    {
                        // The hardware name must appear between underscores in the link's file
                        // name, and the first type found decides.
                        if (Path.GetFileName(link_name).Contains("_" + cProbitConnectionInfo.GetHardwareName((eHardwareDeviceType)type) + "_"))
                            return product_ids[type - 1];
                    }
                }
            }
            // Reached when no by-id link resolves to this port or names a known type.
            return cProbitConnectionInfo.basic_pbl2_id;
        }

        /// <summary>
        /// Builds the candidate list in up to three stages. Stage one classifies every Plug and
        /// Play entity through CheckCOMPortForProbit1. Stage two classifies WMI serial port names
        /// through CheckCOMPortForProbit2 and skips port names stage one already found. If the
        /// stage-two query throws NotImplementedException, the platform's port names are probed
        /// instead and only active devices are kept. Each candidate port is held open for about a
        /// second, so scan time grows with the number of candidates.
        /// </summary>
        private List<cCOMPortDeviceInfo> ScanPorts(bool filter)
        {
            List<cCOMPortDeviceInfo> comport_index_list = new List<cCOMPortDeviceInfo>();

            // Any failure of the stage-one query, including a platform without WMI, is swallowed
            // here and leaves the list empty for stage two.
            try
            {
                // primary scan algorithm
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(
                @"root\CIMV2",
                "SELECT * FROM Win32_PnPEntity");

                ManagementObjectCollection collection = searcher.Get();
                foreach (ManagementObject obj in collection)
                {
                    cCOMPortDeviceInfo comport_device_info = new cCOMPortDeviceInfo();

                    object deviceCaption = obj["Caption"];
                    object deviceID = obj["DeviceID"];

                    // Entities without a caption or ID are skipped, and an exception while
                    // classifying one entity drops only that entity.
                    if (deviceCaption != null && deviceID != null)
                    {
                        // Identifiziere ProBIT-Hardware in dieser Liste
                        try
                        {
                            if (CheckCOMPortForProbit1(comport_device_info, deviceCaption.ToString(), deviceID.ToString(), filter))
                            {
                                comport_index_list.Add(comport_device_info);
                            }
                        }
                        catch (Exception)
                        {
                        }

                    }
                }
            }
            catch (Exception)
            {
            }

            try
            {
                // FTDI drivers may hide protocol ports in DeviceManager, add their existence
                ManagementObjectSearcher searcher2 = new ManagementObjectSearcher(
                @"root\WMI",
                "SELECT * FROM MSSerial_PortName");

                // Stage two: NotImplementedException from this query switches to the port-name
                // fallback below; any other exception ends the stage silently.
                ManagementObjectCollection collection2 = searcher2.Get();
                foreach (ManagementObject obj2 in collection2)
                {
                    cCOMPortDeviceInfo comport_device_info = new cCOMPortDeviceInfo();

                    // Identifiziere ProBIT-Hardware in dieser Liste
                    try
                    {
                        object instanceName = obj2["InstanceName"];
                        object portName = obj2["PortName"];

                        // A null InstanceName or PortName throws on ToString; the catch below then
                        // skips only this entry.
                        if (CheckCOMPortForProbit2(comport_device_info, instanceName.ToString(), portName.ToString(), filter))
                        {
                            // check for duplicates:
                            bool duplicate = false;
                            foreach (cCOMPortDeviceInfo info in comport_index_list)
                            {
                                // Duplicates are judged by port name alone, so a port already
                                // found in stage one keeps its stage-one type and ID.
                                if (info.m_device_comport_name == comport_device_info.m_device_comport_name)
                                {
                                    // found duplicate, skip adding
                                    duplicate = true;
                                    break;
                                }
                            }
                            if (!duplicate)
                            {
                                comport_index_list.Add(comport_device_info);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }

                }
            }
            catch (NotImplementedException)
            {
                // Without WMI (Mono) the platform's port names are probed as the product udev names
                // them after, else as the current product (the instance name carrying the port in
                // place of the serial number), and only ports on which the device is found streaming
                // are taken.
                foreach (string port_name in SerialPort.GetPortNames())
                {
                    cCOMPortDeviceInfo comport_device_info = new cCOMPortDeviceInfo();
                    // The built name passes through the same fragment matching and two-character
                    // trim as a WMI instance name. Requiring m_device_is_active drops ports that
                    // were busy or silent during the one-second probe.
                    if (CheckCOMPortForProbit2(comport_device_info, GetProductID(port_name) + Path.GetFileName(port_name) + "_0", port_name, filter)
                        && comport_device_info.m_device_is_active)
                    {
                        comport_index_list.Add(comport_device_info);
                    }
                }
            }
            catch (Exception)
            {
            }

            // TrimExcess only releases spare capacity; the returned list is never null and may be
            // empty.
            comport_index_list.TrimExcess();
            return comport_index_list;
        }

        #endregion methods
    }
}
