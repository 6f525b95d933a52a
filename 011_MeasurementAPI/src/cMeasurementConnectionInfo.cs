/*
 * Describes one found measurement port: its physical layer, device type, COM port name and whether
 * the port was in use. Static tables turn device types into display names and classify port names
 * by substring. Default serial settings for each device family sit alongside; all are 9600 baud
 * with no parity or handshake, except BGLIB at 115200.
 */
using Defines = MeasurementAPI.Global.Defines;
using System.IO.Ports;

namespace MeasurementAPI
{
    public class cMeasurementConnectionInfo
    {
        public const int DEFAULT_MULTIMETER_BAUDRATE = 9600;
        public const Parity DEFAULT_MULTIMETER_PARITY = Parity.None;
        public const Handshake DEFAULT_MULTIMETER_HANDSHAKE = Handshake.None;

        public const int DEFAULT_FLUKE_BAUDRATE = 9600;
        public const Parity DEFAULT_FLUKE_PARITY = Parity.None;
        public const Handshake DEFAULT_FLUKE_HANDSHAKE = Handshake.None;

        public const int DEFAULT_EXTECH_BAUDRATE = 9600;
        public const Parity DEFAULT_EXTECH_PARITY = Parity.None;
        public const Handshake DEFAULT_EXTECH_HANDSHAKE = Handshake.None;

        public const int DEFAULT_TEKTRONIX_BAUDRATE = 9600;
        public const Parity DEFAULT_TEKTRONIX_PARITY = Parity.None;
        public const Handshake DEFAULT_TEKTRONIX_HANDSHAKE = Handshake.None;

        public const int DEFAULT_KORAD_BAUDRATE = 9600;
        public const Parity DEFAULT_KORAD_PARITY = Parity.None;
        public const Handshake DEFAULT_KORAD_HANDSHAKE = Handshake.None;

        public const int DEFAULT_BGLIB_BAUDRATE = 115200;
        public const Parity DEFAULT_BGLIB_PARITY = Parity.None;
        public const Handshake DEFAULT_BGLIB_HANDSHAKE = Handshake.None;

        public const int DEFAULT_TMCL_BAUDRATE = 9600;
        public const Parity DEFAULT_TMCL_PARITY = Parity.None;
        public const Handshake DEFAULT_TMCL_HANDSHAKE = Handshake.None;



        //constant data:
        private static readonly string[] m_device_names = new string[]
        {
            "Unknown",
            "Fluke 8808A",
            "Fluke 8846A",
            "Extech SDL400",
            "Tektronix TDS2014",
            "Korad KA3005P",
            "RS232",
            "BGLIB",
            "TMCL",
            "Gigahertz-Optik MSC15",
            "Gigahertz-Optik BTS256",
        };

        /// <summary>
        /// Index 0 is a placeholder that IsProbitDevice skips, so only the later entries are
        /// matched.
        /// </summary>
        private static readonly string[] m_probit_device_names = new string[]
        {
            "Unknown",
            "ProbitLab",
            "ProbitGears",
            "ProbitDiagnostic",
            "ProbitSniffer",
            "ProbitLab2"
        };

        /// <summary>
        /// Port descriptions that mark a port as possibly a measurement device. One of them is in
        /// German, for localized systems.
        /// </summary>
        private static readonly string[] m_possible_measurement_device_names = new string[]
        {
            "USB Serial Port",
            "JLink CDC UART Port",
            "Serielles USB-Gerät"
        };

        //variable data:
        public readonly Defines.ePhysicalLayerType m_physical_layer_type;
        public readonly Defines.eHardwareDeviceType m_device_type;
        public readonly string m_device_comport_name;
        /// <summary>
        /// Fixed at construction; the class never rechecks the port.
        /// </summary>
        public readonly bool m_device_comport_in_use;





        /// <summary>
        /// Indexes the name table by the enum's numeric value, so the table order must follow
        /// eHardwareDeviceType. A value outside the table throws IndexOutOfRangeException instead
        /// of returning a name.
        /// </summary>
        public static string GetHardwareName(Defines.eHardwareDeviceType type)
        {
            return m_device_names[(int)type];
        }

        /// <summary>
        /// A case-sensitive substring match from index 1 onwards, where a name containing any entry
        /// anywhere counts. One entry is a prefix of another, so a name containing the longer entry
        /// already matches the shorter one. A null name gives false.
        /// </summary>
        internal static bool IsProbitDevice(string name)
        {
            if (name == null) return false;
            for (int ii = 1; ii < m_probit_device_names.Length; ii++)
            {
                if (name.Contains(m_probit_device_names[ii])) return true;
            }
            return false;
        }

        /// <summary>
        /// The same substring test, but starting at index 0 because this table has no placeholder
        /// entry.
        /// </summary>
        internal static bool IsPossibleMeasurementDevice(string name)
        {
            if (name == null) return false;
            for (int ii = 0; ii < m_possible_measurement_device_names.Length; ii++)
            {
                if (name.Contains(m_possible_measurement_device_names[ii])) return true;
            }
            return false;
        }





        public cMeasurementConnectionInfo(Defines.ePhysicalLayerType physical_layer_type, Defines.eHardwareDeviceType device_type, string comport_name, bool comport_in_use)
        {
            m_physical_layer_type = physical_layer_type;
            m_device_type = device_type;
            m_device_comport_name = comport_name;
            m_device_comport_in_use = comport_in_use;
        }

        /// <summary>
        /// Turns device_name into the enum through cEnum.GetEnum, passing UNKNOWN as the fallback
        /// argument.
        /// </summary>
        public cMeasurementConnectionInfo(Defines.ePhysicalLayerType physical_layer_type, string device_name, string comport_name, bool comport_in_use)
        {
            m_physical_layer_type = physical_layer_type;
            m_device_type = SupportLibrary.Enum.cEnum.GetEnum<Defines.eHardwareDeviceType>(device_name, false, Defines.eHardwareDeviceType.UNKNOWN);
            m_device_comport_name = comport_name;
            m_device_comport_in_use = comport_in_use;
        }



        /// <summary>
        /// All fields are readonly values or strings, so the copy is independent of the original.
        /// </summary>
        public cMeasurementConnectionInfo GetCopy()
        {
            return new cMeasurementConnectionInfo(m_physical_layer_type, m_device_type, m_device_comport_name, m_device_comport_in_use);
        }

        public string GetName()
        {
            return GetHardwareName(m_device_type);
        }

        /// <summary>
        /// The device name followed by the port in parentheses, such as "name (COM3)". A null port
        /// name leaves empty parentheses, because concatenating null adds nothing.
        /// </summary>
        public override string ToString()
        {
            return GetName() + " (" + m_device_comport_name + ")";
        }
    }
}
