/*
 * Builds the read-only property-grid view of a loaded scan report: bus idle voltage with the
 * physical error flags, two scope captures, hardware, firmware and database header text, a
 * signature check, per-class device and error counts, and an expandable list of per-device
 * entries. UpdateProperty stores the report and binds this object to the grid, and the grid then
 * reads the getters, which recompute their values from m_report on every read. Each cScanContent
 * getter first calls IsValid, so a missing or invalid report yields "n.a." values instead of
 * exceptions. Status values are cReportStatus objects built from a nullable pass flag (null when
 * there is no data), a text and a third flag. Every setter that exists is empty.
 * cReportDeviceProperties wraps one report device together with the report's DALI world and
 * formats that device's version, classes, errors, signal quality, logical unit, operating mode and
 * addresses.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ProbitBench.ProbitFramework;
using SupportLibrary.PropertyGrid;
using SupportLibrary.Numbers;

namespace ProbitBench.Navigator
{
    /// <summary>
    /// represents the main logic of this application
    /// </summary>
    internal partial class cNavigator : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// represents generation of device content for property grid
        /// </summary>
        private partial class cScanContent
        {
            #region properties
            #region scan summary
            /// <summary>
            /// idle voltage
            /// </summary>
			[DisplayName("Start idle voltage")]
            [Description("")]
            [Category("1. Scan summary")]
			public cReportStatus ScanStartIdleVoltage
			{
				// Merges the idle voltage statistics with the seven physical error flags into one
				// status. The result fails whenever any flag is set or the checked voltage falls
				// outside the 12.0 to 20.5 V band. Otherwise it passes. With a zero counter and no
				// flag set, the status is true and the text is the not-available string.
				get
				{
                    // no content
                    if (!IsValid())
                    {
                        // A null pass flag marks "no data". It is kept apart from true (pass) and
                        // false (fail), which the grid receives in the other branches.
                        return new cReportStatus(null, NOT_AVAILABLE_STRING, false);
                    }

                    // evaluate counter 
                    uint idle_voltage_counter = this.m_report.m_dali_world.m_signal_quality.m_idle_voltage.m_number_counter;
                    // Min and max are stored in millivolts, but the average is stored in tenths of
                    // a millivolt, which is why the divisors differ. For example, a min of 16234
                    // gives 16234 / 1000.0 = 16.234 V before it goes through cNumbers.Round with 1
                    // as the second argument.
                    double idle_voltage_value_min = cNumbers.Round(this.m_report.m_dali_world.m_signal_quality.m_idle_voltage.m_number_min / 1000.0, 1);      // mV -> V
                    // An average of 162340 gives 162340 / 10000.0 = 16.234 V, so after division it
                    // is on the same scale as min and max.
                    double idle_voltage_value_avg = cNumbers.Round(this.m_report.m_dali_world.m_signal_quality.m_idle_voltage.m_number_avg / 10000.0, 1);     // 0.1 mV -> V
                    // The range checks below compare these rounded values, not the raw readings,
                    // so a reading that rounds onto a limit is judged as the limit itself.
                    double idle_voltage_value_max = cNumbers.Round(this.m_report.m_dali_world.m_signal_quality.m_idle_voltage.m_number_max / 1000.0, 1);      // mV -> V
                    // overvoltage starts true if any one of the seven physical error flags is set.
                    // The range checks below can set it to true but never clear it, so any set
                    // flag forces a failing status regardless of the measured voltage.
                    bool overvoltage = this.m_report.m_dali_world.m_signal_quality.m_physical_error_occured__overvoltage ||
                                       this.m_report.m_dali_world.m_signal_quality.m_physical_error_occured__wrong_polarity ||
                                       this.m_report.m_dali_world.m_signal_quality.m_physical_error_occured__shortage ||
                                       this.m_report.m_dali_world.m_signal_quality.m_physical_error_occured__overload ||
                                       this.m_report.m_dali_world.m_signal_quality.m_physical_error_occured__wire_length ||
                                       this.m_report.m_dali_world.m_signal_quality.m_physical_error_occured__connection_lost ||
                                       this.m_report.m_dali_world.m_signal_quality.m_physical_error_occured__no_dali_bus;
                    // Passed as the third cReportStatus argument. It ends up true only when the
                    // voltage lies in the inner warning band and no physical error flag was set.
                    bool not_available = false;
                    // Collects the voltage part first. One " | "-separated note per set error flag
                    // is appended afterwards.
                    string string_result = "";


                    // counter is 0
                    if (idle_voltage_counter == 0)
                    {
                        // With no measurement, no voltage is printed and both range checks are
                        // skipped, so only the physical error flags decide the status.
                        string_result = cNavigator.cScanContent.NOT_AVAILABLE_STRING;
                    }
                    // only one voltage protocol was executed -> min value = avg value = max value
                    else if (idle_voltage_counter == 1)
                    {
                        // With exactly one measurement, min, avg and max are the same value, so
                        // only min is printed and checked against both the lower and upper limits.
                        string_result += idle_voltage_value_min.ToString() + "V";

                        // Outer band: at or below 10.0 V, or above 22.5 V, is a hard failure, and
                        // the third flag is forced false. For example, 9.8 V fails this test. A
                        // value from above 12.0 up to 20.5 V matches neither branch and leaves
                        // both flags as they were.
                        if ((idle_voltage_value_min <= 10.0) ||
                            (idle_voltage_value_min > 22.5))
                        {
                            not_available = false;
                            overvoltage = true;
                        }
                        else if ((idle_voltage_value_min <= 12.0) ||
                                 (idle_voltage_value_min > 20.5))
                        {
                            // Inner band: above 10.0 up to 12.0 V, or above 20.5 up to 22.5 V,
                            // also fails. Here the third flag is true only if no physical error
                            // flag was set beforehand. For example, 11.5 V with no flags gives a
                            // false status with the third flag true.
                            not_available = !overvoltage;
                            overvoltage = true;
                        }
                    }
                    // more then one voltage protocol was executed -> consider min, avg and max value
                    else
                    {
                        // With several measurements all three values are printed. The range checks
                        // below use only min for the lower limits and only max for the upper
                        // limits, so avg is display-only.
                        string_result += idle_voltage_value_min.ToString() + "V (min.)";
                        string_result += " | ";
                        string_result += idle_voltage_value_avg.ToString() + "V (avg.)";
                        string_result += " | ";
                        string_result += idle_voltage_value_max.ToString() + "V (max.)";

                        // Example: min 11.0 V and max 19.0 V. This test is false (11.0 > 10.0 and
                        // 19.0 ≤ 22.5). The next test is true because 11.0 ≤ 12.0, so the result
                        // lands in the inner band.
                        if ((idle_voltage_value_min <= 10.0) ||
                            (idle_voltage_value_max > 22.5))
                        {
                            not_available = false;
                            overvoltage = true;
                        }
                        else if ((idle_voltage_value_min <= 12.0) ||
                                 (idle_voltage_value_max > 20.5))
                        {
                            // Same third-flag rule as in the single-measurement case: it is set
                            // only when no physical error flag was already raised.
                            not_available = !overvoltage;
                            overvoltage = true;
                        }
                    }

                    // overvoltage
                    if (this.m_report.m_dali_world.m_signal_quality.m_physical_error_occured__overvoltage)
                    {
                        // The notes are appended after whatever voltage text exists. With a zero
                        // counter the text therefore reads like "n.a. | overvoltage occured".
                        string_result += " | overvoltage occured";
                    }

                    // wrong polarity
                    if (this.m_report.m_dali_world.m_signal_quality.m_physical_error_occured__wrong_polarity)
                    {
                        // Each flag adds its own note independently, so several notes can appear
                        // together, always in this fixed order.
                        string_result += " | wrong polarity deteced";
                    }

                    // shortage
                    if (this.m_report.m_dali_world.m_signal_quality.m_physical_error_occured__shortage)
                    {
                        string_result += " | shortage detected";
                    }

                    // overload
                    if (this.m_report.m_dali_world.m_signal_quality.m_physical_error_occured__overload)
                    {
                        string_result += " | overload detected";
                    }

                    // wire length
                    if (this.m_report.m_dali_world.m_signal_quality.m_physical_error_occured__wire_length)
                    {
                        string_result += " | wire length too long detected";
                    }

                    // connection lost
                    if (this.m_report.m_dali_world.m_signal_quality.m_physical_error_occured__connection_lost)
                    {
                        string_result += " | connection lost";
                    }

                    // no dali bus
                    if (this.m_report.m_dali_world.m_signal_quality.m_physical_error_occured__no_dali_bus)
                    {
                        // The last possible note. If several flags are set, all of them appear
                        // before the status is chosen below.
                        string_result += " | no DALI bus";
                    }


                    // something bad happened
                    if (overvoltage)
                    {
                        // Failing status. The third argument carries the warning-band result
                        // computed above, so a hard failure or a physical error arrives with it
                        // false.
                        return new cReportStatus(false, string_result, not_available);
                    }

                    // everything is fine
                    return new cReportStatus(true, string_result, false);
				}
				// The setter is empty, so any value the grid tries to write is discarded and the
				// getter recomputes from the report on the next read. The other setters here
				// behave the same way.
				set
				{
				}
			}

            /// <summary>
            /// first scope
            /// </summary>
			[DisplayName("Start voltage scope shot 1")]
            [Description("")]
            [Category("1. Scan summary")]
			public cReportScopeData ScanStartVoltage1
			{
				// Wraps the first scope capture from the DALI world's signal quality. Without a
				// valid report, a cReportScopeData built on null is returned instead of null, so
				// the grid always gets an object to display.
				get
				{
                    // no content
                    if (!IsValid())
                    {
                        return new cReportScopeData(null);
                    }

                    // A new wrapper is created on each read. Nothing is cached between grid
                    // refreshes.
                    return new cReportScopeData(this.m_report.m_dali_world.m_signal_quality.m_scope_1_data);
				}
				// Empty setter; the capture cannot be replaced from the grid.
				set
				{
				}
			}

            /// <summary>
            /// second scope
            /// </summary>
			[DisplayName("Start voltage scope shot 2")]
            [Description("")]
            [Category("1. Scan summary")]
			public cReportScopeData ScanStartVoltage2
			{
				// Same pattern as ScanStartVoltage1, using the second scope capture.
				get
				{
                    // no content
                    if (!IsValid())
                    {
                        return new cReportScopeData(null);
                    }

                    // The two shots differ only in which signal-quality field they wrap.
                    return new cReportScopeData(this.m_report.m_dali_world.m_signal_quality.m_scope_2_data);
				}
				// Empty setter, as above.
				set
				{
				}
			}
            #endregion

            #region device summary
            /// <summary>
            /// hardware information
            /// </summary>
			[DisplayName("Used hardware")]
            [Description("")]
            [Category("1. Scan summary")]
			public string UsedHardware
			{
				// Produces one line with three " | "-separated sections, HW, FW and DB, all taken
				// from the report header.
				get
				{
                    // no content
                    if (!IsValid())
                    {
                        return NOT_AVAILABLE_STRING;
                    }

                    // tool does not contain any hardware info
                    if (this.m_report.m_header.m_format_type == 0)
                    {
                        // Any nonzero format type is taken as carrying the header fields read
                        // below.
                        return NOT_AVAILABLE_STRING;
                    }

                    string hw_string = "HW: ";
                    // Type, date and version formatting are delegated to cProbitDeviceInformation
                    // helpers; the "V" prefixes and labels are added here. The result has the
                    // shape "HW: <type> V<version> <date>, Device ID = <id>".
                    hw_string += ProbitFramework.cProbitFramework.cProbitDeviceInformation.GetHardwareTypeString(this.m_report.m_header.m_hw_type);
                    hw_string += " V" + this.m_report.m_header.m_hw_version.ToString();
                    hw_string += " " + ProbitFramework.cProbitFramework.cProbitDeviceInformation.GetDateString(this.m_report.m_header.m_hw_year, this.m_report.m_header.m_hw_month, this.m_report.m_header.m_hw_day);
                    hw_string += ", Device ID = " + this.m_report.m_header.m_hw_id.ToString();

                    hw_string += " | FW: ";
                    // A nonzero m_dev_status selects the development form: " (beta)" follows the
                    // version and a Build ID part is added. A zero status gives only version and
                    // timestamp.
                    if (this.m_report.m_header.m_dev_status != 0)
                    { 
                        hw_string += "V" + ProbitFramework.cProbitFramework.cProbitDeviceInformation.GetVersionString(this.m_report.m_header.m_fw_version) + " (beta)";
                        hw_string += " " + this.m_report.m_header.m_build_utc_timestamp.ToString();
                        hw_string += ", Build ID = " + ProbitFramework.cProbitFramework.cProbitDeviceInformation.GetDevelopmentString(this.m_report.m_header.m_dev_build_id);
                    }
                    else
                    {
                        hw_string += "V" + ProbitFramework.cProbitFramework.cProbitDeviceInformation.GetVersionString(this.m_report.m_header.m_fw_version);
                        hw_string += " " + this.m_report.m_header.m_build_utc_timestamp.ToString();
                    }

                    hw_string += " | DB: ";
                    // Database version and timestamp are appended with their default ToString
                    // formatting.
                    hw_string += "V" + this.m_report.m_header.m_database_version.ToString();
                    hw_string += " " + this.m_report.m_header.m_database_timestamp.ToString();

                    return hw_string;    
				}
				set
				{
				}
			}

            /// <summary>
            /// signature result
            /// </summary>
			[DisplayName("Signature")]
            [Description("")]
            [Category("1. Scan summary")]
			public cReportStatus Signature
			{
				// ProofSignature on the report alone decides between "valid" and "invalid". The
				// third flag is always false here.
				get
				{
                    // no content
                    if (!IsValid())
                    {
                        return new cReportStatus(null, NOT_AVAILABLE_STRING, false);
                    }

                    // The signature is checked again on every read of this property, because
                    // nothing stores the result.
                    if (this.m_report.ProofSignature())
                    {
                        return new cReportStatus(true, "valid", false);
                    }
                    else
                    {
                        return new cReportStatus(false, "invalid", false);
                    }
				}
				set
				{
				}
			}
            #endregion

            #region scan details
            /// <summary>
            /// number of normal illumination class
            /// </summary>
			[DisplayName("Normal lamp type")]
            [Description("")]
            [Category("2. Scan details")]
			public string NumberOfNormalLamps
			{
				// Class counts are returned as plain strings without a pass or fail status, unlike
				// the error counters further down.
				get
				{ 
                    // no content
                    if (!IsValid())
                    {
                        return NOT_AVAILABLE_STRING;
                    }

                    // The enum value is used directly as an array index, so m_num_device_classes
                    // must have an entry for every eReportDevice_Class value read here.
                    int index = (int)cProbitFramework.cReportFile.eReportDevice_Class.NORMAL_LAMP_CLASS;
                    return this.m_report.m_num_device_classes[index].ToString();
				}
				set
				{
				}
			}

            /// <summary>
            /// number of emergency illumination class
            /// </summary>
			[DisplayName("Emergency type")]
            [Description("")]
            [Category("2. Scan details")]
			public string NumberOfEmergency
			{
				// Same lookup as NumberOfNormalLamps, using the emergency class index.
				get
				{
                    // no content
                    if (!IsValid())
                    {
                        return NOT_AVAILABLE_STRING;
                    }

                    int index = (int)cProbitFramework.cReportFile.eReportDevice_Class.EMERGENCY_CLASS;
                    return this.m_report.m_num_device_classes[index].ToString();
				}
				set
				{
				}
			}

            /// <summary>
            /// number of color illumination class
            /// </summary>
			[DisplayName("Colour type")]
            [Description("")]
            [Category("2. Scan details")]
			public string NumberOfColor
			{
				// Same lookup, using the colour class index.
				get
				{
                    // no content
                    if (!IsValid())
                    {
                        return NOT_AVAILABLE_STRING;
                    }

                    int index = (int)cProbitFramework.cReportFile.eReportDevice_Class.COLOR_CLASS;
                    return this.m_report.m_num_device_classes[index].ToString();
				}
				set
				{
				}
			}

            /// <summary>
            /// number of unknown control gears
            /// </summary>
			[Browsable(false)]
            [DisplayName("Unspecific control gear type")]
            [Description("")]
            [Category("2. Scan details")]
            
			public string NumberOfUnspecificControlGears
			{
				// Browsable(false) keeps this property out of the grid; code can still read it.
				get
				{ 
                    // no content
                    if (!IsValid())
                    {
                        return NOT_AVAILABLE_STRING;
                    }

                    int index = (int)cProbitFramework.cReportFile.eReportDevice_Class.UNSPECIFIC_CONTROL_GEAR_CLASS;
                    return this.m_report.m_num_device_classes[index].ToString();
				}
				set
				{
				}
			}

            /// <summary>
            /// number of buttons
            /// </summary>
			[DisplayName("Button type")]
            [Description("")]
            [Category("2. Scan details")]
			
			public string NumberOfButton
			{
				// Same lookup, using the button class index.
				get
				{ 
                    // no content
                    if (!IsValid())
                    {
                        return NOT_AVAILABLE_STRING;
                    }

                    int index = (int)cProbitFramework.cReportFile.eReportDevice_Class.BUTTON_CLASS;
                    return this.m_report.m_num_device_classes[index].ToString();
				}
				set
				{
				}
			}

            /// <summary>
            /// number of sensors
            /// </summary>
            [DisplayName("Sensor type")]
            [Description("")]
            [Category("2. Scan details")]
            
			public string NumberOfSensor
			{
				// Same lookup, using the sensor class index.
				get
				{ 
                    // no content
                    if (!IsValid())
                    {
                        return NOT_AVAILABLE_STRING;
                    }

                    int index = (int)cProbitFramework.cReportFile.eReportDevice_Class.SENSOR_CLASS;
                    return this.m_report.m_num_device_classes[index].ToString();
				}
				set
				{
				}
			}

            /// <summary>
            /// number of control devices
            /// </summary>
            [DisplayName("Application controller only type")]
            [Description("")]
            [Category("2. Scan details")]
            
            public string NumberOfAppController
            {
                // Same lookup, using the application-controller-only class index.
                get
                {
                    // no content
                    if (!IsValid())
                    {
                        return NOT_AVAILABLE_STRING;
                    }

                    int index = (int)cProbitFramework.cReportFile.eReportDevice_Class.APPLICATION_CONTROLLER_ONLY_CLASS;
                    return this.m_report.m_num_device_classes[index].ToString();
                }
                set
                {
                }
            }


            /// <summary>
            /// number of unknown control devices
            /// </summary>
            [DisplayName("Unspecific control device type")]
            [Description("")]
            [Category("2. Scan details")]
            
			public string NumberOfUnspecificControlDevices
			{
				// Same lookup, using the unspecific control device class index.
				get
				{ 
                    // no content
                    if (!IsValid())
                    {
                        return NOT_AVAILABLE_STRING;
                    }

                    int index = (int)cProbitFramework.cReportFile.eReportDevice_Class.UNSPECIFIC_CONTROL_DEVICE_CLASS;
                    return this.m_report.m_num_device_classes[index].ToString();
				}
				set
				{
				}
			}

            /// <summary>
            /// number of address conflicts
            /// </summary>
			[DisplayName("Multiple device conflicts")]
            [Description("")]
            [Category("2. Scan details")]
            
			public string NumberOfMultipleDeviceConflicts
			{
				// Counts how many devices fall into the multiple-device-conflict class, shown as a
				// plain number in the details section.
				get
				{ 
                    // no content
                    if (!IsValid())
                    {
                        return NOT_AVAILABLE_STRING;
                    }

                    int index = (int)cProbitFramework.cReportFile.eReportDevice_Class.MULTIPLE_DEVICE_CONFLICT_CLASS;
                    return this.m_report.m_num_device_classes[index].ToString();
				}
				set
				{
				}
			}
            #endregion

            #region errors & warnings
            /// <summary>
            /// number of sum address conflicts
            /// </summary>
			[Browsable(false)]
            [DisplayName("Multiple device conflict errors")]
            [Category("3. Scan errors && warnings")]
            [Description("")]
			public cReportStatus NumberOfMultipleDeviceConflictErrors
			{
				// Each error counter passes only when it is zero, and its text is the count. For
				// example, a counter of 3 gives (false, "3", false). This one is also hidden from
				// the grid by Browsable(false).
				get
				{ 
                    // no content
                    if (!IsValid())
                    {
                        return new cReportStatus(null, NOT_AVAILABLE_STRING, false);
                    }

                    int index = (int)cProbitFramework.cReportFile.eReportError_Class.MULTIPLE_DEVICE_CONFLICT_ERROR_CLASS;
                    uint counter = this.m_report.m_num_error_classes[index];
                    return new cReportStatus(counter == 0, counter.ToString(), false);
				}
				set
				{
				}
			}

            /// <summary>
            /// number of device errors
            /// </summary>
            [Browsable(false)]
			[DisplayName("Device errors")]
            [Description("")]
            [Category("3. Scan errors && warnings")]
            
			public cReportStatus NumberOfDeviceError
			{
				// Hidden from the grid. It follows the same zero-is-pass rule, using the device
				// error index.
				get
				{ 
                    // no content
                    if (!IsValid())
                    {
                        return new cReportStatus(null, NOT_AVAILABLE_STRING, false);
                    }

                    int index = (int)cProbitFramework.cReportFile.eReportError_Class.DEVICE_ERROR_CLASS;
                    uint counter = this.m_report.m_num_error_classes[index];
                    return new cReportStatus(counter == 0, counter.ToString(), false);
				}
				set
				{
				}
			}

            /// <summary>
            /// number of lamp errors
            /// </summary>
			[DisplayName("Lamp errors")]
            [Description("")]
            [Category("3. Scan errors && warnings")]
            
			public cReportStatus NumberOfLampError
			{
				// Lamp error count: passes only at zero.
				get
				{ 
                    // no content
                    if (!IsValid())
                    {
                        return new cReportStatus(null, NOT_AVAILABLE_STRING, false);
                    }

                    int index = (int)cProbitFramework.cReportFile.eReportError_Class.LAMP_ERROR_CLASS;
                    uint counter = this.m_report.m_num_error_classes[index];
                    return new cReportStatus(counter == 0, counter.ToString(), false);
				}
				set
				{
				}
			}

            /// <summary>
            /// number of battery errors
            /// </summary>
			[DisplayName("Battery errors")]
            [Description("")]
            [Category("3. Scan errors && warnings")]
            
			public cReportStatus NumberOfBatteryError
			{
				// Battery error count: passes only at zero.
				get
				{ 
                    // no content
                    if (!IsValid())
                    {
                        return new cReportStatus(null, NOT_AVAILABLE_STRING, false);
                    }

                    int index = (int)cProbitFramework.cReportFile.eReportError_Class.BATTERY_ERROR_CLASS;
                    uint counter = this.m_report.m_num_error_classes[index];
                    return new cReportStatus(counter == 0, counter.ToString(), false);
				}
				set
				{
				}
			}

            /// <summary>
            /// number of button errors
            /// </summary>
			[DisplayName("Button errors")]
            [Description("")]
            [Category("3. Scan errors && warnings")]
            
			public cReportStatus NumberOfButtonError
			{
				// Button error count: passes only at zero.
				get
				{ 
                    // no content
                    if (!IsValid())
                    {
                        return new cReportStatus(null, NOT_AVAILABLE_STRING, false);
                    }

                    int index = (int)cProbitFramework.cReportFile.eReportError_Class.BUTTON_ERROR_CLASS;
                    uint counter = this.m_report.m_num_error_classes[index];
                    return new cReportStatus(counter == 0, counter.ToString(), false);
				}
				set
				{
				}
			}

            /// <summary>
            /// number of sensor errors
            /// </summary>
			[DisplayName("Sensor errors")]
            [Description("")]
            [Category("3. Scan errors && warnings")]
			
			public cReportStatus NumberOfSensorError
			{
				// Sensor error count: passes only at zero.
				get
				{ 
                    // no content
                    if (!IsValid())
                    {
                        return new cReportStatus(null, NOT_AVAILABLE_STRING, false);
                    }

                    int index = (int)cProbitFramework.cReportFile.eReportError_Class.SENSOR_ERROR_CLASS;
                    uint counter = this.m_report.m_num_error_classes[index];
                    return new cReportStatus(counter == 0, counter.ToString(), false);
				}
				set
				{
				}
			}

            /// <summary>
            /// number of missing answers
            /// </summary>
            [Browsable(false)]
            [DisplayName("Signal warnings")]
            [Category("3. Scan errors && warnings")]
            [Description("")]
			public cReportStatus NumberOfMissingAnswers
			{
				// Hidden from the grid, so only NumberOfSignalWarning appears under the "Signal
				// warnings" label.
				get
				{ 
                    // no content
                    if (!IsValid())
                    {
                        return new cReportStatus(null, NOT_AVAILABLE_STRING, false);
                    }

                    int index = (int)cProbitFramework.cReportFile.eReportError_Class.MISSING_ANSWERS_CLASS;
                    uint counter = this.m_report.m_num_error_classes[index];
                    return new cReportStatus(counter == 0, counter.ToString(), false);
				}
				set
				{
				}
			}

            /// <summary>
            /// number of signal warnings
            /// </summary>
            [DisplayName("Signal warnings")]
            [Category("3. Scan errors && warnings")]
            [Description("")]
			public cReportStatus NumberOfSignalWarning
			{
				// Signal warning count: passes only at zero, like the error counters.
				get
				{ 
                    // no content
                    if (!IsValid())
                    {
                        return new cReportStatus(null, NOT_AVAILABLE_STRING, false);
                    }

                    int index = (int)cProbitFramework.cReportFile.eReportError_Class.SIGNAL_WARNING_CLASS;
                    uint counter = this.m_report.m_num_error_classes[index];
                    return new cReportStatus(counter == 0, counter.ToString(), false);
				}
				set
				{
				}
			}

            /// <summary>
            /// number of signal errors
            /// </summary>
			[DisplayName("Signal errors")]
            [Category("3. Scan errors && warnings")]
            [Description("")]
			public cReportStatus NumberOfSignalError
			{
				get
				{ 
                    // no content
                    if (!IsValid())
                    {
                        return new cReportStatus(null, NOT_AVAILABLE_STRING, false);
                    }

                    // SIGNAL_ERROR_CLASS is the counter behind the "Signal errors" entry.
                    int index = (int)cProbitFramework.cReportFile.eReportError_Class.SIGNAL_ERROR_CLASS;
                    // The same counter value feeds both the pass flag and the displayed text.
                    uint counter = this.m_report.m_num_error_classes[index];
                    return new cReportStatus(counter == 0, counter.ToString(), false);
				}
				set
				{
				}
			}
            #endregion

            #region scan content
            /// <summary>
            /// all devices
            /// </summary>
            /// <returns>the current short addresses in the device collection</returns>
			[DisplayName("Scanned devices")]
			[Description("")]
            [Category("4. Scanned devices")]
            [Editor(typeof(cPropertyGrid.cPropertyCollectionNonEditableEditor), typeof(System.Drawing.Design.UITypeEditor))]
			public cPropertyGrid.cPropertyCollection ScannedDevices
			{
				// Builds a new collection on each read. Every report device is wrapped together
				// with the shared DALI world, and only wrappers whose own IsValid is true are
				// kept. The collection's name then states how many were found.
				get
				{ 
                    // no content
                    if (!IsValid())
                    {
                        // Without a valid report, the grid gets an empty collection titled with
                        // the not-available string.
                        return new cPropertyGrid.cPropertyCollection(NOT_AVAILABLE_STRING, null, "");
                    }

                    // collect devices
                    cPropertyGrid.cPropertyCollection device_collection = new cPropertyGrid.cPropertyCollection(NOT_AVAILABLE_STRING, null, "");
                    // A report that passed IsValid must have a non-null m_devices array, or this
                    // loop throws.
                    for (int p = 0; p < this.m_report.m_devices.Length; p++)
                    {
                        // Each wrapper receives its own device plus the same m_dali_world
                        // instance, which is the report-wide data shared by all devices.
                        cReportDeviceProperties device_property = new cReportDeviceProperties(this.m_report.m_devices[p], this.m_report.m_dali_world);

                        // check device for data
                        if (device_property.IsValid())
                        {
                            // Devices that fail their own validity check are dropped, so the count
                            // shown can be lower than m_devices.Length.
                            device_collection.Add(device_property);
                        }
                    }

                    // descirption
                    if (device_collection.Count == 1)
                    {
                        // The n.a. title set at creation is replaced here. For example, 1 kept
                        // device gives "1 device found", 5 give "5 devices found", and 0 give "No
                        // devices found".
                        device_collection.m_collection_name_value = device_collection.Count.ToString() + " device found";
                    }
                    else if (device_collection.Count > 1)
                    {
                        device_collection.m_collection_name_value = device_collection.Count.ToString() + " devices found";
                    }
                    else
                    {
                        device_collection.m_collection_name_value = "No devices found";
                    }

                    return device_collection;
				}
				// Empty setter; the collection cannot be replaced from the grid.
				set {}
			}
            #endregion
            #endregion

            #region methods
            /// <summary>
            /// creates a scan content object
            /// </summary>
            /// <param name="grid">used with the dataitemcontent class for data presentation</param>
            public cScanContent(PropertyGrid grid)
            {
                // The grid must be stored before ClearProperty runs, because UpdateProperty binds
                // through this field.
                this.m_property_grid = grid;
                // Starts with no report, so every getter returns its not-available value until
                // UpdateProperty is given a report. Passing true refreshes the grid at once.
                this.ClearProperty(true);
            }

            /// <summary>
            /// updates the information on all data grid views in the content control with the information from the device
            /// </summary>
            /// <param name="force_refresh">true, if the information have to be refreshed immediatelly, otherwise false</param> 
            public void UpdateProperty(cProbitFramework.cReportFile report, bool force_refresh)
            {
                // The report is stored before the grid is bound, so the grid's first reads of the
                // getters already see it. Null is accepted and means "no content".
                this.m_report = report;
                
                // property grid connected
                if (this.m_property_grid != null)
                {
                    // The grid is pointed at this object on every call, even when it is already
                    // selected. With a null grid, the report is still stored and the getters still
                    // work.
                    this.m_property_grid.SelectedObject = this;

                    // force refresh
                    if (force_refresh)
                    {
                        // An explicit Refresh happens only when the caller asks for it; otherwise
                        // this method does not tell the grid to redraw.
                        this.m_property_grid.Refresh();
                    }
                }
            }

            /// <summary>
            /// clears all device properties
            /// </summary>
            /// <param name="force_refresh">match refresh in UpdateProperty</param>
            public void ClearProperty(bool force_refresh)
            {
                // Clearing is just an update with a null report. The grid stays bound to this
                // object and shows only not-available values.
                this.UpdateProperty(null, force_refresh);
            }

            /// <summary>
            /// checks if the connected device is valid, makes a signature check optional
            /// </summary>
            /// <param name="check_for_signature">true if the device has to contain a valid signature false otherwise</param>
            /// <returns>true, if the device is valid, otherwise false</returns>
            public bool IsValid(bool check_for_signature = false)
            {
                // Checked first so that every getter can call IsValid safely before any report has
                // been loaded.
                if (this.m_report == null)
                {
                    return false;
                }

                // The signature check defaults to off, so the getters here accept a report
                // regardless of its signature. The Signature property reports that result
                // separately.
                return this.m_report.IsValid(check_for_signature);
            }

            /// <summary>
            /// gets all device properties as a string
            /// </summary>
            /// <returns>string containing the device information</returns>
            public string GetContentAsString()
            {
                // content
                if (this.IsValid())
                {
                    // The text is read back from the bound grid rather than built from the report,
                    // so the output follows whatever the grid currently holds.
                    List<string> GetStringList = cPropertyGrid.GetStringList(this.m_property_grid);

                    // content
                    if (GetStringList != null)
                    { 
                        string GetString = "";
                        foreach (string GetStringValue in GetStringList)
                        {
                            // Every entry is followed by CRLF, including the last one. For
                            // example, the entries "a" and "b" become "a\r\nb\r\n".
                            GetString += GetStringValue + "\r\n";
                        }

                        return GetString;
                    }
                }

                // Null, not an empty string, is returned both when there is no valid report and
                // when the grid yields no list, so callers must check for null.
                return null;
            }
            #endregion
            [TypeConverter(typeof(cPropertyGrid.cPropertyObjectExpandableReadOnlyConverter))]
            [Editor(typeof(cPropertyGrid.cPropertyObjectNonEditableShowStatusEditor), typeof(System.Drawing.Design.UITypeEditor))] 
            public partial class cReportDeviceProperties : cPropertyGrid.cPropertyObject
            {
                /// <summary>
                /// used if a property value is not available
                /// </summary>
                private const string NOT_AVAILABLE_STRING = "n.a.";

                #region attributes
                /// <summary>
                /// device that is displayed here
                /// </summary>
                private cProbitFramework.cReportFile.cDALIReportDevice m_dali_report_device = null;

                /// <summary>
                /// device that is displayed here
                /// </summary>
                private cProbitFramework.cReportFile.cDALIDevice m_dali_device = null;

                /// <summary>
                /// device that is displayed here
                /// </summary>
                private cProbitFramework.cReportFile.cDALIMemBank1_251Extension m_251_device_extension = null;
                #endregion

                #region properties
                #region common
                /// <summary>
                /// dali version
                /// </summary>
                [Browsable(false)]
                [DisplayName("DALI version")]
                [Description("")]
                public string DALIVersion
                {
                    // A multiple device conflict is tested before any edition check. IsEd2 is
                    // tested before IsEd1, so the first true test decides the text.
                    get
                    {
                        // not available
                        if (!this.IsValid())
                        {
                            return NOT_AVAILABLE_STRING;
                        }

                        // multiple device
                        if (this.IsMultipleDeviceConflict())
                        {
                            // When device answers conflict, none of this device's own version data
                            // is read.
                            return "unknown DALI type";
                        }

                        // version
                        string version = "";

                        // ed2 standard device
                        if (this.m_dali_device.IsEd2())
                        {
                            version = "DALI-2";
                        }
                        // ed1 standard 
                        else if (this.m_dali_device.IsEd1())
                        {
                            version = "DALI-1";
                        }
                        // unknown
                        else
                        {
                            version = "unknown DALI version";
                        }

                        // Always returns one of the three fixed texts once the device is valid and
                        // has no conflict.
                        return version;
                    }
                }

                /// <summary>
                /// device class
                /// </summary>
                [Browsable(false)]
                [DisplayName("Device class")]
                [Description("")]
                public string DeviceClass
                {
                    // Walks the device's class flags from index 0 up to, but not including,
                    // UNSPECIFIC_OTHER_CLASS and joins the names in enum index order. For example,
                    // with the normal lamp and emergency flags set, the result is their two names
                    // separated by " | ".
                    get
                    {
                        // not available
                        if (!this.IsValid())
                        {
                            return NOT_AVAILABLE_STRING;
                        }

                        // multiple device
                        if (this.IsMultipleDeviceConflict())
                        {
                            // A conflicting address yields a fixed text instead of any class list.
                            return "multiple devices";
                        }

                        // device class
                        string device_class_string = "";
                        // Indices from UNSPECIFIC_OTHER_CLASS upward are not listed. CERTIFIED_CLASS is
                        // skipped because it is not a class name: certification is shown by IsCertfied.
                        for (int i = 0; i < (int)cProbitFramework.cReportFile.eReportDevice_Class.UNSPECIFIC_OTHER_CLASS; i++)
                        {
                            // extract device class
                            if (this.m_dali_report_device.m_device_class[i] &&
                                (i != (int)cProbitFramework.cReportFile.eReportDevice_Class.CERTIFIED_CLASS))
                            {
                                // spacing
                                if (device_class_string != "")
                                {
                                    // The separator goes before every name except the first, so
                                    // the string neither starts nor ends with " | ".
                                    device_class_string += " | ";
                                }

                                // check for every device class
                                if (i == (int)cProbitFramework.cReportFile.eReportDevice_Class.UNSPECIFIC_CONTROL_GEAR_CLASS)
                                {
                                    device_class_string += "unspecific control gear";
                                }
                                else if (i == (int)cProbitFramework.cReportFile.eReportDevice_Class.NORMAL_LAMP_CLASS)
                                {
                                    device_class_string += "normal lamp";
                                }
                                else if (i == (int)cProbitFramework.cReportFile.eReportDevice_Class.EMERGENCY_CLASS)
                                {
                                    device_class_string += "emergency";
                                }
                                else if (i == (int)cProbitFramework.cReportFile.eReportDevice_Class.COLOR_CLASS)
                                {
                                    device_class_string += "colour";
                                }
                                else if (i == (int)cProbitFramework.cReportFile.eReportDevice_Class.UNSPECIFIC_CONTROL_DEVICE_CLASS)
                                {
                                    device_class_string += "unspecific control device";
                                }
                                else if (i == (int)cProbitFramework.cReportFile.eReportDevice_Class.APPLICATION_CONTROLLER_ONLY_CLASS)
                                {
                                    device_class_string += "application controller only";
                                }
                                else if (i == (int)cProbitFramework.cReportFile.eReportDevice_Class.BUTTON_CLASS)
                                {
                                    device_class_string += "button";
                                }
                                else if (i == (int)cProbitFramework.cReportFile.eReportDevice_Class.SENSOR_CLASS)
                                {
                                    device_class_string += "sensor";
                                }
                                else
                                {
                                    // Any flagged index in range that has no text of its own above
                                    // is shown as "unspecific device".
                                    device_class_string += "unspecific device";
                                }
                            }
                        }

                        // ensure value
                        if (device_class_string == "")
                        {
                            // With no flag set in range, the fallback text keeps the value from
                            // ever being empty.
                            device_class_string += "unspecific device";
                        }

                        return device_class_string;
                    }

                    // no setter here
                    set
                    { 
                    }
                }

                /// <summary>
                /// certified
                /// </summary>
                [Browsable(false)]
                [DisplayName("Is certified?")]
                [Description("")]
                public string IsCertfied
                {
                    // Three results are possible. "yes" comes from the certified class flag,
                    // "yes*" from the DatabaseInfo text, and "no" otherwise. The flag is tested
                    // first, so "yes" takes precedence over "yes*".
                    get
                    {
                        // not available
                        if (!this.IsValid())
                        {
                            return NOT_AVAILABLE_STRING;
                        }

                        // multiple device
                        if (this.IsMultipleDeviceConflict())
                        {
                            // A conflicting address gives n.a. rather than a yes or no answer.
                            return NOT_AVAILABLE_STRING;
                        }

                        // certified
                        if (this.m_dali_report_device.m_device_class[(int)cProbitFramework.cReportFile.eReportDevice_Class.CERTIFIED_CLASS])
                        {
                            return "yes";
                        }

                        // probit certified
                        if (this.DatabaseInfo.Contains("is certified"))
                        {
                            // This is a case-sensitive substring match on the DatabaseInfo text,
                            // so any other spelling or casing falls through to "no".
                            return "yes*";
                        }

                        return "no";
                    }

                    // no setter here
                    set
                    { 
                    }
                }

                /// <summary>
                /// errors
                /// </summary>
                [Browsable(true)]
                [DisplayName("Errors")]
                [Description("")]
                public cReportStatus ErrorClasses
                {
                    // Unlike the other per-device properties, this getter has no
                    // multiple-device-conflict check, so conflicting devices still list their
                    // flagged errors. Names are joined in enum index order.
                    get
                    {
                        // not available
                        if (!this.IsValid())
                        {
                            // An invalid device gives a null pass flag, meaning "no data".
                            return new cReportStatus(null, NOT_AVAILABLE_STRING, false);
                        }

                        // extract error classes
                        string status_string = "";
                        // MISSING_ANSWERS_CLASS is left out of the per-device error
                        // list. Any other index without its own text is shown as "unknown error".
                        for (int i = 0; i < cProbitFramework.cReportFile.NUM_ERROR_CLASSES; i++)
                        {
                            // extract device class
                            if (this.m_dali_report_device.m_error_class[i] == true &&
                               (i != (int)cProbitFramework.cReportFile.eReportError_Class.MISSING_ANSWERS_CLASS))
                            {
                                // spacing
                                if (status_string != "")
                                {
                                    // Same separator rule as the device class list: " | " goes
                                    // between names only.
                                    status_string += " | ";
                                }

                                if (i == (int)cProbitFramework.cReportFile.eReportError_Class.MULTIPLE_DEVICE_CONFLICT_ERROR_CLASS)
                                {
                                    // The address conflict error class is shown with this softer
                                    // wording.
                                    status_string += "possible address conflict";
                                }
                                else if (i == (int)cProbitFramework.cReportFile.eReportError_Class.SIGNAL_WARNING_CLASS)
                                {
                                    status_string += "signal warning";
                                }
                                else if (i == (int)cProbitFramework.cReportFile.eReportError_Class.SIGNAL_ERROR_CLASS)
                                {
                                    status_string += "signal error";
                                }
                                else if (i == (int)cProbitFramework.cReportFile.eReportError_Class.LAMP_ERROR_CLASS)
                                {
                                    status_string += "lamp error";
                                }
                                else if (i == (int)cProbitFramework.cReportFile.eReportError_Class.BATTERY_ERROR_CLASS)
                                {
                                    status_string += "battery error";
                                }   
                                else if (i == (int)cProbitFramework.cReportFile.eReportError_Class.BUTTON_ERROR_CLASS)
                                {
                                    status_string += "button error";
                                }   
                                else if (i == (int)cProbitFramework.cReportFile.eReportError_Class.SENSOR_ERROR_CLASS)
                                {
                                    status_string += "sensor error";
                                }      
                                else
                                {
                                    // Any flagged index without its own text still appears, as
                                    // "unknown error".
                                    status_string += "unknown error";
                                }
                            }
                        }

                        // ok
                        if (status_string == "")
                        {
                            status_string += "no errors";
                            // An empty list means pass. For example, if only the lamp and battery
                            // flags are set, the result is instead (false, "lamp error | battery
                            // error", false), with names in index order.
                            return (new cReportStatus(true, status_string, false));
                        }

                        // errors
                        return (new cReportStatus(false, status_string, false));
                    }
                    
                    // no setter here
                    set
                    { 
                    }
                }

                /// <summary>
                /// signal quality
                /// </summary>
                [Browsable(true)]
                [DisplayName("Signal quality")]
                [Description("")]
                public cReportStatus SignalQuality
                {
                    // Reads the device's m_signal_quality_all_answers_min statistics and appends
                    // the error and timeout counts. The grade uses min, errors and timeouts. A min
                    // below 50 or any error or timeout fails. A min from 50 to 74 fails with the
                    // third flag true. Anything else passes.
                    get
                    {
                        // not available
                        if (!this.IsValid())
                        {
                            return new cReportStatus(null, NOT_AVAILABLE_STRING, false);
                        }

                        // no content
                        uint content_counter = this.m_dali_device.m_signal_quality.m_signal_quality_all_answers_min.m_number_counter;
                         if (content_counter == 0)
                        {
                            // No recorded answers gives a null pass flag.
                            return new cReportStatus(null, NOT_AVAILABLE_STRING, false);
                        }

                        // Min and max are used as stored. The average is stored in tenths, so it
                        // is divided by 10 with integer division, which truncates: 873 becomes 87.
                        int content_value_min = this.m_dali_device.m_signal_quality.m_signal_quality_all_answers_min.m_number_min;     
                        int content_value_avg = this.m_dali_device.m_signal_quality.m_signal_quality_all_answers_min.m_number_avg / 10;     // 0.1% value
                        int content_value_max = this.m_dali_device.m_signal_quality.m_signal_quality_all_answers_min.m_number_max;       
                        string content_string = "";

                        // only one voltage protocol was executed -> min value = avg value = max value
                        if (content_counter == 1)
                        {
                            // With a single measurement only min is printed, since all three
                            // values are the same.
                            content_string += content_value_min.ToString() + "%";
                        }
                        // more then one voltage protocol was executed -> consider min, avg and max value
                        else
                        {
                            content_string += content_value_min.ToString() + "% (min.)";
                            content_string += " | ";
                            content_string += content_value_avg.ToString() + "% (avg.)";
                            content_string += " | ";
                            content_string += content_value_max.ToString() + "% (max.)";
                        }

                        // errors
                        content_string += " | errors = " + this.m_dali_device.m_signal_quality.m_count_errors.ToString();
                        content_string += " | losses = " + this.m_dali_device.m_signal_quality.m_count_timeouts.ToString();

                        // Example: min 80 with no errors or losses passes; min 60 gives (false,
                        // text, true); min 90 with 1 loss gives (false, text, false). In the
                        // multi-measurement case, avg and max never affect the grade.
                        if ((content_value_min < 50) ||
                            (this.m_dali_device.m_signal_quality.m_count_errors > 0) ||
                            (this.m_dali_device.m_signal_quality.m_count_timeouts > 0))
                        {
                            return new cReportStatus(false, content_string, false);
                        }
                        else if (content_value_min < 75)
                        {
                            // The middle band, 50 to 74, is the only outcome that sets the third
                            // flag.
                            return new cReportStatus(false, content_string, true);
                        }
                        else
                        {
                            return new cReportStatus(true, content_string, false);
                        }
                    }

                    // no setter here
                    set
                    { 
                    }
                }

                /// <summary>
                /// logical unit
                /// </summary>
                [Browsable(true)]
                [DisplayName("Logical unit")]
                [Description("")]
                public string LogicalUnit
                {
                    // DALI-1 devices always show "1 of 1". DALI-2 devices need memory bank 0 and a
                    // part 102 or part 103 capability, and show the zero-based unit index plus one
                    // over the unit count. Other cases give n.a.
                    get
                    {
                        // not available
                        if (!this.IsValid())
                        {
                            return NOT_AVAILABLE_STRING;
                        }

                        // multiple device
                        if (this.IsMultipleDeviceConflict())
                        {
                            return NOT_AVAILABLE_STRING;
                        }

                        // unknown version
                        if (this.m_dali_device.IsUnknownEd())
                        {
                            // Unknown edition is rejected before the edition-specific branches are
                            // reached.
                            return NOT_AVAILABLE_STRING;
                        }

                        // ed1 standard device
                        if (this.m_dali_device.IsEd1())
                        {
                            return "1 of 1";    // no specification logically has only 1 of 1
                        }
                        // ed2 standard device
                        else if (this.m_dali_device.IsEd2())
                        {
                            // mem bank 0 available?
                            if (this.m_dali_device.m_membank0 != null)
                            {
                                // part 102 for switch
                                if (this.m_dali_device.IsCapable(cProbitFramework.cReportFile.cDALIDevice.ePartCapabilities.PART102))
                                {
                                    // num logical units available
                                    if (this.m_dali_device.m_membank0.IsAvailable(ProbitFramework.cProbitFramework.cReportFile.cDALIMemBank0.INDEX_OF_UNIT_POS, this.m_dali_device.IsEd1()) &&
                                        this.m_dali_device.m_membank0.IsAvailable(ProbitFramework.cProbitFramework.cReportFile.cDALIMemBank0.PART102_NUM_UNITS_POS, this.m_dali_device.IsEd1()))
                                    {
                                        // are the values valid?
                                        if (this.m_dali_device.m_membank0.IsValid(ProbitFramework.cProbitFramework.cReportFile.cDALIMemBank0.INDEX_OF_UNIT_POS, this.m_dali_device.IsEd1()) &&
                                            this.m_dali_device.m_membank0.IsValid(ProbitFramework.cProbitFramework.cReportFile.cDALIMemBank0.PART102_NUM_UNITS_POS, this.m_dali_device.IsEd1()))
                                        {
                                            // Both memory bank entries must first be available and
                                            // then valid. A missing entry gives n.a., while an
                                            // entry that is present but invalid gives "invalid
                                            // unit index".
                                            byte index_of_logical_unit = this.m_dali_device.m_membank0.m_index_of_logical_unit;
                                            byte num_logical_units = this.m_dali_device.m_membank0.m_102_num_logical_units;
                                            // The index is zero-based. For example, index 1 with
                                            // count 4 gives "2 of 4", while index 4 with count 4
                                            // is out of range. A count of 0 makes every index
                                            // invalid.
                                            if (index_of_logical_unit < num_logical_units)
                                            {
                                                return (index_of_logical_unit + 1).ToString() + " of " + num_logical_units.ToString();
                                            }
                                            else
                                            {
                                                // An index at or beyond the count is reported as
                                                // invalid rather than shown.
                                                return ("invalid unit index");
                                            }
                                        }
                                        else
                                        {
                                            // Stored entries that exist but fail validation are
                                            // reported the same way as an out-of-range index.
                                            return ("invalid unit index");
                                        }
                                    }
                                    else
                                    {
                                        // If either entry is missing from bank 0, the unit cannot
                                        // be determined.
                                        return NOT_AVAILABLE_STRING;
                                    }
                                }
                                // part 103 for switch
                                else if (this.m_dali_device.IsCapable(cProbitFramework.cReportFile.cDALIDevice.ePartCapabilities.PART103))
                                {
                                    // num logical units available
                                    if (this.m_dali_device.m_membank0.IsAvailable(ProbitFramework.cProbitFramework.cReportFile.cDALIMemBank0.INDEX_OF_UNIT_POS, this.m_dali_device.IsEd1()) &&
                                        this.m_dali_device.m_membank0.IsAvailable(ProbitFramework.cProbitFramework.cReportFile.cDALIMemBank0.PART103_NUM_UNITS_POS, this.m_dali_device.IsEd1()))
                                    {
                                        // are the values valid?
                                        if (this.m_dali_device.m_membank0.IsValid(ProbitFramework.cProbitFramework.cReportFile.cDALIMemBank0.INDEX_OF_UNIT_POS, this.m_dali_device.IsEd1()) &&
                                            this.m_dali_device.m_membank0.IsValid(ProbitFramework.cProbitFramework.cReportFile.cDALIMemBank0.PART103_NUM_UNITS_POS, this.m_dali_device.IsEd1()))
                                        {
                                            // Same steps as the part 102 branch, but the count
                                            // comes from the part 103 field. Part 102 is tested
                                            // first, so a device capable of both uses the part 102
                                            // count.
                                            byte index_of_logical_unit = this.m_dali_device.m_membank0.m_index_of_logical_unit;
                                            byte num_logical_units = this.m_dali_device.m_membank0.m_103_num_logical_units;
                                            if (index_of_logical_unit < num_logical_units)
                                            {
                                                return (index_of_logical_unit + 1).ToString() + " of " + num_logical_units.ToString();
                                            }
                                            else
                                            {
                                                return ("invalid unit index");
                                            }
                                        }
                                        else
                                        {
                                            return ("invalid unit index");
                                        }
                                    }
                                    else
                                    {
                                        return NOT_AVAILABLE_STRING;
                                    }
                                }
                                // not available for all others
                                else
                                {
                                    // Devices with neither capability have no logical unit count
                                    // to show.
                                    return NOT_AVAILABLE_STRING;
                                }
                            }
                            else
                            {
                                // DALI-2 without memory bank 0 data gives n.a.
                                return NOT_AVAILABLE_STRING;
                            }
                        }
                        // something weired happend
                        else
                        {
                            // Reached only when neither edition test matched after the
                            // unknown-edition check.
                            return NOT_AVAILABLE_STRING;
                        }
                    }

                    // no setter here
                    set
                    { 
                    }
                }

                /// <summary>
                /// operating mode
                /// </summary>
                [Browsable(true)]
                [DisplayName("Operating mode")]
                [Description("")]
                public string OperatingMode
                {
                    // m_is_103_device selects which stored operating mode is read. The value is
                    // then classified: 0 alone, 1 to 127 as reserved, and 128 to 255 as
                    // manufacturer specific. Anything outside 0 to 255 gives n.a.
                    get
                    {
                        // not available
                        if (!this.IsValid())
                        {
                            return NOT_AVAILABLE_STRING;
                        }

                        // multiple device
                        if (this.IsMultipleDeviceConflict())
                        {
                            return NOT_AVAILABLE_STRING;
                        }

                        short mode = -1;
                        if (this.m_dali_device.m_is_103_device)       
                        {
                            // Part 103 devices use their own operating mode field; all others use
                            // the part 102 field.
                            mode = this.m_dali_device.m_states.m_103_operating_mode;
                        }
                        else
                        {
                            mode = this.m_dali_device.m_states.m_102_operating_mode;
                        }

                        // Example: 0 gives "operating mode = 0", 64 is marked reserved, and 200 is
                        // marked manufacturer specific.
                        if (mode == 0)
                        {
                            return "operating mode = " + mode.ToString();
                        }
                        else if ((mode > 0) && (mode <= 127))
                        {
                            return "operating mode = " + mode.ToString() + " (reserved operating mode)";
                        }
                        else if ((mode >= 128) && (mode <= 255))
                        {
                            return "operating mode = " + mode.ToString() + " (manufacturer specific mode)";
                        }

                        // Negative values, or values above 255, fall through here.
                        return NOT_AVAILABLE_STRING;
                    }

                    // no setter here
                    set
                    { 
                    }
                }

                /// <summary>
                /// short address
                /// </summary>
                [Browsable(true)]
                [DisplayName("Address")]
                [Description("")]
                public string Address
                {
                    // Combines a short address part and a random address part. Each part is added
                    // only when its own validity check passes.
                    get
                    {
                        // not available
                        if (!this.IsValid())
                        {
                            return NOT_AVAILABLE_STRING;
                        }

                        // multiple device
                        if (this.IsMultipleDeviceConflict())
                        {
                            return NOT_AVAILABLE_STRING;
                        }

                        // extract information
                        string address_information = "";
                        // A valid short address value is then split into assigned ("short address
                        // = n") and not assigned ("no short address"). An invalid value adds
                        // nothing.
                        if (ProbitFramework.cProbitFramework.cReportFile.cDALIDevice.IS_VALID_SHORT_ADDRESS(this.m_dali_device.m_short_address))
                        {
                            if (ProbitFramework.cProbitFramework.cReportFile.cDALIDevice.IS_EXISTING_SHORT_ADDRESS(this.m_dali_device.m_short_address))
                            {
                                address_information += "short address = " + this.m_dali_device.m_short_address.ToString();
                            }
                            else
                            {
                                address_information += "no short address";
                            }
                        }

                        // extract information
                        if (ProbitFramework.cProbitFramework.cReportFile.cDALIDevice.IS_VALID_RANDOM_ADDRESS(this.m_dali_device.m_random_address))
                        {
                            // The separator is added only when a short address part was written
                            // first.
                            if (address_information != "")
                            {
                                address_information += " | ";
                            }

                            // Masked to the low 24 bits and printed as six uppercase hex digits.
                            // For example, 0xA1B2C3 gives "random address = 0xA1B2C3"; any bits
                            // above bit 23 are dropped.
                            address_information += "random address = 0x" + (this.m_dali_device.m_random_address & 0xFFFFFF).ToString("X6");
                        }

                        if (address_information == "")
                        {
                            // If neither part passed its check, the value falls back to "unknown
                            // address" so it is never empty.
                            address_information += "unknown address";
                        }

                        // Possible results are a short address part, a random address part, both
                        // joined by " | ", or the fallback text.
                        return address_information;
                    }

                    // no setter here
                    set
                    { 
                    }
                }
                #endregion
                #endregion
            }
        }
    }
}
