/*
 * Holds the navigator control's column layout tables and its nested helper types. Each
 * cNavigatorFile reads a file's name and size from disk and infers a test outcome from how the
 * file name ends. cNavigatorFileStatus tallies a list of those outcomes. cNavigatorFileStatus and
 * cScanOverview each bind themselves to a PropertyGrid as SelectedObject, and cScanContent exposes
 * its report as read-only string rows in the same way. cScopeDataEditor is a property-grid editor
 * that opens a cScopeDataControl, which paints a voltage trace from a packed byte buffer, and
 * stores the shown data back unless the value is read-only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;


using ProbitBench.SequenceWrapper;

using SupportLibrary.PropertyGrid;
using static ProbitBench.ProbitFramework.cProbitFramework;
using static ProbitBench.ProbitFramework.cProbitFramework.cReportFile.cDALIWorldSignalQuality;

namespace ProbitBench.Navigator
{
    internal partial class cNavigator : UserControl
    {
        #region constants
        /// <summary>
        /// The three YOUR_PC__ arrays are read by index together: entry n of the width, header and
        /// highlightable arrays describes column n. All three must keep the same length and order
        /// (file name, size, result).
        /// </summary>
        public static readonly int[] YOUR_PC__MINIMUM_COLUMN_WIDTH = { 320, 60, 120 };
        private static readonly string[] YOUR_PC__DEFAULT_COLUMN_HEADER = { "File name", "File size", "Test result" };
        private static readonly bool[] YOUR_PC__HIGHLIGHTABLE_COLUMN_HEADER = { true, true, true };
        /// <summary>
        /// Same index-aligned layout for the device log viewer columns, in the order time, event,
        /// event data. None of these headers is highlightable.
        /// </summary>
        public static readonly int[] DEVICE_LOG_VIEWER__MINIMUM_COLUMN_WIDTH = { 160, 320, 3200 };
        private static readonly string[] DEVICE_LOG_VIEWER__DEFAULT_COLUMN_HEADER = { "Time", "System event", "System event data" };
        private static readonly bool[] DEVICE_LOG_VIEWER__HIGHLIGHTABLE_COLUMN_HEADER = { false, false, false };
        private static int NUM_NAVIGATOR_GUI_ROWS = 10000;
        #endregion

        #region classes
        /// <summary>
        /// Describes one file in the navigator list; all fields are filled once in the constructor
        /// and are public for direct reading and assignment.
        /// </summary>
        internal class cNavigatorFile
        {
            #region construction / destruction
            /// <summary>
            /// Name and size are read in separate try blocks. A path whose file does not exist
            /// still gets its name while only the size falls back, and the constructor itself does
            /// not throw for a bad path.
            /// </summary>
            public cNavigatorFile(string file_path)
            {
                m_file_path = file_path;

                try
                {
                    FileInfo file_info = new FileInfo(m_file_path);
                    m_file_name = file_info.Name;
                }
                catch
                {
                    // With the name "unknown" none of the suffix checks below match, so the result
                    // stays UNKNOWN.
                    m_file_name = "unknown";
                }
    
                try
                {
                    FileInfo file_info = new FileInfo(m_file_path);
                    m_file_size = file_info.Length;
                }
                catch
                {
                    // Null rather than 0 keeps an unreadable size apart from an empty file.
                    m_file_size = null;
                }


                // Default for any name whose ending matches none of the checks below, including
                // files that do not end in ".xml".
                m_file_result = eTestResult.UNKNOWN;

                // Order matters: the compound suffixes must be tested before the plain "
                // passed.xml" and " failed.xml" ones. A name like "run replaced passed.xml" also
                // ends with " passed.xml" and would otherwise become PASSED. The match is
                // case-sensitive and needs the leading space.
                if (m_file_name.EndsWith(" replaced passed.xml"))
                {
                    m_file_result = eTestResult.REPLACED_PASSED;
                }
                else if (m_file_name.EndsWith(" replaced failed.xml"))
                {
                    m_file_result = eTestResult.REPLACED_FAILED;
                }
                else if (m_file_name.EndsWith(" skipped passed.xml"))
                {
                    m_file_result = eTestResult.SKIPPED_PASSED;
                }
                else if (m_file_name.EndsWith(" skipped failed.xml"))
                {
                    m_file_result = eTestResult.SKIPPED_FAILED;
                }
                else if (m_file_name.EndsWith(" insufficient specified passed.xml"))
                {
                    m_file_result = eTestResult.INSUFFICIENT_SPECIFIED_PASSED;
                }
                else if (m_file_name.EndsWith(" insufficient specified failed.xml"))
                {
                    m_file_result = eTestResult.INSUFFICIENT_SPECIFIED_FAILED;
                }
                else if (m_file_name.EndsWith(" incompatible hardware.xml"))
                {
                    m_file_result = eTestResult.INCOMPATIBLE_HARDWARE;
                }
                else if (m_file_name.EndsWith(" passed.xml"))
                {
                    m_file_result = eTestResult.PASSED;
                }
                else if (m_file_name.EndsWith(" failed.xml"))
                {
                    m_file_result = eTestResult.FAILED;
                }
                else if (m_file_name.EndsWith(" aborted.xml"))
                {
                    m_file_result = eTestResult.ABORTED;
                }
            }
            #endregion

            #region methods
            /// <summary>
            /// Overload for callers that only need the text; the pass/fail flag goes into a
            /// throwaway local.
            /// </summary>
            public string GetResult()
            {
                bool? dummy = null;
                return GetResult(ref dummy);
            }

            /// <summary>
            /// Maps the stored outcome to its display text and sets result_positive to true for the
            /// four passed variants (plain, replaced, skipped, insufficient specified). It sets
            /// false for failed, aborted, unknown aborted and incompatible hardware, and null for
            /// anything else. Example: REPLACED_FAILED gives "replaced failed" with false.
            /// </summary>
            public string GetResult(ref bool? result_positive)
            {
                string result_text;

                if (m_file_result == eTestResult.PASSED)
                {
                    result_positive = true;
                    result_text = "passed";
                }
                else if (m_file_result == eTestResult.FAILED)
                {
                    result_positive = false;
                    result_text = "failed";
                }
                else if (m_file_result == eTestResult.ABORTED)
                {
                    result_positive = false;
                    result_text = "aborted";
                }
                else if (m_file_result == eTestResult.UNKNOWN_ABORT)
                {
                    result_positive = false;
                    result_text = "unknown aborted";
                }
                else if (m_file_result == eTestResult.REPLACED_PASSED)
                {
                    result_positive = true;
                    result_text = "replaced passed";
                }
                else if (m_file_result == eTestResult.REPLACED_FAILED)
                {
                    result_positive = false;
                    result_text = "replaced failed";
                }
                else if (m_file_result == eTestResult.SKIPPED_PASSED)
                {
                    result_positive = true;
                    result_text = "skipped passed";
                }
                else if (m_file_result == eTestResult.SKIPPED_FAILED)
                {
                    result_positive = false;
                    result_text = "skipped failed";
                }
                else if (m_file_result == eTestResult.INSUFFICIENT_SPECIFIED_PASSED)
                {
                    result_positive = true;
                    result_text = "insufficient specified passed";
                }
                else if (m_file_result == eTestResult.INSUFFICIENT_SPECIFIED_FAILED)
                {
                    result_positive = false;
                    result_text = "insufficient specified failed";
                }
                else if (m_file_result == eTestResult.INCOMPATIBLE_HARDWARE)
                {
                    result_positive = false;
                    result_text = "incompatible hardware";
                }
                else
                {
                    // Reached for UNKNOWN and for any enum value not listed above; the text is
                    // then "unknown".
                    result_positive = null;
                    result_text = "unknown";
                }

                return result_text;
            }
            #endregion

            #region exported variables
            /// <summary>
            /// m_file_size is null when the size could not be read, and m_file_name is "unknown"
            /// when the path could not be turned into a FileInfo.
            /// </summary>
            public string m_file_path;
            public string m_file_name;
            public long? m_file_size;
            public eTestResult m_file_result;
            #endregion
        }

        /// <summary>
        /// Folder summary for a PropertyGrid; counts are rebuilt from scratch on every
        /// UpdateProperty call and exposed as string properties grouped by the numbered categories.
        /// </summary>
        internal class cNavigatorFileStatus
        {
            #region methods
            /// <summary>
            /// Clearing right away binds this object to the grid, so it shows an empty path and
            /// zero counts before any folder is chosen. A null grid is accepted; updates then only
            /// change the fields.
            /// </summary>
            public cNavigatorFileStatus(PropertyGrid grid)
            {
                m_property_grid = grid;
                ClearProperty(true);
            }
            
            /// <summary>
            /// Counts into locals and copies them to the fields after the loop. Every file adds to
            /// Files; only files whose result is not UNKNOWN add to Total and then to one category.
            /// Example: passed, skipped failed, unknown, aborted gives Files 4, Total 3, Passed 1,
            /// Skipped 1, Aborted 1.
            /// </summary>
            public void UpdateProperty(string path, List<cNavigatorFile> file_list, bool force_refresh)
            {
                int number_files = 0;
                int number_tests = 0;
                int number_passed = 0;
                int number_failed = 0;
                int number_aborted = 0;
                int number_skipped = 0;
                int number_replaced = 0;
                int number_insufficient_specified = 0;
                int number_incompatible_hardware = 0;

                // A null list is how ClearProperty resets: all counts stay zero while the given
                // path is still stored.
                if (file_list != null)
                {
                    number_files = file_list.Count;
                    for (int i = 0; i < file_list.Count; i++)
                    {
                        // A non-UNKNOWN value with no matching case below still counts toward
                        // Total but toward no category.
                        if (file_list[i].m_file_result != eTestResult.UNKNOWN)
                        {
                            number_tests++;

                            switch (file_list[i].m_file_result)
                            {
                                case eTestResult.PASSED: number_passed++; break;
                                case eTestResult.FAILED: number_failed++; break;
                                // ABORTED and UNKNOWN_ABORT share the Aborted count.
                                case eTestResult.ABORTED:
                                case eTestResult.UNKNOWN_ABORT: number_aborted++; break;
                                // Pass and fail variants are merged here. Skipped and Replaced
                                // therefore include failed runs even though their rows sit under
                                // the passed category, and the insufficient specified count
                                // includes passed runs.
                                case eTestResult.SKIPPED_PASSED:
                                case eTestResult.SKIPPED_FAILED: number_skipped++; break;
                                case eTestResult.REPLACED_PASSED:
                                case eTestResult.REPLACED_FAILED: number_replaced++; break;
                                case eTestResult.INSUFFICIENT_SPECIFIED_PASSED:
                                case eTestResult.INSUFFICIENT_SPECIFIED_FAILED: number_insufficient_specified++; break;
                                case eTestResult.INCOMPATIBLE_HARDWARE: number_incompatible_hardware++; break;
                            }
                        }
                    }
                }

                m_folder_path = path;
                m_number_files = number_files;
                m_number_tests = number_tests;
                m_number_passed = number_passed;
                m_number_failed = number_failed;
                m_number_aborted = number_aborted;
                m_number_skipped = number_skipped;
                m_number_replaced = number_replaced;
                m_number_insufficient_specified = number_insufficient_specified;
                m_number_incompatible_hardware = number_incompatible_hardware;

                // Assigning SelectedObject binds the grid to this object; an explicit Refresh is
                // added only when force_refresh is set.
                if (m_property_grid != null)
                {
                    m_property_grid.SelectedObject = this;
                    if (force_refresh) m_property_grid.Refresh();
                }
            }

            /// <summary>
            /// Runs the same update with an empty path and no list, which sets every count to zero.
            /// </summary>
            public void ClearProperty(bool force_refresh)
            {
                UpdateProperty("", null, force_refresh);
            }
            #endregion

            #region exported variables
            /// <summary>
            /// The empty setters in this class discard anything typed into the grid; each getter
            /// returns the stored field as text.
            /// </summary>
            [DisplayName("Path")]
            [Description("Current selected folder path")]
            [Category("1. Folder")]
            public string Path
            {
                get
                {
                    return m_folder_path;
                }
                set { }
            }

            [DisplayName("Files")]
            [Description("Number of XML files.")]
            [Category("1. Folder")]
            public string Files
            {
                get
                {
                    return m_number_files.ToString();
                }
                set { }
            }

            [DisplayName("Total")]
            [Description("Number of evaluable test sequences.")]
            [Category("2. Test sequences")]
            public string Total
            {
                get
                {
                    return m_number_tests.ToString();
                }
                set { }
            }

            [DisplayName("Passed")]
            [Description("Number of passed test sequences.")]
            [Category("3. Passed test sequences")]
            public string Passed
            {
                get
                {
                    return m_number_passed.ToString();
                }
                set { }
            }

            [DisplayName("Skipped")]
            [Description("Number of skipped test sequences.")]
            [Category("3. Passed test sequences")]
            public string Skipped
            {
                get
                {
                    return m_number_skipped.ToString();
                }
                set { }
            }

            [DisplayName("Replaced")]
            [Description("Number of replaced tests sequences.")]
            [Category("3. Passed test sequences")]
            public string Replaced
            {
                get
                {
                    return m_number_replaced.ToString();
                }
                set { }
            }

            [DisplayName("Failed")]
            [Description("Number of failed test sequences.")]
            [Category("4. Failed test sequences")]
            public string Failed
            {
                get
                {
                    return m_number_failed.ToString();
                }
                set { }
            }

            [DisplayName("Aborted")]
            [Description("Number of aborted test sequences.")]
            [Category("4. Failed test sequences")]
            public string Aborted
            {
                get
                {
                    return m_number_aborted.ToString();
                }
                set { }
            }

            [DisplayName("Insufficient specified")]
            [Description("Number of insufficient specified test sequences.")]
            [Category("4. Failed test sequences")]
            public string InsufficientSpecified
            {
                get
                {
                    return m_number_insufficient_specified.ToString();
                }
                set { }
            }

            [DisplayName("Incompatible hardware")]
            [Description("Number of test sequences have run on incompatible hardware.")]
            [Category("4. Failed test sequences")]
            public string IncompatibleHardware
            {
                get
                {
                    return m_number_incompatible_hardware.ToString();
                }
                set { }
            }
            #endregion

            #region private variables
            /// <summary>
            /// Public fields keep the last tallies as numbers, so code can read them without
            /// parsing the string properties.
            /// </summary>
            public string m_folder_path;
            public int m_number_files;
            public int m_number_tests;
            public int m_number_passed;
            public int m_number_skipped;
            public int m_number_replaced;
            public int m_number_failed;
            public int m_number_aborted;
            public int m_number_insufficient_specified;
            public int m_number_incompatible_hardware;
            private PropertyGrid m_property_grid;
            #endregion
        }

        /// <summary>
        /// Shows the metadata of one scan report in a PropertyGrid; every property reads "n.a."
        /// until a valid meta object is set.
        /// </summary>
        private class cScanOverview
        {
            #region constants
            private const string NOT_AVAILABLE_STRING = "n.a.";
            #endregion

            #region construction / destruction
            public cScanOverview(PropertyGrid grid)
            {
                m_property_grid = grid;
                ClearProperty(true);
            }
            #endregion

            #region methods 
            /// <summary>
            /// Only stores the reference. The text is produced by the getters each time the grid
            /// reads them, so the rows reflect the meta object's state at that moment.
            /// </summary>
            public void UpdateProperty(cReportFileMeta report_meta, bool force_refresh)
            {
                m_report_meta = report_meta;

                if (m_property_grid != null)
                {
                    m_property_grid.SelectedObject = this;
                    if (force_refresh) m_property_grid.Refresh();
                }
            }

            /// <summary>
            /// Passing null makes IsValid false, so all four rows read "n.a.".
            /// </summary>
            public void ClearProperty(bool force_refresh)
            {
                UpdateProperty(null, force_refresh);
            }

            /// <summary>
            /// Valid only when a meta object is set and it reports itself valid. Every getter
            /// checks this first, so none dereferences a null m_report_meta.
            /// </summary>
            public bool IsValid()
            {
                if (m_report_meta == null) return false;

                return m_report_meta.IsValid();
            }
            #endregion

            #region exported variables
            [DisplayName("Scan date && time")]
            [Description("Date && time of scan")]
            [Category("1. Scan overview information")]
            public string ScanTime
            {
                get
                {
                    if (!IsValid()) return NOT_AVAILABLE_STRING;
                    return m_report_meta.GetReportTimeString(false);
                }
                set { }
            }

            [DisplayName("Result")]
            [Description("Result of scan")]
            [Category("1. Scan overview information")]
            public string ScanResult
            {
                get
                {
                    if (!IsValid()) return NOT_AVAILABLE_STRING;
                    return m_report_meta.GetReportResultString(true);
                }
                set { }
            }

            [DisplayName("Detailed result")]
            [Description("Detailed result of scan")]
            [Category("1. Scan overview information")]
            public string ScanDetailedResult
            {
                get
                {
                    if (!IsValid()) return NOT_AVAILABLE_STRING;
                    return m_report_meta.GetReportDetailedResultString(true);
                }
                set { }
            }

            [DisplayName("Found devices")]
            [Description("Total number of found devices")]
            [Category("1. Scan overview information")]
            public string ScanFoundDevices
            {
                get
                {
                    if (!IsValid()) return NOT_AVAILABLE_STRING;
                    return m_report_meta.GetReportFoundDevicesString(false);
                }
                set { }
            }
            #endregion

            #region private variables
            private PropertyGrid m_property_grid;
            public cReportFileMeta m_report_meta;
            #endregion
        }

        private partial class cScanContent
        {
            #region constants
            private const string NOT_AVAILABLE_STRING = "n.a.";
            #endregion

            #region exported variables
            /// <summary>
            /// Turns the header's report level into text: 255 gives "completed", 254 and 253 look
            /// up the abort reason, and any other level gives "invalid".
            /// </summary>
            [DisplayName("Scan result")]
            [Description("")]
            [Category("1. Scan summary")]
            public string ScanLevel
            {
                get
                {
                    if (!IsValid(false)) return NOT_AVAILABLE_STRING;

                    if (m_report.m_header.m_report_level == 255)
                    {
                        return "completed";
                    }
                    else if (m_report.m_header.m_report_level == 254)
                    {
                        // For level 254 each listed reason has its own wording. A reason not in
                        // the list falls through to "aborted - unknown reason".
                        cReportFile.eReportAbortReason r = m_report.GetAbortReason();

                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__OVERVOLTAGE) return "aborted - overvoltage occured";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__WRONG_POLARITY) return "aborted - wrong polarity detected";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__SHORTAGE) return "aborted - shortage detected";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__OVERLOAD) return "aborted - overload detected";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__WIRE_LENGTH) return "aborted - wire length too long";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__CONNECTION_LOST) return "aborted - connection lost";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__NO_DALI_BUS) return "aborted - no DALI bus";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__INTERNAL_BPS_FAILED) return "aborted - internal BPS failed";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__BUS_TRAFFIC) return "aborted - bus traffic detected";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__BUS_BUSY_BEFORE_ACCESS) return "aborted - bus is busy (before access)";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__BUS_BUSY_WHILE_ACCESS) return "aborted - bus is busy (while access)";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__BUS_COLLISION) return "aborted - bus collisions detected";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__NO_FREE_102_SA_FOR_COUNTING_OR_QUERYING) return "aborted - address overload (102)";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__NO_FREE_103_SA_FOR_COUNTING_OR_QUERYING) return "aborted - address overload (103)";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__TOO_MANY_DEVICES_FOR_READOUT) return "aborted - too many devices for readout";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__TOO_MANY_DEVICES_FOR_COUNTING) return "aborted - too many devices for counting";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__BAD_DEVICE_ANSWERING) return "aborted - bad device answering";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__DALI_SESSION_ABORT) return "aborted - session aborted";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__USER_ABORT_ON_STOP_REQUEST) return "aborted by user";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__USER_ABORT_ON_EXTERNAL_BPS_DETECTED) return "aborted by user - external bps detected";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__USER_ABORT_ON_MANUFACTURER_SPECIFIC_MODE_DETECTED) return "aborted by user - manufacturer specific mode detected";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__OTHER) return "aborted - communication problem detected";

                        return "aborted - unknown reason";
                    }
                    else if (m_report.m_header.m_report_level == 253)
                    {
                        // Level 253 only tells apart the three user-abort reasons; any other
                        // reason, ABORT_REASON__OTHER included, still reads "aborted by user".
                        cReportFile.eReportAbortReason r = m_report.GetAbortReason();

                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__USER_ABORT_ON_STOP_REQUEST) return "aborted by user";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__USER_ABORT_ON_EXTERNAL_BPS_DETECTED) return "aborted by user - external bps detected";
                        if (r == cReportFile.eReportAbortReason.ABORT_REASON__USER_ABORT_ON_MANUFACTURER_SPECIFIC_MODE_DETECTED) return "aborted by user - manufacturer specific mode detected";

                        return "aborted by user";
                    }

                    return "invalid";
                }
                set { }
            }

            [DisplayName("Scan date && time")]
            [Description("")]
            [Category("1. Scan summary")]
            public string ScanDateTime
            {
                get
                {
                    if (!IsValid(false)) return NOT_AVAILABLE_STRING;

                    // The header carries a separate validity flag, so an unset timestamp is shown
                    // as text instead of a default date. A valid one is formatted with the current
                    // culture's default DateTime format.
                    if (!m_report.m_header.m_scan_date_time_valid) return "invalid scan date & time";

                    return m_report.m_header.m_scan_date_time.ToString();
                }
                set { }
            }

            /// <summary>
            /// Example: 12 found devices of which 10 are addressed give "12 (10 addressed + 2
            /// unaddressed)", the unaddressed count being the difference. With no devices only "0"
            /// is shown. Either form gets " (not reliable)" appended when the report says the count
            /// is not reliable.
            /// </summary>
            [DisplayName("Found devices")]
            [Description("")]
            [Category("1. Scan summary")]
            public string NumberOfFoundDevices
            {
                get
                {
                    if (!IsValid(false)) return NOT_AVAILABLE_STRING;

                    string text = "";

                    uint number_of_all = m_report.NumberOfFoundDevices();
                    uint number_of_addressed = m_report.NumberOfAddressedDevices();
                    uint number_of_unaddressed = number_of_all - number_of_addressed;

                    if (number_of_all == 0)
                    {
                        text = number_of_all.ToString();
                    }
                    else
                    {
                        text = number_of_all.ToString() + " (" + number_of_addressed.ToString() + " addressed + " + number_of_unaddressed.ToString() + " unaddressed)";
                    }

                    if (!m_report.NumberOfFoundDevicesIsReliable())
                    {
                        text += " (not reliable)";
                    }

                    return text;
                }
                set { }
            }

            [DisplayName("Certified devices")]
            [Description("")]
            [Category("1. Scan summary")]
            public string NumberOfCertified
            {
                get
                {
                    if (!IsValid(false)) return NOT_AVAILABLE_STRING;

                    // The count shown as certified is element 1 of the report's per-class device
                    // counts; changing the index changes which class is reported.
                    int certified_devices_class_index = 1;

                    return m_report.m_num_device_classes[certified_devices_class_index].ToString();
                }
                set { }
            }

            /// <summary>
            /// Uses the lowest and highest of the minimum bit timing quality figures. Either value
            /// outside 0 to 100, or an invalid report, makes the row "n.a." with a null status.
            /// </summary>
            [DisplayName("Signal quality")]
            [Description("")]
            [Category("1. Scan summary")]
            public cReportStatus SignalQuality
            {
                get
                {
                    if (!IsValid(false)) return new cReportStatus(null, NOT_AVAILABLE_STRING, false);

                    int min_min = m_report.m_dali_world.m_signal_quality.m_bit_timing_quality_of_all_min_min;
                    int min_max = m_report.m_dali_world.m_signal_quality.m_bit_timing_quality_of_all_min_max;

                    if (min_min < 0 || min_min > 100 || min_max < 0 || min_max > 100) return new cReportStatus(null, NOT_AVAILABLE_STRING, false);

                    string text = "";

                    text += min_min.ToString() + "% (min.)";
                    text += " | ";
                    text += min_max.ToString() + "% (max.)";

                    // The status depends only on min_min. Below 50 gives (false, text, false), 50
                    // to 74 gives (false, text, true), and 75 or more gives (true, text, false).
                    // Example: min_min 60 and min_max 90 yield "60% (min.) | 90% (max.)" with
                    // (false, text, true).
                    if (min_min < 50)
                    {
                        return new cReportStatus(false, text, false);
                    }
                    else if (min_min < 75)
                    {
                        return new cReportStatus(false, text, true);
                    }
                    else
                    {
                        return new cReportStatus(true, text, false);
                    }
                }
                set { }
            }
            #endregion

            #region private variables
            private PropertyGrid m_property_grid;
            /// <summary>
            /// Report read by every getter; each checks IsValid(false) before touching it.
            /// </summary>
            public cReportFile m_report;
            #endregion
        }
        #endregion

        #region editors and designers
        /// <summary>
        /// Property-grid editor for cReportScopeData values. Modal style makes the grid show a
        /// button on the row, and clicking it calls EditValue, which shows the trace control.
        /// </summary>
        private class cScopeDataEditor : cPropertyGrid.cPropertyObjectNonEditableEditor
        {
            #region construction / destruction
            public cScopeDataEditor()
                : base(false)
            {
               
            }
            #endregion

            #region methods
            //here I only override https://docs.microsoft.com/en-us/dotnet/api/system.drawing.design.uitypeeditor.geteditstyle
            //and https://docs.microsoft.com/en-us/dotnet/api/system.drawing.design.uitypeeditor.editvalue
            //to start my custom codes for displaying a modal form
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            /// <summary>
            /// Acts only when the value is a cReportScopeData and the provider supplies the Windows
            /// Forms editor service; otherwise the value is returned untouched. DropDownControl
            /// returns only after the drop-down closes, so GetValue afterwards sees the final data.
            /// The same object is returned, so the grid keeps its reference.
            /// </summary>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                if ((value as cScanContent.cReportScopeData) != null && provider.GetService(typeof(IWindowsFormsEditorService)) is IWindowsFormsEditorService editor_service)
                {
                    cScopeDataControl control = new cScopeDataControl((value as cScanContent.cReportScopeData).m_scope_data);

                    editor_service.DropDownControl(control);

                    // Read-only values keep their scope data; otherwise the control's data is
                    // stored back into the value.
                    if (!(value as cScanContent.cReportScopeData).IsReadOnly())
                    {
                        (value as cScanContent.cReportScopeData).m_scope_data = control.GetValue();
                    }

                    return (value as cScanContent.cReportScopeData);
                }
                else
                {
                    return value;
                }
            }
            #endregion

            #region classes
            /// <summary>
            /// Paints a voltage trace of one cScopeData. It keeps the object passed in and returns
            /// that same reference from GetValue.
            /// </summary>
            internal class cScopeDataControl : UserControl
            {
                #region construction / destruction
                public cScopeDataControl(cScopeData scope_data)
                {
                    m_scope_data = scope_data;

                    // With AllPaintingInWmPaint the separate background erase is skipped; OnPaint
                    // fills the whole area itself when it has data to draw.
                    SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                }
                #endregion

                #region methods
                public cScopeData GetValue()
                {
                    return m_scope_data;
                }
                #endregion

                #region events
                protected override void OnPaint(PaintEventArgs e)
                {
                    // Draws nothing at all, not even the black background, when there is no data,
                    // no elements or no statistics.
                    if (m_scope_data == null)
                    {
                        return;
                    }

                    if (m_scope_data.m_num_elements == 0)
                    {
                        return;
                    }

                    if (m_scope_data.m_statistic == null)
                    {
                        return;
                    }

                    // The scale works in volts, from the stored maximum divided by 1000. Below 1 V
                    // two decimal places are kept, otherwise one. Example: a maximum of 3500 gives
                    // 3.5 with one decimal place.
                    double dV_max = m_scope_data.m_statistic.m_number_max / 1000.0;
                    int decimal_places = 1;
                    if (dV_max < 1) decimal_places = 2;

                    double dV_min = SupportLibrary.Numbers.cNumbers.Round(m_scope_data.m_statistic.m_number_min / 1000.0, decimal_places);
                    double dV_avg = SupportLibrary.Numbers.cNumbers.Round(m_scope_data.m_statistic.m_number_avg / 10000.0, decimal_places);
                    double dV_max_rounded = SupportLibrary.Numbers.cNumbers.Round(m_scope_data.m_statistic.m_number_max / 1000.0, decimal_places);

                    // The zero line sits two thirds down the drawable height, leaving a third for
                    // negative values below it. Example: Height 100 gives box_y1 99, box_y_height
                    // 98 and box_y_zero 1 + 196/3 = 66 with integer division.
                    int box_margin = 1;
                    int box_y1 = this.Height - 1;
                    int box_y_height = box_y1 - box_margin;
                    int box_y_zero = box_margin + (2 * box_y_height / 3);
                    int dV_steps_count = 20;
                    int t_steps_count = 40;
                    double target_dV_rounded = 1;

                    // Picks volts per division from the rounded maximum. Example: 3.5 falls in [2,
                    // 4) and gives 1 V per division.
                    if (dV_max_rounded < 0.8)
                    {
                        target_dV_rounded = 0.2;
                    }
                    else if (dV_max_rounded >= 0.8 && dV_max_rounded < 2)
                    {
                        target_dV_rounded = 0.5;
                    }
                    else if (dV_max_rounded >= 2 && dV_max_rounded < 4)
                    {
                        target_dV_rounded = 1;
                    }
                    else if (dV_max_rounded >= 4 && dV_max_rounded < 8)
                    {
                        target_dV_rounded = 2;
                    }
                    else if (dV_max_rounded >= 8 && dV_max_rounded < 20)
                    {
                        target_dV_rounded = 5;
                    }
                    else
                    {
                        target_dV_rounded = 10;
                    }

                    double target_dt_us = 10;
                    // A division is dV_steps_count (20) pixels tall, so one pixel is
                    // target_dV_rounded*1000/20 mV, which is 50 mV at 1 V per division.
                    // target_dt_macro_cycle is 10*2/40 = 0.5, so sample i lands at x = i/0.5 = 2i.
                    // A vertical grid step of 40 pixels therefore spans 20 samples.
                    double target_dV_mV = target_dV_rounded * 1000 / dV_steps_count;
                    double target_dt_macro_cycle = target_dt_us * 2 / t_steps_count;

                    // One brush is reused by changing its Color before each fill.
                    SolidBrush draw_brush = new SolidBrush(Color.White);

                    draw_brush.Color = Color.Black;
                    e.Graphics.FillRectangle(draw_brush, 0, 0, this.Width, this.Height);

                    draw_brush.Color = Color.DimGray;
                    // Horizontal grid lines go through every y that is a whole multiple of 20
                    // pixels from the zero line, above and below it. With the zero at 66 and
                    // Height 100 that is 6, 26, 46, 66 and 86.
                    for (int y = box_y1; y >= box_margin; y--)
                    {
                        if ((y - box_y_zero) % dV_steps_count == 0)
                        {
                            e.Graphics.FillRectangle(draw_brush, 0, y, this.Width, 1);
                        }
                    }

                    for (int x = 0; x < this.Width; x = x + t_steps_count)
                    {
                        e.Graphics.FillRectangle(draw_brush, x, box_margin, 1, box_y_height);
                    }

                    // The zero line is drawn after the grid in a lighter gray, so it stays visible
                    // over the grid line on the same row.
                    draw_brush.Color = Color.LightGray;
                    e.Graphics.FillRectangle(draw_brush, 0, box_y_zero, this.Width, 1);

                    // Marks where the data ends, one pixel right of the last sample's x. Example:
                    // 100 elements give round(99/0.5)+1 = 199. The marker is skipped when that
                    // lies beyond the control width.
                    int x_last_index = Convert.ToInt32(SupportLibrary.Numbers.cNumbers.Round((m_scope_data.m_num_elements - 1) / target_dt_macro_cycle, 0)) + 1;
                    if (x_last_index < this.Width)
                    {
                        e.Graphics.FillRectangle(draw_brush, x_last_index, box_margin, 1, box_y_height);
                    }

                    int y_last = box_y_zero;
                    int x_last = 0;
                    // Each sample takes three bytes. The loop stops at m_num_elements, or earlier
                    // if the buffer has no complete triple left.
                    for (int i = 0; (i < m_scope_data.m_num_elements) && (((i * 3) + 2) < m_scope_data.m_data_buffer.Length); i++)
                    {
                        int i3 = i * 3;
                        // The first two bytes form a little-endian signed 16-bit value in
                        // millivolts; the cast to short keeps negative values negative.
                        short v_mV = (short)(m_scope_data.m_data_buffer[i3 + 0] | (m_scope_data.m_data_buffer[i3 + 1] << 8));
                        byte t_event_flags = m_scope_data.m_data_buffer[i3 + 2];

                        // Flag bit 0 colours the segment red and wins over bit 1, which colours it
                        // lime green; with neither set the trace is white.
                        draw_brush.Color = Color.White;
                        if ((t_event_flags & 1) > 0)
                        {
                            draw_brush.Color = Color.Red;
                        }
                        else if ((t_event_flags & 2) > 0)
                        {
                            draw_brush.Color = Color.LimeGreen;
                        }

                        // Positive voltages go up from the zero line, and values outside the box
                        // are clamped to its edge instead of being dropped. Example: 1200 mV at 50
                        // mV per pixel gives y = 66 - 24 = 42.
                        int y = box_y_zero - Convert.ToInt32(SupportLibrary.Numbers.cNumbers.Round(v_mV / target_dV_mV, 0));

                        if (y < box_margin) y = box_margin;
                        if (y > box_y1) y = box_y1;

                        int x = Convert.ToInt32(SupportLibrary.Numbers.cNumbers.Round(i / target_dt_macro_cycle, 0));

                        // A segment is drawn only when both ends lie inside the width. Samples
                        // past the right edge are not drawn but still update the previous point.
                        // The first sample has no predecessor, so it is drawn as a one-point line.
                        if (x_last >= 0 && x_last < this.Width && x >= 0 && x < this.Width)
                        {
                            if (i == 0)
                            {
                                e.Graphics.DrawLine(new Pen(draw_brush), x, y, x, y);
                            }
                            else
                            {
                                e.Graphics.DrawLine(new Pen(draw_brush), x_last, y_last, x, y);
                            }
                        }

                        y_last = y;
                        x_last = x;
                    }

                    // The caption lists the scale and the max, min and average values. It is drawn
                    // in yellow, its top 19 pixels above the last pixel row.
                    string text = "";
                    text += target_dV_rounded.ToString() + "V/div";
                    text += " | ";
                    text += "max " + dV_max_rounded.ToString() + "V";
                    text += " | ";
                    text += "min " + dV_min.ToString() + "V";
                    text += " | ";
                    text += "avg " + dV_avg.ToString() + "V";
                    text += " ";
                    e.Graphics.DrawString(text, new Font("Arial", 8), new SolidBrush(Color.Yellow), 1, box_y1 - 20 + 1);
                }
                #endregion

                #region exported variables
                /// <summary>
                /// The data shown and returned by GetValue, which is the same object the editor
                /// passed in.
                /// </summary>
                public cScopeData m_scope_data;
                #endregion
            }
            #endregion
        }
        #endregion
    }
}
