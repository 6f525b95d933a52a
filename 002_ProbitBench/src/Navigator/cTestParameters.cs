/*
 * Holds the conditions a test session ran under: software versions, electrical settings and a
 * description of the device under test, all read from one time element. Equals compares all
 * thirteen fields, so tests are grouped into one set only when every field matches. Numeric and
 * flag settings are nullable so that a key missing from the element stays null and can be shown as
 * "n.a." instead of zero.
 */
namespace Navigator
{
    using ProbitConstants.TimeElement;

    public class cTestParameters
    {
        // VARIABLES
        public string m_program_version;
        public string m_firmware_version;
        public string m_dll_version;

        /// <summary>
        /// Null here and below means the key was absent from the element.
        /// </summary>
        public bool? m_default_config = null;
        public double? m_high_voltage = null;
        public double? m_low_voltage = null;
        public byte? m_rise_time = null;
        public byte? m_fall_time = null;
        public double? m_current_limit = null;

        public string m_dut_name;
        public string m_dut_manufacturer;
        public string m_dut_version;
        public string m_dut_comment;


        // FUNCTIONS
        public override bool Equals(object obj)
        {
            // Only an object of exactly this type can match. Strings and nullables compare by
            // value with null equal to null, and doubles compare exactly, so 5 and 5.0000001 count
            // as different sessions.
            if (obj != null)
            {
                if (obj.GetType() == typeof(cTestParameters))
                {
                    cTestParameters search = (cTestParameters)obj;
                    if ((search.m_dut_name == m_dut_name) && (search.m_dut_manufacturer == m_dut_manufacturer) && (search.m_dut_version == m_dut_version) && (search.m_dut_comment == m_dut_comment))
                    {
                        if ((search.m_default_config == m_default_config) && (search.m_high_voltage == m_high_voltage) && (search.m_low_voltage == m_low_voltage) && (search.m_rise_time == m_rise_time) && (search.m_fall_time == m_fall_time) && (search.m_current_limit == m_current_limit) &&
                             (search.m_program_version == m_program_version) && (search.m_firmware_version == m_firmware_version) && (search.m_dll_version == m_dll_version))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Every field is reset first, then each key is read. Nullable settings go through a
        /// temporary and are assigned only when GetData reports success, so a missing "Rise time"
        /// leaves m_rise_time null rather than 0.
        /// </summary>
        public void SetByTimeElement(cTimeElement test)
        {
            // CLEAR
            m_program_version = null;
            m_firmware_version = null;
            m_dll_version = null;
            m_default_config = null;
            m_high_voltage = null;
            m_low_voltage = null;
            m_rise_time = null;
            m_fall_time = null;
            m_current_limit = null;
            m_dut_name = null;
            m_dut_manufacturer = null;
            m_dut_version = null;
            m_dut_comment = null;

            // SET PARAMTERS
            test.GetData("Program version", out m_program_version);
            test.GetData("Firmware version", out m_firmware_version);
            test.GetData("DLL version", out m_dll_version);

            bool tmp_bool = false;
            if (test.GetData("Default config", out tmp_bool))
            {
                m_default_config = tmp_bool;
            }
            double tmp_double = 0;
            if (test.GetData("High voltage", out tmp_double))
            {
                m_high_voltage = tmp_double;
            }
            tmp_double = 0;
            if (test.GetData("Low voltage", out tmp_double))
            {
                m_low_voltage = tmp_double;
            }
            tmp_double = 0;
            if (test.GetData("Current limit", out tmp_double))
            {
                m_current_limit = tmp_double;
            }
            byte tmp_byte = 0;
            if (test.GetData("Rise time", out tmp_byte))
            {
                m_rise_time = tmp_byte;
            }
            tmp_byte = 0;
            if (test.GetData("Fall time", out tmp_byte))
            {
                m_fall_time = tmp_byte;
            }
            test.GetData("DUT name", out m_dut_name);
            test.GetData("DUT manufacturer", out m_dut_manufacturer);
            test.GetData("DUT version", out m_dut_version);
            test.GetData("DUT comment", out m_dut_comment);
        }

        public override string ToString()
        {
            try
            {
                // DUT fields in the order name, version, manufacturer, comment; null fields render
                // as empty text.
                return m_dut_name + " / " + m_dut_version + " / " + m_dut_manufacturer + " / " + m_dut_comment;
            }
            catch { }
            return "unknown";
        }


        /// <summary>
        /// Copies every field; strings and nullable values need no deeper copy.
        /// </summary>
        public cTestParameters GetCopy()
        {
            cTestParameters copy = new cTestParameters();
            copy.m_program_version = m_program_version;
            copy.m_firmware_version = m_firmware_version;
            copy.m_dll_version = m_dll_version;
            copy.m_default_config = m_default_config;
            copy.m_high_voltage = m_high_voltage;
            copy.m_low_voltage = m_low_voltage;
            copy.m_rise_time = m_rise_time;
            copy.m_fall_time = m_fall_time;
            copy.m_current_limit = m_current_limit;
            copy.m_dut_name = m_dut_name;
            copy.m_dut_manufacturer = m_dut_manufacturer;
            copy.m_dut_version = m_dut_version;
            copy.m_dut_comment = m_dut_comment;
            return copy;
        }
    }
}
