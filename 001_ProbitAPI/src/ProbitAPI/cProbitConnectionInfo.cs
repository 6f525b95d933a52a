/*
 * Holds one discovered device connection: its layer type, device type, port name, device id and
 * whether it is in use or active. Read-only fields are set once in a constructor. Display names
 * come from a table indexed by device type. Lab2 device ids are parsed so that channels of the
 * same unit can be matched and numbered.
 */
using ProbitAPI.Global;
using SupportLibrary.Enum;

namespace ProbitAPI
{
    public class cProbitConnectionInfo
    {
        /// <summary>
        /// Indexed by the integer value of eHardwareDeviceType, so the order here must follow the
        /// enum. A value outside the range makes GetHardwareName throw.
        /// </summary>
        private static readonly string[] m_device_names = new string[]
        {
            "Unknown",
            "ProbitLab",
            "ProbitGears",
            "ProbitDiagnostic",
            "ProbitSniffer",
            "ProbitLab2",
            "ProbitSite",
            "ProbitDongle",
        };

        /// <summary>
        /// Prefixes looked for inside a device id. Only the Lab2 prefix is parsed in this class.
        /// </summary>
        internal const string basic_pbl_id = "FTDIBUS\\VID_0403+PID_D043+";
        internal const string basic_pbg_id = "FTDIBUS\\VID_0403+PID_D044+";
        internal const string basic_pbd_id = "FTDIBUS\\VID_0403+PID_D045+";
        internal const string basic_pbs_id = "FTDIBUS\\VID_0403+PID_D046+";
        internal const string basic_pbl2_id = "FTDIBUS\\VID_0403+PID_D047+";
        internal const string basic_pbsite_id = "FTDIBUS\\VID_0403+PID_D042+";
        internal const string basic_pbdongle_id = "FTDIBUS\\VID_0403+PID_D040+";

        /// <summary>
        /// Suffixes that ToString adds to the device name for the in-use and inactive states.
        /// </summary>
        internal const string IN_USE = " in use";
        internal const string IS_INACTIVE = " is off";
        internal const string IS_ACTIVE = "";

        public const int DEFAULT_PROBIT_BAUDRATE = 230400;

        public const int DEFAULT_PROBIT_LAB_BAUDRATE = 230400;
        public const int DEFAULT_PROBIT_GEARS_BAUDRATE = 921600;
        public const int DEFAULT_PROBIT_DIAGNOSTIC_BAUDRATE = 921600;
        public const int DEFAULT_PROBIT_SNIFFER_BAUDRATE = 921600;
        public const int DEFAULT_PROBIT_LAB2_BAUDRATE = 921600;
        public const int DEFAULT_PROBIT_SITE_BAUDRATE = 921600;
        public const int DEFAULT_PROBIT_DONGLE_BAUDRATE = 921600;

        public readonly Defines.ePhysicalLayerType m_physical_layer_type;
        public readonly int m_host_id;
        public readonly Defines.eHardwareDeviceType m_device_type;
        public readonly string m_device_comport_name;
        public readonly string m_device_id;
        public readonly bool m_device_comport_in_use;
        public readonly bool m_device_is_active;

        /// <summary>
        /// A device can be connected only when its port is free and the device is active.
        /// </summary>
        public bool IsConnectable
        {
            get { return !m_device_comport_in_use && m_device_is_active; }
        }
        public bool IsInUse
        {
            get { return m_device_comport_in_use; }
        }
        public bool IsActive
        {
            get { return m_device_is_active; }
        }

        /// <summary>
        /// The reference is readonly but the list can still be changed. It starts empty and is not
        /// carried over by GetCopy.
        /// </summary>
        public readonly System.Collections.Generic.List<cProbitConnectionInfo>
            multichannel_connection_info =
            new System.Collections.Generic.List<cProbitConnectionInfo>();

        /// <summary>
        /// For GEARS, SITE and DONGLE devices the stored active flag is forced to true, whatever
        /// device_is_active says.
        /// </summary>
        public cProbitConnectionInfo(
            Defines.ePhysicalLayerType physical_layer_type,
            Defines.eHardwareDeviceType device_type,
            string comport_name,
            string device_id,
            bool comport_in_use,
            bool device_is_active
        )
        {
            this.m_physical_layer_type = physical_layer_type;
            this.m_device_type = device_type;
            this.m_device_comport_name = comport_name;
            this.m_device_id = device_id;
            this.m_device_comport_in_use = comport_in_use;
            this.m_device_is_active = device_is_active;

            //Dongle must be always active due to the process of determing whether it is plugged in
            if (this.m_device_type == Defines.eHardwareDeviceType.PROBIT_GEARS)
            {
                this.m_device_is_active = true;
            }
            if (this.m_device_type == Defines.eHardwareDeviceType.PROBIT_SITE)
            {
                this.m_device_is_active = true;
            }
            if (this.m_device_type == Defines.eHardwareDeviceType.PROBIT_DONGLE)
            {
                this.m_device_is_active = true;
            }
        }
        public cProbitConnectionInfo(
            Defines.ePhysicalLayerType physical_layer_type,
            string device_name,
            string comport_name,
            string device_id,
            bool comport_in_use,
            bool device_is_active
        )
        {
            this.m_physical_layer_type = physical_layer_type;
            // The device type is parsed from its name by cEnum.GetEnum. The same forcing to active
            // then applies as in the other constructor.
            this.m_device_type = cEnum.GetEnum<Defines.eHardwareDeviceType>(device_name, false);
            this.m_device_comport_name = comport_name;
            this.m_device_id = device_id;
            this.m_device_comport_in_use = comport_in_use;
            this.m_device_is_active = device_is_active;

            //Dongle must be always active due to the process of determing whether it is plugged in
            if (this.m_device_type == Defines.eHardwareDeviceType.PROBIT_GEARS)
            {
                this.m_device_is_active = true;
            }
            if (this.m_device_type == Defines.eHardwareDeviceType.PROBIT_SITE)
            {
                this.m_device_is_active = true;
            }
            if (this.m_device_type == Defines.eHardwareDeviceType.PROBIT_DONGLE)
            {
                this.m_device_is_active = true;
            }
        }

        /// <summary>
        /// For Lab2 devices, both ids must hold the Lab2 prefix. Only the 8-character serial number
        /// after the prefix is compared, so channels A and B of one unit match. Example:
        /// "…+12345678A" and "…+12345678B" return true. Any other device type needs an exact string
        /// match. For Lab2, both m_device_id and compare_id must be non-null.
        /// </summary>
        public bool IsSameDevice(string compare_id)
        {
            if (this.m_device_type == Defines.eHardwareDeviceType.PROBIT_LAB2)
            {
                if (
                    this.m_device_id.Contains(basic_pbl2_id)
                    && compare_id.Contains(basic_pbl2_id)
                )
                {
                    try
                    {
                        // Takes 9 characters after the prefix: 8 for the serial number and 1 for
                        // the channel letter. If fewer than 9 remain, Substring throws and the
                        // catch returns false.
                        string substring_1 = this.m_device_id.Substring(
                            this.m_device_id.IndexOf(basic_pbl2_id) + basic_pbl2_id.Length,
                            9
                        );
                        string channel_1 = substring_1.Substring(8);
                        string serial_number_1 = substring_1.Substring(0, 8);

                        string substring_2 = compare_id.Substring(
                            compare_id.IndexOf(basic_pbl2_id) + basic_pbl2_id.Length,
                            9
                        );
                        string channel_2 = substring_2.Substring(8);
                        string serial_number_2 = substring_2.Substring(0, 8);

                        return (serial_number_1 == serial_number_2);
                    }
                    catch
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return (this.m_device_id == compare_id);
            }
        }

        /// <summary>
        /// Returns 1 only for a Lab2 id whose 9th character after the prefix is "B". Every other
        /// case, including a parse failure or a non-Lab2 device, returns 0.
        /// </summary>
        public int GetChannelNumber()
        {
            if (
                this.m_device_type == Defines.eHardwareDeviceType.PROBIT_LAB2
                && this.m_device_id.Contains(basic_pbl2_id)
            )
            {
                try
                {
                    string substring_1 = this.m_device_id.Substring(
                        this.m_device_id.IndexOf(basic_pbl2_id) + basic_pbl2_id.Length,
                        9
                    );
                    string channel_1 = substring_1.Substring(8);
                    string serial_number_1 = substring_1.Substring(0, 8);

                    if (channel_1 == "A")
                    {
                        return 0;
                    }
                    else if (channel_1 == "B")
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
                catch
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Goes through the first constructor, so the forced-active rule is applied again and the
        /// copy gets its own empty multichannel list.
        /// </summary>
        public cProbitConnectionInfo GetCopy()
        {
            return new cProbitConnectionInfo(
                m_physical_layer_type,
                m_device_type,
                m_device_comport_name,
                m_device_id,
                m_device_comport_in_use,
                m_device_is_active
            );
        }
        /// <summary>
        /// Throws if the enum value falls outside the name table.
        /// </summary>
        public static string GetHardwareName(Defines.eHardwareDeviceType type)
        {
            return m_device_names[(int)type];
        }

        public string GetName(bool add_comport_name)
        {
            return (
                add_comport_name
                    ? (GetHardwareName(this.m_device_type) + " (" + this.m_device_comport_name + ")")
                    : GetHardwareName(this.m_device_type)
            );
        }

        /// <summary>
        /// In-use takes priority over the active state. Example: a port in use gives "ProbitLab
        /// (COM3) in use" even if the device is also inactive.
        /// </summary>
        public override string ToString()
        {
            if (m_device_comport_in_use)
            {
                return this.GetName(true) + IN_USE;
            }
            else if (m_device_is_active)
            {
                return this.GetName(true) ?? "";
            }
            else
            {
                return this.GetName(true) + IS_INACTIVE;
            }
        }
    }
}
