/*
 * Groups the tests run under one set of parameters, identified only by its cTestParameters. Equals
 * accepts a raw cTimeElement, a cTestParameters or another cTestSet and compares parameters; this
 * is how each parsed tag finds its set. AddTestInfo finds or creates the matching cTestInfo and
 * passes the result on. ReplaceTestResults copies results from another set into tests with the
 * same identity. String properties expose the parameters for a property grid with units and "n.a."
 * for missing values, and ToString(int) joins them into text reports.
 */
namespace Navigator
{
    using ProbitConstants.TimeElement;
    using SequencesDLLInterface.Sequences;
    using SupportLibrary.Enum;
    using SupportLibrary.PropertyGrid;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;


    public class cTestSet
    {
        // TEST PARAMETERS
        public cTestParameters m_test_parameters = new cTestParameters();
        /// <summary>
        /// Tests in insertion order, matched by part, chapter and name.
        /// </summary>
        public List<cTestInfo> m_test_info_list = new List<cTestInfo>();

        // CONSTRUCTOR
        public cTestSet() { }

        // FUNCTIONS
        public override bool Equals(object obj)
        {
            // Matches by exact runtime type. A cTimeElement is first parsed into a temporary
            // cTestParameters, so the element's parameter keys decide membership. Another set with
            // null parameters never matches.
            if (obj != null)
            {
                if (obj.GetType() == typeof(cTimeElement))
                {
                    cTestParameters session = new cTestParameters();
                    session.SetByTimeElement((cTimeElement)obj);
                    return session.Equals(m_test_parameters);
                }
                else if (obj.GetType() == typeof(cTestParameters))
                {
                    return ((cTestParameters)obj).Equals(m_test_parameters);
                }
                else if (obj.GetType() == typeof(cTestSet))
                {
                    if (((cTestSet)obj).m_test_parameters != null)
                    {
                        return ((cTestSet)obj).m_test_parameters.Equals(m_test_parameters);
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
        /// Finds the first test whose part, chapter and name equal the element's, creating and
        /// appending one if none matches, then adds the result. A null result only makes sure the
        /// test exists.
        /// </summary>
        public void AddTestInfo(cTimeElement test, cTimeElement? test_result)
        {
            cTestInfo test_info = null;

            for (int i = 0; (i < m_test_info_list.Count) && (test_info == null); i++)
            {
                if (m_test_info_list[i] != null)
                {
                    if (m_test_info_list[i].Equals(test))
                    {
                        test_info = m_test_info_list[i];
                    }
                }
            }

            if (test_info == null)
            {
                test_info = cTestInfo.CreateFromTimeElement(test);
                m_test_info_list.Add(test_info);

            }

            test_info.AddTestResult(test, test_result);
        }

        /// <summary>
        /// Like the element overload, but the test is matched against the sequence's
        /// GetNameWithPart text and the result is stored as a copy.
        /// </summary>
        public void AddTestInfo(aTestsequence test, cTestInfoResults test_result)
        {
            cTestInfo test_info = null;

            for (int i = 0; (i < m_test_info_list.Count) && (test_info == null); i++)
            {
                if (m_test_info_list[i] != null)
                {
                    if (m_test_info_list[i].Equals(test))
                    {
                        test_info = m_test_info_list[i];
                    }
                }
            }

            if (test_info == null)
            {
                test_info = cTestInfo.CreateFromTestsequence(test);
                m_test_info_list.Add(test_info);

            }

            test_info.AddTestResult(test_result);
        }

        /// <summary>
        /// Each own test takes the results of every equal test in the other set. Since each
        /// replacement clears first, the last equal test wins if there are several. Tests absent
        /// from the other set keep their results, and tests only in the other set are not added.
        /// </summary>
        public void ReplaceTestResults(cTestSet set)
        {
            if (set != null)
            {
                for (int i = 0; i < m_test_info_list.Count; i++)
                {
                    cTestInfo info = m_test_info_list[i];
                    if (info != null)
                    {
                        foreach (cTestInfo replace in set.m_test_info_list)
                        {
                            if (info.Equals(replace))
                            {
                                info.ReplaceTestResults(replace);
                            }
                        }
                    }

                }
            }
        }


        /// <summary>
        /// Creates a set with parameters from the element and no tests.
        /// </summary>
        public static cTestSet CreateFromTimeElement(cTimeElement test)
        {
            cTestSet set = new cTestSet();
            set.m_test_parameters.SetByTimeElement(test);
            return set;
        }

        public override string ToString()
        {
            return m_test_parameters.ToString();
        }

        /// <summary>
        /// Report type 0 lists DUT, software and test conditions, and 1 omits the test conditions.
        /// Any other value falls back to the one-line summary from ToString().
        /// </summary>
        public string ToString(int report_type)
        {
            switch (report_type)
            {
                case (0):
                    string ret = "";
                    // Each line ends with CRLF except the last, so callers can append without a
                    // trailing blank line.
                    ret += "DUT name: " + DUTName + "\r\n";
                    ret += "DUT version: " + DUTVersion + "\r\n";
                    ret += "DUT manufacturer: " + DUTManufacturer + "\r\n";
                    ret += "DUT comment: " + DUTComment + "\r\n";
                    ret += "ProbitBench: " + ProgramVersion + "\r\n";
                    ret += "Test system firmware: " + FirmwareVersion + "\r\n";
                    ret += "Test procedures: " + DLLVersion + "\r\n";
                    ret += "Default test conditions: " + DefaultConfig + "\r\n";
                    ret += "High / low voltage: " + Levels + "\r\n";
                    ret += "Rise / fall time: " + Slopes + "\r\n";
                    ret += "Current limit: " + CurrentLimit;
                    return ret;
                case (1):
                    string ret2 = "";
                    ret2 += "DUT name: " + DUTName + "\r\n";
                    ret2 += "DUT version: " + DUTVersion + "\r\n";
                    ret2 += "DUT manufacturer: " + DUTManufacturer + "\r\n";
                    ret2 += "DUT comment: " + DUTComment + "\r\n";
                    ret2 += "ProbitBench: " + ProgramVersion + "\r\n";
                    ret2 += "Test system firmware: " + FirmwareVersion + "\r\n";
                    ret2 += "Test procedures: " + DLLVersion;
                    return ret2;
            }
            return ToString();
        }

        /// <summary>
        /// With parameters_only true the copy has the same parameters but an empty test list;
        /// otherwise every test is deep copied.
        /// </summary>
        public cTestSet GetCopy(bool parameters_only)
        {
            cTestSet copy = new cTestSet();
            copy.m_test_parameters = m_test_parameters.GetCopy();

            if (!parameters_only)
            {
                foreach (cTestInfo origin in m_test_info_list)
                {
                    copy.m_test_info_list.Add(origin.GetCopy());
                }
            }

            return copy;
        }

        // PROPERTIES
        [Description("Program version used with this test set"), Category("1. Software"), DisplayName("Program version")]
        public string ProgramVersion
        {
            get
            {
                if (m_test_parameters.m_program_version != null)
                {
                    return m_test_parameters.m_program_version;
                }
                return "n.a.";
            }
            // This setter, like those of all properties below, is empty, so values assigned
            // through a property grid are discarded.
            set
            {
            }
        }

        [Description("Firmware version uses with this test set"), Category("1. Software"), DisplayName("Firmware version")]
        public string FirmwareVersion
        {
            get
            {
                if (m_test_parameters.m_firmware_version != null)
                {
                    return m_test_parameters.m_firmware_version;
                }
                return "n.a.";
            }
            set
            {
            }
        }

        [Description("DLL version used with this test set"), Category("1. Software"), DisplayName("DLL version")]
        public string DLLVersion
        {
            get
            {
                if (m_test_parameters.m_dll_version != null)
                {
                    return m_test_parameters.m_dll_version;
                }
                return "n.a.";
            }
            set
            {

            }
        }

        [Description("Name of the DUT"), Category("2. DUT"), DisplayName("Name")]
        public string DUTName
        {
            get
            {
                if (m_test_parameters.m_dut_name != null)
                {
                    return m_test_parameters.m_dut_name;
                }
                return "n.a.";
            }
            set
            {
            }
        }

        [Description("Version of the DUT"), Category("2. DUT"), DisplayName("Version")]
        public string DUTVersion
        {
            get
            {
                if (m_test_parameters.m_dut_version != null)
                {
                    return m_test_parameters.m_dut_version;
                }
                return "n.a.";
            }
            set
            {
            }
        }

        [Description("Manufacturer of the DUT"), Category("2. DUT"), DisplayName("Manufacturer")]
        public string DUTManufacturer
        {
            get
            {
                if (m_test_parameters.m_dut_manufacturer != null)
                {
                    return m_test_parameters.m_dut_manufacturer;
                }
                return "n.a.";
            }
            set
            {
            }
        }

        [Description("Additional comment on this DUT"), Category("2. DUT"), DisplayName("Comment")]
        public string DUTComment
        {
            get
            {
                if (m_test_parameters.m_dut_comment != null)
                {
                    return m_test_parameters.m_dut_comment;
                }
                return "n.a.";
            }
            set
            {
            }
        }

        [Description("Default test conditions used with this test set"), Category("3. Testparameters"), DisplayName("Default test conditions")]
        public string DefaultConfig
        {
            get
            {
                if (m_test_parameters.m_default_config != null)
                {
                    // The flag is turned into text by cPropertyGrid.cYesNo.GetItem.
                    return cPropertyGrid.cYesNo.GetItem(m_test_parameters.m_default_config.Value);
                }
                return "n.a.";
            }
            set
            {
            }
        }

        [Description("High / low level test condition"), Category("3. Testparameters"), DisplayName("High / low level")]
        public string Levels
        {
            get
            {
                // Each side is formatted on its own, e.g. high 12 and low missing give "12 V /
                // n.a."; numbers use the current culture's format.
                string ret = "";
                if (m_test_parameters.m_high_voltage != null)
                {
                    ret += m_test_parameters.m_high_voltage.ToString() + " V";
                }
                else
                {
                    ret += "n.a.";
                }
                ret += " / ";
                if (m_test_parameters.m_low_voltage != null)
                {
                    ret += m_test_parameters.m_low_voltage.ToString() + " V";
                }
                else
                {
                    ret += "n.a.";
                }
                return ret;
            }
            set
            {
            }
        }

        [Description("Rise / fall time test condition"), Category("3. Testparameters"), DisplayName("Rise / fall time")]
        public string Slopes
        {
            get
            {
                // Whole byte values labelled in microseconds, e.g. rise 5 and fall 10 give "5 µs /
                // 10 µs".
                string ret = "";
                if (m_test_parameters.m_rise_time != null)
                {
                    ret += m_test_parameters.m_rise_time.ToString() + " µs";
                }
                else
                {
                    ret += "n.a.";
                }
                ret += " / ";
                if (m_test_parameters.m_fall_time != null)
                {
                    ret += m_test_parameters.m_fall_time.ToString() + " µs";
                }
                else
                {
                    ret += "n.a.";
                }
                return ret;
            }
            set
            {
            }
        }

        [Description("Current limit test condition"), Category("3. Testparameters"), DisplayName("Current limit")]
        public string CurrentLimit
        {
            get
            {
                // Milliamperes, e.g. 100 gives "100 mA"; a missing value gives "n.a.".
                string ret = "";
                if (m_test_parameters.m_current_limit != null)
                {
                    ret += m_test_parameters.m_current_limit.ToString() + " mA";
                }
                else
                {
                    ret += "n.a.";
                }
                return ret;
            }
            set
            {
            }
        }

    }

}
