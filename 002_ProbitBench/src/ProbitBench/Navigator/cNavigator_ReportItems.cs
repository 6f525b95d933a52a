/*
 * Builds read-only property-grid entries for a navigator's scan report, each turning a stored
 * value into display text and, for status entries, a colour. cReportScopeData summarises voltage
 * statistics and frame counters from scope data, and cReportStatus adds a symbol and colour to a
 * text. cReportDeviceMemoryLocationProperties shows one device memory location or range, formatted
 * according to a format string. cDeviceLogInfo holds a list of system events that must start with
 * a power-down event and end with a power-up event. From the two ends it derives time-zone-aware
 * timestamps, the DALI stream references and an estimated DALI entry count, and formats them into
 * one summary line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using SupportLibrary.Numbers;
using SupportLibrary.Time;
using SupportLibrary.PropertyGrid;

using cReportFile = ProbitBench.ProbitFramework.cProbitFramework.cReportFile;
using cDALIWorldSignalQuality = ProbitBench.ProbitFramework.cProbitFramework.cReportFile.cDALIWorldSignalQuality;
using cSystemEvents_Stream = ProbitBench.ProbitFramework.cProbitFramework.cSystemEvents_Stream;
using cTimestamp = ProbitBench.ProbitFramework.cProbitFramework.cTimestamp;
using cStreamReference = ProbitBench.ProbitFramework.cProbitFramework.cStreamReference;

namespace ProbitBench.Navigator
{
	//=============================================================================

	internal partial class cNavigator : UserControl
	{
		private partial class cScanContent
		{
			/// <summary>
			/// Presents one scope data set as a plain string property; the entry is read-only, but
			/// IsShowReadOnly returns false.
			/// </summary>
			[TypeConverter(typeof(cPropertyGrid.cPropertyObjectNoExpandableReadOnlyConverter))]
			[Editor(typeof(cScopeDataEditor), typeof(UITypeEditor))]
			public class cReportScopeData : cPropertyGrid.cPropertyObject
			{
				public cDALIWorldSignalQuality.cScopeData m_scope_data = null;

				public override string ToString()
				{
					return GetDescription();
				}

				public override string GetDisplayName(int? index)
				{
					return base.GetDisplayName(index);
				}

				public override string GetDescription()
				{
					// Without scope data the whole entry reads as not available.
					if (m_scope_data == null)
						return cScanContent.NOT_AVAILABLE_STRING;

					uint   number_counter = m_scope_data.m_statistic.m_number_counter;
					// The scaled maximum only selects the second argument passed to
					// cNumbers.Round: 1 normally, 2 when it is below 1. For example, m_number_max
					// 850 gives 0.85, so round_factor becomes 2 and all three values are rounded
					// with 2.
					double number_max = m_scope_data.m_statistic.m_number_max / 1000.0;
					int    round_factor = 1;
					if (number_max < 1)
						round_factor += 1;
					double number_min = cNumbers.Round(m_scope_data.m_statistic.m_number_min / 1000.0, round_factor);
					// The average is divided by 10000, while minimum and maximum are divided by
					// 1000.
					double number_avg = cNumbers.Round(m_scope_data.m_statistic.m_number_avg / 10000.0, round_factor);
					double number_max_rounded = cNumbers.Round(m_scope_data.m_statistic.m_number_max / 1000.0, round_factor);

					bool ac_check = m_scope_data.IsAC() && number_max_rounded >= 1.0;

					string scope_data_string = "";
					// A counter of 0 gives "n.a.", and 1 shows only the minimum as a single
					// voltage. Otherwise " | " joins min, avg, max, the unexpected frame count,
					// the framing error count and, if applicable, "AC detected".
					if (number_counter == 0)
						scope_data_string = NOT_AVAILABLE_STRING;
					else if (number_counter == 1)
						scope_data_string += number_min.ToString() + "V";
					else
					{
						scope_data_string += number_min.ToString() + "V (min.)";
						scope_data_string += " | ";
						scope_data_string += number_avg.ToString() + "V (avg.)";
						scope_data_string += " | ";
						scope_data_string += number_max_rounded.ToString() + "V (max.)";
						scope_data_string += " | ";
						scope_data_string += m_scope_data.m_num_unexpected_frames.ToString();
						scope_data_string += " | ";
						scope_data_string += m_scope_data.m_num_unexpected_framing_errors.ToString();
						if (ac_check && m_scope_data.m_num_unexpected_frames == 0)
							scope_data_string += " | " + "AC detected";
					}

					return scope_data_string;
				}

				public override Color? GetStatusColor()
				{
					return base.GetStatusColor();
				}
				
				public override bool IsReadOnly()
				{
					return true;
				}

				public override bool IsShowReadOnly()
				{
					return false;
				}

				public override Type GetPropertyType()
				{
					return typeof(string);
				}

				public cReportScopeData(cDALIWorldSignalQuality.cScopeData scope_data)
				{
					m_scope_data = scope_data;
				}
			}

			//-----------------------------------------------------------------------------

			[TypeConverter(typeof(cPropertyGrid.cPropertyObjectReadOnlyConverter))]
			[Editor(typeof(cPropertyGrid.cPropertyObjectNonEditableShowStatusEditor), typeof(UITypeEditor))]
			public class cReportStatus : cPropertyGrid.cPropertyObject
			{
				/// <summary>
				/// Null means the status is unknown and is shown as "?" with STATUS_UNKNOWN.
				/// </summary>
				private bool? m_status = null;
				private string m_status_text = null;
				private bool m_show_as_warning = false;

				/// <summary>
				/// The prefix symbol follows the same case order as GetStatusColor, so text and
				/// colour always agree: null, false with warning, false, true.
				/// </summary>
				public override string ToString()
				{
					string result_str = "";
					if (!m_status.HasValue)
						result_str = "? | ";
					else if (m_status == false && m_show_as_warning)
						result_str = "⚠ | ";
					else if (m_status == false && !m_show_as_warning)
						result_str = "✖ | ";
					else
						result_str = "✔ | ";

					return result_str + GetDescription();
				}

				public override string GetDisplayName(int? index)
				{
					return base.GetDisplayName(index);
				}

				public override string GetDescription()
				{
					// A null text is turned into an empty string, so ToString then shows only the
					// symbol prefix.
					return string.IsNullOrEmpty(m_status_text) ? "" : m_status_text;
				}

				public override Color? GetStatusColor()
				{
					if (!m_status.HasValue)
						return STATUS_UNKNOWN;
					if (m_status == false && m_show_as_warning)
						return STATUS_WARNING;
					if (m_status == false && !m_show_as_warning)
						return STATUS_NOT_OK;
					return STATUS_OK;
				}

				public override bool IsReadOnly()
				{
					return true;
				}

				public override bool IsShowReadOnly()
				{
					return false;
				}

				public override Type GetPropertyType()
				{
					return typeof(string);
				}

				public cReportStatus(bool? status, string status_text, bool show_as_warning = false)
				{
					m_status       = status;
					m_status_text  = status_text;
					m_show_as_warning = show_as_warning;
				}
			}

			//-----------------------------------------------------------------------------


			public partial class cReportDeviceProperties : cPropertyGrid.cPropertyObject
			{
				/// <summary>
				/// Returns true on the first error class flag that is set among NUM_ERROR_CLASSES;
				/// a device failing IsValid() always yields false.
				/// </summary>
				private bool HasErrorsOrWarnings()
				{
					if (!IsValid())
						return false;
					for (int i = 0; i < cReportFile.NUM_ERROR_CLASSES; i++)
					{
						// any set error class counts
						if (m_dali_report_device.m_error_class[i] == true)
							return true;
					}
					return false;
				}

				//-----------------------------------------------------------------------

				[TypeConverter(typeof(cPropertyGrid.cPropertyObjectReadOnlyConverter))]
				[Editor(typeof(cPropertyGrid.cPropertyObjectNonEditableEditor), typeof(UITypeEditor))]
				public class cReportDeviceMemoryLocationProperties : cPropertyGrid.cPropertyObject
				{
					/// <summary>
					/// This private constant hides the enclosing class's NOT_AVAILABLE_STRING
					/// inside this nested class.
					/// </summary>
					private const string NOT_AVAILABLE_STRING = "n.a.";
					public const string INVALID_READ_OUT_STRING = "invalid read out / value not reliable";

					private string m_name = null;
					private int m_location_start;
					private int m_location_end;
					private object m_value = null;
					private bool m_read_out_is_valid;
					private string m_format = null;

					public override string ToString()
					{
						return GetDescription();
					}

					public override string GetDisplayName(int? index)
					{
						// IsValid(false) checks only the address range, so a location with a null
						// value still gets its address label.
						if (IsValid(false))
						{
							string result_str = "";
							// A single address prints as "[0x1A]", and a range such as 0x1A to
							// 0x1C prints as "[0x1A-0x1C]". The name follows only when it is
							// non-empty.
							if (m_location_start == m_location_end)
								result_str += "[0x" + m_location_start.ToString("X2") + "]";
							else
								result_str += "[0x" + m_location_start.ToString("X2") + "-0x" + m_location_end.ToString("X2") + "]";
							if (!string.IsNullOrEmpty(m_name))
								result_str +=" " + m_name;
							return result_str;
						}
						return "Invalid memory location";
					}

					public override string GetDescription()
					{
						// The description also needs a non-null value, because m_value.GetType()
						// is called next.
						if (!IsValid(true))
							return NOT_AVAILABLE_STRING;

						string result_str = "";
						Type type = m_value.GetType();

						if (m_format != null)
						{
							// All signed and unsigned integer types are widened to ulong. A
							// negative value makes Convert.ToUInt64 throw OverflowException, which
							// is caught and shown as 0.
							if (type == typeof(ulong) || type == typeof(uint) || type == typeof(ushort) || type == typeof(byte) ||
								type == typeof(long) || type == typeof(int) || type == typeof(short) || type == typeof(sbyte))
							{
								ulong value_converted = 0;
								try
								{
									value_converted = Convert.ToUInt64(m_value);
								}
								catch
								{
									value_converted = 0;
								}

								if (m_format.StartsWith("X"))
								{
									// A bare "X" pads the value to two hex digits per byte of the
									// range: Length 3 uses "X6", so 0x1234 becomes "0x001234".
									// Longer formats such as "X4" are used as given.
									if (m_format == "X")
									{
										int data_length = Length * 2;
										result_str = "0x" + value_converted.ToString("X" + data_length.ToString());
									}
									else
										result_str = "0x" + value_converted.ToString(m_format);
								}
								else if (m_format.StartsWith("V"))
								{
									// "V" splits the value into two dot-separated parts. One byte
									// gives its upper six bits and lower two bits, so 0x09 becomes
									// "2.1", and 0xFF is reported as not implemented. Two bytes
									// give high byte and low byte, so 0x0102 becomes "1.2". Longer
									// ranges give everything above the low byte, then the low
									// byte. Integer formats starting with neither X nor V leave
									// the text empty.
									if (Length == 1)
									{
										if (value_converted == 0xFF)
											result_str += "0xFF - not implemented";
										else
											result_str = ((value_converted >> 2) & 0x3F).ToString() + "." + (value_converted & 0x03).ToString();
									}
									else if (Length == 2)
										result_str = ((value_converted >> 8) & 0xFF).ToString() + "." + (value_converted & 0xFF).ToString();
									else
										result_str = (value_converted >> 8).ToString() + "." + (value_converted & 0xFF).ToString();
								}
							}
							else if (type == typeof(byte[]))
							{
								// Byte arrays are quoted text for "string" and "string stop", with
								// the latter passing true to ToText. Otherwise they are a
								// comma-separated list in brackets, with a "0x" prefix only for X
								// formats.
								byte[] value_converted = (byte[])m_value;

								if (m_format == "string")
									result_str = "\"" + SupportLibrary.ArrayConvert.cArrayConvert.ToText(value_converted) + "\"";
								else if (m_format == "string stop")
									result_str = "\"" + SupportLibrary.ArrayConvert.cArrayConvert.ToText(value_converted, true) + "\"";
								else if (m_format.StartsWith("X"))
									result_str = "[" + SupportLibrary.ArrayConvert.cArrayConvert.ToString(value_converted, ",", m_format, "0x", null, -1) + "]";
								else
									result_str = "[" + SupportLibrary.ArrayConvert.cArrayConvert.ToString(value_converted, ",", m_format, "", null, -1) + "]";
							}
							else
								result_str = m_value.ToString();
						}
						else
							result_str = m_value.ToString();

						// A value from an unreliable read-out is still shown, with the warning
						// appended.
						if (!m_read_out_is_valid)
							result_str += " (" + INVALID_READ_OUT_STRING + ")";

						return result_str;
					}

					public override Color? GetStatusColor()
					{
						return base.GetStatusColor();
					}

					public override bool IsReadOnly()
					{
						return true;
					}

					public override bool IsShowReadOnly()
					{
						return false;
					}

					public override Type GetPropertyType()
					{
						return typeof(string);
					}

					public cReportDeviceMemoryLocationProperties(string name, int memory_location_start, int memory_location_end, object memory_value, bool read_out_is_valid, string format = null)
					{
						m_name = name;
						m_location_start = memory_location_start;
						m_location_end = memory_location_end;
						m_value = memory_value;
						m_read_out_is_valid = read_out_is_valid;
						m_format = format;
					}

					public bool IsValid(bool check_value)
					{
						// The range must lie inside 0..0xFF with start not after end; check_value
						// additionally requires a value.
						return m_location_start >= 0 && m_location_start <= m_location_end && m_location_end <= 0xFF && (!check_value || m_value != null);
					}

					int Length
					{
						get
						{
							// The range is inclusive, so 0x10 to 0x11 has Length 2.
							return m_location_end - m_location_start + 1;
						}
					}
				}
			}
		}

		//=============================================================================

		private class cDeviceLogInfo
		{
			public cSystemEvents_Stream.cSystemEventElement m_power_down
			{
				get
				{
					// m_power_down is the first event in the list and m_power_up is the last one.
					// Both are null unless IsValid(false) holds.
					return (IsValid(false)) ? m_stream_system_events[0] : null;
				}
			}

			public cSystemEvents_Stream.cSystemEventElement m_power_up
			{
				get
				{
					return (IsValid(false)) ? m_stream_system_events[m_stream_system_events.Count - 1] : null;
				}
			}

			public cTimestamp date_time_ref
			{
				get
				{
					if (IsValid(false))
					{
						// The reference time is the power-up event's timestamp, converted through
						// that event's system metric; without a metric there is no reference.
						return (m_power_up.m_system_metric_from_event_data != null) ? m_power_up.m_system_metric_from_event_data.CreateTimestampWithTimeZoneInfo(m_power_up.m_event_timestamp) : null;
					}
					return null;
				}
			}

			public cStreamReference dali_start_ref
			{
				get
				{
					if (IsValid(true))
					{
						// The DALI references require IsValid(true), which also checks that both
						// stream references are valid.
						return m_power_up.m_dali_events_stream_reference;
					}
					return null;
				}
			}

			public cStreamReference dali_end_ref
			{
				get
				{
					if (IsValid(true))
					{
						return m_power_down.m_dali_events_stream_reference;
					}
					return null;
				}
			}

			public int NumberOfDALIElements
			{
				get
				{
					if (IsValid(true))
					{
						int num_dali_elements = 0;
						if (dali_start_ref.GetBlockID() == dali_end_ref.GetBlockID())
						{
							// Within one block, the bytes from the start address to the end of the
							// end reference, minus 20, are divided by 41. For example, start 40,
							// end 200 and size 41 give (241 - 40 - 20) / 41 = 4 entries.
							num_dali_elements = ((dali_end_ref.GetInBlockAddress() + (int)dali_end_ref.GetReferenceSize()) - dali_start_ref.GetInBlockAddress() - 20) / 41;
						}
						else
						{
							// Only blocks strictly between the start and end blocks are counted at
							// 12 entries each. Start block 3 and end block 5 give one full block,
							// or 12 entries.
							int num_blocks = dali_end_ref.GetBlockID()- dali_start_ref.GetBlockID() - 1;
							num_dali_elements = num_blocks * 12;
							// The remainder of the start block and the part of the end block up to
							// the end reference are each divided by 41 separately, so the two
							// roundings down do not combine.
							num_dali_elements += (512 - dali_start_ref.GetInBlockAddress()) / 41;
							num_dali_elements += ((dali_end_ref.GetInBlockAddress() + (int)dali_end_ref.GetReferenceSize() - 20) / 41);
						}

						return num_dali_elements;
					}

					return 0;
				}
			}

			//-----------------------------------------------------------------------------

			public List<cSystemEvents_Stream.cSystemEventElement> m_stream_system_events = new List<cSystemEvents_Stream.cSystemEventElement>();

			//-----------------------------------------------------------------------------

			public override string ToString()
			{
				if (IsValid(false))
				{
					// Both timestamps are converted with the power-up event's metric. A "*" marks
					// any timestamp that still has no time zone information.
					cTimestamp date_time_up = m_power_up.m_event_timestamp;
					cTimestamp date_time_down = m_power_down.m_event_timestamp;
					if (m_power_up.m_system_metric_from_event_data != null)
					{
						date_time_up = m_power_up.m_system_metric_from_event_data.CreateTimestampWithTimeZoneInfo(date_time_up);
						date_time_down = m_power_up.m_system_metric_from_event_data.CreateTimestampWithTimeZoneInfo(date_time_down);
					}

					string result_string = date_time_up.ToString();
					if (!date_time_up.ContainsTimeZoneInfo())
					{
						result_string += "*";
					}
					// The command-line flag chooses between printing the end timestamp and
					// printing the elapsed clock time between the two events.
					if (cCommandLine.m_navigator_show_device_log_end_date_time)
					{
						result_string += " - " + date_time_down.ToString();
						if (!date_time_down.ContainsTimeZoneInfo())
						{
							result_string += "*";
						}
					}
					else
					{
						result_string += " [" + cTime.GetClockTimeDeltaString(date_time_up.GetDateTime(false), date_time_down.GetDateTime(false), true) + "]";
					}
					result_string += " (" + NumberOfDALIElements.ToString() + " DALI entries)";

					return result_string;
				}
				return "n.a.";
			}

			//-----------------------------------------------------------------------------

			public bool IsValid(bool include_dali_check)
			{
				// The list needs at least two non-null events, with POWER_DOWN_EVENT first and
				// POWER_UP_EVENT last. The DALI check further needs both events' stream references
				// to be valid.
				if (m_stream_system_events != null && m_stream_system_events.Count >= 2 && m_stream_system_events[0] != null && m_stream_system_events[m_stream_system_events.Count - 1] != null)
				{
					if (m_stream_system_events[0].m_event == cSystemEvents_Stream.eSystemEvent.POWER_DOWN_EVENT &&
						m_stream_system_events[m_stream_system_events.Count - 1].m_event == cSystemEvents_Stream.eSystemEvent.POWER_UP_EVENT)
					{
						if (include_dali_check)
						{
							if (m_stream_system_events[0].m_dali_events_stream_reference.IsValid() && m_stream_system_events[m_stream_system_events.Count - 1].m_dali_events_stream_reference.IsValid())
							{
								return true;
							}
						}
						else
							return true;
					}
				}
				return false;
			}

			//-----------------------------------------------------------------------------

			public void UpdateDateTimeRefToSystemEvents()
			{
				// Nothing changes when no reference time can be built. Because date_time_ref is a
				// property, it is recomputed from the power-up event on each loop pass.
				if (date_time_ref != null)
				{
					foreach (cSystemEvents_Stream.cSystemEventElement element in m_stream_system_events)
					{
						// Only timestamps lacking time zone information receive the reference's
						// zone; timestamps that already have one are left as they are.
						if (!element.m_event_timestamp.ContainsTimeZoneInfo())
						{
							element.m_event_timestamp.SetTimeZoneInfo(date_time_ref);
						}
					}
				}
			}
		}
	}
}
