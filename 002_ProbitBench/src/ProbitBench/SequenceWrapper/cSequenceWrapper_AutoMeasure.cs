/*
 * Runs measurement steps for a test sequence, trying an automated instrument first and falling
 * back to operator input when automation is set to manual, the instrument is not connected, or the
 * reading fails. Light-off checks first wait out the configured stabilization time, reduced by any
 * wait the caller already spent, and then compare lux against a threshold. The DALI bus voltage is
 * read through the primary probit interface. The colour readings all share one pattern: prompt
 * when set to manual, pass an automated value through AutoUserInput_Value, or prompt with a
 * failure note.
 */
using GeneralInterfaces;
using InterfacesDSS;
using InterfacesEd1;
using InterfacesEd2;
using InterfacesGears;
using InterfacesKNX;
using ProbitBench.MeasurementFramework;
using ProbitBench.ProbitFramework;

namespace ProbitBench.SequenceWrapper {
	internal partial class cSequenceWrapper : iMessageControl, iSequencesControl_General, iSequencesControl_General2, iSequencesControlEd1, iSequencesControlEd2, iSequencesControlGears, iSequencesControlKNX, iSequencesControlDSS {
		/// <summary>
		/// Returns the yes/no result of the light-off check; when the light meter is not automatic
		/// it goes straight to the manual check with no stabilization wait.
		/// </summary>
		private bool AutoMeasureLightOff(string step_name, int test_sequence_pre_stabilization_time_in_ms) {
			if ( !m_current_test_system_parameters.LightMeter.m_automatic )
				return MeasureLightOff(step_name);

			// A negative pre-wait is clamped to zero so it cannot lengthen the stabilization wait.
			if ( test_sequence_pre_stabilization_time_in_ms < 0 )
				test_sequence_pre_stabilization_time_in_ms = 0;

			// Despite its name this value is in milliseconds: configured seconds times 1000,
			// rounded, minus what the caller already waited. For example, 2.5 s configured and
			// 1000 ms already waited gives 2500 - 1000 = 1500.
			var stabilization_time_in_s = (int) SupportLibrary.Numbers.cNumbers.Round(m_current_test_system_parameters.LightMeter.m_stabilization_time_in_s * 1000) - test_sequence_pre_stabilization_time_in_ms;

			// With no previous wait, the full time is waited if positive and no evaluation message
			// is logged.
			if ( test_sequence_pre_stabilization_time_in_ms == 0 ) {
				if( stabilization_time_in_s > 0 )
					Wait(stabilization_time_in_s, " (automated light measurement stabilization time)");
			} else {
				if ( stabilization_time_in_s > 0 ) {
					Wait(stabilization_time_in_s, " (automated light measurement stabilization time)");
					// A passing evaluation step records that only the remainder of the
					// stabilization time was waited.
					MessageEventStepEvaluate(true, "", "partial use of stabilization time due previous wait", "");
				} else {
					// If the earlier wait covered it all, as with 2500 configured and 3000 already
					// waited giving -500, a zero wait is still issued and the step logs that no
					// stabilization time was used.
					Wait(0, " (automated light measurement stabilization time)");
					MessageEventStepEvaluate(true, "", "no use of stabilization time due previous wait", "");
				}
			}

			if ( cMeasurementFramework.LightMeasurement_IsConnected() ) {
				var lightValue = 0d;

				// A reading strictly below the on/off threshold counts as off; equal or higher
				// counts as on. A failed read drops back to the manual prompt with a note on a new
				// line.
				if ( GetLightMeasurementValue(-1, ref lightValue) )
					return AutoUserInput_YesNo(step_name, lightValue < m_current_test_system_parameters.LightMeter.m_on_off_threshold_in_lx);
				else
					return MeasureLightOff(step_name + "\r\n" + "(failed automated light measurement)");
			} else {
				// No light meter connected gives the same manual fallback with the failure note.
				return MeasureLightOff(step_name + "\r\n" + "(failed automated light measurement)");
			}
		}
		/// <summary>
		/// Returns the automated voltage when one was obtained, otherwise the result of the manual
		/// MeasureVoltage prompt.
		/// </summary>
		public double AutoMeasureVoltageDALIBus(eVoltageUnits unit, string step_name) {
			// Stays null when there is no primary interface or the device read fails, which
			// selects the manual path below.
			double? measurement = null;

			if ( Primary_PBInterface != null ) {
				// ProbitLab devices are read through scope data, other devices through analog
				// input; each passes the same channel argument to both the read and the
				// conversion.
				if ( cProbitFramework.cProbitDeviceInformation.IsProbitLab() ) {
					byte? data = null;
					if ( Primary_PBInterface.GetScopeData(m_app_id, 0xffff, out data) )
						measurement = cProbitFramework.cProbitDeviceData.GetScopeDataValueInVoltage(0xffff, data);
				} else {
					ushort? data = null;
					if ( Primary_PBInterface.GetAnalogIn(m_app_id, 0xff, out data, true) )
						measurement = cProbitFramework.cProbitDeviceData.GetAnalogInValueInVoltage(0xff, data);
				}
			}

			if ( measurement.HasValue ) {
				// The value is shown through AutoUserInput_Value with the unit text, but the raw
				// measurement is what gets returned, not that call's result.
				AutoUserInput_Value(UserInput_GetUnitText(unit), step_name, measurement.Value);
				return measurement.Value;
			} else {
				return MeasureVoltage(unit, step_name);
			}
		}
		/// <summary>
		/// True only when colour measurement is not set to manual and the colour meter reports
		/// connected.
		/// </summary>
		public bool IsAutomatedColourMeasurement() {
			if ( m_current_test_system_parameters.m_colour_measurement_select == eColourMeasure.MANUAL )
				return false;

			return cMeasurementFramework.ColourMeasurement_IsConnected();
		}
		/// <summary>
		/// Uses the same two gates as IsAutomatedColourMeasurement; if either fails, name and
		/// serial are left untouched and false is returned.
		/// </summary>
		public bool GetAutomatedColourMeasurementInfo(ref string name, ref int? serial) {
			if ( m_current_test_system_parameters.m_colour_measurement_select == eColourMeasure.MANUAL )
				return false;

			if ( !cMeasurementFramework.ColourMeasurement_IsConnected() )
				return false;

			return cMeasurementFramework.ColoureMeasurement_GetInfo(ref name, ref serial);
			}
		/// <summary>
		/// Always returns true; photopic_value comes from the meter or from a prompt. The manual
		/// prompt uses an empty suffix, while the fallback prompts add " (photopic value)".
		/// </summary>
		public bool AutoMeasureColourPhotopic(string step_name, ref double photopic_value, bool trigger_measurement) {
			if ( m_current_test_system_parameters.m_colour_measurement_select == eColourMeasure.MANUAL ) {
				photopic_value = UserInput_Value<double>("", step_name);
			} else {
				if ( cMeasurementFramework.ColourMeasurement_IsConnected() ) {
					CommunicationHandler.MeasureInterface.cMeasurementInterface.cColourMeasurementValue value = new CommunicationHandler.MeasureInterface.cMeasurementInterface.cColourMeasurementValue();
					// trigger_measurement is passed through unchanged to
					// GetColourMeasurementValue.
					if ( GetColourMeasurementValue(CommunicationHandler.MeasureInterface.cMeasurementInterface.eColourMeasurementType.PHOTOPIC, trigger_measurement, ref value) ) {
						photopic_value = AutoUserInput_Value(" (photopic value)", step_name, value.photopic);
					} else {
						photopic_value = UserInput_Value<double>(" (photopic value)", step_name + "\r\n" + "(failed automated colour measurement)");
					}
				} else {
					photopic_value = UserInput_Value<double>(" (photopic value)", step_name + "\r\n" + "(failed automated colour measurement)");
				}
			}
			return true;
		}
		/// <summary>
		/// Same flow as the photopic reading, but it requests the TC measurement type and fills
		/// tc_value.
		/// </summary>
		public bool AutoMeasureColourTc(string step_name, ref double tc_value, bool trigger_measurement) {
			if ( m_current_test_system_parameters.m_colour_measurement_select == eColourMeasure.MANUAL ) {
				tc_value = UserInput_Value<double>("", step_name);
			} else {
				if ( cMeasurementFramework.ColourMeasurement_IsConnected() ) {
					CommunicationHandler.MeasureInterface.cMeasurementInterface.cColourMeasurementValue value = new CommunicationHandler.MeasureInterface.cMeasurementInterface.cColourMeasurementValue();
					if ( GetColourMeasurementValue(CommunicationHandler.MeasureInterface.cMeasurementInterface.eColourMeasurementType.TC, trigger_measurement, ref value) ) {
						tc_value = AutoUserInput_Value(" (tc value)", step_name, value.tc);
					} else {
						tc_value = UserInput_Value<double>(" (tc value)", step_name + "\r\n" + "(failed automated colour measurement)");
					}
				} else {
					tc_value = UserInput_Value<double>(" (tc value)", step_name + "\r\n" + "(failed automated colour measurement)");
				}
			}
			return true;
		}
		/// <summary>
		/// Always returns true. Typed x and y are re-prompted until 0 &lt;= value &lt; 1, so
		/// entering 1.0 or -0.1 asks again. x is completed before y is asked.
		/// </summary>
		public bool AutoMeasureColourXY(string step_name, ref double x, ref double y, bool trigger_measurement) {
			if ( m_current_test_system_parameters.m_colour_measurement_select == eColourMeasure.MANUAL ) {
				do {
					x = UserInput_Value<double>(" (x value)", step_name);
				} while ( !( x >= 0 && x < 1 ) );

				do {
					y = UserInput_Value<double>(" (y value)", step_name);
				} while ( !( y >= 0 && y < 1 ) );
			} else {
				if ( cMeasurementFramework.ColourMeasurement_IsConnected() ) {
					CommunicationHandler.MeasureInterface.cMeasurementInterface.cColourMeasurementValue value = new CommunicationHandler.MeasureInterface.cMeasurementInterface.cColourMeasurementValue();
					if ( GetColourMeasurementValue(CommunicationHandler.MeasureInterface.cMeasurementInterface.eColourMeasurementType.XY, trigger_measurement, ref value) ) {
						// Automated x and y come from one reading and are not range-checked,
						// unlike the typed values.
						x = AutoUserInput_Value(" (x value)", step_name, value.x);
						y = AutoUserInput_Value(" (y value)", step_name, value.y);
					} else {
						do {
							x = UserInput_Value<double>(" (x value)", step_name + "\r\n" + "(failed automated colour measurement)");
						} while ( !( x >= 0 && x < 1 ) );

						do {
							y = UserInput_Value<double>(" (y value)", step_name + "\r\n" + "(failed automated colour measurement)");
						} while ( !( y >= 0 && y < 1 ) );
					}
				} else {
					do {
						x = UserInput_Value<double>(" (x value)", step_name + "\r\n" + "(failed automated colour measurement)");
					} while ( !( x >= 0 && x < 1 ) );

					do {
						y = UserInput_Value<double>(" (y value)", step_name + "\r\n" + "(failed automated colour measurement)");
					} while ( !( y >= 0 && y < 1 ) );
				}
			}
			return true;
		}
		/// <summary>
		/// Always returns true. The five values are prompted in a fixed order, Emax, Emin, percent,
		/// index and frequency, with no range checks on any path.
		/// </summary>
		public bool AutoMeasureColourFlicker(string step_name, ref double Emax, ref double Emin, ref double percent, ref double index, ref double frequency, bool trigger_measurement) {
			if ( m_current_test_system_parameters.m_colour_measurement_select == eColourMeasure.MANUAL ) {
				Emax = UserInput_Value<double>(" (Emax value)", step_name);
				Emin = UserInput_Value<double>(" (Emin value)", step_name);
				percent = UserInput_Value<double>(" (percent value)", step_name);
				index = UserInput_Value<double>(" (index value)", step_name);
				frequency = UserInput_Value<double>(" (frequency value)", step_name);
			} else {
				if ( cMeasurementFramework.ColourMeasurement_IsConnected() ) {
					CommunicationHandler.MeasureInterface.cMeasurementInterface.cColourMeasurementValue value = new CommunicationHandler.MeasureInterface.cMeasurementInterface.cColourMeasurementValue();
					// One FLICKER reading supplies all five values.
					if ( GetColourMeasurementValue(CommunicationHandler.MeasureInterface.cMeasurementInterface.eColourMeasurementType.FLICKER, trigger_measurement, ref value) ) {
						Emax = AutoUserInput_Value(" (Emax value)", step_name, value.Emax);
						Emin = AutoUserInput_Value(" (Emin value)", step_name, value.Emin);
						percent = AutoUserInput_Value(" (percent value)", step_name, value.percent);
						index = AutoUserInput_Value(" (index value)", step_name, value.index);
						frequency = AutoUserInput_Value(" (frequency value)", step_name, value.frequency);
					} else {
						Emax = UserInput_Value<double>(" (Emax value)", step_name + "\r\n" + "(failed automated colour measurement)");
						Emin = UserInput_Value<double>(" (Emin value)", step_name + "\r\n" + "(failed automated colour measurement)");
						percent = UserInput_Value<double>(" (percent value)", step_name + "\r\n" + "(failed automated colour measurement)");
						index = UserInput_Value<double>(" (index value)", step_name + "\r\n" + "(failed automated colour measurement)");
						frequency = UserInput_Value<double>(" (frequency value)", step_name + "\r\n" + "(failed automated colour measurement)");
					}
				} else {
					Emax = UserInput_Value<double>(" (Emax value)", step_name + "\r\n" + "(failed automated colour measurement)");
					Emin = UserInput_Value<double>(" (Emin value)", step_name + "\r\n" + "(failed automated colour measurement)");
					percent = UserInput_Value<double>(" (percent value)", step_name + "\r\n" + "(failed automated colour measurement)");
					index = UserInput_Value<double>(" (index value)", step_name + "\r\n" + "(failed automated colour measurement)");
					frequency = UserInput_Value<double>(" (frequency value)", step_name + "\r\n" + "(failed automated colour measurement)");
				}
			}
			return true;
		}
		/// <summary>
		/// True for any selection other than manual; unlike the colour check, no connection test is
		/// made.
		/// </summary>
		public bool IsAutomatedScopeMeasurement() {
			if ( m_current_test_system_parameters.m_scope_measurement_select == eScopeMeasure.MANUAL )
				return false;

			return true;
		}
		/// <summary>
		/// Only EventBackward, null or an unlisted frame type changes m_ignore_event_frames; the
		/// five listed types leave it as it was. A null ignore defaults to true. The method always
		/// returns true.
		/// </summary>
		public bool SetFrameHandling(eFrameType? frame_type, bool? ignore) {
			switch ( frame_type ) {
				case eFrameType.Forward:
				case eFrameType.Backward:
				case eFrameType.EventForward:
				case eFrameType.Polling:
				case eFrameType.BackwardEventForward:
					break;
				case eFrameType.EventBackward:
					m_ignore_event_frames = ignore ?? true;
					break;
				default:
					m_ignore_event_frames = ignore ?? true;
					break;
			}
			return true;
		}
		/// <summary>
		/// Runs the action with the yes/no variant.
		/// </summary>
		public bool DoAction(string step_name) {
			return DoAction(step_name, eDoActions.yes_no);
		}
	}
}
