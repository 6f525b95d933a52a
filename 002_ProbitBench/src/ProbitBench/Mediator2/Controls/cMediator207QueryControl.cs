/*
 * Lets a user read the status of device type 6 LED gear. Each button sends one query, or for Query
 * all two batches of enable-and-query pairs, through send_single_command and send_command_list,
 * and bus replies come back through AnswerCallback. AnswerCallback keeps only commands in a fixed
 * enum range and reduces the result to a nullable number. It then writes text into the read-only
 * field for that command: either the wrapper's formatted frame or, for the fade times and dimming
 * curve, text built by the three Print helpers. The send handlers touch no fields, and the text
 * boxes created by InitializeComponent are the only thing AnswerCallback changes. Replies are
 * matched to fields by command alone, so each field shows the latest answer for its query.
 */
using ProbitConstants.DALI;
using Constants2 = ProbitConstants.DALI.Constants2;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SkinDesign.PelvoLia.AbstractButton;
using ProbitBench.MediatorWrapper;

namespace ProbitBench.Mediator2.Controls
{
    /// <summary>
    /// Query panel for device type 6 LED gear. Buttons send one query or the full set, and
    /// AnswerCallback writes each reply into the read-only field for that command.
    /// </summary>
    internal class cMediator207QueryControl : aMediatorControl
    {

        public cMediator207QueryControl()
            : base()
        {
            // InitializeComponent must stay in the constructor. AnswerCallback writes to the text
            // box fields, which are null until this call creates them, so an answer arriving
            // earlier would throw a NullReferenceException.
            InitializeComponent();
        }

        #region Answer Callback

        /// <summary>
        /// Entry point for bus replies. It looks only at the command the reply belongs to, not at
        /// which button sent it, so a single query and Query all fill the same field.
        /// </summary>
        public void AnswerCallback(Constants.sDRSResult result, int? related_device_type, Constants2.cCommandElement2 related_command)
        {
            // Relies on the enum order: every command between QUERY_GEAR_TYPE and
            // QUERY_MIN_FAST_FADE_TIME is taken as belonging to this control, and anything outside
            // that range is dropped before any formatting work. Adding a query outside the range
            // needs this bound widened, or its answer never reaches the switch.
            if ((related_command.m_command < Constants2.eDALICommand2.QUERY_GEAR_TYPE) || (related_command.m_command > Constants2.eDALICommand2.QUERY_MIN_FAST_FADE_TIME))
            {
                return;
            }

            // A variable must be assigned before it can be passed by ref, hence the empty string.
            string result_str = "";
			// Starts as null, which the Print helpers show as "timeout". The result check below
			// either sets it again or returns before the switch.
			int? answer = null;
		
			// Formatted before the result kind is checked so that every field except the dimming
			// curve and the two fade times can show the same text, whatever the outcome.
			// result_str is filled by reference but not read here.
			string print_result = cMediatorWrapper.PrintBackwardFrame(result, related_device_type, related_command.m_command, ref result_str, true);

			// Folds the bus result into one nullable value for the Print helpers: a real answer
			// keeps its value, a timeout becomes null and a framing error becomes -1. Any other
			// kind of result returns early and leaves every field as it was.
			if (result.IsAnswer())
			{
				answer = result.GetAnswer();
			}
			else if (result.IsAnswerTimeout())
			{
				answer = null;
			}
			else if (result.IsAnswerFramingError())
			{
				// -1 is only a marker. The Print helpers treat any negative value as "error", so a
				// real answer must never be negative.
				answer = -1;
			}
			else
			{
				return;
			}

            // The default case only catches commands inside the numeric range that have no field
            // on this panel.
            switch ((Constants2.eDALICommand2)related_command.m_command)
            {
                //ignore
                default:
                    // Returning here also discards print_result, so an in-range command without a
                    // case leaves every field untouched.
                    return;

                // *** QUERY SECTION ***
                case Constants2.eDALICommand2.QUERY_GEAR_TYPE:
                    // Most fields show the wrapper's text as it is. Only the fade times and the
                    // dimming curve are formatted here from the raw answer.
                    TextBox207GearType.Text = print_result;
                    break;

                case Constants2.eDALICommand2.QUERY_DIMMING_CURVE:
                    // Ignores print_result. A reply of 1 shows "1 (linear)", a timeout shows
                    // "timeout", and a framing error (folded to -1 above) shows "error".
                    TextBox207DimmingCurve.Text = PrintDimmingCurve(answer);
					break;

                case Constants2.eDALICommand2.QUERY_POSSIBLE_OP_MODES:
                    TextBox207PossibleOpModes.Text = print_result;
                    break;

                case Constants2.eDALICommand2.QUERY_FEATURES:
                    TextBox207Feature.Text = print_result;
                    break;

                case Constants2.eDALICommand2.QUERY_FAILURE_STATUS:
                    TextBox207FailureStatus.Text = print_result;
                    break;

                case Constants2.eDALICommand2.QUERY_SHORT_CIRCUIT:
                    TextBox207ShortCircuit.Text = print_result;
                    break;

                case Constants2.eDALICommand2.QUERY_OPEN_CIRCUIT:
                    TextBox207OpenCircuit.Text = print_result;
                    break;

                case Constants2.eDALICommand2.QUERY_LOAD_DECREASE:
                    TextBox207LoadDecrease.Text = print_result;
                    break;

                case Constants2.eDALICommand2.QUERY_LOAD_INCREASE:
                    TextBox207LoadIncrease.Text = print_result;
                    break;

                case Constants2.eDALICommand2.QUERY_CURRENT_PROTECTOR_ACTIVE:
                    TextBox207CurrentProtectorActive.Text = print_result;
                    break;

                case Constants2.eDALICommand2.QUERY_THERMAL_SHUTDOWN:
                    TextBox207ThermalShutdown.Text = print_result;
                    break;

                case Constants2.eDALICommand2.QUERY_THERMAL_OVERLOAD:
                    TextBox207ThermalOverload.Text = print_result;
                    break;

                case Constants2.eDALICommand2.QUERY_REF_RUNNING:
                    TextBox207RefRunning.Text = print_result;
                    break;

                case Constants2.eDALICommand2.QUERY_REF_MEASUREMENT_FAILED:
                    TextBox207RefMeasurementFailed.Text = print_result;
                    break;

                case Constants2.eDALICommand2.QUERY_CURRENT_PROTECTOR_ENABLED:
                    TextBox207CurrentProtectorEnabled.Text = print_result;
                    break;

                case Constants2.eDALICommand2.QUERY_OPERATING_MODE:
                    TextBox207OpMode.Text = print_result;
                    break;

                case Constants2.eDALICommand2.QUERY_FAST_FADE_TIME:
					// A reply of 10 gives ms_value 250 and shows "10 (250 ms)". The wrapper text
					// is not used for this field.
					TextBox207FastFadeTime.Text = PrintFastFadeTime(answer);
					break;

                case Constants2.eDALICommand2.QUERY_MIN_FAST_FADE_TIME:
                    // A reply of 27 shows "27 (675 ms)" and 28 shows "28 (n.a.)".
                    // PrintMinFastFadeTime explains why 0 reads differently here than in the fast
                    // fade field.
                    TextBox207MinFastFadeTime.Text = PrintMinFastFadeTime(answer);
					break;

            }


        }

        /// <summary>
        /// Turns the raw fast fade time into text. null means timeout and a negative value means a
        /// framing error; these two are checked before any scaling.
        /// </summary>
        private string PrintFastFadeTime(int? answer)
        {
            // HasValue is checked first because the lifted comparison answer < 0 below is false
            // for null. A timeout would otherwise fall through to answer.Value and throw.
            if (!answer.HasValue)
			{
				return "timeout";
			}

			if (answer < 0)
			{
				return "error";
			}

			// Each step is 25 ms. For example, 4 gives "4 (100 ms)" and 27 gives "27 (675 ms)".
			// Zero is shown as "< 25 ms", and anything above 27 is shown as "n.a." with its raw
			// value.
			int ms_value = (answer.Value * 25);

			// ms_value is 0 only when answer is 0, since negatives have already returned. This
			// branch is checked before the 27 limit, so 0 never reaches the millisecond text.
			if ((ms_value == 0))
			{
				return (answer.ToString() + " (< 25 ms)");
			}
			else if (answer <= 27)
			{
				return (answer.ToString() + " (" + ms_value.ToString() + " ms)");
			}
			else
			{
				// Reached for 28 and above. ms_value is computed but not shown, so 30 gives "30
				// (n.a.)".
				return (answer.ToString() + " (n.a.)");
			}
		}

        /// <summary>
        /// Turns the raw minimum fast fade time into text, with the same null and negative handling
        /// as PrintFastFadeTime.
        /// </summary>
        private string PrintMinFastFadeTime(int? answer)
        {
            // Same order of checks as in PrintFastFadeTime, for the same reason: a null answer
            // must return before answer.Value is read.
            if (!answer.HasValue)
            {
                return "timeout";
            }

            if (answer < 0)
            {
                return "error";
            }
    
			// Same 25 ms step as the fast fade time, but here 0 falls outside 1..27 and shows as
			// "n.a." rather than "< 25 ms". For example, 1 gives "1 (25 ms)".
			int ms_value = (answer.Value * 25);

			// Both bounds are inclusive, so 27 gives "27 (675 ms)" and 28 falls to the else
			// branch.
			if ((answer >= 1) && (answer <= 27))
			{
				return (answer.ToString() + " (" + ms_value.ToString() + " ms)");
			}
			else
			{
				// Covers 0 and every value above 27, for example "0 (n.a.)" or "40 (n.a.)".
				return (answer.ToString() + " (n.a.)");
			}
		}

		/// <summary>
		/// Names the dimming curve value, with the same null and negative handling as the fade time
		/// helpers.
		/// </summary>
		private string PrintDimmingCurve(int? answer)
		{
			if (!answer.HasValue)
			{
				return "timeout";
			}

			if (answer < 0)
			{
				return "error";
			}

			// Only 0 and 1 have names. Any other value is shown raw with "n.a.".
			if (answer == 0)
			{
				return (answer.ToString() + " (logarithmic)");
			}
			else if (answer == 1)
			{
				return (answer.ToString() + " (linear)");
			}
			else
			{
				// For example, 2 gives "2 (n.a.)".
				return (answer.ToString() + " (n.a.)");
			}
		
		}


		#endregion


		#region Button Callback

		/// <summary>
		/// Attached to both Click and DoubleClick, so a double-click can send both batches again.
		/// </summary>
		private void QueryAllBtn_Click(Object sender, EventArgs e)
        {
            // Typed to the base element class so the batch can be handed to send_command_list.
            // Every element added here is a cCommandElement2.
            List<Constants2.cCommandElementBase> command_list = new List<Constants2.cCommandElementBase>();

            // Every query in this list has its own ENABLE_DEVICE_TYPE 6 directly in front of it.
            // Nothing in the list relies on an earlier enable still being in force, so keep each
            // pair together when reordering or adding queries.
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.ENABLE_DEVICE_TYPE, 6));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.QUERY_GEAR_TYPE));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.ENABLE_DEVICE_TYPE, 6));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.QUERY_FEATURES));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.ENABLE_DEVICE_TYPE, 6));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.QUERY_OPERATING_MODE));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.ENABLE_DEVICE_TYPE, 6));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.QUERY_POSSIBLE_OP_MODES));

            // The first batch covers type, features and modes. The list is then replaced rather
            // than cleared, so this call keeps the list it was handed.
            send_command_list(command_list);

            
            // The second batch covers fade times, the curve, and the failure and protection flags.
            // Its answers come back through AnswerCallback just as the first batch's do, and each
            // answer lands in the field for its own command whatever order it arrives in.
            command_list = new List<Constants2.cCommandElementBase>();


            // The two batches together send 18 queries, one for each case in AnswerCallback's
            // switch, each once. Counting the enables that is 36 commands: 8 in the first batch
            // and 28 in this one.
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.ENABLE_DEVICE_TYPE, 6));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.QUERY_FAST_FADE_TIME));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.ENABLE_DEVICE_TYPE, 6));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.QUERY_MIN_FAST_FADE_TIME));

            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.ENABLE_DEVICE_TYPE, 6));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.QUERY_DIMMING_CURVE));

            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.ENABLE_DEVICE_TYPE, 6));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.QUERY_FAILURE_STATUS));

            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.ENABLE_DEVICE_TYPE, 6));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.QUERY_SHORT_CIRCUIT));

            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.ENABLE_DEVICE_TYPE, 6));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.QUERY_OPEN_CIRCUIT));

            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.ENABLE_DEVICE_TYPE, 6));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.QUERY_LOAD_DECREASE));

            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.ENABLE_DEVICE_TYPE, 6));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.QUERY_LOAD_INCREASE));

            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.ENABLE_DEVICE_TYPE, 6));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.QUERY_THERMAL_SHUTDOWN));

            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.ENABLE_DEVICE_TYPE, 6));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.QUERY_THERMAL_OVERLOAD));

            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.ENABLE_DEVICE_TYPE, 6));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.QUERY_REF_RUNNING));


            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.ENABLE_DEVICE_TYPE, 6));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.QUERY_REF_MEASUREMENT_FAILED));


            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.ENABLE_DEVICE_TYPE, 6));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.QUERY_CURRENT_PROTECTOR_ENABLED));

            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.ENABLE_DEVICE_TYPE, 6));
            command_list.Add(new Constants2.cCommandElement2(Constants2.eDALICommand2.QUERY_CURRENT_PROTECTOR_ACTIVE));

            // QUERY_GEAR_TYPE..QUERY_MIN_FAST_FADE_TIME must still include every command sent
            // here, or its answer is dropped by the range check in AnswerCallback.
            send_command_list(command_list);
        }

        /// <summary>
        /// Each single query passes DT6_LED_MODULE as the related device. Every button handler in
        /// this region is attached to both Click and DoubleClick.
        /// </summary>
        private void Button207RefMeasurementFailed_Click(Object sender, EventArgs e)
        {
            // No ENABLE_DEVICE_TYPE is added in these handlers. The related_device argument is the
            // only device-type information they pass to send_single_command.
            send_single_command(Constants2.eDALICommand2.QUERY_REF_MEASUREMENT_FAILED, 
                related_device: Constants2.eDALIDeviceType2.DT6_LED_MODULE);
        }

        private void Button207RefRunning_Click(Object sender, EventArgs e)
        {
             send_single_command(Constants2.eDALICommand2.QUERY_REF_RUNNING,
                related_device: Constants2.eDALIDeviceType2.DT6_LED_MODULE);
        }

        private void Button207CurrentProtectorEnabled_Click(Object sender, EventArgs e)
        {
            send_single_command(Constants2.eDALICommand2.QUERY_CURRENT_PROTECTOR_ENABLED,
                related_device: Constants2.eDALIDeviceType2.DT6_LED_MODULE);
        }

        private void Button207OpMode_Click(Object sender, EventArgs e)
        {
            send_single_command(Constants2.eDALICommand2.QUERY_OPERATING_MODE,
                related_device: Constants2.eDALIDeviceType2.DT6_LED_MODULE);
        }

        private void Button207FastFadeTime_Click(Object sender, EventArgs e)
        {
            send_single_command(Constants2.eDALICommand2.QUERY_FAST_FADE_TIME,
                related_device: Constants2.eDALIDeviceType2.DT6_LED_MODULE);
        }

        private void Button207MinFastFadeTime_Click(Object sender, EventArgs e)
        {
            send_single_command(Constants2.eDALICommand2.QUERY_MIN_FAST_FADE_TIME,
                related_device: Constants2.eDALIDeviceType2.DT6_LED_MODULE);
        }

        private void Button207LoadDecrease_Click(Object sender, EventArgs e)
        {
            send_single_command(Constants2.eDALICommand2.QUERY_LOAD_DECREASE,
                related_device: Constants2.eDALIDeviceType2.DT6_LED_MODULE);
        }

        /// <summary>
        /// Attached in InitializeComponent to Button207LoadIncrease, so renaming this handler means
        /// changing both of that button's event hookups too.
        /// </summary>
        private void Button207LoadIncreaseType_Click(Object sender, EventArgs e)
        {
            send_single_command(Constants2.eDALICommand2.QUERY_LOAD_INCREASE,
                related_device: Constants2.eDALIDeviceType2.DT6_LED_MODULE);
        }

        private void Button207ThermalShutdown_Click(Object sender, EventArgs e)
        {
            send_single_command(Constants2.eDALICommand2.QUERY_THERMAL_SHUTDOWN,
                related_device: Constants2.eDALIDeviceType2.DT6_LED_MODULE);
        }

        private void Button207ThermalOverload_Click(Object sender, EventArgs e)
        {
            send_single_command(Constants2.eDALICommand2.QUERY_THERMAL_OVERLOAD,
                related_device: Constants2.eDALIDeviceType2.DT6_LED_MODULE);
        }

        private void Button207Features_Click(Object sender, EventArgs e)
        {
            send_single_command(Constants2.eDALICommand2.QUERY_FEATURES,
                related_device: Constants2.eDALIDeviceType2.DT6_LED_MODULE);
        }

        private void Button207ShortCircuit_Click(Object sender, EventArgs e)
        {
            send_single_command(Constants2.eDALICommand2.QUERY_SHORT_CIRCUIT,
                related_device: Constants2.eDALIDeviceType2.DT6_LED_MODULE);
        }

        private void Button207DimmingCurve_Click(Object sender, EventArgs e)
        {
            send_single_command(Constants2.eDALICommand2.QUERY_DIMMING_CURVE,
                related_device: Constants2.eDALIDeviceType2.DT6_LED_MODULE);
        }

        private void Button207FailureStatus_Click(Object sender, EventArgs e)
        {
            send_single_command(Constants2.eDALICommand2.QUERY_FAILURE_STATUS,
                related_device: Constants2.eDALIDeviceType2.DT6_LED_MODULE);
        }

        private void Button207OpenCircuit_Click(Object sender, EventArgs e)
        {
            send_single_command(Constants2.eDALICommand2.QUERY_OPEN_CIRCUIT,
                related_device: Constants2.eDALIDeviceType2.DT6_LED_MODULE);
        }

        private void Button207CurrentProtectorActive_Click(Object sender, EventArgs e)
        {
            send_single_command(Constants2.eDALICommand2.QUERY_CURRENT_PROTECTOR_ACTIVE,
                related_device: Constants2.eDALIDeviceType2.DT6_LED_MODULE);
        }

        private void Button207PossibleOpModes_Click(Object sender, EventArgs e)
        {
            send_single_command(Constants2.eDALICommand2.QUERY_POSSIBLE_OP_MODES,
                related_device: Constants2.eDALIDeviceType2.DT6_LED_MODULE);
        }

        private void Button207GearType_Click(Object sender, EventArgs e)
        {
            send_single_command(Constants2.eDALICommand2.QUERY_GEAR_TYPE,
                related_device: Constants2.eDALIDeviceType2.DT6_LED_MODULE);
        }


		#endregion


		/// <summary>
		/// components is only created by the designer when needed, so it may still be null here.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs even when disposing is false, so the base class can finish its own cleanup.
            // With disposing true, WinForms also disposes the buttons and fields held in Controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is a grid of three columns: a button at x=4 with its field at x=104, and a button
        /// at x=204 with its field at x=304. Each field is read-only and is written only by
        /// AnswerCallback.
        /// </summary>
        private void InitializeComponent()
        {
            this.TextBox207CurrentProtectorActive = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox207ThermalShutdown = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox207PossibleOpModes = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox207OpenCircuit = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox207FailureStatus = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox207DimmingCurve = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox207ShortCircuit = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox207Feature = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox207LoadIncrease = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox207LoadDecrease = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox207ThermalOverload = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox207GearType = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.Button207CurrentProtectorActive = new SkinDesign.PelvoLia.Button.cButton();
            this.Button207ThermalShutdown = new SkinDesign.PelvoLia.Button.cButton();
            this.Button207PossibleOpModes = new SkinDesign.PelvoLia.Button.cButton();
            this.Button207OpenCircuit = new SkinDesign.PelvoLia.Button.cButton();
            this.Button207FailureStatus = new SkinDesign.PelvoLia.Button.cButton();
            this.Button207DimmingCurve = new SkinDesign.PelvoLia.Button.cButton();
            this.Button207ShortCircuit = new SkinDesign.PelvoLia.Button.cButton();
            this.TextBox207MinFastFadeTime = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.Button207Features = new SkinDesign.PelvoLia.Button.cButton();
            this.Button207LoadIncrease = new SkinDesign.PelvoLia.Button.cButton();
            this.Button207LoadDecrease = new SkinDesign.PelvoLia.Button.cButton();
            this.TextBox207FastFadeTime = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.Button207ThermalOverload = new SkinDesign.PelvoLia.Button.cButton();
            this.TextBox207CurrentProtectorEnabled = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox207OpMode = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.TextBox207RefMeasurementFailed = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.Button207GearType = new SkinDesign.PelvoLia.Button.cButton();
            this.TextBox207RefRunning = new PelvoLia.MediatorTextBox.cMediatorTextBox();
            this.Button207MinFastFadeTime = new SkinDesign.PelvoLia.Button.cButton();
            this.Button207CurrentProtectorEnabled = new SkinDesign.PelvoLia.Button.cButton();
            this.Button207FastFadeTime = new SkinDesign.PelvoLia.Button.cButton();
            this.Button207OpMode = new SkinDesign.PelvoLia.Button.cButton();
            this.Button207RefMeasurementFailed = new SkinDesign.PelvoLia.Button.cButton();
            this.Button207RefRunning = new SkinDesign.PelvoLia.Button.cButton();
            this.Button207QueryAll = new SkinDesign.PelvoLia.Button.cButton();
            this.SuspendLayout();
            // 
            // TextBox207CurrentProtectorActive
            // 
            this.TextBox207CurrentProtectorActive.Location = new System.Drawing.Point(304, 340);
            this.TextBox207CurrentProtectorActive.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox207CurrentProtectorActive.Name = "TextBox207CurrentProtectorActive";
            this.TextBox207CurrentProtectorActive.ReadOnly = true;
            this.TextBox207CurrentProtectorActive.Size = new System.Drawing.Size(96, 20);
            this.TextBox207CurrentProtectorActive.TabIndex = 36;
            this.TextBox207CurrentProtectorActive.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox207CurrentProtectorActive.UseAnimation = true;
            // 
            // TextBox207ThermalShutdown
            // 
            this.TextBox207ThermalShutdown.Location = new System.Drawing.Point(104, 284);
            this.TextBox207ThermalShutdown.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox207ThermalShutdown.Name = "TextBox207ThermalShutdown";
            this.TextBox207ThermalShutdown.ReadOnly = true;
            this.TextBox207ThermalShutdown.Size = new System.Drawing.Size(96, 20);
            this.TextBox207ThermalShutdown.TabIndex = 26;
            this.TextBox207ThermalShutdown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox207ThermalShutdown.UseAnimation = true;
            // 
            // TextBox207PossibleOpModes
            // 
            this.TextBox207PossibleOpModes.Location = new System.Drawing.Point(304, 60);
            this.TextBox207PossibleOpModes.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox207PossibleOpModes.Name = "TextBox207PossibleOpModes";
            this.TextBox207PossibleOpModes.ReadOnly = true;
            this.TextBox207PossibleOpModes.Size = new System.Drawing.Size(96, 20);
            this.TextBox207PossibleOpModes.TabIndex = 8;
            this.TextBox207PossibleOpModes.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox207PossibleOpModes.UseAnimation = true;
            // 
            // TextBox207OpenCircuit
            // 
            this.TextBox207OpenCircuit.Location = new System.Drawing.Point(304, 228);
            this.TextBox207OpenCircuit.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox207OpenCircuit.Name = "TextBox207OpenCircuit";
            this.TextBox207OpenCircuit.ReadOnly = true;
            this.TextBox207OpenCircuit.Size = new System.Drawing.Size(96, 20);
            this.TextBox207OpenCircuit.TabIndex = 20;
            this.TextBox207OpenCircuit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox207OpenCircuit.UseAnimation = true;
            // 
            // TextBox207FailureStatus
            // 
            this.TextBox207FailureStatus.Location = new System.Drawing.Point(104, 200);
            this.TextBox207FailureStatus.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox207FailureStatus.Name = "TextBox207FailureStatus";
            this.TextBox207FailureStatus.ReadOnly = true;
            this.TextBox207FailureStatus.Size = new System.Drawing.Size(96, 20);
            this.TextBox207FailureStatus.TabIndex = 16;
            this.TextBox207FailureStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox207FailureStatus.UseAnimation = true;
            // 
            // TextBox207DimmingCurve
            // 
            this.TextBox207DimmingCurve.Location = new System.Drawing.Point(104, 144);
            this.TextBox207DimmingCurve.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox207DimmingCurve.Name = "TextBox207DimmingCurve";
            this.TextBox207DimmingCurve.ReadOnly = true;
            this.TextBox207DimmingCurve.Size = new System.Drawing.Size(96, 20);
            this.TextBox207DimmingCurve.TabIndex = 14;
            this.TextBox207DimmingCurve.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox207DimmingCurve.UseAnimation = true;
            // 
            // TextBox207ShortCircuit
            // 
            this.TextBox207ShortCircuit.Location = new System.Drawing.Point(104, 228);
            this.TextBox207ShortCircuit.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox207ShortCircuit.Name = "TextBox207ShortCircuit";
            this.TextBox207ShortCircuit.ReadOnly = true;
            this.TextBox207ShortCircuit.Size = new System.Drawing.Size(96, 20);
            this.TextBox207ShortCircuit.TabIndex = 18;
            this.TextBox207ShortCircuit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox207ShortCircuit.UseAnimation = true;
            // 
            // TextBox207Feature
            // 
            this.TextBox207Feature.Location = new System.Drawing.Point(304, 32);
            this.TextBox207Feature.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox207Feature.Name = "TextBox207Feature";
            this.TextBox207Feature.ReadOnly = true;
            this.TextBox207Feature.Size = new System.Drawing.Size(96, 20);
            this.TextBox207Feature.TabIndex = 4;
            this.TextBox207Feature.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox207Feature.UseAnimation = true;
            // 
            // TextBox207LoadIncrease
            // 
            this.TextBox207LoadIncrease.Location = new System.Drawing.Point(304, 256);
            this.TextBox207LoadIncrease.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox207LoadIncrease.Name = "TextBox207LoadIncrease";
            this.TextBox207LoadIncrease.ReadOnly = true;
            this.TextBox207LoadIncrease.Size = new System.Drawing.Size(96, 20);
            this.TextBox207LoadIncrease.TabIndex = 24;
            this.TextBox207LoadIncrease.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox207LoadIncrease.UseAnimation = true;
            // 
            // TextBox207LoadDecrease
            // 
            this.TextBox207LoadDecrease.Location = new System.Drawing.Point(104, 256);
            this.TextBox207LoadDecrease.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox207LoadDecrease.Name = "TextBox207LoadDecrease";
            this.TextBox207LoadDecrease.ReadOnly = true;
            this.TextBox207LoadDecrease.Size = new System.Drawing.Size(96, 20);
            this.TextBox207LoadDecrease.TabIndex = 22;
            this.TextBox207LoadDecrease.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox207LoadDecrease.UseAnimation = true;
            // 
            // TextBox207ThermalOverload
            // 
            this.TextBox207ThermalOverload.Location = new System.Drawing.Point(304, 284);
            this.TextBox207ThermalOverload.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox207ThermalOverload.Name = "TextBox207ThermalOverload";
            this.TextBox207ThermalOverload.ReadOnly = true;
            this.TextBox207ThermalOverload.Size = new System.Drawing.Size(96, 20);
            this.TextBox207ThermalOverload.TabIndex = 28;
            this.TextBox207ThermalOverload.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox207ThermalOverload.UseAnimation = true;
            // 
            // TextBox207GearType
            // 
            this.TextBox207GearType.Location = new System.Drawing.Point(104, 32);
            this.TextBox207GearType.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox207GearType.Name = "TextBox207GearType";
            this.TextBox207GearType.ReadOnly = true;
            this.TextBox207GearType.Size = new System.Drawing.Size(96, 20);
            this.TextBox207GearType.TabIndex = 2;
            this.TextBox207GearType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox207GearType.UseAnimation = true;
            // 
            // Button207CurrentProtectorActive
            // 
            this.Button207CurrentProtectorActive.BackColor = System.Drawing.Color.Transparent;
            this.Button207CurrentProtectorActive.ButtonText = "Current Prot. Active";
            this.Button207CurrentProtectorActive.Clickable = true;
            this.Button207CurrentProtectorActive.EnableHoverAnimation = false;
            this.Button207CurrentProtectorActive.EnableMouseButtonActionByKey = true;
            this.Button207CurrentProtectorActive.FontSizeScale = 0.85F;
            this.Button207CurrentProtectorActive.HoverAnimationRate = 30;
            this.Button207CurrentProtectorActive.IsVirtualDisabled = false;
            this.Button207CurrentProtectorActive.Location = new System.Drawing.Point(204, 340);
            this.Button207CurrentProtectorActive.Margin = new System.Windows.Forms.Padding(2);
            this.Button207CurrentProtectorActive.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207CurrentProtectorActive.Name = "Button207CurrentProtectorActive";
            this.Button207CurrentProtectorActive.ProgressAnimationRate = 4;
            this.Button207CurrentProtectorActive.ShowFocus = true;
            this.Button207CurrentProtectorActive.ShowProgressAnimation = false;
            this.Button207CurrentProtectorActive.ShowProgressAnimationVertical = false;
            this.Button207CurrentProtectorActive.Size = new System.Drawing.Size(96, 24);
            this.Button207CurrentProtectorActive.TabIndex = 35;
            this.Button207CurrentProtectorActive.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207CurrentProtectorActive.Click += new System.EventHandler(this.Button207CurrentProtectorActive_Click);
            this.Button207CurrentProtectorActive.DoubleClick += new System.EventHandler(this.Button207CurrentProtectorActive_Click);
            // 
            // Button207ThermalShutdown
            // 
            this.Button207ThermalShutdown.BackColor = System.Drawing.Color.Transparent;
            this.Button207ThermalShutdown.ButtonText = "Thermal Shutdown";
            this.Button207ThermalShutdown.Clickable = true;
            this.Button207ThermalShutdown.EnableHoverAnimation = false;
            this.Button207ThermalShutdown.EnableMouseButtonActionByKey = true;
            this.Button207ThermalShutdown.FontSizeScale = 0.9F;
            this.Button207ThermalShutdown.HoverAnimationRate = 30;
            this.Button207ThermalShutdown.IsVirtualDisabled = false;
            this.Button207ThermalShutdown.Location = new System.Drawing.Point(4, 284);
            this.Button207ThermalShutdown.Margin = new System.Windows.Forms.Padding(2);
            this.Button207ThermalShutdown.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207ThermalShutdown.Name = "Button207ThermalShutdown";
            this.Button207ThermalShutdown.ProgressAnimationRate = 4;
            this.Button207ThermalShutdown.ShowFocus = true;
            this.Button207ThermalShutdown.ShowProgressAnimation = false;
            this.Button207ThermalShutdown.ShowProgressAnimationVertical = false;
            this.Button207ThermalShutdown.Size = new System.Drawing.Size(96, 24);
            this.Button207ThermalShutdown.TabIndex = 25;
            this.Button207ThermalShutdown.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207ThermalShutdown.Click += new System.EventHandler(this.Button207ThermalShutdown_Click);
            this.Button207ThermalShutdown.DoubleClick += new System.EventHandler(this.Button207ThermalShutdown_Click);
            // 
            // Button207PossibleOpModes
            // 
            this.Button207PossibleOpModes.BackColor = System.Drawing.Color.Transparent;
            this.Button207PossibleOpModes.ButtonText = "Possible Op. Modes";
            this.Button207PossibleOpModes.Clickable = true;
            this.Button207PossibleOpModes.EnableHoverAnimation = false;
            this.Button207PossibleOpModes.EnableMouseButtonActionByKey = true;
            this.Button207PossibleOpModes.FontSizeScale = 0.85F;
            this.Button207PossibleOpModes.HoverAnimationRate = 30;
            this.Button207PossibleOpModes.IsVirtualDisabled = false;
            this.Button207PossibleOpModes.Location = new System.Drawing.Point(204, 60);
            this.Button207PossibleOpModes.Margin = new System.Windows.Forms.Padding(2);
            this.Button207PossibleOpModes.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207PossibleOpModes.Name = "Button207PossibleOpModes";
            this.Button207PossibleOpModes.ProgressAnimationRate = 4;
            this.Button207PossibleOpModes.ShowFocus = true;
            this.Button207PossibleOpModes.ShowProgressAnimation = false;
            this.Button207PossibleOpModes.ShowProgressAnimationVertical = false;
            this.Button207PossibleOpModes.Size = new System.Drawing.Size(96, 24);
            this.Button207PossibleOpModes.TabIndex = 7;
            this.Button207PossibleOpModes.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207PossibleOpModes.Click += new System.EventHandler(this.Button207PossibleOpModes_Click);
            this.Button207PossibleOpModes.DoubleClick += new System.EventHandler(this.Button207PossibleOpModes_Click);
            // 
            // Button207OpenCircuit
            // 
            this.Button207OpenCircuit.BackColor = System.Drawing.Color.Transparent;
            this.Button207OpenCircuit.ButtonText = "Open Circuit";
            this.Button207OpenCircuit.Clickable = true;
            this.Button207OpenCircuit.EnableHoverAnimation = false;
            this.Button207OpenCircuit.EnableMouseButtonActionByKey = true;
            this.Button207OpenCircuit.FontSizeScale = 1F;
            this.Button207OpenCircuit.HoverAnimationRate = 30;
            this.Button207OpenCircuit.IsVirtualDisabled = false;
            this.Button207OpenCircuit.Location = new System.Drawing.Point(204, 228);
            this.Button207OpenCircuit.Margin = new System.Windows.Forms.Padding(2);
            this.Button207OpenCircuit.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207OpenCircuit.Name = "Button207OpenCircuit";
            this.Button207OpenCircuit.ProgressAnimationRate = 4;
            this.Button207OpenCircuit.ShowFocus = true;
            this.Button207OpenCircuit.ShowProgressAnimation = false;
            this.Button207OpenCircuit.ShowProgressAnimationVertical = false;
            this.Button207OpenCircuit.Size = new System.Drawing.Size(96, 24);
            this.Button207OpenCircuit.TabIndex = 19;
            this.Button207OpenCircuit.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207OpenCircuit.Click += new System.EventHandler(this.Button207OpenCircuit_Click);
            this.Button207OpenCircuit.DoubleClick += new System.EventHandler(this.Button207OpenCircuit_Click);
            // 
            // Button207FailureStatus
            // 
            this.Button207FailureStatus.BackColor = System.Drawing.Color.Transparent;
            this.Button207FailureStatus.ButtonText = "Failure Status";
            this.Button207FailureStatus.Clickable = true;
            this.Button207FailureStatus.EnableHoverAnimation = false;
            this.Button207FailureStatus.EnableMouseButtonActionByKey = true;
            this.Button207FailureStatus.FontSizeScale = 1F;
            this.Button207FailureStatus.HoverAnimationRate = 30;
            this.Button207FailureStatus.IsVirtualDisabled = false;
            this.Button207FailureStatus.Location = new System.Drawing.Point(4, 200);
            this.Button207FailureStatus.Margin = new System.Windows.Forms.Padding(2);
            this.Button207FailureStatus.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207FailureStatus.Name = "Button207FailureStatus";
            this.Button207FailureStatus.ProgressAnimationRate = 4;
            this.Button207FailureStatus.ShowFocus = true;
            this.Button207FailureStatus.ShowProgressAnimation = false;
            this.Button207FailureStatus.ShowProgressAnimationVertical = false;
            this.Button207FailureStatus.Size = new System.Drawing.Size(96, 24);
            this.Button207FailureStatus.TabIndex = 15;
            this.Button207FailureStatus.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207FailureStatus.Click += new System.EventHandler(this.Button207FailureStatus_Click);
            this.Button207FailureStatus.DoubleClick += new System.EventHandler(this.Button207FailureStatus_Click);
            // 
            // Button207DimmingCurve
            // 
            this.Button207DimmingCurve.BackColor = System.Drawing.Color.Transparent;
            this.Button207DimmingCurve.ButtonText = "Dimming Curve";
            this.Button207DimmingCurve.Clickable = true;
            this.Button207DimmingCurve.EnableHoverAnimation = false;
            this.Button207DimmingCurve.EnableMouseButtonActionByKey = true;
            this.Button207DimmingCurve.FontSizeScale = 1F;
            this.Button207DimmingCurve.HoverAnimationRate = 30;
            this.Button207DimmingCurve.IsVirtualDisabled = false;
            this.Button207DimmingCurve.Location = new System.Drawing.Point(4, 144);
            this.Button207DimmingCurve.Margin = new System.Windows.Forms.Padding(2);
            this.Button207DimmingCurve.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207DimmingCurve.Name = "Button207DimmingCurve";
            this.Button207DimmingCurve.ProgressAnimationRate = 4;
            this.Button207DimmingCurve.ShowFocus = true;
            this.Button207DimmingCurve.ShowProgressAnimation = false;
            this.Button207DimmingCurve.ShowProgressAnimationVertical = false;
            this.Button207DimmingCurve.Size = new System.Drawing.Size(96, 24);
            this.Button207DimmingCurve.TabIndex = 13;
            this.Button207DimmingCurve.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207DimmingCurve.Click += new System.EventHandler(this.Button207DimmingCurve_Click);
            this.Button207DimmingCurve.DoubleClick += new System.EventHandler(this.Button207DimmingCurve_Click);
            // 
            // Button207ShortCircuit
            // 
            this.Button207ShortCircuit.BackColor = System.Drawing.Color.Transparent;
            this.Button207ShortCircuit.ButtonText = "Short Circuit";
            this.Button207ShortCircuit.Clickable = true;
            this.Button207ShortCircuit.EnableHoverAnimation = false;
            this.Button207ShortCircuit.EnableMouseButtonActionByKey = true;
            this.Button207ShortCircuit.FontSizeScale = 1F;
            this.Button207ShortCircuit.HoverAnimationRate = 30;
            this.Button207ShortCircuit.IsVirtualDisabled = false;
            this.Button207ShortCircuit.Location = new System.Drawing.Point(4, 228);
            this.Button207ShortCircuit.Margin = new System.Windows.Forms.Padding(2);
            this.Button207ShortCircuit.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207ShortCircuit.Name = "Button207ShortCircuit";
            this.Button207ShortCircuit.ProgressAnimationRate = 4;
            this.Button207ShortCircuit.ShowFocus = true;
            this.Button207ShortCircuit.ShowProgressAnimation = false;
            this.Button207ShortCircuit.ShowProgressAnimationVertical = false;
            this.Button207ShortCircuit.Size = new System.Drawing.Size(96, 24);
            this.Button207ShortCircuit.TabIndex = 17;
            this.Button207ShortCircuit.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207ShortCircuit.Click += new System.EventHandler(this.Button207ShortCircuit_Click);
            this.Button207ShortCircuit.DoubleClick += new System.EventHandler(this.Button207ShortCircuit_Click);
            // 
            // TextBox207MinFastFadeTime
            // 
            this.TextBox207MinFastFadeTime.Location = new System.Drawing.Point(304, 116);
            this.TextBox207MinFastFadeTime.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox207MinFastFadeTime.Name = "TextBox207MinFastFadeTime";
            this.TextBox207MinFastFadeTime.ReadOnly = true;
            this.TextBox207MinFastFadeTime.Size = new System.Drawing.Size(96, 20);
            this.TextBox207MinFastFadeTime.TabIndex = 12;
            this.TextBox207MinFastFadeTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox207MinFastFadeTime.UseAnimation = true;
            // 
            // Button207Features
            // 
            this.Button207Features.BackColor = System.Drawing.Color.Transparent;
            this.Button207Features.ButtonText = "Features";
            this.Button207Features.Clickable = true;
            this.Button207Features.EnableHoverAnimation = false;
            this.Button207Features.EnableMouseButtonActionByKey = true;
            this.Button207Features.FontSizeScale = 1F;
            this.Button207Features.HoverAnimationRate = 30;
            this.Button207Features.IsVirtualDisabled = false;
            this.Button207Features.Location = new System.Drawing.Point(204, 32);
            this.Button207Features.Margin = new System.Windows.Forms.Padding(2);
            this.Button207Features.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207Features.Name = "Button207Features";
            this.Button207Features.ProgressAnimationRate = 4;
            this.Button207Features.ShowFocus = true;
            this.Button207Features.ShowProgressAnimation = false;
            this.Button207Features.ShowProgressAnimationVertical = false;
            this.Button207Features.Size = new System.Drawing.Size(96, 24);
            this.Button207Features.TabIndex = 3;
            this.Button207Features.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207Features.Click += new System.EventHandler(this.Button207Features_Click);
            this.Button207Features.DoubleClick += new System.EventHandler(this.Button207Features_Click);
            // 
            // Button207LoadIncrease
            // 
            this.Button207LoadIncrease.BackColor = System.Drawing.Color.Transparent;
            this.Button207LoadIncrease.ButtonText = "Load Increase";
            this.Button207LoadIncrease.Clickable = true;
            this.Button207LoadIncrease.EnableHoverAnimation = false;
            this.Button207LoadIncrease.EnableMouseButtonActionByKey = true;
            this.Button207LoadIncrease.FontSizeScale = 1F;
            this.Button207LoadIncrease.HoverAnimationRate = 30;
            this.Button207LoadIncrease.IsVirtualDisabled = false;
            this.Button207LoadIncrease.Location = new System.Drawing.Point(204, 256);
            this.Button207LoadIncrease.Margin = new System.Windows.Forms.Padding(2);
            this.Button207LoadIncrease.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207LoadIncrease.Name = "Button207LoadIncrease";
            this.Button207LoadIncrease.ProgressAnimationRate = 4;
            this.Button207LoadIncrease.ShowFocus = true;
            this.Button207LoadIncrease.ShowProgressAnimation = false;
            this.Button207LoadIncrease.ShowProgressAnimationVertical = false;
            this.Button207LoadIncrease.Size = new System.Drawing.Size(96, 24);
            this.Button207LoadIncrease.TabIndex = 23;
            this.Button207LoadIncrease.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207LoadIncrease.Click += new System.EventHandler(this.Button207LoadIncreaseType_Click);
            this.Button207LoadIncrease.DoubleClick += new System.EventHandler(this.Button207LoadIncreaseType_Click);
            // 
            // Button207LoadDecrease
            // 
            this.Button207LoadDecrease.BackColor = System.Drawing.Color.Transparent;
            this.Button207LoadDecrease.ButtonText = "Load Decrease";
            this.Button207LoadDecrease.Clickable = true;
            this.Button207LoadDecrease.EnableHoverAnimation = false;
            this.Button207LoadDecrease.EnableMouseButtonActionByKey = true;
            this.Button207LoadDecrease.FontSizeScale = 1F;
            this.Button207LoadDecrease.HoverAnimationRate = 30;
            this.Button207LoadDecrease.IsVirtualDisabled = false;
            this.Button207LoadDecrease.Location = new System.Drawing.Point(4, 256);
            this.Button207LoadDecrease.Margin = new System.Windows.Forms.Padding(2);
            this.Button207LoadDecrease.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207LoadDecrease.Name = "Button207LoadDecrease";
            this.Button207LoadDecrease.ProgressAnimationRate = 4;
            this.Button207LoadDecrease.ShowFocus = true;
            this.Button207LoadDecrease.ShowProgressAnimation = false;
            this.Button207LoadDecrease.ShowProgressAnimationVertical = false;
            this.Button207LoadDecrease.Size = new System.Drawing.Size(96, 24);
            this.Button207LoadDecrease.TabIndex = 21;
            this.Button207LoadDecrease.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207LoadDecrease.Click += new System.EventHandler(this.Button207LoadDecrease_Click);
            this.Button207LoadDecrease.DoubleClick += new System.EventHandler(this.Button207LoadDecrease_Click);
            // 
            // TextBox207FastFadeTime
            // 
            this.TextBox207FastFadeTime.Location = new System.Drawing.Point(104, 116);
            this.TextBox207FastFadeTime.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox207FastFadeTime.Name = "TextBox207FastFadeTime";
            this.TextBox207FastFadeTime.ReadOnly = true;
            this.TextBox207FastFadeTime.Size = new System.Drawing.Size(96, 20);
            this.TextBox207FastFadeTime.TabIndex = 10;
            this.TextBox207FastFadeTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox207FastFadeTime.UseAnimation = true;
            // 
            // Button207ThermalOverload
            // 
            this.Button207ThermalOverload.BackColor = System.Drawing.Color.Transparent;
            this.Button207ThermalOverload.ButtonText = "Thermal Overload";
            this.Button207ThermalOverload.Clickable = true;
            this.Button207ThermalOverload.EnableHoverAnimation = false;
            this.Button207ThermalOverload.EnableMouseButtonActionByKey = true;
            this.Button207ThermalOverload.FontSizeScale = 0.95F;
            this.Button207ThermalOverload.HoverAnimationRate = 30;
            this.Button207ThermalOverload.IsVirtualDisabled = false;
            this.Button207ThermalOverload.Location = new System.Drawing.Point(204, 284);
            this.Button207ThermalOverload.Margin = new System.Windows.Forms.Padding(2);
            this.Button207ThermalOverload.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207ThermalOverload.Name = "Button207ThermalOverload";
            this.Button207ThermalOverload.ProgressAnimationRate = 4;
            this.Button207ThermalOverload.ShowFocus = true;
            this.Button207ThermalOverload.ShowProgressAnimation = false;
            this.Button207ThermalOverload.ShowProgressAnimationVertical = false;
            this.Button207ThermalOverload.Size = new System.Drawing.Size(96, 24);
            this.Button207ThermalOverload.TabIndex = 27;
            this.Button207ThermalOverload.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207ThermalOverload.Click += new System.EventHandler(this.Button207ThermalOverload_Click);
            this.Button207ThermalOverload.DoubleClick += new System.EventHandler(this.Button207ThermalOverload_Click);
            // 
            // TextBox207CurrentProtectorEnabled
            // 
            this.TextBox207CurrentProtectorEnabled.Location = new System.Drawing.Point(104, 340);
            this.TextBox207CurrentProtectorEnabled.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox207CurrentProtectorEnabled.Name = "TextBox207CurrentProtectorEnabled";
            this.TextBox207CurrentProtectorEnabled.ReadOnly = true;
            this.TextBox207CurrentProtectorEnabled.Size = new System.Drawing.Size(96, 20);
            this.TextBox207CurrentProtectorEnabled.TabIndex = 34;
            this.TextBox207CurrentProtectorEnabled.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox207CurrentProtectorEnabled.UseAnimation = true;
            // 
            // TextBox207OpMode
            // 
            this.TextBox207OpMode.Location = new System.Drawing.Point(104, 60);
            this.TextBox207OpMode.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox207OpMode.Name = "TextBox207OpMode";
            this.TextBox207OpMode.ReadOnly = true;
            this.TextBox207OpMode.Size = new System.Drawing.Size(96, 20);
            this.TextBox207OpMode.TabIndex = 6;
            this.TextBox207OpMode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox207OpMode.UseAnimation = true;
            // 
            // TextBox207RefMeasurementFailed
            // 
            this.TextBox207RefMeasurementFailed.Location = new System.Drawing.Point(304, 312);
            this.TextBox207RefMeasurementFailed.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox207RefMeasurementFailed.Name = "TextBox207RefMeasurementFailed";
            this.TextBox207RefMeasurementFailed.ReadOnly = true;
            this.TextBox207RefMeasurementFailed.Size = new System.Drawing.Size(96, 20);
            this.TextBox207RefMeasurementFailed.TabIndex = 32;
            this.TextBox207RefMeasurementFailed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox207RefMeasurementFailed.UseAnimation = true;
            // 
            // Button207GearType
            // 
            this.Button207GearType.BackColor = System.Drawing.Color.Transparent;
            this.Button207GearType.ButtonText = "Gear Type";
            this.Button207GearType.Clickable = true;
            this.Button207GearType.EnableHoverAnimation = false;
            this.Button207GearType.EnableMouseButtonActionByKey = true;
            this.Button207GearType.FontSizeScale = 1F;
            this.Button207GearType.HoverAnimationRate = 30;
            this.Button207GearType.IsVirtualDisabled = false;
            this.Button207GearType.Location = new System.Drawing.Point(4, 32);
            this.Button207GearType.Margin = new System.Windows.Forms.Padding(2);
            this.Button207GearType.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207GearType.Name = "Button207GearType";
            this.Button207GearType.ProgressAnimationRate = 4;
            this.Button207GearType.ShowFocus = true;
            this.Button207GearType.ShowProgressAnimation = false;
            this.Button207GearType.ShowProgressAnimationVertical = false;
            this.Button207GearType.Size = new System.Drawing.Size(96, 24);
            this.Button207GearType.TabIndex = 1;
            this.Button207GearType.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207GearType.Click += new System.EventHandler(this.Button207GearType_Click);
            this.Button207GearType.DoubleClick += new System.EventHandler(this.Button207GearType_Click);
            // 
            // TextBox207RefRunning
            // 
            this.TextBox207RefRunning.Location = new System.Drawing.Point(104, 312);
            this.TextBox207RefRunning.Margin = new System.Windows.Forms.Padding(2);
            this.TextBox207RefRunning.Name = "TextBox207RefRunning";
            this.TextBox207RefRunning.ReadOnly = true;
            this.TextBox207RefRunning.Size = new System.Drawing.Size(96, 20);
            this.TextBox207RefRunning.TabIndex = 30;
            this.TextBox207RefRunning.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBox207RefRunning.UseAnimation = true;
            // 
            // Button207MinFastFadeTime
            // 
            this.Button207MinFastFadeTime.BackColor = System.Drawing.Color.Transparent;
            this.Button207MinFastFadeTime.ButtonText = "Min Fast Fade Time";
            this.Button207MinFastFadeTime.Clickable = true;
            this.Button207MinFastFadeTime.EnableHoverAnimation = false;
            this.Button207MinFastFadeTime.EnableMouseButtonActionByKey = true;
            this.Button207MinFastFadeTime.FontSizeScale = 0.85F;
            this.Button207MinFastFadeTime.HoverAnimationRate = 30;
            this.Button207MinFastFadeTime.IsVirtualDisabled = false;
            this.Button207MinFastFadeTime.Location = new System.Drawing.Point(204, 116);
            this.Button207MinFastFadeTime.Margin = new System.Windows.Forms.Padding(2);
            this.Button207MinFastFadeTime.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207MinFastFadeTime.Name = "Button207MinFastFadeTime";
            this.Button207MinFastFadeTime.ProgressAnimationRate = 4;
            this.Button207MinFastFadeTime.ShowFocus = true;
            this.Button207MinFastFadeTime.ShowProgressAnimation = false;
            this.Button207MinFastFadeTime.ShowProgressAnimationVertical = false;
            this.Button207MinFastFadeTime.Size = new System.Drawing.Size(96, 24);
            this.Button207MinFastFadeTime.TabIndex = 11;
            this.Button207MinFastFadeTime.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207MinFastFadeTime.Click += new System.EventHandler(this.Button207MinFastFadeTime_Click);
            this.Button207MinFastFadeTime.DoubleClick += new System.EventHandler(this.Button207MinFastFadeTime_Click);
            // 
            // Button207CurrentProtectorEnabled
            // 
            this.Button207CurrentProtectorEnabled.BackColor = System.Drawing.Color.Transparent;
            this.Button207CurrentProtectorEnabled.ButtonText = "Current Prot. Enabled";
            this.Button207CurrentProtectorEnabled.Clickable = true;
            this.Button207CurrentProtectorEnabled.EnableHoverAnimation = false;
            this.Button207CurrentProtectorEnabled.EnableMouseButtonActionByKey = true;
            this.Button207CurrentProtectorEnabled.FontSizeScale = 0.8F;
            this.Button207CurrentProtectorEnabled.HoverAnimationRate = 30;
            this.Button207CurrentProtectorEnabled.IsVirtualDisabled = false;
            this.Button207CurrentProtectorEnabled.Location = new System.Drawing.Point(4, 340);
            this.Button207CurrentProtectorEnabled.Margin = new System.Windows.Forms.Padding(2);
            this.Button207CurrentProtectorEnabled.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207CurrentProtectorEnabled.Name = "Button207CurrentProtectorEnabled";
            this.Button207CurrentProtectorEnabled.ProgressAnimationRate = 4;
            this.Button207CurrentProtectorEnabled.ShowFocus = true;
            this.Button207CurrentProtectorEnabled.ShowProgressAnimation = false;
            this.Button207CurrentProtectorEnabled.ShowProgressAnimationVertical = false;
            this.Button207CurrentProtectorEnabled.Size = new System.Drawing.Size(96, 24);
            this.Button207CurrentProtectorEnabled.TabIndex = 33;
            this.Button207CurrentProtectorEnabled.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207CurrentProtectorEnabled.Click += new System.EventHandler(this.Button207CurrentProtectorEnabled_Click);
            this.Button207CurrentProtectorEnabled.DoubleClick += new System.EventHandler(this.Button207CurrentProtectorEnabled_Click);
            // 
            // Button207FastFadeTime
            // 
            this.Button207FastFadeTime.BackColor = System.Drawing.Color.Transparent;
            this.Button207FastFadeTime.ButtonText = "Fast Fade Time";
            this.Button207FastFadeTime.Clickable = true;
            this.Button207FastFadeTime.EnableHoverAnimation = false;
            this.Button207FastFadeTime.EnableMouseButtonActionByKey = true;
            this.Button207FastFadeTime.FontSizeScale = 1F;
            this.Button207FastFadeTime.HoverAnimationRate = 30;
            this.Button207FastFadeTime.IsVirtualDisabled = false;
            this.Button207FastFadeTime.Location = new System.Drawing.Point(4, 116);
            this.Button207FastFadeTime.Margin = new System.Windows.Forms.Padding(2);
            this.Button207FastFadeTime.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207FastFadeTime.Name = "Button207FastFadeTime";
            this.Button207FastFadeTime.ProgressAnimationRate = 4;
            this.Button207FastFadeTime.ShowFocus = false;
            this.Button207FastFadeTime.ShowProgressAnimation = false;
            this.Button207FastFadeTime.ShowProgressAnimationVertical = false;
            this.Button207FastFadeTime.Size = new System.Drawing.Size(96, 24);
            this.Button207FastFadeTime.TabIndex = 9;
            this.Button207FastFadeTime.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207FastFadeTime.Click += new System.EventHandler(this.Button207FastFadeTime_Click);
            this.Button207FastFadeTime.DoubleClick += new System.EventHandler(this.Button207FastFadeTime_Click);
            // 
            // Button207OpMode
            // 
            this.Button207OpMode.BackColor = System.Drawing.Color.Transparent;
            this.Button207OpMode.ButtonText = "Operating Mode";
            this.Button207OpMode.Clickable = true;
            this.Button207OpMode.EnableHoverAnimation = false;
            this.Button207OpMode.EnableMouseButtonActionByKey = true;
            this.Button207OpMode.FontSizeScale = 1F;
            this.Button207OpMode.HoverAnimationRate = 30;
            this.Button207OpMode.IsVirtualDisabled = false;
            this.Button207OpMode.Location = new System.Drawing.Point(4, 60);
            this.Button207OpMode.Margin = new System.Windows.Forms.Padding(2);
            this.Button207OpMode.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207OpMode.Name = "Button207OpMode";
            this.Button207OpMode.ProgressAnimationRate = 4;
            this.Button207OpMode.ShowFocus = true;
            this.Button207OpMode.ShowProgressAnimation = false;
            this.Button207OpMode.ShowProgressAnimationVertical = false;
            this.Button207OpMode.Size = new System.Drawing.Size(96, 24);
            this.Button207OpMode.TabIndex = 5;
            this.Button207OpMode.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207OpMode.Click += new System.EventHandler(this.Button207OpMode_Click);
            this.Button207OpMode.DoubleClick += new System.EventHandler(this.Button207OpMode_Click);
            // 
            // Button207RefMeasurementFailed
            // 
            this.Button207RefMeasurementFailed.BackColor = System.Drawing.Color.Transparent;
            this.Button207RefMeasurementFailed.ButtonText = "Ref. Meas. Failed";
            this.Button207RefMeasurementFailed.Clickable = true;
            this.Button207RefMeasurementFailed.EnableHoverAnimation = false;
            this.Button207RefMeasurementFailed.EnableMouseButtonActionByKey = true;
            this.Button207RefMeasurementFailed.FontSizeScale = 0.95F;
            this.Button207RefMeasurementFailed.HoverAnimationRate = 30;
            this.Button207RefMeasurementFailed.IsVirtualDisabled = false;
            this.Button207RefMeasurementFailed.Location = new System.Drawing.Point(204, 312);
            this.Button207RefMeasurementFailed.Margin = new System.Windows.Forms.Padding(2);
            this.Button207RefMeasurementFailed.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207RefMeasurementFailed.Name = "Button207RefMeasurementFailed";
            this.Button207RefMeasurementFailed.ProgressAnimationRate = 4;
            this.Button207RefMeasurementFailed.ShowFocus = true;
            this.Button207RefMeasurementFailed.ShowProgressAnimation = false;
            this.Button207RefMeasurementFailed.ShowProgressAnimationVertical = false;
            this.Button207RefMeasurementFailed.Size = new System.Drawing.Size(96, 24);
            this.Button207RefMeasurementFailed.TabIndex = 31;
            this.Button207RefMeasurementFailed.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207RefMeasurementFailed.Click += new System.EventHandler(this.Button207RefMeasurementFailed_Click);
            this.Button207RefMeasurementFailed.DoubleClick += new System.EventHandler(this.Button207RefMeasurementFailed_Click);
            // 
            // Button207RefRunning
            // 
            this.Button207RefRunning.BackColor = System.Drawing.Color.Transparent;
            this.Button207RefRunning.ButtonText = "Ref. Running";
            this.Button207RefRunning.Clickable = true;
            this.Button207RefRunning.EnableHoverAnimation = false;
            this.Button207RefRunning.EnableMouseButtonActionByKey = true;
            this.Button207RefRunning.FontSizeScale = 1F;
            this.Button207RefRunning.HoverAnimationRate = 30;
            this.Button207RefRunning.IsVirtualDisabled = false;
            this.Button207RefRunning.Location = new System.Drawing.Point(4, 312);
            this.Button207RefRunning.Margin = new System.Windows.Forms.Padding(2);
            this.Button207RefRunning.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207RefRunning.Name = "Button207RefRunning";
            this.Button207RefRunning.ProgressAnimationRate = 4;
            this.Button207RefRunning.ShowFocus = true;
            this.Button207RefRunning.ShowProgressAnimation = false;
            this.Button207RefRunning.ShowProgressAnimationVertical = false;
            this.Button207RefRunning.Size = new System.Drawing.Size(96, 24);
            this.Button207RefRunning.TabIndex = 29;
            this.Button207RefRunning.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207RefRunning.Click += new System.EventHandler(this.Button207RefRunning_Click);
            this.Button207RefRunning.DoubleClick += new System.EventHandler(this.Button207RefRunning_Click);
            // 
            // Button207QueryAll
            // 
            this.Button207QueryAll.BackColor = System.Drawing.Color.Transparent;
            this.Button207QueryAll.ButtonText = "Query all";
            this.Button207QueryAll.Clickable = true;
            this.Button207QueryAll.EnableHoverAnimation = false;
            this.Button207QueryAll.EnableMouseButtonActionByKey = true;
            this.Button207QueryAll.FontSizeScale = 1F;
            this.Button207QueryAll.HoverAnimationRate = 30;
            this.Button207QueryAll.IsVirtualDisabled = false;
            this.Button207QueryAll.Location = new System.Drawing.Point(4, 4);
            this.Button207QueryAll.Margin = new System.Windows.Forms.Padding(2);
            this.Button207QueryAll.MinimumSize = new System.Drawing.Size(0, 24);
            this.Button207QueryAll.Name = "Button207QueryAll";
            this.Button207QueryAll.ProgressAnimationRate = 4;
            this.Button207QueryAll.ShowFocus = true;
            this.Button207QueryAll.ShowProgressAnimation = false;
            this.Button207QueryAll.ShowProgressAnimationVertical = false;
            this.Button207QueryAll.Size = new System.Drawing.Size(396, 24);
            this.Button207QueryAll.TabIndex = 0;
            this.Button207QueryAll.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Button207QueryAll.Click += new System.EventHandler(this.QueryAllBtn_Click);
            this.Button207QueryAll.DoubleClick += new System.EventHandler(this.QueryAllBtn_Click);
            // 
            // cMediator207QueryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TextBox207CurrentProtectorActive);
            this.Controls.Add(this.TextBox207ThermalShutdown);
            this.Controls.Add(this.TextBox207PossibleOpModes);
            this.Controls.Add(this.TextBox207OpenCircuit);
            this.Controls.Add(this.TextBox207FailureStatus);
            this.Controls.Add(this.TextBox207DimmingCurve);
            this.Controls.Add(this.TextBox207ShortCircuit);
            this.Controls.Add(this.TextBox207Feature);
            this.Controls.Add(this.TextBox207LoadIncrease);
            this.Controls.Add(this.TextBox207LoadDecrease);
            this.Controls.Add(this.TextBox207ThermalOverload);
            this.Controls.Add(this.TextBox207GearType);
            this.Controls.Add(this.Button207CurrentProtectorActive);
            this.Controls.Add(this.Button207ThermalShutdown);
            this.Controls.Add(this.Button207PossibleOpModes);
            this.Controls.Add(this.Button207OpenCircuit);
            this.Controls.Add(this.Button207FailureStatus);
            this.Controls.Add(this.Button207DimmingCurve);
            this.Controls.Add(this.Button207ShortCircuit);
            this.Controls.Add(this.TextBox207MinFastFadeTime);
            this.Controls.Add(this.Button207Features);
            this.Controls.Add(this.Button207LoadIncrease);
            this.Controls.Add(this.Button207LoadDecrease);
            this.Controls.Add(this.TextBox207FastFadeTime);
            this.Controls.Add(this.Button207ThermalOverload);
            this.Controls.Add(this.TextBox207CurrentProtectorEnabled);
            this.Controls.Add(this.TextBox207OpMode);
            this.Controls.Add(this.TextBox207RefMeasurementFailed);
            this.Controls.Add(this.Button207GearType);
            this.Controls.Add(this.TextBox207RefRunning);
            this.Controls.Add(this.Button207MinFastFadeTime);
            this.Controls.Add(this.Button207CurrentProtectorEnabled);
            this.Controls.Add(this.Button207FastFadeTime);
            this.Controls.Add(this.Button207OpMode);
            this.Controls.Add(this.Button207RefMeasurementFailed);
            this.Controls.Add(this.Button207RefRunning);
            this.Controls.Add(this.Button207QueryAll);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "cMediator207QueryControl";
            this.Size = new System.Drawing.Size(404, 368);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Stays null unless designer components are added, which is why Dispose checks it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Spans both columns (width 396 at 4,4) above the grid and has TabIndex 0, so it comes
        /// first in tab order. Its Click and DoubleClick both run QueryAllBtn_Click.
        /// </summary>
        private SkinDesign.PelvoLia.Button.cButton Button207QueryAll;
        /// <summary>
        /// Tab order runs button then field along each row, left column before right. For example,
        /// Button207GearType is 1, TextBox207GearType 2 and Button207Features 3, up to
        /// TextBox207CurrentProtectorActive at 36.
        /// </summary>
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox207RefRunning;
        private SkinDesign.PelvoLia.Button.cButton Button207RefRunning;
        private SkinDesign.PelvoLia.Button.cButton Button207RefMeasurementFailed;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox207RefMeasurementFailed;
        /// <summary>
        /// Rows are 28 pixels apart: a 24-pixel button plus 4 pixels of space. The jumps from y=60
        /// to 116 and from 144 to 200 each leave one empty row.
        /// </summary>
        private SkinDesign.PelvoLia.Button.cButton Button207OpMode;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox207OpMode;
        /// <summary>
        /// The only button created with ShowFocus false; every other button sets it true.
        /// </summary>
        private SkinDesign.PelvoLia.Button.cButton Button207FastFadeTime;
        /// <summary>
        /// Filled through PrintFastFadeTime rather than the wrapper text, so its contents are built
        /// entirely in this file.
        /// </summary>
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox207FastFadeTime;
        private SkinDesign.PelvoLia.Button.cButton Button207MinFastFadeTime;
        /// <summary>
        /// Filled through PrintMinFastFadeTime. It shares the row at y=116 with the fast fade pair.
        /// </summary>
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox207MinFastFadeTime;
        private SkinDesign.PelvoLia.Button.cButton Button207GearType;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox207GearType;
        private SkinDesign.PelvoLia.Button.cButton Button207ThermalOverload;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox207ThermalOverload;
        private SkinDesign.PelvoLia.Button.cButton Button207LoadDecrease;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox207LoadDecrease;
        private SkinDesign.PelvoLia.Button.cButton Button207Features;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox207Feature;
        private SkinDesign.PelvoLia.Button.cButton Button207ShortCircuit;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox207ShortCircuit;
        private SkinDesign.PelvoLia.Button.cButton Button207DimmingCurve;
        /// <summary>
        /// Filled through PrintDimmingCurve. Its row at y=144 has no right-hand pair.
        /// </summary>
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox207DimmingCurve;
        private SkinDesign.PelvoLia.Button.cButton Button207FailureStatus;
        /// <summary>
        /// Also alone in its row, at y=200, with nothing in the right-hand column.
        /// </summary>
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox207FailureStatus;
        private SkinDesign.PelvoLia.Button.cButton Button207OpenCircuit;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox207OpenCircuit;
        private SkinDesign.PelvoLia.Button.cButton Button207CurrentProtectorEnabled;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox207CurrentProtectorEnabled;
        private SkinDesign.PelvoLia.Button.cButton Button207LoadIncrease;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox207LoadIncrease;
        /// <summary>
        /// Declared apart from Button207PossibleOpModes, but the two form the right-hand pair of
        /// the row at y=60.
        /// </summary>
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox207PossibleOpModes;
        private SkinDesign.PelvoLia.Button.cButton Button207ThermalShutdown;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox207ThermalShutdown;
        private SkinDesign.PelvoLia.Button.cButton Button207CurrentProtectorActive;
        /// <summary>
        /// The last row, at y=340, ends at 364. The control's height of 368 leaves 4 pixels below
        /// these buttons.
        /// </summary>
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBox207CurrentProtectorActive;
        private SkinDesign.PelvoLia.Button.cButton Button207PossibleOpModes;
    }
}
