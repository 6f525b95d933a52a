/*
 * Turns the replies to a fixed set of query commands into text in the control's text boxes and
 * check boxes. AnswerCallback is the single entry point. It drops commands outside its list and
 * reduces each backward-frame result to a nullable value: the answer, null for a timeout, or -1
 * for a framing error. It then routes either the formatted frame text or that value to the
 * matching control. Fade time, extended fade time, scene levels and the random address are
 * formatted by private helpers in this file. The three random address parts are kept in fields
 * between calls, so their three queries may answer in any order and the combined address is
 * redrawn after each one.
 */
using System;

using ProbitConstants.DALI.Constants2;
using static ProbitConstants.DALI.Constants;
using ProbitBench.MediatorWrapper;

namespace ProbitBench.Mediator2.Controls
{
	internal partial class cMediatorQueryControl : aMediatorControl
	{
		/// <summary>
		/// Container for designer-created components; the fields below are the child controls that
		/// AnswerCallback writes into.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Buttons and result text boxes mostly come in pairs, one pair per query; AnswerCallback
		/// only writes the text boxes and never touches the buttons.
		/// </summary>
		private SkinDesign.PelvoLia.Button.cButton QueryAllBtn;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxStatus;
		private SkinDesign.PelvoLia.Button.cButton ButtonStatus;
		private SkinDesign.PelvoLia.Button.cButton ButtonControlGearPresent;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxControlGearPresent;
		private SkinDesign.PelvoLia.Button.cButton ButtonLampFailure;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxLampFailure;
		private SkinDesign.PelvoLia.Button.cButton ButtonLampPowerOn;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxLampPowerOn;
		private SkinDesign.PelvoLia.Button.cButton ButtonLimitError;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxLimitError;
		private SkinDesign.PelvoLia.Button.cButton ButtonResetState;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxResetState;
		private SkinDesign.PelvoLia.Button.cButton ButtonDTR;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxDTR0;
		private SkinDesign.PelvoLia.Button.cButton ButtonActualLevel;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxActualLevel;
		private SkinDesign.PelvoLia.Button.cButton ButtonPowerFailure;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxPowerFailure;
		private SkinDesign.PelvoLia.Button.cButton ButtonMissingShortAddress;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxMissingShortAddress;
		private SkinDesign.PelvoLia.Button.cButton ButtonRandomAddress;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxRandomAddress;
		private SkinDesign.PelvoLia.Button.cButton ButtonVersionNumber;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxVersionNumber;
		private SkinDesign.PelvoLia.Button.cButton ButtonDeviceType;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxDeviceType;
		private SkinDesign.PelvoLia.Button.cButton ButtonPhysicalMin;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxPhysicalMin;
		private SkinDesign.PelvoLia.Button.cButton ButtonMinLevel;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxMinLevel;
		private SkinDesign.PelvoLia.Button.cButton ButtonMaxLevel;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxMaxLevel;
		private SkinDesign.PelvoLia.Button.cButton ButtonPowerOnLevel;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxPowerOnLevel;
		private SkinDesign.PelvoLia.Button.cButton ButtonSystemFailureLevel;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxSystemFailureLevel;
		private SkinDesign.PelvoLia.Button.cButton ButtonControlgearFailure;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxControlGearFailure;
		private SkinDesign.PelvoLia.Button.cButton ButtonNextDeviceType;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxNextDeviceType;
		/// <summary>
		/// Fade time and fade rate share one query, so TextBoxFadeTime and TextBoxFadeRate are both
		/// filled from one answer byte by PrintFadeTime.
		/// </summary>
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxFadeTime;
		private SkinDesign.PelvoLia.Button.cButton ButtonExtendedFadeTime;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxExtendedFadeTime1;
		private SkinDesign.PelvoLia.Button.cButton ButtonLightSourceType;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxLightSourceType;
		private SkinDesign.PelvoLia.Button.cButton ButtonOperatingMode;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxOperatingMode;
		private SkinDesign.PelvoLia.Button.cButton ButtonManufacturerMode;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxManufacturerMode;
		private SkinDesign.PelvoLia.Button.cButton ButtonGroup;
		/// <summary>
		/// Sixteen group check boxes, numbered 0 to 15; answers to the two group queries are handed
		/// to SetGroup0_7Checkboxes and SetGroup8_15Checkboxes.
		/// </summary>
		private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_15;
		private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_14;
		private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_13;
		private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_12;
		private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_11;
		private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_10;
		private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_9;
		private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_8;
		private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_7;
		private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_6;
		private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_5;
		private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_4;
		private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_3;
		private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_2;
		private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_1;
		private SkinDesign.PelvoLia.CheckBox.cCheckBox cb_Group_0;
		private SkinDesign.PelvoLia.Button.cButton ButtonSceneLevel;
		/// <summary>
		/// One text box per scene 0 to 15, each filled by PrintScene from the answer to the
		/// matching scene level query.
		/// </summary>
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxScene0;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxScene1;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxScene2;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxScene3;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxScene4;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxScene5;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxScene6;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxScene7;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxScene8;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxScene9;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxScene10;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxScene11;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxScene12;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxScene13;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxScene14;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxScene15;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxFadeRate;
		/// <summary>
		/// TextBoxDTR0, TextBoxDTR1 and TextBoxDTR2 each receive the frame text from their own DTR
		/// query.
		/// </summary>
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxDTR1;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxDTR2;
		/// <summary>
		/// TextBoxExtendedFadeTime shows the combined duration, while TextBoxExtendedFadeTime1 and
		/// TextBoxExtendedFadeTime2 show the multiplier and the base factor separately.
		/// </summary>
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxExtendedFadeTime;
		private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxExtendedFadeTime2;
		private SkinDesign.PelvoLia.Button.cButton ButtonFadeTimeRate;

		/// <summary>
		/// Last known high, middle and low parts of the random address, encoded like value in
		/// AnswerCallback: a byte, null for timeout, -1 for framing error. They start at 0, not
		/// null, so a part that has not yet answered counts as zero; for example an answer of 0x12
		/// to the high query alone displays 0x120000.
		/// </summary>
		private int? random_address_h = 0;
		private int? random_address_m = 0;
		private int? random_address_l = 0;

		/// <summary>
		/// Builds the designer layout through InitializeComponent.
		/// </summary>
		public cMediatorQueryControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Handles one reply to related_command; related_device_type is only passed through to
		/// PrintBackwardFrame for formatting. A result that is neither an answer, a timeout nor a
		/// framing error leaves every control unchanged.
		/// </summary>
		public void AnswerCallback(sDRSResult result, int? related_device_type, cCommandElement2 related_command)
		{
			// Only the queries listed here are shown by this control; any other command returns
			// before the result is formatted or inspected.
			switch (related_command.m_command)
			{
				case eDALICommand2.QUERY_STATUS:
				case eDALICommand2.QUERY_CONTROL_GEAR:
				case eDALICommand2.QUERY_CONTROL_GEAR_FAILURE:
				case eDALICommand2.QUERY_LAMP_FAILURE:
				case eDALICommand2.QUERY_LAMP_ON:
				case eDALICommand2.QUERY_LIMIT_ERROR:
				case eDALICommand2.QUERY_RESET_STATE:
				case eDALICommand2.QUERY_MISSING_SHORT_ADDRESS:
				case eDALICommand2.QUERY_POWER_FAILURE:
				case eDALICommand2.QUERY_DEVICE_TYPE:
				case eDALICommand2.QUERY_NEXT_DEVICE_TYPE:
				case eDALICommand2.QUERY_VERSION_NUMBER:
				case eDALICommand2.QUERY_PHYSICAL_MIN:
				case eDALICommand2.QUERY_MIN_LEVEL:
				case eDALICommand2.QUERY_MAX_LEVEL:
				case eDALICommand2.QUERY_POWER_ON_LEVEL:
				case eDALICommand2.QUERY_SYSTEM_FAILURE_LEVEL:
				case eDALICommand2.QUERY_GROUPS_0_7:
				case eDALICommand2.QUERY_GROUPS_8_15:
				case eDALICommand2.QUERY_RANDOM_ADDRESS_H:
				case eDALICommand2.QUERY_RANDOM_ADDRESS_M:
				case eDALICommand2.QUERY_RANDOM_ADDRESS_L:
				case eDALICommand2.QUERY_DTR0:
				case eDALICommand2.QUERY_DTR1:
				case eDALICommand2.QUERY_DTR2:
				case eDALICommand2.QUERY_ACTUAL_LEVEL:
				case eDALICommand2.QUERY_FADE_TIME_RATE:
				case eDALICommand2.QUERY_EXTENDED_FADE_TIME:
				case eDALICommand2.QUERY_SCENE_LEVEL_0:
				case eDALICommand2.QUERY_SCENE_LEVEL_1:
				case eDALICommand2.QUERY_SCENE_LEVEL_2:
				case eDALICommand2.QUERY_SCENE_LEVEL_3:
				case eDALICommand2.QUERY_SCENE_LEVEL_4:
				case eDALICommand2.QUERY_SCENE_LEVEL_5:
				case eDALICommand2.QUERY_SCENE_LEVEL_6:
				case eDALICommand2.QUERY_SCENE_LEVEL_7:
				case eDALICommand2.QUERY_SCENE_LEVEL_8:
				case eDALICommand2.QUERY_SCENE_LEVEL_9:
				case eDALICommand2.QUERY_SCENE_LEVEL_10:
				case eDALICommand2.QUERY_SCENE_LEVEL_11:
				case eDALICommand2.QUERY_SCENE_LEVEL_12:
				case eDALICommand2.QUERY_SCENE_LEVEL_13:
				case eDALICommand2.QUERY_SCENE_LEVEL_14:
				case eDALICommand2.QUERY_SCENE_LEVEL_15:
				case eDALICommand2.QUERY_LIGHT_SOURCE_TYPE:
				case eDALICommand2.QUERY_OPERATING_MODE:
				case eDALICommand2.QUERY_MANUFACTURER_MODE:
					break;
				default:
					return;
			}

			// text1 is filled through the ref parameter but not read afterward; text2, the
			// returned text, is what the plain text boxes display.
			String text1 = "";
			String text2 = cMediatorWrapper.PrintBackwardFrame(result, related_device_type, related_command.m_command, ref text1, true);

			// Reduces the result to one nullable int shared by the helpers: the answer, null on
			// timeout, -1 on a framing error. Every helper below tells error from timeout only by
			// these two values.
			int? value = null;
			if (result.IsAnswer())
				value = (int) result.GetAnswer();
			else if (result.IsAnswerTimeout())
				value = null;
			else if (result.IsAnswerFramingError())
				value = -1;
			else
				return;

			// Status-style queries show text2 as formatted, while the random address, fade, scene
			// and group queries use value and their own helpers instead.
			switch (related_command.m_command)
			{
				case eDALICommand2.QUERY_CONTROL_GEAR:
					TextBoxControlGearPresent.Text = text2;
					break;
				case eDALICommand2.QUERY_STATUS:
					TextBoxStatus.Text = text2;
					break;
				case eDALICommand2.QUERY_CONTROL_GEAR_FAILURE:
					TextBoxControlGearFailure.Text = text2;
					break;
				case eDALICommand2.QUERY_LAMP_FAILURE:
					TextBoxLampFailure.Text = text2;
					break;
				case eDALICommand2.QUERY_LAMP_ON:
					TextBoxLampPowerOn.Text = text2;
					break;
				case eDALICommand2.QUERY_LIMIT_ERROR:
					TextBoxLimitError.Text = text2;
					break;
				case eDALICommand2.QUERY_RESET_STATE:
					TextBoxResetState.Text = text2;
					break;
				case eDALICommand2.QUERY_MISSING_SHORT_ADDRESS:
					TextBoxMissingShortAddress.Text = text2;
					break;
				case eDALICommand2.QUERY_POWER_FAILURE:
					TextBoxPowerFailure.Text = text2;
					break;
				case eDALICommand2.QUERY_MANUFACTURER_MODE:
					TextBoxManufacturerMode.Text = text2;
					break;
				case eDALICommand2.QUERY_DEVICE_TYPE:
					TextBoxDeviceType.Text = text2;
					break;
				case eDALICommand2.QUERY_NEXT_DEVICE_TYPE:
					TextBoxNextDeviceType.Text = text2;
					break;
				case eDALICommand2.QUERY_LIGHT_SOURCE_TYPE:
					TextBoxLightSourceType.Text = text2;
					break;
				case eDALICommand2.QUERY_VERSION_NUMBER:
					TextBoxVersionNumber.Text = text2;
					break;
				case eDALICommand2.QUERY_PHYSICAL_MIN:
					TextBoxPhysicalMin.Text = text2;
					break;
				case eDALICommand2.QUERY_MIN_LEVEL:
					TextBoxMinLevel.Text = text2;
					break;
				case eDALICommand2.QUERY_MAX_LEVEL:
					TextBoxMaxLevel.Text = text2;
					break;
				case eDALICommand2.QUERY_POWER_ON_LEVEL:
					TextBoxPowerOnLevel.Text = text2;
					break;
				case eDALICommand2.QUERY_SYSTEM_FAILURE_LEVEL:
					TextBoxSystemFailureLevel.Text = text2;
					break;
				case eDALICommand2.QUERY_OPERATING_MODE:
					TextBoxOperatingMode.Text = text2;
					break;
				// Stores the part first, then redraws the whole address from all three fields, so
				// each of the three answers updates the same box.
				case eDALICommand2.QUERY_RANDOM_ADDRESS_H:
					random_address_h = value;
					TextBoxRandomAddress.Text = PrintRandomAddress();
					break;
				case eDALICommand2.QUERY_RANDOM_ADDRESS_M:
					random_address_m = value;
					TextBoxRandomAddress.Text = PrintRandomAddress();
					break;
				case eDALICommand2.QUERY_RANDOM_ADDRESS_L:
					random_address_l = value;
					TextBoxRandomAddress.Text = PrintRandomAddress();
					break;
				case eDALICommand2.QUERY_DTR0:
					TextBoxDTR0.Text = text2;
					break;
				case eDALICommand2.QUERY_DTR1:
					TextBoxDTR1.Text = text2;
					break;
				case eDALICommand2.QUERY_DTR2:
					TextBoxDTR2.Text = text2;
					break;
				case eDALICommand2.QUERY_ACTUAL_LEVEL:
					TextBoxActualLevel.Text = text2;
					break;
				// One answer byte yields two outputs, fade time and fade rate, shown in separate
				// boxes.
				case eDALICommand2.QUERY_FADE_TIME_RATE:
					String fade_time, fade_rate;
					PrintFadeTime(value, out fade_time, out fade_rate);
					TextBoxFadeTime.Text = fade_time;
					TextBoxFadeRate.Text = fade_rate;
					break;
				// PrintExtendedFadeTime returns the combined time and supplies the multiplier and
				// base texts through its out parameters.
				case eDALICommand2.QUERY_EXTENDED_FADE_TIME:
					String multiplier_1, base_1;
					String combined_time = PrintExtendedFadeTime(value, out multiplier_1, out base_1);
					TextBoxExtendedFadeTime1.Text = multiplier_1;
					TextBoxExtendedFadeTime2.Text = base_1;
					TextBoxExtendedFadeTime.Text = combined_time;
					break;
				case eDALICommand2.QUERY_SCENE_LEVEL_0:
					TextBoxScene0.Text = PrintScene(value);
					break;
				case eDALICommand2.QUERY_SCENE_LEVEL_1:
					TextBoxScene1.Text = PrintScene(value);
					break;
				case eDALICommand2.QUERY_SCENE_LEVEL_2:
					TextBoxScene2.Text = PrintScene(value);
					break;
				case eDALICommand2.QUERY_SCENE_LEVEL_3:
					TextBoxScene3.Text = PrintScene(value);
					break;
				case eDALICommand2.QUERY_SCENE_LEVEL_4:
					TextBoxScene4.Text = PrintScene(value);
					break;
				case eDALICommand2.QUERY_SCENE_LEVEL_5:
					TextBoxScene5.Text = PrintScene(value);
					break;
				case eDALICommand2.QUERY_SCENE_LEVEL_6:
					TextBoxScene6.Text = PrintScene(value);
					break;
				case eDALICommand2.QUERY_SCENE_LEVEL_7:
					TextBoxScene7.Text = PrintScene(value);
					break;
				case eDALICommand2.QUERY_SCENE_LEVEL_8:
					TextBoxScene8.Text = PrintScene(value);
					break;
				case eDALICommand2.QUERY_SCENE_LEVEL_9:
					TextBoxScene9.Text = PrintScene(value);
					break;
				case eDALICommand2.QUERY_SCENE_LEVEL_10:
					TextBoxScene10.Text = PrintScene(value);
					break;
				case eDALICommand2.QUERY_SCENE_LEVEL_11:
					TextBoxScene11.Text = PrintScene(value);
					break;
				case eDALICommand2.QUERY_SCENE_LEVEL_12:
					TextBoxScene12.Text = PrintScene(value);
					break;
				case eDALICommand2.QUERY_SCENE_LEVEL_13:
					TextBoxScene13.Text = PrintScene(value);
					break;
				case eDALICommand2.QUERY_SCENE_LEVEL_14:
					TextBoxScene14.Text = PrintScene(value);
					break;
				case eDALICommand2.QUERY_SCENE_LEVEL_15:
					TextBoxScene15.Text = PrintScene(value);
					break;
				// Each group query covers eight groups, so one answer drives eight check boxes;
				// value can also be null or -1 here.
				case eDALICommand2.QUERY_GROUPS_0_7:
					SetGroup0_7Checkboxes(value);
					break;
				case eDALICommand2.QUERY_GROUPS_8_15:
					SetGroup8_15Checkboxes(value);
					break;
			}
		}

		/// <summary>
		/// Builds the random address text from the three stored parts. When all three are real
		/// bytes it prints one six-digit hex number; otherwise it prints each part in brackets, so
		/// a partly failed read still shows the parts that did arrive.
		/// </summary>
		private String PrintRandomAddress()
		{
			String result = "";
			// The explicit null checks guard the .Value reads below, which throw on null.
			if ((random_address_h != null) && (random_address_m != null) && (random_address_l != null) && (random_address_h > -1) && (random_address_m > -1) && (random_address_l > -1))
			{
				// The high part goes to bits 16 to 23, the middle part to 8 to 15 and the low part
				// to 0 to 7. Parts 0x12, 0x34 and 0x56 give 0x123456, and X6 padding keeps leading
				// zeros, so 0, 1 and 2 print as 0x000102.
				int value = (random_address_h.Value << 16) | (random_address_m.Value << 8) | random_address_l.Value;
				result = "0x" + value.ToString("X6");
			}
			else
			{
				// A lifted comparison with null is false, so a null part skips both the error
				// branch and the hex branch and ends as [timeout]. Example: high 0xAB, middle
				// timed out and low framing error give "[0xAB] [timeout] [error]".
				if (random_address_h < 0)
					result += "[error]";
				else if (random_address_h != null)
					result += "[0x" + random_address_h.Value.ToString("X2") + "]";
				else
					result += "[timeout]";
				
				// Single spaces separate the three bracketed parts.
				result += " ";

				if (random_address_m < 0)
					result += "[error]";
				else if (random_address_m != null)
					result += "[0x" + random_address_m.Value.ToString("X2") + "]";
				else
					result += "[timeout]";

				result += " ";

				if (random_address_l < 0)
					result += "[error]";
				else if (random_address_l != null)
					result += "[0x" + random_address_l.Value.ToString("X2") + "]";
				else
					result += "[timeout]";
			}

			return result;
		}

		/// <summary>
		/// Splits one answer byte into fade time (high nibble) and fade rate (low nibble) and
		/// labels each with the duration or rate from the tables below. Both out parameters are set
		/// on every path, including error and timeout.
		/// </summary>
		private void PrintFadeTime(int? value, out String fade_time, out String fade_rate)
		{
			if (value.HasValue && (value > -1))
			{
				// Example: 0x47 gives time 4, labelled "4 (2.0 s)", and rate 7, labelled "7
				// (44.7/s)".
				int time_value = (value.Value >> 4) & 0x0F;
				int rate_value = value.Value & 0x0F;

				// The mask keeps time_value in 0 to 15, so each value matches a listed case and
				// the default label is not reached.
				switch (time_value)
				{
					case 0: fade_time = time_value.ToString() + " (no fade)"; break;
					case 1: fade_time = time_value.ToString() + " (0.7 s)"; break;
					case 2: fade_time = time_value.ToString() + " (1.0 s)"; break;
					case 3: fade_time = time_value.ToString() + " (1.4 s)"; break;
					case 4: fade_time = time_value.ToString() + " (2.0 s)"; break;
					case 5: fade_time = time_value.ToString() + " (2.8 s)"; break;
					case 6: fade_time = time_value.ToString() + " (4.0 s)"; break;
					case 7: fade_time = time_value.ToString() + " (5.7 s)"; break;
					case 8: fade_time = time_value.ToString() + " (8.0 s)"; break;
					case 9: fade_time = time_value.ToString() + " (11.3 s)"; break;
					case 10: fade_time = time_value.ToString() + " (16 s)"; break;
					case 11: fade_time = time_value.ToString() + " (22.6 s)"; break;
					case 12: fade_time = time_value.ToString() + " (32 s)"; break;
					case 13: fade_time = time_value.ToString() + " (45.3 s)"; break;
					case 14: fade_time = time_value.ToString() + " (64 s)"; break;
					case 15: fade_time = time_value.ToString() + " (90.5 s)"; break;
					default: fade_time = time_value.ToString() + " (n.a.)"; break;
				}

				// Rate 0 has no case and falls to the default, giving "0 (n.a.)".
				switch (rate_value)
				{
					case 1: fade_rate = rate_value.ToString() + " (358/s)"; break;
					case 2: fade_rate = rate_value.ToString() + " (253/s)"; break;
					case 3: fade_rate = rate_value.ToString() + " (179/s)"; break;
					case 4: fade_rate = rate_value.ToString() + " (127/s)"; break;
					case 5: fade_rate = rate_value.ToString() + " (89.4/s)"; break;
					case 6: fade_rate = rate_value.ToString() + " (63.3/s)"; break;
					case 7: fade_rate = rate_value.ToString() + " (44.7/s)"; break;
					case 8: fade_rate = rate_value.ToString() + " (31.6/s)"; break;
					case 9: fade_rate = rate_value.ToString() + " (22.4/s)"; break;
					case 10: fade_rate = rate_value.ToString() + " (15.8/s)"; break;
					case 11: fade_rate = rate_value.ToString() + " (11.2/s)"; break;
					case 12: fade_rate = rate_value.ToString() + " (7.9/s)"; break;
					case 13: fade_rate = rate_value.ToString() + " (5.6/s)"; break;
					case 14: fade_rate = rate_value.ToString() + " (4.0/s)"; break;
					case 15: fade_rate = rate_value.ToString() + " (2.8/s)"; break;
					default: fade_rate = rate_value.ToString() + " (n.a.)"; break;
				}
			}
			else if (value == -1)
			{
				// Only -1 counts as error; null and any other negative value fall through to
				// timeout below.
				fade_time = "error";
				fade_rate = "error";
			}
			else
			{
				fade_time = "timeout";
				fade_rate = "timeout";
			}
		}

		/// <summary>
		/// Decodes the extended fade time byte into a multiplier label, a base factor label and a
		/// combined duration, which is returned. All three texts are set on every path.
		/// </summary>
		private String PrintExtendedFadeTime(int? value, out String multiplier_value, out String base_value)
		{
			String result = "";
			if (value.HasValue && (value > -1))
			{
				// Bits 4 to 6 hold the multiplier and bits 0 to 3 hold the base; bit 7 is masked
				// off and changes neither.
				int multiplier = (value.Value >> 4) & 0x07;
				int base_ = value.Value & 0x0F;
				int raw_value = value.Value;

				switch (multiplier)
				{
					case 0: multiplier_value = multiplier.ToString() + " (0 ms)"; break;
					case 1: multiplier_value = multiplier.ToString() + " (100 ms)"; break;
					case 2: multiplier_value = multiplier.ToString() + " (1 s)"; break;
					case 3: multiplier_value = multiplier.ToString() + " (10 s)"; break;
					case 4: multiplier_value = multiplier.ToString() + " (1 min)"; break;
					default: multiplier_value = multiplier.ToString() + " (reserved)"; break;
				}

				// The base is shown one higher than stored, so base 0 means x1 and base 15 means
				// x16.
				base_value = "x" + (base_ + 1).ToString();

				// The combined time is (base + 1) times the multiplier's unit, prefixed with the
				// raw byte in decimal. Example: 0x23 gives multiplier 2 and base 3, so "35 (4 s)";
				// 0x1F gives multiplier 1 and base 15, so "31 (1600 ms)". Multiplier 0 shows 0 ms
				// whatever the base.
				switch (multiplier)
				{
					case 0: result = raw_value.ToString() + " (0 ms)"; break;
					case 1: result = raw_value.ToString() + " (" + (((base_ + 1) * 100)).ToString() + " ms)"; break;
					case 2: result = raw_value.ToString() + " (" + (((base_ + 1))).ToString() + " s)"; break;
					case 3: result = raw_value.ToString() + " (" + (((base_ + 1) * 10)).ToString() + " s)"; break;
					case 4: result = raw_value.ToString() + " (" + (((base_ + 1))).ToString() + " min)"; break;
					// Multipliers 5 to 7 are labelled reserved and show no duration.
					default: result = raw_value.ToString() + " (reserved)"; break;
				}
			}
			else if (value == -1)
			{
				multiplier_value = "error";
				base_value = "error";
				result = "error";
			}
			else
			{
				multiplier_value = "timeout";
				base_value = "timeout";
				result = "timeout";
			}

			return result;
		}

		/// <summary>
		/// Formats a scene level answer as its decimal value, "error" for -1 or "t.o." for a
		/// timeout. The shorter timeout text differs from the "timeout" used by the fade helpers.
		/// </summary>
		private String PrintScene(int? value)
		{
			String result = "";
			if (value.HasValue && (value > -1))
				result = value.ToString();
			else if (value == -1)
				result = "error";
			else
				result = "t.o.";

			return result;
		}
	}
}
