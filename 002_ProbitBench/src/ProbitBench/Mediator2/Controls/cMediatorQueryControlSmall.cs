/*
 * Shows a panel of buttons that send DALI query commands and read-only text boxes that display the
 * decoded replies. InitializeComponent, called from the constructor, creates every button and text
 * box and attaches each button's Click and DoubleClick to its handler. Each handler either sends
 * one query with send_single_command or builds a list of queries for send_command_list. Replies
 * arrive later through AnswerCallback, which sorts each result into a nullable int (the answer,
 * null for timeout, -1 for framing error). It then writes either the wrapper's formatted string or
 * the output of a private formatter into the text box that matches the command. The three
 * random-address fields and PrintRandomAddress hold and format a 24-bit address using the same
 * null and negative conventions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GeneralInterfaces;
using SkinDesign.PelvoLia.Button;
using PelvoLia.MediatorTextBox;
using ProbitConstants.DALI;
using SkinDesign.PelvoLia.AbstractControl;
using SkinDesign.PelvoLia.AbstractButton;
using ProbitConstants.DALI.Constants2;

namespace ProbitBench.Mediator2.Controls
{
    /// <summary>
    /// Query panel built on aMediatorControl. The buttons start queries, and AnswerCallback routes
    /// each reply back to a text box by the command it answers, so a query and its display are
    /// linked only through the command value.
    /// </summary>
    class cMediatorQueryControlSmall : aMediatorControl
    {
        #region Konstruktor
        /// <summary>
        /// Builds all child controls before the control is used. AnswerCallback writes to the text
        /// box fields directly, so they must exist, which InitializeComponent guarantees, before
        /// any reply is delivered.
        /// </summary>
        public cMediatorQueryControlSmall()
        {
            InitializeComponent();
        }
        #endregion
        #region Speicherfelder
        /// <summary>
        /// speichern der zuletzt empfangenen Randomadresse
        /// </summary>
        private int? random_address_h = 0;
        /// <summary>
        /// Together with random_address_h above and random_address_l below, holds the high, middle
        /// and low byte of a random address for PrintRandomAddress. Null means timeout and a
        /// negative value means error, the same encoding AnswerCallback uses for its local value.
        /// All three start at 0, so before any update PrintRandomAddress yields "0x000000".
        /// </summary>
        private int? random_address_m = 0;
        private int? random_address_l = 0;
        #endregion
        #region Aufrufen der Callback-Klasse

        /// <summary>
        /// Receives the result of a previously sent query. related_command says which query the
        /// result belongs to and selects the target text box. related_device_type is passed on to
        /// the wrapper's formatter.
        /// </summary>
        public void AnswerCallback(Constants.sDRSResult result, int? related_device_type, cCommandElement2 related_command)
        {
            // The outer case list decides which commands are handled at all; any command not
            // listed returns without effect. A query needs a case both here and in the inner
            // switch below to update a text box. Listed queries without an inner case are
            // formatted and classified but leave the panel unchanged.
            switch (related_command.m_command)
            {
                #region Querys

                case eDALICommand2.QUERY_STATUS:
                case eDALICommand2.QUERY_CONTROL_GEAR_PRESENT:

                case eDALICommand2.QUERY_CONTROLGEAR_FAILURE:

                case eDALICommand2.QUERY_LAMP_FAILURE:
                case eDALICommand2.QUERY_LAMP_POWER_ON:
                case eDALICommand2.QUERY_LIMIT_ERROR:
                case eDALICommand2.QUERY_RESET_STATE:
                case eDALICommand2.QUERY_MISSING_SHORT_ADDRESS:
                case eDALICommand2.QUERY_VERSION_NUMBER:
                case eDALICommand2.QUERY_DEVICE_TYPE:
                case eDALICommand2.QUERY_POWER_FAILURE:
                case eDALICommand2.QUERY_OPERATING_MODE:
                case eDALICommand2.QUERY_LIGHT_SOURCE_TYPE:
                case eDALICommand2.QUERY_MANUFACTURER_MODE:
                case eDALICommand2.QUERY_NEXT_DEVICE_TYPE:

                case eDALICommand2.QUERY_PHYSICAL_MINIMUM_N:

                case eDALICommand2.QUERY_MIN_LEVEL_N:
                case eDALICommand2.QUERY_MAX_LEVEL_N:
                case eDALICommand2.QUERY_POWER_ON_LEVEL_N:
                case eDALICommand2.QUERY_SYSTEM_FAILURE_LEVEL_N:

                case eDALICommand2.QUERY_CONTENT_DTR0:
                case eDALICommand2.QUERY_CONTENT_DTR1:
                case eDALICommand2.QUERY_CONTENT_DTR2:

                case eDALICommand2.QUERY_ACTUAL_LEVEL_N:
                case eDALICommand2.QUERY_FADE_TIME_FADE_RATE_N:

                case eDALICommand2.QUERY_EXTENDED_FADE_TIME_N:

                case eDALICommand2.QUERY_SCENE_LEVEL_0_N:
                case eDALICommand2.QUERY_SCENE_LEVEL_1_N:
                case eDALICommand2.QUERY_SCENE_LEVEL_2_N:
                case eDALICommand2.QUERY_SCENE_LEVEL_3_N:
                case eDALICommand2.QUERY_SCENE_LEVEL_4_N:
                case eDALICommand2.QUERY_SCENE_LEVEL_5_N:
                case eDALICommand2.QUERY_SCENE_LEVEL_6_N:
                case eDALICommand2.QUERY_SCENE_LEVEL_7_N:
                case eDALICommand2.QUERY_SCENE_LEVEL_8_N:
                case eDALICommand2.QUERY_SCENE_LEVEL_9_N:
                case eDALICommand2.QUERY_SCENE_LEVEL_10_N:
                case eDALICommand2.QUERY_SCENE_LEVEL_11_N:
                case eDALICommand2.QUERY_SCENE_LEVEL_12_N:
                case eDALICommand2.QUERY_SCENE_LEVEL_13_N:
                case eDALICommand2.QUERY_SCENE_LEVEL_14_N:
                case eDALICommand2.QUERY_SCENE_LEVEL_15_N:

                case eDALICommand2.QUERY_GROUPS_0_7:
                case eDALICommand2.QUERY_GROUPS_8_15:
                case eDALICommand2.QUERY_RANDOM_ADDRESS_H:
                case eDALICommand2.QUERY_RANDOM_ADDRESS_M:
                case eDALICommand2.QUERY_RANDOM_ADDRESS_L:
                    {
                        string comment = "";
                        // Formats the reply into display text. This string goes straight into the
                        // status, flag, level and DTR boxes. The fade-time, extended-fade-time and
                        // scene cases ignore it and format the numeric value themselves.
                        string result_str = MediatorWrapper.cMediatorWrapper.PrintBackwardFrame(result, related_device_type, related_command.m_command, ref comment, true);

                        // Encoding shared with PrintFadeTime, PrintExtendedFadeTime and
                        // PrintScene: a non-negative number is received data, exactly -1 means
                        // framing error, and null means timeout.
                        int? value = null;
                        if (result.IsAnswer())
                        {
                            // The answer is cast to int so that it fits the nullable-int
                            // convention and can be bit-shifted by the formatters.
                            value = (int)result.GetAnswer();
                        }
                        else if (result.IsAnswerTimeout())
                        {
                            // Null reaches the formatters as a timeout, so PrintFadeTime and
                            // PrintExtendedFadeTime show "timeout" and PrintScene shows "t.o.".
                            value = null;
                        }
                        else if (result.IsAnswerFramingError())
                        {
                            // -1 marks a framing error. The formatters check for exactly -1 to
                            // print "error", and any non-negative value counts as data.
                            value = -1;
                        }
                        else
                        {
                            // A result that is neither an answer, a timeout nor a framing error
                            // changes no text box, so each box keeps the text from its last
                            // update.
                            return;
                        }

                        // Picks the text box for the command. Each case overwrites only its own
                        // box, so replies from a batch fill the panel one by one in whatever order
                        // they arrive.
                        switch (related_command.m_command)
                        {
                            case eDALICommand2.QUERY_STATUS:
                                TextBoxStatus.Text = result_str;
                                break;
                            case eDALICommand2.QUERY_CONTROLGEAR_FAILURE:
                                TextBoxControlGearFailure.Text = result_str;
                                break;
                            case eDALICommand2.QUERY_LAMP_FAILURE:
                                TextBoxLampFailure.Text = result_str;
                                break;
                            case eDALICommand2.QUERY_LAMP_POWER_ON:
                                TextBoxLampPowerOn.Text = result_str;
                                break;
                            case eDALICommand2.QUERY_LIMIT_ERROR:
                                TextBoxLimitError.Text = result_str;
                                break;
                            case eDALICommand2.QUERY_RESET_STATE:
                                TextBoxResetState.Text = result_str;
                                break;
                            case eDALICommand2.QUERY_MISSING_SHORT_ADDRESS:
                                TextBoxMissingShortAddress.Text = result_str;
                                break;
                            case eDALICommand2.QUERY_POWER_FAILURE:
                                TextBoxPowerFailure.Text = result_str;
                                break;

                            case eDALICommand2.QUERY_PHYSICAL_MINIMUM_N:
                                TextBoxPhysicalMin.Text = result_str;
                                break;

                            case eDALICommand2.QUERY_MIN_LEVEL_N:
                                TextBoxMinLevel.Text = result_str;
                                break;
                            case eDALICommand2.QUERY_MAX_LEVEL_N:
                                TextBoxMaxLevel.Text = result_str;
                                break;
                            case eDALICommand2.QUERY_POWER_ON_LEVEL_N:
                                TextBoxPowerOnLevel.Text = result_str;
                                break;
                            case eDALICommand2.QUERY_SYSTEM_FAILURE_LEVEL_N:
                                TextBoxSystemFailureLevel.Text = result_str;
                                break;

                            case eDALICommand2.QUERY_CONTENT_DTR0:
                                TextBoxDTR0.Text = result_str;
                                break;
                            case eDALICommand2.QUERY_CONTENT_DTR1:
                                TextBoxDTR1.Text = result_str;
                                break;
                            case eDALICommand2.QUERY_CONTENT_DTR2:
                                TextBoxDTR2.Text = result_str;
                                break;

                            case eDALICommand2.QUERY_ACTUAL_LEVEL_N:
                                TextBoxActualLevel.Text = result_str;
                                break;
                            // A single reply fills two boxes. PrintFadeTime splits the byte into
                            // its high nibble, shown as fade time, and its low nibble, shown as
                            // fade rate.
                            case eDALICommand2.QUERY_FADE_TIME_FADE_RATE_N:      //returns fade time and rate
                                {
                                    //Fade t/r

                                    //die Fade Time and Fade rate
                                    string fade_time, fade_rate;
                                    PrintFadeTime(value, out fade_time, out fade_rate);
                                    TextBoxFadeTime.Text = fade_time;
                                    TextBoxFadeRate.Text = fade_rate;
                                }
                                break;

                            // A single reply fills three boxes: the multiplier label, the base
                            // value as "x" plus a factor, and the combined duration that
                            // PrintExtendedFadeTime returns.
                            case eDALICommand2.QUERY_EXTENDED_FADE_TIME_N:  //returns multiplier and base value
                                {
                                    string multiplier_value, base_value;
                                    string tmp_result_srt = PrintExtendedFadeTime(value, out multiplier_value, out base_value);
                                    TextBoxExtendedFadeTime1.Text = multiplier_value;
                                    TextBoxExtendedFadeTime2.Text = base_value;
                                    TextBoxExtendedFadeTime.Text = tmp_result_srt;
                                }
                                break;

                            // Scene boxes are narrow, so PrintScene returns only the decimal
                            // level, "error" or "t.o." instead of the wrapper's full string.
                            case eDALICommand2.QUERY_SCENE_LEVEL_0_N:
                                TextBoxScene0.Text = PrintScene(value);
                                break;
                            case eDALICommand2.QUERY_SCENE_LEVEL_1_N:
                                TextBoxScene1.Text = PrintScene(value);
                                break;
                            case eDALICommand2.QUERY_SCENE_LEVEL_2_N:
                                TextBoxScene2.Text = PrintScene(value);
                                break;
                            case eDALICommand2.QUERY_SCENE_LEVEL_3_N:
                                TextBoxScene3.Text = PrintScene(value);
                                break;
                            case eDALICommand2.QUERY_SCENE_LEVEL_4_N:
                                TextBoxScene4.Text = PrintScene(value);
                                break;
                            case eDALICommand2.QUERY_SCENE_LEVEL_5_N:
                                TextBoxScene5.Text = PrintScene(value);
                                break;
                            case eDALICommand2.QUERY_SCENE_LEVEL_6_N:
                                TextBoxScene6.Text = PrintScene(value);
                                break;
                            case eDALICommand2.QUERY_SCENE_LEVEL_7_N:
                                TextBoxScene7.Text = PrintScene(value);
                                break;
                            case eDALICommand2.QUERY_SCENE_LEVEL_8_N:
                                TextBoxScene8.Text = PrintScene(value);
                                break;
                            case eDALICommand2.QUERY_SCENE_LEVEL_9_N:
                                TextBoxScene9.Text = PrintScene(value);
                                break;
                            case eDALICommand2.QUERY_SCENE_LEVEL_10_N:
                                TextBoxScene10.Text = PrintScene(value);
                                break;
                            case eDALICommand2.QUERY_SCENE_LEVEL_11_N:
                                TextBoxScene11.Text = PrintScene(value);
                                break;
                            case eDALICommand2.QUERY_SCENE_LEVEL_12_N:
                                TextBoxScene12.Text = PrintScene(value);
                                break;
                            case eDALICommand2.QUERY_SCENE_LEVEL_13_N:
                                TextBoxScene13.Text = PrintScene(value);
                                break;
                            case eDALICommand2.QUERY_SCENE_LEVEL_14_N:
                                TextBoxScene14.Text = PrintScene(value);
                                break;
                            case eDALICommand2.QUERY_SCENE_LEVEL_15_N:
                                TextBoxScene15.Text = PrintScene(value);
                                break;

                        }


                    }
                    break;

                    #endregion
            }
        }


        /// <summary>
        /// Konvertieren und Ausgabe der letzten empfangenen Zufallsadresse
        /// </summary>
        /// <returns></returns>
        private string PrintRandomAddress()
        {
            // Starts empty. Every branch below either replaces this once or appends three
            // bracketed parts separated by spaces.
            string result = "";

            // When all three bytes are present and non-negative, they are packed high-to-low into
            // one number. For example, h=0x12, m=0x34 and l=0x56 give (0x12<<16)|(0x34<<8)|0x56 =
            // 0x123456, and X6 prints six uppercase hex digits with zero padding, giving
            // "0x123456".
            if ((random_address_h != null) && (random_address_m != null) && (random_address_l != null) && (random_address_h > -1) && (random_address_m > -1) && (random_address_l > -1))
            {
                result = "0x" + ((int)random_address_h << 16 | (int)random_address_m << 8 | (int)random_address_l).ToString("X6");
            }
            else
            {
                // Otherwise each byte is described on its own. A lifted comparison with null is
                // false in C#, so a null byte skips this test and falls to the null check below.
                // For example, h=0x12, m=null and l=-1 give "[0x12] [timeout] [error]".
                if (random_address_h < 0)
                {
                    result = result + "[error]";
                }
                else
                    if (random_address_h != null)
                {
                    // X2 prints the byte as two uppercase hex digits, so 5 becomes "[0x05]".
                    result = result + "[0x" + ((int)random_address_h).ToString("X2") + "]";
                }
                else
                {
                    result = result + "[timeout]";
                }

                // A single space separates the high and middle parts. The same separator is added
                // before the low part further down.
                result = result + " ";

                if (random_address_m < 0)
                {
                    result = result + "[error]";
                }
                else
                    if (random_address_m != null)
                {
                    // The middle byte follows the same rules as the high byte: negative gives
                    // "[error]", present gives two hex digits, and null gives "[timeout]".
                    result = result + "[0x" + ((int)random_address_m).ToString("X2") + "]";
                }
                else
                {
                    result = result + "[timeout]";
                }

                result = result + " ";

                if (random_address_l < 0)
                {
                    result = result + "[error]";
                }
                else
                    if (random_address_l != null)
                {
                    // The low byte is handled like the other two. No separator is added after it,
                    // so the result never ends with a space.
                    result = result + "[0x" + ((int)random_address_l).ToString("X2") + "]";
                }
                else
                {
                    result = result + "[timeout]";
                }
            }

            return result;
        }

        /// <summary>
        /// Konvertierung und Ausgabe der letzten empfangenen Fade Times and Fade Rate
        /// </summary>
        /// <returns></returns>
        private void PrintFadeTime(int? value, out string fade_time, out string fade_rate)
        {
            // Both out strings are assigned on every path, as C# requires. Non-negative values are
            // decoded, -1 gives "error", and null or any other negative value gives "timeout". For
            // example, value 0x47 = 71 gives a fade time of 4, shown as "4 (2.0 s)", and a fade
            // rate of 7, shown as "7 (44.7/s)".
            if ((value != null) && (value > -1))
            {
                // The high nibble is shifted down and masked to 0..15, and the low nibble is
                // masked directly. A value above 255 would lose its upper bits here instead of
                // causing an error.
                int ftime_out = ((int)value >> 4) & 0x0f;
                int frate_out = (((int)value) & 0x0f);
                //'fade time Untersuchung
                switch (ftime_out)
                {
                    // Each of the sixteen values the mask allows has its own label. The printed
                    // text is the raw index followed by the duration in parentheses.
                    case 0:
                        fade_time = ftime_out + " (no fade)";
                        break;
                    case 1:
                        fade_time = ftime_out + " (0.7 s)";
                        break;
                    case 2:
                        fade_time = ftime_out + " (1.0 s)";
                        break;
                    case 3:
                        fade_time = ftime_out + " (1.4 s)";
                        break;
                    case 4:
                        fade_time = ftime_out + " (2.0 s)";
                        break;
                    case 5:
                        fade_time = ftime_out + " (2.8 s)";
                        break;
                    case 6:
                        fade_time = ftime_out + " (4.0 s)";
                        break;
                    case 7:
                        fade_time = ftime_out + " (5.7 s)";
                        break;
                    case 8:
                        fade_time = ftime_out + " (8.0 s)";
                        break;
                    case 9:
                        fade_time = ftime_out + " (11.3 s)";
                        break;
                    case 10:
                        fade_time = ftime_out + " (16 s)";
                        break;
                    case 11:
                        fade_time = ftime_out + " (22.6 s)";
                        break;
                    case 12:
                        fade_time = ftime_out + " (32 s)";
                        break;
                    case 13:
                        fade_time = ftime_out + " (45.3 s)";
                        break;
                    case 14:
                        fade_time = ftime_out + " (64 s)";
                        break;
                    case 15:
                        fade_time = ftime_out + " (90.5 s)";
                        break;
                    default:
                        fade_time = ftime_out + " (n.a.)";
                        break;
                }
                //fade rate Untersuchung

                switch (frate_out)
                {
                    // Fade rate has labels only for 1..15. A rate of 0 falls to the default and
                    // shows "0 (n.a.)".
                    case 1:
                        fade_rate = frate_out + " (358/s)";
                        break;
                    case 2:
                        fade_rate = frate_out + " (253/s)";
                        break;
                    case 3:
                        fade_rate = frate_out + " (179/s)";
                        break;
                    case 4:
                        fade_rate = frate_out + " (127/s)";
                        break;
                    case 5:
                        fade_rate = frate_out + " (89.4/s)";
                        break;
                    case 6:
                        fade_rate = frate_out + " (63.3/s)";
                        break;
                    case 7:
                        fade_rate = frate_out + " (44.7/s)";
                        break;
                    case 8:
                        fade_rate = frate_out + " (31.6/s)";
                        break;
                    case 9:
                        fade_rate = frate_out + " (22.4/s)";
                        break;
                    case 10:
                        fade_rate = frate_out + " (15.8/s)";
                        break;
                    case 11:
                        fade_rate = frate_out + " (11.2/s)";
                        break;
                    case 12:
                        fade_rate = frate_out + " (7.9/s)";
                        break;
                    case 13:
                        fade_rate = frate_out + " (5.6/s)";
                        break;
                    case 14:
                        fade_rate = frate_out + " (4.0/s)";
                        break;
                    case 15:
                        fade_rate = frate_out + " (2.8/s)";
                        break;
                    // Reached for a rate nibble of 0, for example value 0x30 gives "3 (1.4 s)" and
                    // "0 (n.a.)".
                    default:
                        fade_rate = frate_out + " (n.a.)";
                        break;
                }


            }
            else
                if (value == -1)
            {
                // An exact -1 from a framing error is shown as "error" in both boxes.
                fade_time = "error";
                fade_rate = "error";
            }
            else
            {
                // Null covers the timeout case. Negative values other than -1 also land here and
                // show as "timeout".
                fade_time = "timeout";
                fade_rate = "timeout";
            }
        }

        /// <summary>
        /// Returns the combined duration and sets the multiplier and base labels through out
        /// parameters. All three are set on every path. For example, value 0x25 = 37 gives
        /// multiplier 2, shown as "2 (1 s)", and base 5, shown as "x6", so the result is "37 (6
        /// s)".
        /// </summary>
        private string PrintExtendedFadeTime(int? value, out string multiplier_value, out string base_value)
        {
            string result_str = "";
            if ((value != null) && (value > -1))
            {
                // Bits 4..6 give the multiplier (mask 0x07). Bit 7 is not part of it but still
                // appears in the raw decimal prefix through valueComplete.
                int multiplier = (((int)value) >> 4) & 0x07;
                // The low nibble is the base, 0..15, and is always displayed and multiplied as
                // mant + 1, so the factor runs from 1 to 16.
                int mant = (((int)value) & 0x0f);
                // The unmodified reply, printed in decimal at the start of the combined result so
                // the raw byte stays visible next to its meaning.
                int valueComplete = ((int)value);

                //multiplier value
                switch (multiplier)
                {
                    // Only multipliers 0..4 have a unit. 5..7 fall to the default and are labelled
                    // "reserved".
                    case 0:
                        multiplier_value = multiplier + " (0 ms)";
                        break;
                    case 1:
                        multiplier_value = multiplier + " (100 ms)";
                        break;
                    case 2:
                        multiplier_value = multiplier + " (1 s)";
                        break;
                    case 3:
                        multiplier_value = multiplier + " (10 s)";
                        break;
                    case 4:
                        multiplier_value = multiplier + " (1 min)";
                        break;
                    default:
                        multiplier_value = multiplier + " (reserved)";
                        break;
                }


                //Base Value
                base_value = "x" + (mant + 1);

                //Complete Result: Extended Fade Time
                switch (multiplier)
                {
                    // With multiplier 0 the duration is 0 ms whatever the base, so the base is
                    // ignored in the combined text even though base_value still shows it.
                    case 0:
                        result_str = valueComplete + " (0 ms)";
                        break;
                    case 1:
                        // The unit is 100 ms per step. For example, multiplier 1 with mant 9 gives
                        // (9 + 1) * 100 = "1000 ms".
                        result_str = valueComplete + " (" + ((mant + 1) * 100) + " ms)";
                        break;
                    case 2:
                        result_str = valueComplete + " (" + (mant + 1) + " s)";
                        break;
                    case 3:
                        // Ten seconds per step. For example, multiplier 3 with mant 15 gives (15 +
                        // 1) * 10 = "160 s".
                        result_str = valueComplete + " (" + ((mant + 1) * 10) + " s)";
                        break;
                    case 4:
                        result_str = valueComplete + " (" + (mant + 1) + " min)";
                        break;
                    // Multipliers 5, 6 and 7 end here and show only the raw value and
                    // "(reserved)".
                    default:
                        result_str = valueComplete + " (reserved)";
                        break;

                }
            }
            else
                if (value == -1)
            {
                // A framing error sets all three outputs to "error", so the three extended-fade
                // boxes always agree.
                multiplier_value = "error";
                base_value = "error";
                result_str = "error";
            }
            else
            {
                // Null or a negative value other than -1 sets all three outputs to "timeout".
                multiplier_value = "timeout";
                base_value = "timeout";
                result_str = "timeout";
            }
            return result_str;

        }

        /// <summary>
        /// Konvertierung und Ausgabe der letzten empfangenen Scene Levels
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string PrintScene(int? value)
        {
            // Non-negative values print as plain decimal, exactly -1 prints "error", and null or
            // any other negative prints the short "t.o.".
            string result = "";

            if ((value != null) && (value > -1))
            {
                result = value.ToString();
            }
            else
                if (value == -1)
            {
                result = "error";
            }
            else
            {
                result = "t.o.";
            }

            return result;
        }
        #endregion

        #region Control Events

        /// <summary>
        /// Sends two batches. The first holds the DTR contents, the levels and both fade queries,
        /// and the second holds the sixteen scene levels followed by status and the failure and
        /// state flags. Each list is passed in the order it was built, and the replies fill their
        /// boxes through AnswerCallback.
        /// </summary>
        private void QueryAllBtn_Click(object sender, EventArgs e)
        {
            List<cCommandElementBase> command_list = new List<cCommandElementBase>();


            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_CONTENT_DTR0));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_CONTENT_DTR1));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_CONTENT_DTR2));

            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_ACTUAL_LEVEL_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_PHYSICAL_MINIMUM_N));

            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_MAX_LEVEL_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_MIN_LEVEL_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_POWER_ON_LEVEL_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SYSTEM_FAILURE_LEVEL_N));

            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_FADE_TIME_FADE_RATE_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_EXTENDED_FADE_TIME_N));

            // The first batch ends here with the two fade queries; its replies fill the DTR, level
            // and fade boxes.
            send_command_list(command_list);
            // A fresh list is built rather than clearing the one just passed, so the first batch
            // stays intact even if send_command_list keeps a reference to it.
            command_list = new List<cCommandElementBase>();

            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_0_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_1_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_2_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_3_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_4_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_5_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_6_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_7_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_8_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_9_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_10_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_11_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_12_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_13_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_14_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_15_N));

            // After the scenes, the status and flag queries whose results AnswerCallback writes
            // unchanged from the wrapper's string.
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_STATUS));

            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_CONTROLGEAR_FAILURE));

            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_LAMP_FAILURE));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_LAMP_POWER_ON));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_LIMIT_ERROR));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_RESET_STATE));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_MISSING_SHORT_ADDRESS));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_POWER_FAILURE));

            // Second batch: 16 scene queries plus 7 status and flag queries, 23 commands in all.
            send_command_list(command_list);
        }





        /// <summary>
        /// versenden --> QUERY CONTROL GEAR PRESENT
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonControlGearPresent_Click(object sender, EventArgs e)
        {
            // Like the other single-query handlers below, this only sends one command. Its reply
            // arrives later through AnswerCallback and is displayed only if that method has an
            // inner case for the command.
            send_single_command(eDALICommand2.QUERY_CONTROL_GEAR_PRESENT);
        }

        /// <summary>
        /// versenden --> QUERY STATUS
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonStatus_Click(object sender, EventArgs e)
        {
            // InitializeComponent attaches this handler, like the other button handlers, to both
            // Click and DoubleClick of its button.
            send_single_command(eDALICommand2.QUERY_STATUS);
        }

        /// <summary>
        /// versenden --> QUERY CONTROL GEAR FAILURE
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonControlgearFailure_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QUERY_CONTROLGEAR_FAILURE);
        }


        /// <summary>
        /// versenden --> QUERY LAMP FAILURE
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonLampFailure_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QUERY_LAMP_FAILURE);
        }

        /// <summary>
        /// versenden --> QUERY LAMP POWER ON
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonLampPowerOn_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QUERY_LAMP_POWER_ON);
        }

        /// <summary>
        /// versenden --> QUERY LIMIT ERROR
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonLimitError_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QUERY_LIMIT_ERROR);
        }

        /// <summary>
        /// versenden --> QUERY RESET STATE
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonResetState_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QUERY_RESET_STATE);
        }

        /// <summary>
        /// versenden --> QUERY MISSING SHORT ADDRESS
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonMissingShortAddress_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QUERY_MISSING_SHORT_ADDRESS);
        }

        /// <summary>
        /// versenden --> QUERY POWER FAILURE
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonPowerFailure_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QUERY_POWER_FAILURE);
        }

        /// <summary>
        /// versenden --> QUERY MANUFACTURER MODE
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonManufacturerMode_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QUERY_MANUFACTURER_MODE);
        }

        /// <summary>
        /// versenden --> QUERY DEVICE TYPE
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonDeviceType_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QUERY_DEVICE_TYPE);
        }


        /// <summary>
        /// versenden --> QUERY NEXT DEVICE TYPE
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonNextDeviceType_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QUERY_NEXT_DEVICE_TYPE);
        }

        /// <summary>
        /// versenden --> QUERY LIGHT SOURCE TYPE
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonLightSourceType_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QUERY_LIGHT_SOURCE_TYPE);
        }


        /// <summary>
        /// versenden --> QUERY VERSION NUMBER
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonVersionNumber_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QUERY_VERSION_NUMBER);
        }


        /// <summary>
        /// versenden --> QUERY PHYSICAL MINIMUM
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonPhysicalMin_Click(object sender, EventArgs e)
        {
            // The reply lands in TextBoxPhysicalMin as the wrapper's formatted string.
            send_single_command(eDALICommand2.QUERY_PHYSICAL_MINIMUM_N);
        }

        /// <summary>
        /// versenden --> QUERY MIN LEVEL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonMinLevel_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QUERY_MIN_LEVEL_N);
        }

        /// <summary>
        /// versenden --> QUERY MAX LEVEL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonMaxLevel_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QUERY_MAX_LEVEL_N);
        }


        /// <summary>
        /// versenden --> QUERY POWER ON LEVEL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonPowerOnLevel_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QUERY_POWER_ON_LEVEL_N);
        }

        /// <summary>
        /// versenden --> QUERY SYSTEM FAILURE LEVEL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonSystemFailureLevel_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QUERY_SYSTEM_FAILURE_LEVEL_N);
        }



        /// <summary>
        /// versenden --> QUERY OPERATING MODE
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonOperatingMode_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QUERY_OPERATING_MODE);
        }

        /// <summary>
        /// versenden --> QUERY RANDOM ADDRESS H, M, L
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonRandomAddress_Click(object sender, EventArgs e)
        {
            // The three random-address bytes are queried together in high, middle, low order as
            // one list.
            List<cCommandElementBase> command_list = new List<cCommandElementBase>();
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_RANDOM_ADDRESS_H));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_RANDOM_ADDRESS_M));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_RANDOM_ADDRESS_L));

            send_command_list(command_list);
        }




        /// <summary>
        /// versenden --> QUERY CONTENT DTR0,1,2 in einer Aneinanderreihung
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonDTR_Click(object sender, EventArgs e)
        {
            // Reads all three data transfer registers in one list. Their replies go to
            // TextBoxDTR0, TextBoxDTR1 and TextBoxDTR2 respectively.
            List<cCommandElementBase> command_list = new List<cCommandElementBase>();
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_CONTENT_DTR0));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_CONTENT_DTR1));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_CONTENT_DTR2));



            send_command_list(command_list);
        }

        /// <summary>
        /// versenden --> QUERY ACTUAL LEVEL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonActualLevel_Click(object sender, EventArgs e)
        {
            send_single_command(eDALICommand2.QUERY_ACTUAL_LEVEL_N);
        }

        /// <summary>
        /// versenden --> QUERY FADE TIME FADE RATE
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonFadeTimeRate_Click(object sender, EventArgs e)
        {
            // One query whose single reply AnswerCallback splits across TextBoxFadeTime and
            // TextBoxFadeRate.
            send_single_command(eDALICommand2.QUERY_FADE_TIME_FADE_RATE_N);
        }

        /// <summary>
        /// versenden --> QUERY EXTENDED FADE TIME
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonExtendedFadeTime_Click(object sender, EventArgs e)
        {
            // One query whose reply fills three boxes through PrintExtendedFadeTime.
            send_single_command(eDALICommand2.QUERY_EXTENDED_FADE_TIME_N);
        }

        /// <summary>
        /// versenden --> QUERY SCENE LEVEL NUMBER 0-15
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonSceneLevel_Click(object sender, EventArgs e)
        {

            // Queries scenes 0 to 15 in order as one list. Each reply goes to the text box with
            // the same number through PrintScene.
            List<cCommandElementBase> command_list = new List<cCommandElementBase>();
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_0_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_1_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_2_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_3_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_4_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_5_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_6_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_7_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_8_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_9_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_10_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_11_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_12_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_13_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_14_N));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_SCENE_LEVEL_15_N));

            send_command_list(command_list);


        }

        /// <summary>
        /// versenden --> QUERY GROUPS 0-7, 8-15
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonGroup_Click(object sender, EventArgs e)
        {
            // Both group-membership queries are sent together as one list, low groups first.
            List<cCommandElementBase> command_list = new List<cCommandElementBase>();
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_GROUPS_0_7));
            command_list.Add(new cCommandElement2(eDALICommand2.QUERY_GROUPS_8_15));

            send_command_list(command_list);
        }


        #endregion
        #region DisposeMethode

        /// <summary>
        /// Bereinigen aller genutzter Ressourcen überschreiben.
        /// </summary>
        /// <param name="disposing">True, falls verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Standard WinForms dispose pattern: the designer container is released only when
            // disposing is true and it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the control itself and the child controls added to Controls
            // in InitializeComponent.
            base.Dispose(disposing);
        }

        #endregion

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.ButtonSceneLevel = new SkinDesign.PelvoLia.Button.cButton();

            ButtonSceneLevel.BackColor = System.Drawing.Color.Transparent;
            (ButtonSceneLevel as aAbstractButton).ButtonText = "Scene Levels";
            (ButtonSceneLevel as aAbstractButton).Clickable = true;
            (ButtonSceneLevel as aAbstractButton).EnableHoverAnimation = false;
            (ButtonSceneLevel as aAbstractButton).EnableMouseButtonActionByKey = true;
            (ButtonSceneLevel as aAbstractButton).FontSizeScale = 1F;
            (ButtonSceneLevel as aAbstractButton).HoverAnimationRate = 30;
            ButtonSceneLevel.IsVirtualDisabled = false;
            ButtonSceneLevel.Location = new System.Drawing.Point(4, 228);
            ButtonSceneLevel.Margin = new System.Windows.Forms.Padding(2);
            ButtonSceneLevel.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonSceneLevel.Name = "ButtonSceneLevel";
            ButtonSceneLevel.ProgressAnimationRate = 4;
            (ButtonSceneLevel as aAbstractButton).ShowFocus = true;
            ButtonSceneLevel.ShowProgressAnimation = false;
            ButtonSceneLevel.ShowProgressAnimationVertical = false;
            ButtonSceneLevel.Size = new System.Drawing.Size(76, 52);
            ButtonSceneLevel.TabIndex = 24;
            (ButtonSceneLevel as aAbstractButton).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            (ButtonSceneLevel as aAbstractButton).TextMargin = 4;
            (ButtonSceneLevel as aAbstractButton).TextXOffset = 0;
            (ButtonSceneLevel as aAbstractButton).TextYOffset = 0;
            this.ButtonSceneLevel.Click += new System.EventHandler(this.ButtonSceneLevel_Click);
            this.ButtonSceneLevel.DoubleClick += new System.EventHandler(this.ButtonSceneLevel_Click);

            this.TextBoxScene15 = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxScene15.Location = new System.Drawing.Point(364, 256);
            TextBoxScene15.Margin = new System.Windows.Forms.Padding(2);
            TextBoxScene15.Name = "TextBoxScene15";
            TextBoxScene15.ReadOnly = true;
            TextBoxScene15.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxScene15.Size = new System.Drawing.Size(36, 20);
            TextBoxScene15.TabIndex = 40;
            TextBoxScene15.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxScene15.UseAnimation = true;
            this.TextBoxExtendedFadeTime2 = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxExtendedFadeTime2.Location = new System.Drawing.Point(104, 200);
            TextBoxExtendedFadeTime2.Margin = new System.Windows.Forms.Padding(2);
            TextBoxExtendedFadeTime2.Name = "TextBoxExtendedFadeTime2";
            TextBoxExtendedFadeTime2.ReadOnly = true;
            TextBoxExtendedFadeTime2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxExtendedFadeTime2.Size = new System.Drawing.Size(96, 20);
            TextBoxExtendedFadeTime2.TabIndex = 21;
            TextBoxExtendedFadeTime2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxExtendedFadeTime2.UseAnimation = true;
            this.TextBoxScene7 = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxScene7.Location = new System.Drawing.Point(364, 228);
            TextBoxScene7.Margin = new System.Windows.Forms.Padding(2);
            TextBoxScene7.Name = "TextBoxScene7";
            TextBoxScene7.ReadOnly = true;
            TextBoxScene7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxScene7.Size = new System.Drawing.Size(36, 20);
            TextBoxScene7.TabIndex = 32;
            TextBoxScene7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxScene7.UseAnimation = true;
            this.TextBoxScene14 = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxScene14.Location = new System.Drawing.Point(324, 256);
            TextBoxScene14.Margin = new System.Windows.Forms.Padding(2);
            TextBoxScene14.Name = "TextBoxScene14";
            TextBoxScene14.ReadOnly = true;
            TextBoxScene14.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxScene14.Size = new System.Drawing.Size(36, 20);
            TextBoxScene14.TabIndex = 39;
            TextBoxScene14.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxScene14.UseAnimation = true;
            this.TextBoxScene6 = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxScene6.Location = new System.Drawing.Point(324, 228);
            TextBoxScene6.Margin = new System.Windows.Forms.Padding(2);
            TextBoxScene6.Name = "TextBoxScene6";
            TextBoxScene6.ReadOnly = true;
            TextBoxScene6.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxScene6.Size = new System.Drawing.Size(36, 20);
            TextBoxScene6.TabIndex = 31;
            TextBoxScene6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxScene6.UseAnimation = true;
            this.TextBoxScene13 = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxScene13.Location = new System.Drawing.Point(284, 256);
            TextBoxScene13.Margin = new System.Windows.Forms.Padding(2);
            TextBoxScene13.Name = "TextBoxScene13";
            TextBoxScene13.ReadOnly = true;
            TextBoxScene13.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxScene13.Size = new System.Drawing.Size(36, 20);
            TextBoxScene13.TabIndex = 38;
            TextBoxScene13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxScene13.UseAnimation = true;
            this.TextBoxScene5 = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxScene5.Location = new System.Drawing.Point(284, 228);
            TextBoxScene5.Margin = new System.Windows.Forms.Padding(2);
            TextBoxScene5.Name = "TextBoxScene5";
            TextBoxScene5.ReadOnly = true;
            TextBoxScene5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxScene5.Size = new System.Drawing.Size(36, 20);
            TextBoxScene5.TabIndex = 30;
            TextBoxScene5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxScene5.UseAnimation = true;
            this.TextBoxScene12 = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxScene12.Location = new System.Drawing.Point(244, 256);
            TextBoxScene12.Margin = new System.Windows.Forms.Padding(2);
            TextBoxScene12.Name = "TextBoxScene12";
            TextBoxScene12.ReadOnly = true;
            TextBoxScene12.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxScene12.Size = new System.Drawing.Size(36, 20);
            TextBoxScene12.TabIndex = 37;
            TextBoxScene12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxScene12.UseAnimation = true;
            this.TextBoxScene4 = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxScene4.Location = new System.Drawing.Point(244, 228);
            TextBoxScene4.Margin = new System.Windows.Forms.Padding(2);
            TextBoxScene4.Name = "TextBoxScene4";
            TextBoxScene4.ReadOnly = true;
            TextBoxScene4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxScene4.Size = new System.Drawing.Size(36, 20);
            TextBoxScene4.TabIndex = 29;
            TextBoxScene4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxScene4.UseAnimation = true;
            this.TextBoxScene11 = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxScene11.Location = new System.Drawing.Point(204, 256);
            TextBoxScene11.Margin = new System.Windows.Forms.Padding(2);
            TextBoxScene11.Name = "TextBoxScene11";
            TextBoxScene11.ReadOnly = true;
            TextBoxScene11.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxScene11.Size = new System.Drawing.Size(36, 20);
            TextBoxScene11.TabIndex = 36;
            TextBoxScene11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxScene11.UseAnimation = true;
            this.TextBoxScene3 = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxScene3.Location = new System.Drawing.Point(204, 228);
            TextBoxScene3.Margin = new System.Windows.Forms.Padding(2);
            TextBoxScene3.Name = "TextBoxScene3";
            TextBoxScene3.ReadOnly = true;
            TextBoxScene3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxScene3.Size = new System.Drawing.Size(36, 20);
            TextBoxScene3.TabIndex = 28;
            TextBoxScene3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxScene3.UseAnimation = true;
            this.TextBoxScene10 = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxScene10.Location = new System.Drawing.Point(164, 256);
            TextBoxScene10.Margin = new System.Windows.Forms.Padding(2);
            TextBoxScene10.Name = "TextBoxScene10";
            TextBoxScene10.ReadOnly = true;
            TextBoxScene10.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxScene10.Size = new System.Drawing.Size(36, 20);
            TextBoxScene10.TabIndex = 35;
            TextBoxScene10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxScene10.UseAnimation = true;
            this.TextBoxScene2 = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxScene2.Location = new System.Drawing.Point(164, 228);
            TextBoxScene2.Margin = new System.Windows.Forms.Padding(2);
            TextBoxScene2.Name = "TextBoxScene2";
            TextBoxScene2.ReadOnly = true;
            TextBoxScene2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxScene2.Size = new System.Drawing.Size(36, 20);
            TextBoxScene2.TabIndex = 27;
            TextBoxScene2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxScene2.UseAnimation = true;
            this.TextBoxScene9 = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxScene9.Location = new System.Drawing.Point(124, 256);
            TextBoxScene9.Margin = new System.Windows.Forms.Padding(2);
            TextBoxScene9.Name = "TextBoxScene9";
            TextBoxScene9.ReadOnly = true;
            TextBoxScene9.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxScene9.Size = new System.Drawing.Size(36, 20);
            TextBoxScene9.TabIndex = 34;
            TextBoxScene9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxScene9.UseAnimation = true;
            this.TextBoxScene1 = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxScene1.Location = new System.Drawing.Point(124, 228);
            TextBoxScene1.Margin = new System.Windows.Forms.Padding(2);
            TextBoxScene1.Name = "TextBoxScene1";
            TextBoxScene1.ReadOnly = true;
            TextBoxScene1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxScene1.Size = new System.Drawing.Size(36, 20);
            TextBoxScene1.TabIndex = 26;
            TextBoxScene1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxScene1.UseAnimation = true;
            this.TextBoxScene8 = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxScene8.Location = new System.Drawing.Point(84, 256);
            TextBoxScene8.Margin = new System.Windows.Forms.Padding(2);
            TextBoxScene8.Name = "TextBoxScene8";
            TextBoxScene8.ReadOnly = true;
            TextBoxScene8.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxScene8.Size = new System.Drawing.Size(36, 20);
            TextBoxScene8.TabIndex = 33;
            TextBoxScene8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxScene8.UseAnimation = true;
            this.TextBoxScene0 = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxScene0.Location = new System.Drawing.Point(84, 228);
            TextBoxScene0.Margin = new System.Windows.Forms.Padding(2);
            TextBoxScene0.Name = "TextBoxScene0";
            TextBoxScene0.ReadOnly = true;
            TextBoxScene0.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxScene0.Size = new System.Drawing.Size(36, 20);
            TextBoxScene0.TabIndex = 25;
            TextBoxScene0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxScene0.UseAnimation = true;
            this.TextBoxExtendedFadeTime = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxExtendedFadeTime.Location = new System.Drawing.Point(304, 200);
            TextBoxExtendedFadeTime.Margin = new System.Windows.Forms.Padding(2);
            TextBoxExtendedFadeTime.Name = "TextBoxExtendedFadeTime";
            TextBoxExtendedFadeTime.ReadOnly = true;
            TextBoxExtendedFadeTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxExtendedFadeTime.Size = new System.Drawing.Size(96, 20);
            TextBoxExtendedFadeTime.TabIndex = 23;
            TextBoxExtendedFadeTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxExtendedFadeTime.UseAnimation = true;
            this.TextBoxExtendedFadeTime1 = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxExtendedFadeTime1.Location = new System.Drawing.Point(204, 200);
            TextBoxExtendedFadeTime1.Margin = new System.Windows.Forms.Padding(2);
            TextBoxExtendedFadeTime1.Name = "TextBoxExtendedFadeTime1";
            TextBoxExtendedFadeTime1.ReadOnly = true;
            TextBoxExtendedFadeTime1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxExtendedFadeTime1.Size = new System.Drawing.Size(96, 20);
            TextBoxExtendedFadeTime1.TabIndex = 22;
            TextBoxExtendedFadeTime1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxExtendedFadeTime1.UseAnimation = true;
            this.TextBoxFadeRate = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxFadeRate.Location = new System.Drawing.Point(304, 172);
            TextBoxFadeRate.Margin = new System.Windows.Forms.Padding(2);
            TextBoxFadeRate.Name = "TextBoxFadeRate";
            TextBoxFadeRate.ReadOnly = true;
            TextBoxFadeRate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxFadeRate.Size = new System.Drawing.Size(96, 20);
            TextBoxFadeRate.TabIndex = 19;
            TextBoxFadeRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxFadeRate.UseAnimation = true;
            this.TextBoxFadeTime = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxFadeTime.Location = new System.Drawing.Point(204, 172);
            TextBoxFadeTime.Margin = new System.Windows.Forms.Padding(2);
            TextBoxFadeTime.Name = "TextBoxFadeTime";
            TextBoxFadeTime.ReadOnly = true;
            TextBoxFadeTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxFadeTime.Size = new System.Drawing.Size(96, 20);
            TextBoxFadeTime.TabIndex = 18;
            TextBoxFadeTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxFadeTime.UseAnimation = true;
            this.TextBoxSystemFailureLevel = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxSystemFailureLevel.Location = new System.Drawing.Point(304, 144);
            TextBoxSystemFailureLevel.Margin = new System.Windows.Forms.Padding(2);
            TextBoxSystemFailureLevel.Name = "TextBoxSystemFailureLevel";
            TextBoxSystemFailureLevel.ReadOnly = true;
            TextBoxSystemFailureLevel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxSystemFailureLevel.Size = new System.Drawing.Size(96, 20);
            TextBoxSystemFailureLevel.TabIndex = 16;
            TextBoxSystemFailureLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxSystemFailureLevel.UseAnimation = true;
            this.TextBoxPowerOnLevel = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxPowerOnLevel.Location = new System.Drawing.Point(104, 144);
            TextBoxPowerOnLevel.Margin = new System.Windows.Forms.Padding(2);
            TextBoxPowerOnLevel.Name = "TextBoxPowerOnLevel";
            TextBoxPowerOnLevel.ReadOnly = true;
            TextBoxPowerOnLevel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxPowerOnLevel.Size = new System.Drawing.Size(96, 20);
            TextBoxPowerOnLevel.TabIndex = 14;
            TextBoxPowerOnLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxPowerOnLevel.UseAnimation = true;
            this.TextBoxMaxLevel = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxMaxLevel.Location = new System.Drawing.Point(104, 116);
            TextBoxMaxLevel.Margin = new System.Windows.Forms.Padding(2);
            TextBoxMaxLevel.Name = "TextBoxMaxLevel";
            TextBoxMaxLevel.ReadOnly = true;
            TextBoxMaxLevel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxMaxLevel.Size = new System.Drawing.Size(96, 20);
            TextBoxMaxLevel.TabIndex = 10;
            TextBoxMaxLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxMaxLevel.UseAnimation = true;
            this.TextBoxMinLevel = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxMinLevel.Location = new System.Drawing.Point(304, 116);
            TextBoxMinLevel.Margin = new System.Windows.Forms.Padding(2);
            TextBoxMinLevel.Name = "TextBoxMinLevel";
            TextBoxMinLevel.ReadOnly = true;
            TextBoxMinLevel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxMinLevel.Size = new System.Drawing.Size(96, 20);
            TextBoxMinLevel.TabIndex = 12;
            TextBoxMinLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxMinLevel.UseAnimation = true;
            this.TextBoxPhysicalMin = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxPhysicalMin.Location = new System.Drawing.Point(304, 88);
            TextBoxPhysicalMin.Margin = new System.Windows.Forms.Padding(2);
            TextBoxPhysicalMin.Name = "TextBoxPhysicalMin";
            TextBoxPhysicalMin.ReadOnly = true;
            TextBoxPhysicalMin.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxPhysicalMin.Size = new System.Drawing.Size(96, 20);
            TextBoxPhysicalMin.TabIndex = 8;
            TextBoxPhysicalMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxPhysicalMin.UseAnimation = true;
            this.TextBoxActualLevel = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxActualLevel.Location = new System.Drawing.Point(104, 88);
            TextBoxActualLevel.Margin = new System.Windows.Forms.Padding(2);
            TextBoxActualLevel.Name = "TextBoxActualLevel";
            TextBoxActualLevel.ReadOnly = true;
            TextBoxActualLevel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxActualLevel.Size = new System.Drawing.Size(96, 20);
            TextBoxActualLevel.TabIndex = 6;
            TextBoxActualLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxActualLevel.UseAnimation = true;
            this.ButtonExtendedFadeTime = new SkinDesign.PelvoLia.Button.cButton();

            ButtonExtendedFadeTime.BackColor = System.Drawing.Color.Transparent;
            (ButtonExtendedFadeTime as aAbstractButton).ButtonText = "Ext. Fade Time";
            (ButtonExtendedFadeTime as aAbstractButton).Clickable = true;
            (ButtonExtendedFadeTime as aAbstractButton).EnableHoverAnimation = false;
            (ButtonExtendedFadeTime as aAbstractButton).EnableMouseButtonActionByKey = true;
            (ButtonExtendedFadeTime as aAbstractButton).FontSizeScale = 1F;
            (ButtonExtendedFadeTime as aAbstractButton).HoverAnimationRate = 30;
            ButtonExtendedFadeTime.IsVirtualDisabled = false;
            ButtonExtendedFadeTime.Location = new System.Drawing.Point(4, 200);
            ButtonExtendedFadeTime.Margin = new System.Windows.Forms.Padding(2);
            ButtonExtendedFadeTime.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonExtendedFadeTime.Name = "ButtonExtendedFadeTime";
            ButtonExtendedFadeTime.ProgressAnimationRate = 4;
            (ButtonExtendedFadeTime as aAbstractButton).ShowFocus = true;
            ButtonExtendedFadeTime.ShowProgressAnimation = false;
            ButtonExtendedFadeTime.ShowProgressAnimationVertical = false;
            ButtonExtendedFadeTime.Size = new System.Drawing.Size(96, 24);
            ButtonExtendedFadeTime.TabIndex = 20;
            (ButtonExtendedFadeTime as aAbstractButton).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            (ButtonExtendedFadeTime as aAbstractButton).TextMargin = 4;
            (ButtonExtendedFadeTime as aAbstractButton).TextXOffset = 0;
            (ButtonExtendedFadeTime as aAbstractButton).TextYOffset = 0;
            this.ButtonExtendedFadeTime.Click += new System.EventHandler(this.ButtonExtendedFadeTime_Click);
            this.ButtonExtendedFadeTime.DoubleClick += new System.EventHandler(this.ButtonExtendedFadeTime_Click);

            this.ButtonFadeTimeRate = new SkinDesign.PelvoLia.Button.cButton();

            ButtonFadeTimeRate.BackColor = System.Drawing.Color.Transparent;
            (ButtonFadeTimeRate as aAbstractButton).ButtonText = "Fade Time / Rate";
            (ButtonFadeTimeRate as aAbstractButton).Clickable = true;
            (ButtonFadeTimeRate as aAbstractButton).EnableHoverAnimation = false;
            (ButtonFadeTimeRate as aAbstractButton).EnableMouseButtonActionByKey = true;
            (ButtonFadeTimeRate as aAbstractButton).FontSizeScale = 1F;
            (ButtonFadeTimeRate as aAbstractButton).HoverAnimationRate = 30;
            ButtonFadeTimeRate.IsVirtualDisabled = false;
            ButtonFadeTimeRate.Location = new System.Drawing.Point(4, 172);
            ButtonFadeTimeRate.Margin = new System.Windows.Forms.Padding(2);
            ButtonFadeTimeRate.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonFadeTimeRate.Name = "ButtonFadeTimeRate";
            ButtonFadeTimeRate.ProgressAnimationRate = 4;
            (ButtonFadeTimeRate as aAbstractButton).ShowFocus = true;
            ButtonFadeTimeRate.ShowProgressAnimation = false;
            ButtonFadeTimeRate.ShowProgressAnimationVertical = false;
            ButtonFadeTimeRate.Size = new System.Drawing.Size(196, 24);
            ButtonFadeTimeRate.TabIndex = 17;
            (ButtonFadeTimeRate as aAbstractButton).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            (ButtonFadeTimeRate as aAbstractButton).TextMargin = 4;
            (ButtonFadeTimeRate as aAbstractButton).TextXOffset = 0;
            (ButtonFadeTimeRate as aAbstractButton).TextYOffset = 0;
            this.ButtonFadeTimeRate.Click += new System.EventHandler(this.ButtonFadeTimeRate_Click);
            this.ButtonFadeTimeRate.DoubleClick += new System.EventHandler(this.ButtonFadeTimeRate_Click);

            this.ButtonSystemFailureLevel = new SkinDesign.PelvoLia.Button.cButton();

            ButtonSystemFailureLevel.BackColor = System.Drawing.Color.Transparent;
            (ButtonSystemFailureLevel as aAbstractButton).ButtonText = "Sys. Fail. Level";
            (ButtonSystemFailureLevel as aAbstractButton).Clickable = true;
            (ButtonSystemFailureLevel as aAbstractButton).EnableHoverAnimation = false;
            (ButtonSystemFailureLevel as aAbstractButton).EnableMouseButtonActionByKey = true;
            (ButtonSystemFailureLevel as aAbstractButton).FontSizeScale = 1F;
            (ButtonSystemFailureLevel as aAbstractButton).HoverAnimationRate = 30;
            ButtonSystemFailureLevel.IsVirtualDisabled = false;
            ButtonSystemFailureLevel.Location = new System.Drawing.Point(204, 144);
            ButtonSystemFailureLevel.Margin = new System.Windows.Forms.Padding(2);
            ButtonSystemFailureLevel.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonSystemFailureLevel.Name = "ButtonSystemFailureLevel";
            ButtonSystemFailureLevel.ProgressAnimationRate = 4;
            ButtonSystemFailureLevel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            (ButtonSystemFailureLevel as aAbstractButton).ShowFocus = true;
            ButtonSystemFailureLevel.ShowProgressAnimation = false;
            ButtonSystemFailureLevel.ShowProgressAnimationVertical = false;
            ButtonSystemFailureLevel.Size = new System.Drawing.Size(96, 24);
            ButtonSystemFailureLevel.TabIndex = 15;
            (ButtonSystemFailureLevel as aAbstractButton).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            (ButtonSystemFailureLevel as aAbstractButton).TextMargin = 4;
            (ButtonSystemFailureLevel as aAbstractButton).TextXOffset = 0;
            (ButtonSystemFailureLevel as aAbstractButton).TextYOffset = 0;
            this.ButtonSystemFailureLevel.Click += new System.EventHandler(this.ButtonSystemFailureLevel_Click);
            this.ButtonSystemFailureLevel.DoubleClick += new System.EventHandler(this.ButtonSystemFailureLevel_Click);

            this.ButtonPowerOnLevel = new SkinDesign.PelvoLia.Button.cButton();

            ButtonPowerOnLevel.BackColor = System.Drawing.Color.Transparent;
            (ButtonPowerOnLevel as aAbstractButton).ButtonText = "Power On Level";
            (ButtonPowerOnLevel as aAbstractButton).Clickable = true;
            (ButtonPowerOnLevel as aAbstractButton).EnableHoverAnimation = false;
            (ButtonPowerOnLevel as aAbstractButton).EnableMouseButtonActionByKey = true;
            (ButtonPowerOnLevel as aAbstractButton).FontSizeScale = 1F;
            (ButtonPowerOnLevel as aAbstractButton).HoverAnimationRate = 30;
            ButtonPowerOnLevel.IsVirtualDisabled = false;
            ButtonPowerOnLevel.Location = new System.Drawing.Point(4, 144);
            ButtonPowerOnLevel.Margin = new System.Windows.Forms.Padding(2);
            ButtonPowerOnLevel.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonPowerOnLevel.Name = "ButtonPowerOnLevel";
            ButtonPowerOnLevel.ProgressAnimationRate = 4;
            ButtonPowerOnLevel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            (ButtonPowerOnLevel as aAbstractButton).ShowFocus = true;
            ButtonPowerOnLevel.ShowProgressAnimation = false;
            ButtonPowerOnLevel.ShowProgressAnimationVertical = false;
            ButtonPowerOnLevel.Size = new System.Drawing.Size(96, 24);
            ButtonPowerOnLevel.TabIndex = 13;
            (ButtonPowerOnLevel as aAbstractButton).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            (ButtonPowerOnLevel as aAbstractButton).TextMargin = 4;
            (ButtonPowerOnLevel as aAbstractButton).TextXOffset = 0;
            (ButtonPowerOnLevel as aAbstractButton).TextYOffset = 0;
            this.ButtonPowerOnLevel.Click += new System.EventHandler(this.ButtonPowerOnLevel_Click);
            this.ButtonPowerOnLevel.DoubleClick += new System.EventHandler(this.ButtonPowerOnLevel_Click);

            this.TextBoxDTR2 = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxDTR2.Location = new System.Drawing.Point(304, 32);
            TextBoxDTR2.Margin = new System.Windows.Forms.Padding(2);
            TextBoxDTR2.Name = "TextBoxDTR2";
            TextBoxDTR2.ReadOnly = true;
            TextBoxDTR2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxDTR2.Size = new System.Drawing.Size(96, 20);
            TextBoxDTR2.TabIndex = 4;
            TextBoxDTR2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxDTR2.UseAnimation = true;
            this.TextBoxDTR1 = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxDTR1.Location = new System.Drawing.Point(204, 32);
            TextBoxDTR1.Margin = new System.Windows.Forms.Padding(2);
            TextBoxDTR1.Name = "TextBoxDTR1";
            TextBoxDTR1.ReadOnly = true;
            TextBoxDTR1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxDTR1.Size = new System.Drawing.Size(96, 20);
            TextBoxDTR1.TabIndex = 3;
            TextBoxDTR1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxDTR1.UseAnimation = true;
            this.TextBoxDTR0 = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxDTR0.Location = new System.Drawing.Point(104, 32);
            TextBoxDTR0.Margin = new System.Windows.Forms.Padding(2);
            TextBoxDTR0.Name = "TextBoxDTR0";
            TextBoxDTR0.ReadOnly = true;
            TextBoxDTR0.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxDTR0.Size = new System.Drawing.Size(96, 20);
            TextBoxDTR0.TabIndex = 2;
            TextBoxDTR0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxDTR0.UseAnimation = true;
            this.ButtonMaxLevel = new SkinDesign.PelvoLia.Button.cButton();

            ButtonMaxLevel.BackColor = System.Drawing.Color.Transparent;
            (ButtonMaxLevel as aAbstractButton).ButtonText = "Max Level";
            (ButtonMaxLevel as aAbstractButton).Clickable = true;
            (ButtonMaxLevel as aAbstractButton).EnableHoverAnimation = false;
            (ButtonMaxLevel as aAbstractButton).EnableMouseButtonActionByKey = true;
            (ButtonMaxLevel as aAbstractButton).FontSizeScale = 1F;
            (ButtonMaxLevel as aAbstractButton).HoverAnimationRate = 30;
            ButtonMaxLevel.IsVirtualDisabled = false;
            ButtonMaxLevel.Location = new System.Drawing.Point(4, 116);
            ButtonMaxLevel.Margin = new System.Windows.Forms.Padding(2);
            ButtonMaxLevel.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonMaxLevel.Name = "ButtonMaxLevel";
            ButtonMaxLevel.ProgressAnimationRate = 4;
            ButtonMaxLevel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            (ButtonMaxLevel as aAbstractButton).ShowFocus = true;
            ButtonMaxLevel.ShowProgressAnimation = false;
            ButtonMaxLevel.ShowProgressAnimationVertical = false;
            ButtonMaxLevel.Size = new System.Drawing.Size(96, 24);
            ButtonMaxLevel.TabIndex = 9;
            (ButtonMaxLevel as aAbstractButton).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            (ButtonMaxLevel as aAbstractButton).TextMargin = 4;
            (ButtonMaxLevel as aAbstractButton).TextXOffset = 0;
            (ButtonMaxLevel as aAbstractButton).TextYOffset = 0;
            this.ButtonMaxLevel.Click += new System.EventHandler(this.ButtonMaxLevel_Click);
            this.ButtonMaxLevel.DoubleClick += new System.EventHandler(this.ButtonMaxLevel_Click);

            this.TextBoxResetState = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxResetState.Location = new System.Drawing.Point(304, 368);
            TextBoxResetState.Margin = new System.Windows.Forms.Padding(2);
            TextBoxResetState.Name = "TextBoxResetState";
            TextBoxResetState.ReadOnly = true;
            TextBoxResetState.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxResetState.Size = new System.Drawing.Size(96, 20);
            TextBoxResetState.TabIndex = 52;
            TextBoxResetState.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxResetState.UseAnimation = true;
            this.ButtonMinLevel = new SkinDesign.PelvoLia.Button.cButton();

            ButtonMinLevel.BackColor = System.Drawing.Color.Transparent;
            (ButtonMinLevel as aAbstractButton).ButtonText = "Min Level";
            (ButtonMinLevel as aAbstractButton).Clickable = true;
            (ButtonMinLevel as aAbstractButton).EnableHoverAnimation = false;
            (ButtonMinLevel as aAbstractButton).EnableMouseButtonActionByKey = true;
            (ButtonMinLevel as aAbstractButton).FontSizeScale = 1F;
            (ButtonMinLevel as aAbstractButton).HoverAnimationRate = 30;
            ButtonMinLevel.IsVirtualDisabled = false;
            ButtonMinLevel.Location = new System.Drawing.Point(204, 116);
            ButtonMinLevel.Margin = new System.Windows.Forms.Padding(2);
            ButtonMinLevel.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonMinLevel.Name = "ButtonMinLevel";
            ButtonMinLevel.ProgressAnimationRate = 4;
            ButtonMinLevel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            (ButtonMinLevel as aAbstractButton).ShowFocus = true;
            ButtonMinLevel.ShowProgressAnimation = false;
            ButtonMinLevel.ShowProgressAnimationVertical = false;
            ButtonMinLevel.Size = new System.Drawing.Size(96, 24);
            ButtonMinLevel.TabIndex = 11;
            (ButtonMinLevel as aAbstractButton).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            (ButtonMinLevel as aAbstractButton).TextMargin = 4;
            (ButtonMinLevel as aAbstractButton).TextXOffset = 0;
            (ButtonMinLevel as aAbstractButton).TextYOffset = 0;
            this.ButtonMinLevel.Click += new System.EventHandler(this.ButtonMinLevel_Click);
            this.ButtonMinLevel.DoubleClick += new System.EventHandler(this.ButtonMinLevel_Click);

            this.TextBoxLimitError = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxLimitError.Location = new System.Drawing.Point(104, 368);
            TextBoxLimitError.Margin = new System.Windows.Forms.Padding(2);
            TextBoxLimitError.Name = "TextBoxLimitError";
            TextBoxLimitError.ReadOnly = true;
            TextBoxLimitError.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxLimitError.Size = new System.Drawing.Size(96, 20);
            TextBoxLimitError.TabIndex = 50;
            TextBoxLimitError.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxLimitError.UseAnimation = true;
            this.ButtonPhysicalMin = new SkinDesign.PelvoLia.Button.cButton();

            ButtonPhysicalMin.BackColor = System.Drawing.Color.Transparent;
            (ButtonPhysicalMin as aAbstractButton).ButtonText = "Phy. Min Level";
            (ButtonPhysicalMin as aAbstractButton).Clickable = true;
            (ButtonPhysicalMin as aAbstractButton).EnableHoverAnimation = false;
            (ButtonPhysicalMin as aAbstractButton).EnableMouseButtonActionByKey = true;
            (ButtonPhysicalMin as aAbstractButton).FontSizeScale = 1F;
            (ButtonPhysicalMin as aAbstractButton).HoverAnimationRate = 30;
            ButtonPhysicalMin.IsVirtualDisabled = false;
            ButtonPhysicalMin.Location = new System.Drawing.Point(204, 88);
            ButtonPhysicalMin.Margin = new System.Windows.Forms.Padding(2);
            ButtonPhysicalMin.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonPhysicalMin.Name = "ButtonPhysicalMin";
            ButtonPhysicalMin.ProgressAnimationRate = 4;
            ButtonPhysicalMin.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            (ButtonPhysicalMin as aAbstractButton).ShowFocus = true;
            ButtonPhysicalMin.ShowProgressAnimation = false;
            ButtonPhysicalMin.ShowProgressAnimationVertical = false;
            ButtonPhysicalMin.Size = new System.Drawing.Size(96, 24);
            ButtonPhysicalMin.TabIndex = 7;
            (ButtonPhysicalMin as aAbstractButton).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            (ButtonPhysicalMin as aAbstractButton).TextMargin = 4;
            (ButtonPhysicalMin as aAbstractButton).TextXOffset = 0;
            (ButtonPhysicalMin as aAbstractButton).TextYOffset = 0;
            this.ButtonPhysicalMin.Click += new System.EventHandler(this.ButtonPhysicalMin_Click);
            this.ButtonPhysicalMin.DoubleClick += new System.EventHandler(this.ButtonPhysicalMin_Click);

            this.TextBoxLampPowerOn = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxLampPowerOn.Location = new System.Drawing.Point(304, 340);
            TextBoxLampPowerOn.Margin = new System.Windows.Forms.Padding(2);
            TextBoxLampPowerOn.Name = "TextBoxLampPowerOn";
            TextBoxLampPowerOn.ReadOnly = true;
            TextBoxLampPowerOn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxLampPowerOn.Size = new System.Drawing.Size(96, 20);
            TextBoxLampPowerOn.TabIndex = 48;
            TextBoxLampPowerOn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxLampPowerOn.UseAnimation = true;
            this.TextBoxLampFailure = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxLampFailure.Location = new System.Drawing.Point(104, 340);
            TextBoxLampFailure.Margin = new System.Windows.Forms.Padding(2);
            TextBoxLampFailure.Name = "TextBoxLampFailure";
            TextBoxLampFailure.ReadOnly = true;
            TextBoxLampFailure.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxLampFailure.Size = new System.Drawing.Size(96, 20);
            TextBoxLampFailure.TabIndex = 46;
            TextBoxLampFailure.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxLampFailure.UseAnimation = true;
            this.ButtonActualLevel = new SkinDesign.PelvoLia.Button.cButton();

            ButtonActualLevel.BackColor = System.Drawing.Color.Transparent;
            (ButtonActualLevel as aAbstractButton).ButtonText = "Actual Level";
            (ButtonActualLevel as aAbstractButton).Clickable = true;
            (ButtonActualLevel as aAbstractButton).EnableHoverAnimation = false;
            (ButtonActualLevel as aAbstractButton).EnableMouseButtonActionByKey = true;
            (ButtonActualLevel as aAbstractButton).FontSizeScale = 1F;
            (ButtonActualLevel as aAbstractButton).HoverAnimationRate = 30;
            ButtonActualLevel.IsVirtualDisabled = false;
            ButtonActualLevel.Location = new System.Drawing.Point(4, 88);
            ButtonActualLevel.Margin = new System.Windows.Forms.Padding(2);
            ButtonActualLevel.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonActualLevel.Name = "ButtonActualLevel";
            ButtonActualLevel.ProgressAnimationRate = 4;
            (ButtonActualLevel as aAbstractButton).ShowFocus = true;
            ButtonActualLevel.ShowProgressAnimation = false;
            ButtonActualLevel.ShowProgressAnimationVertical = false;
            ButtonActualLevel.Size = new System.Drawing.Size(96, 24);
            ButtonActualLevel.TabIndex = 5;
            (ButtonActualLevel as aAbstractButton).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            (ButtonActualLevel as aAbstractButton).TextMargin = 4;
            (ButtonActualLevel as aAbstractButton).TextXOffset = 0;
            (ButtonActualLevel as aAbstractButton).TextYOffset = 0;
            this.ButtonActualLevel.Click += new System.EventHandler(this.ButtonActualLevel_Click);
            this.ButtonActualLevel.DoubleClick += new System.EventHandler(this.ButtonActualLevel_Click);

            this.TextBoxStatus = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxStatus.Location = new System.Drawing.Point(104, 312);
            TextBoxStatus.Margin = new System.Windows.Forms.Padding(2);
            TextBoxStatus.Name = "TextBoxStatus";
            TextBoxStatus.ReadOnly = true;
            TextBoxStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxStatus.Size = new System.Drawing.Size(96, 20);
            TextBoxStatus.TabIndex = 42;
            TextBoxStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxStatus.UseAnimation = true;
            this.ButtonDTR = new SkinDesign.PelvoLia.Button.cButton();

            ButtonDTR.BackColor = System.Drawing.Color.Transparent;
            (ButtonDTR as aAbstractButton).ButtonText = "DTR0/1/2";
            (ButtonDTR as aAbstractButton).Clickable = true;
            (ButtonDTR as aAbstractButton).EnableHoverAnimation = false;
            (ButtonDTR as aAbstractButton).EnableMouseButtonActionByKey = true;
            (ButtonDTR as aAbstractButton).FontSizeScale = 1F;
            (ButtonDTR as aAbstractButton).HoverAnimationRate = 30;
            ButtonDTR.IsVirtualDisabled = false;
            ButtonDTR.Location = new System.Drawing.Point(4, 32);
            ButtonDTR.Margin = new System.Windows.Forms.Padding(2);
            ButtonDTR.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonDTR.Name = "ButtonDTR";
            ButtonDTR.ProgressAnimationRate = 4;
            ButtonDTR.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            (ButtonDTR as aAbstractButton).ShowFocus = true;
            ButtonDTR.ShowProgressAnimation = false;
            ButtonDTR.ShowProgressAnimationVertical = false;
            ButtonDTR.Size = new System.Drawing.Size(96, 24);
            ButtonDTR.TabIndex = 1;
            (ButtonDTR as aAbstractButton).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            (ButtonDTR as aAbstractButton).TextMargin = 4;
            (ButtonDTR as aAbstractButton).TextXOffset = 0;
            (ButtonDTR as aAbstractButton).TextYOffset = 0;
            this.ButtonDTR.Click += new System.EventHandler(this.ButtonDTR_Click);
            this.ButtonDTR.DoubleClick += new System.EventHandler(this.ButtonDTR_Click);

            this.ButtonResetState = new SkinDesign.PelvoLia.Button.cButton();

            ButtonResetState.BackColor = System.Drawing.Color.Transparent;
            (ButtonResetState as aAbstractButton).ButtonText = "Reset State";
            (ButtonResetState as aAbstractButton).Clickable = true;
            (ButtonResetState as aAbstractButton).EnableHoverAnimation = false;
            (ButtonResetState as aAbstractButton).EnableMouseButtonActionByKey = true;
            (ButtonResetState as aAbstractButton).FontSizeScale = 1F;
            (ButtonResetState as aAbstractButton).HoverAnimationRate = 30;
            ButtonResetState.IsVirtualDisabled = false;
            ButtonResetState.Location = new System.Drawing.Point(204, 368);
            ButtonResetState.Margin = new System.Windows.Forms.Padding(2);
            ButtonResetState.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonResetState.Name = "ButtonResetState";
            ButtonResetState.ProgressAnimationRate = 4;
            (ButtonResetState as aAbstractButton).ShowFocus = true;
            ButtonResetState.ShowProgressAnimation = false;
            ButtonResetState.ShowProgressAnimationVertical = false;
            ButtonResetState.Size = new System.Drawing.Size(96, 24);
            ButtonResetState.TabIndex = 51;
            (ButtonResetState as aAbstractButton).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            (ButtonResetState as aAbstractButton).TextMargin = 4;
            (ButtonResetState as aAbstractButton).TextXOffset = 0;
            (ButtonResetState as aAbstractButton).TextYOffset = 0;
            this.ButtonResetState.Click += new System.EventHandler(this.ButtonResetState_Click);
            this.ButtonResetState.DoubleClick += new System.EventHandler(this.ButtonResetState_Click);

            this.ButtonLimitError = new SkinDesign.PelvoLia.Button.cButton();

            ButtonLimitError.BackColor = System.Drawing.Color.Transparent;
            (ButtonLimitError as aAbstractButton).ButtonText = "Limit Error";
            (ButtonLimitError as aAbstractButton).Clickable = true;
            (ButtonLimitError as aAbstractButton).EnableHoverAnimation = false;
            (ButtonLimitError as aAbstractButton).EnableMouseButtonActionByKey = true;
            (ButtonLimitError as aAbstractButton).FontSizeScale = 1F;
            (ButtonLimitError as aAbstractButton).HoverAnimationRate = 30;
            ButtonLimitError.IsVirtualDisabled = false;
            ButtonLimitError.Location = new System.Drawing.Point(4, 368);
            ButtonLimitError.Margin = new System.Windows.Forms.Padding(2);
            ButtonLimitError.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonLimitError.Name = "ButtonLimitError";
            ButtonLimitError.ProgressAnimationRate = 4;
            (ButtonLimitError as aAbstractButton).ShowFocus = true;
            ButtonLimitError.ShowProgressAnimation = false;
            ButtonLimitError.ShowProgressAnimationVertical = false;
            ButtonLimitError.Size = new System.Drawing.Size(96, 24);
            ButtonLimitError.TabIndex = 49;
            (ButtonLimitError as aAbstractButton).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            (ButtonLimitError as aAbstractButton).TextMargin = 4;
            (ButtonLimitError as aAbstractButton).TextXOffset = 0;
            (ButtonLimitError as aAbstractButton).TextYOffset = 0;
            this.ButtonLimitError.Click += new System.EventHandler(this.ButtonLimitError_Click);
            this.ButtonLimitError.DoubleClick += new System.EventHandler(this.ButtonLimitError_Click);

            this.ButtonLampPowerOn = new SkinDesign.PelvoLia.Button.cButton();

            ButtonLampPowerOn.BackColor = System.Drawing.Color.Transparent;
            (ButtonLampPowerOn as aAbstractButton).ButtonText = "Lamp Power On";
            (ButtonLampPowerOn as aAbstractButton).Clickable = true;
            (ButtonLampPowerOn as aAbstractButton).EnableHoverAnimation = false;
            (ButtonLampPowerOn as aAbstractButton).EnableMouseButtonActionByKey = true;
            (ButtonLampPowerOn as aAbstractButton).FontSizeScale = 1F;
            (ButtonLampPowerOn as aAbstractButton).HoverAnimationRate = 30;
            ButtonLampPowerOn.IsVirtualDisabled = false;
            ButtonLampPowerOn.Location = new System.Drawing.Point(204, 340);
            ButtonLampPowerOn.Margin = new System.Windows.Forms.Padding(2);
            ButtonLampPowerOn.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonLampPowerOn.Name = "ButtonLampPowerOn";
            ButtonLampPowerOn.ProgressAnimationRate = 4;
            ButtonLampPowerOn.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            (ButtonLampPowerOn as aAbstractButton).ShowFocus = false;
            ButtonLampPowerOn.ShowProgressAnimation = false;
            ButtonLampPowerOn.ShowProgressAnimationVertical = false;
            ButtonLampPowerOn.Size = new System.Drawing.Size(96, 24);
            ButtonLampPowerOn.TabIndex = 47;
            (ButtonLampPowerOn as aAbstractButton).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            (ButtonLampPowerOn as aAbstractButton).TextMargin = 4;
            (ButtonLampPowerOn as aAbstractButton).TextXOffset = 0;
            (ButtonLampPowerOn as aAbstractButton).TextYOffset = 0;
            this.ButtonLampPowerOn.Click += new System.EventHandler(this.ButtonLampPowerOn_Click);
            this.ButtonLampPowerOn.DoubleClick += new System.EventHandler(this.ButtonLampPowerOn_Click);

            this.ButtonLampFailure = new SkinDesign.PelvoLia.Button.cButton();

            ButtonLampFailure.BackColor = System.Drawing.Color.Transparent;
            (ButtonLampFailure as aAbstractButton).ButtonText = "Lamp Failure";
            (ButtonLampFailure as aAbstractButton).Clickable = true;
            (ButtonLampFailure as aAbstractButton).EnableHoverAnimation = false;
            (ButtonLampFailure as aAbstractButton).EnableMouseButtonActionByKey = true;
            (ButtonLampFailure as aAbstractButton).FontSizeScale = 1F;
            (ButtonLampFailure as aAbstractButton).HoverAnimationRate = 30;
            ButtonLampFailure.IsVirtualDisabled = false;
            ButtonLampFailure.Location = new System.Drawing.Point(4, 340);
            ButtonLampFailure.Margin = new System.Windows.Forms.Padding(2);
            ButtonLampFailure.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonLampFailure.Name = "ButtonLampFailure";
            ButtonLampFailure.ProgressAnimationRate = 4;
            ButtonLampFailure.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            (ButtonLampFailure as aAbstractButton).ShowFocus = true;
            ButtonLampFailure.ShowProgressAnimation = false;
            ButtonLampFailure.ShowProgressAnimationVertical = false;
            ButtonLampFailure.Size = new System.Drawing.Size(96, 24);
            ButtonLampFailure.TabIndex = 45;
            (ButtonLampFailure as aAbstractButton).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            (ButtonLampFailure as aAbstractButton).TextMargin = 4;
            (ButtonLampFailure as aAbstractButton).TextXOffset = 0;
            (ButtonLampFailure as aAbstractButton).TextYOffset = 0;
            this.ButtonLampFailure.Click += new System.EventHandler(this.ButtonLampFailure_Click);
            this.ButtonLampFailure.DoubleClick += new System.EventHandler(this.ButtonLampFailure_Click);

            this.ButtonStatus = new SkinDesign.PelvoLia.Button.cButton();

            ButtonStatus.BackColor = System.Drawing.Color.Transparent;
            (ButtonStatus as aAbstractButton).ButtonText = "Status";
            (ButtonStatus as aAbstractButton).Clickable = true;
            (ButtonStatus as aAbstractButton).EnableHoverAnimation = false;
            (ButtonStatus as aAbstractButton).EnableMouseButtonActionByKey = true;
            (ButtonStatus as aAbstractButton).FontSizeScale = 1F;
            (ButtonStatus as aAbstractButton).HoverAnimationRate = 30;
            ButtonStatus.IsVirtualDisabled = false;
            ButtonStatus.Location = new System.Drawing.Point(4, 312);
            ButtonStatus.Margin = new System.Windows.Forms.Padding(2);
            ButtonStatus.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonStatus.Name = "ButtonStatus";
            ButtonStatus.ProgressAnimationRate = 4;
            ButtonStatus.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            (ButtonStatus as aAbstractButton).ShowFocus = true;
            ButtonStatus.ShowProgressAnimation = false;
            ButtonStatus.ShowProgressAnimationVertical = false;
            ButtonStatus.Size = new System.Drawing.Size(96, 24);
            ButtonStatus.TabIndex = 41;
            (ButtonStatus as aAbstractButton).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            (ButtonStatus as aAbstractButton).TextMargin = 4;
            (ButtonStatus as aAbstractButton).TextXOffset = 0;
            (ButtonStatus as aAbstractButton).TextYOffset = 0;
            this.ButtonStatus.Click += new System.EventHandler(this.ButtonStatus_Click);
            this.ButtonStatus.DoubleClick += new System.EventHandler(this.ButtonStatus_Click);

            this.QueryAllBtn = new SkinDesign.PelvoLia.Button.cButton();

            QueryAllBtn.BackColor = System.Drawing.Color.Transparent;
            (QueryAllBtn as aAbstractButton).ButtonText = "Query all";
            (QueryAllBtn as aAbstractButton).Clickable = true;
            (QueryAllBtn as aAbstractButton).EnableHoverAnimation = false;
            (QueryAllBtn as aAbstractButton).EnableMouseButtonActionByKey = true;
            (QueryAllBtn as aAbstractButton).FontSizeScale = 1F;
            (QueryAllBtn as aAbstractButton).HoverAnimationRate = 30;
            QueryAllBtn.IsVirtualDisabled = false;
            QueryAllBtn.Location = new System.Drawing.Point(4, 4);
            QueryAllBtn.Margin = new System.Windows.Forms.Padding(2);
            QueryAllBtn.MinimumSize = new System.Drawing.Size(0, 24);
            QueryAllBtn.Name = "QueryAllBtn";
            QueryAllBtn.ProgressAnimationRate = 4;
            (QueryAllBtn as aAbstractButton).ShowFocus = true;
            QueryAllBtn.ShowProgressAnimation = false;
            QueryAllBtn.ShowProgressAnimationVertical = false;
            QueryAllBtn.Size = new System.Drawing.Size(396, 24);
            QueryAllBtn.TabIndex = 0;
            (QueryAllBtn as aAbstractButton).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            (QueryAllBtn as aAbstractButton).TextMargin = 4;
            (QueryAllBtn as aAbstractButton).TextXOffset = 0;
            (QueryAllBtn as aAbstractButton).TextYOffset = 0;
            this.QueryAllBtn.Click += new System.EventHandler(this.QueryAllBtn_Click);
            this.QueryAllBtn.DoubleClick += new System.EventHandler(this.QueryAllBtn_Click);

            this.TextBoxControlGearFailure = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxControlGearFailure.Location = new System.Drawing.Point(304, 312);
            TextBoxControlGearFailure.Margin = new System.Windows.Forms.Padding(2);
            TextBoxControlGearFailure.Name = "TextBoxControlGearFailure";
            TextBoxControlGearFailure.ReadOnly = true;
            TextBoxControlGearFailure.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxControlGearFailure.Size = new System.Drawing.Size(96, 20);
            TextBoxControlGearFailure.TabIndex = 44;
            TextBoxControlGearFailure.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxControlGearFailure.UseAnimation = true;
            this.ButtonControlgearFailure = new SkinDesign.PelvoLia.Button.cButton();

            ButtonControlgearFailure.BackColor = System.Drawing.Color.Transparent;
            (ButtonControlgearFailure as aAbstractButton).ButtonText = "Control Gear Failure";
            (ButtonControlgearFailure as aAbstractButton).Clickable = true;
            (ButtonControlgearFailure as aAbstractButton).EnableHoverAnimation = false;
            (ButtonControlgearFailure as aAbstractButton).EnableMouseButtonActionByKey = true;
            (ButtonControlgearFailure as aAbstractButton).FontSizeScale = 0.85F;
            (ButtonControlgearFailure as aAbstractButton).HoverAnimationRate = 30;
            ButtonControlgearFailure.IsVirtualDisabled = false;
            ButtonControlgearFailure.Location = new System.Drawing.Point(204, 312);
            ButtonControlgearFailure.Margin = new System.Windows.Forms.Padding(2);
            ButtonControlgearFailure.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonControlgearFailure.Name = "ButtonControlgearFailure";
            ButtonControlgearFailure.ProgressAnimationRate = 4;
            ButtonControlgearFailure.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            (ButtonControlgearFailure as aAbstractButton).ShowFocus = true;
            ButtonControlgearFailure.ShowProgressAnimation = false;
            ButtonControlgearFailure.ShowProgressAnimationVertical = false;
            ButtonControlgearFailure.Size = new System.Drawing.Size(96, 24);
            ButtonControlgearFailure.TabIndex = 43;
            (ButtonControlgearFailure as aAbstractButton).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            (ButtonControlgearFailure as aAbstractButton).TextMargin = 4;
            (ButtonControlgearFailure as aAbstractButton).TextXOffset = 0;
            (ButtonControlgearFailure as aAbstractButton).TextYOffset = 0;
            this.ButtonControlgearFailure.Click += new System.EventHandler(this.ButtonControlgearFailure_Click);
            this.ButtonControlgearFailure.DoubleClick += new System.EventHandler(this.ButtonControlgearFailure_Click);

            this.TextBoxMissingShortAddress = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxMissingShortAddress.Location = new System.Drawing.Point(104, 396);
            TextBoxMissingShortAddress.Margin = new System.Windows.Forms.Padding(2);
            TextBoxMissingShortAddress.Name = "TextBoxMissingShortAddress";
            TextBoxMissingShortAddress.ReadOnly = true;
            TextBoxMissingShortAddress.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxMissingShortAddress.Size = new System.Drawing.Size(96, 20);
            TextBoxMissingShortAddress.TabIndex = 54;
            TextBoxMissingShortAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxMissingShortAddress.UseAnimation = true;
            this.TextBoxPowerFailure = new PelvoLia.MediatorTextBox.cMediatorTextBox();


            //___________________________________________________________________________________________________
            // Instanziiertung der Textboxen

            TextBoxPowerFailure.Location = new System.Drawing.Point(304, 396);
            TextBoxPowerFailure.Margin = new System.Windows.Forms.Padding(2);
            TextBoxPowerFailure.Name = "TextBoxPowerFailure";
            TextBoxPowerFailure.ReadOnly = true;
            TextBoxPowerFailure.RightToLeft = System.Windows.Forms.RightToLeft.No;
            TextBoxPowerFailure.Size = new System.Drawing.Size(96, 20);
            TextBoxPowerFailure.TabIndex = 56;
            TextBoxPowerFailure.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            TextBoxPowerFailure.UseAnimation = true;
            this.ButtonMissingShortAddress = new SkinDesign.PelvoLia.Button.cButton();

            ButtonMissingShortAddress.BackColor = System.Drawing.Color.Transparent;
            (ButtonMissingShortAddress as aAbstractButton).ButtonText = "Missing Short Addr.";
            (ButtonMissingShortAddress as aAbstractButton).Clickable = true;
            (ButtonMissingShortAddress as aAbstractButton).EnableHoverAnimation = false;
            (ButtonMissingShortAddress as aAbstractButton).EnableMouseButtonActionByKey = true;
            (ButtonMissingShortAddress as aAbstractButton).FontSizeScale = 0.85F;
            (ButtonMissingShortAddress as aAbstractButton).HoverAnimationRate = 30;
            ButtonMissingShortAddress.IsVirtualDisabled = false;
            ButtonMissingShortAddress.Location = new System.Drawing.Point(4, 396);
            ButtonMissingShortAddress.Margin = new System.Windows.Forms.Padding(2);
            ButtonMissingShortAddress.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonMissingShortAddress.Name = "ButtonMissingShortAddress";
            ButtonMissingShortAddress.ProgressAnimationRate = 4;
            (ButtonMissingShortAddress as aAbstractButton).ShowFocus = true;
            ButtonMissingShortAddress.ShowProgressAnimation = false;
            ButtonMissingShortAddress.ShowProgressAnimationVertical = false;
            ButtonMissingShortAddress.Size = new System.Drawing.Size(96, 24);
            ButtonMissingShortAddress.TabIndex = 53;
            (ButtonMissingShortAddress as aAbstractButton).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            (ButtonMissingShortAddress as aAbstractButton).TextMargin = 4;
            (ButtonMissingShortAddress as aAbstractButton).TextXOffset = 0;
            (ButtonMissingShortAddress as aAbstractButton).TextYOffset = 0;
            this.ButtonMissingShortAddress.Click += new System.EventHandler(this.ButtonMissingShortAddress_Click);
            this.ButtonMissingShortAddress.DoubleClick += new System.EventHandler(this.ButtonMissingShortAddress_Click);

            this.ButtonPowerFailure = new SkinDesign.PelvoLia.Button.cButton();

            ButtonPowerFailure.BackColor = System.Drawing.Color.Transparent;
            (ButtonPowerFailure as aAbstractButton).ButtonText = "Power Failure";
            (ButtonPowerFailure as aAbstractButton).Clickable = true;
            (ButtonPowerFailure as aAbstractButton).EnableHoverAnimation = false;
            (ButtonPowerFailure as aAbstractButton).EnableMouseButtonActionByKey = true;
            (ButtonPowerFailure as aAbstractButton).FontSizeScale = 1F;
            (ButtonPowerFailure as aAbstractButton).HoverAnimationRate = 30;
            ButtonPowerFailure.IsVirtualDisabled = false;
            ButtonPowerFailure.Location = new System.Drawing.Point(204, 396);
            ButtonPowerFailure.Margin = new System.Windows.Forms.Padding(2);
            ButtonPowerFailure.MinimumSize = new System.Drawing.Size(0, 24);
            ButtonPowerFailure.Name = "ButtonPowerFailure";
            ButtonPowerFailure.ProgressAnimationRate = 4;
            (ButtonPowerFailure as aAbstractButton).ShowFocus = true;
            ButtonPowerFailure.ShowProgressAnimation = false;
            ButtonPowerFailure.ShowProgressAnimationVertical = false;
            ButtonPowerFailure.Size = new System.Drawing.Size(96, 24);
            ButtonPowerFailure.TabIndex = 55;
            (ButtonPowerFailure as aAbstractButton).TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            (ButtonPowerFailure as aAbstractButton).TextMargin = 4;
            (ButtonPowerFailure as aAbstractButton).TextXOffset = 0;
            (ButtonPowerFailure as aAbstractButton).TextYOffset = 0;
            this.ButtonPowerFailure.Click += new System.EventHandler(this.ButtonPowerFailure_Click);
            this.ButtonPowerFailure.DoubleClick += new System.EventHandler(this.ButtonPowerFailure_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TextBoxMissingShortAddress);
            this.Controls.Add(this.TextBoxPowerFailure);
            this.Controls.Add(this.ButtonMissingShortAddress);
            this.Controls.Add(this.ButtonPowerFailure);
            this.Controls.Add(this.TextBoxControlGearFailure);
            this.Controls.Add(this.ButtonControlgearFailure);
            this.Controls.Add(this.ButtonSceneLevel);
            this.Controls.Add(this.TextBoxScene15);
            this.Controls.Add(this.TextBoxExtendedFadeTime2);
            this.Controls.Add(this.TextBoxScene7);
            this.Controls.Add(this.TextBoxScene14);
            this.Controls.Add(this.TextBoxScene6);
            this.Controls.Add(this.TextBoxScene13);
            this.Controls.Add(this.TextBoxScene5);
            this.Controls.Add(this.TextBoxScene12);
            this.Controls.Add(this.TextBoxScene4);
            this.Controls.Add(this.TextBoxScene11);
            this.Controls.Add(this.TextBoxScene3);
            this.Controls.Add(this.TextBoxScene10);
            this.Controls.Add(this.TextBoxScene2);
            this.Controls.Add(this.TextBoxScene9);
            this.Controls.Add(this.TextBoxScene1);
            this.Controls.Add(this.TextBoxScene8);
            this.Controls.Add(this.TextBoxScene0);
            this.Controls.Add(this.TextBoxExtendedFadeTime);
            this.Controls.Add(this.TextBoxExtendedFadeTime1);
            this.Controls.Add(this.TextBoxFadeRate);
            this.Controls.Add(this.TextBoxFadeTime);
            this.Controls.Add(this.TextBoxSystemFailureLevel);
            this.Controls.Add(this.TextBoxPowerOnLevel);
            this.Controls.Add(this.TextBoxMaxLevel);
            this.Controls.Add(this.TextBoxMinLevel);
            this.Controls.Add(this.TextBoxPhysicalMin);
            this.Controls.Add(this.TextBoxActualLevel);
            this.Controls.Add(this.ButtonExtendedFadeTime);
            this.Controls.Add(this.ButtonFadeTimeRate);
            this.Controls.Add(this.ButtonSystemFailureLevel);
            this.Controls.Add(this.ButtonPowerOnLevel);
            this.Controls.Add(this.TextBoxDTR2);
            this.Controls.Add(this.TextBoxDTR1);
            this.Controls.Add(this.TextBoxDTR0);
            this.Controls.Add(this.ButtonMaxLevel);
            this.Controls.Add(this.TextBoxResetState);
            this.Controls.Add(this.ButtonMinLevel);
            this.Controls.Add(this.TextBoxLimitError);
            this.Controls.Add(this.ButtonPhysicalMin);
            this.Controls.Add(this.TextBoxLampPowerOn);
            this.Controls.Add(this.TextBoxLampFailure);
            this.Controls.Add(this.ButtonActualLevel);
            this.Controls.Add(this.TextBoxStatus);
            this.Controls.Add(this.ButtonDTR);
            this.Controls.Add(this.ButtonResetState);
            this.Controls.Add(this.ButtonLimitError);
            this.Controls.Add(this.ButtonLampPowerOn);
            this.Controls.Add(this.ButtonLampFailure);
            this.Controls.Add(this.ButtonStatus);
            this.Controls.Add(this.QueryAllBtn);

            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "cMediatorQueryControlSmall";
            this.Size = new System.Drawing.Size(404, 424);

            this.ResumeLayout(false);
            this.PerformLayout();
        }


        /// <summary>
        /// These and the fields below are assigned only in InitializeComponent. AnswerCallback
        /// refers to the text boxes by these names, so renaming one requires changing both places.
        /// </summary>
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxMissingShortAddress;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxPowerFailure;
        private SkinDesign.PelvoLia.Button.cButton ButtonMissingShortAddress;
        private SkinDesign.PelvoLia.Button.cButton ButtonPowerFailure;





        #endregion

        #region Controlelemente
        /// <summary>
        /// Full-width button at the top of the panel that triggers the two-batch query of
        /// QueryAllBtn_Click.
        /// </summary>
        private SkinDesign.PelvoLia.Button.cButton QueryAllBtn;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxStatus;
        private SkinDesign.PelvoLia.Button.cButton ButtonStatus;
        private SkinDesign.PelvoLia.Button.cButton ButtonLampFailure;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxLampFailure;
        private SkinDesign.PelvoLia.Button.cButton ButtonLampPowerOn;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxLampPowerOn;
        private SkinDesign.PelvoLia.Button.cButton ButtonLimitError;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxLimitError;
        private SkinDesign.PelvoLia.Button.cButton ButtonResetState;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxResetState;

        /// <summary>
        /// One button drives the three DTR boxes. TextBoxDTR1 and TextBoxDTR2 are declared further
        /// down.
        /// </summary>
        private SkinDesign.PelvoLia.Button.cButton ButtonDTR;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxDTR0;

        private SkinDesign.PelvoLia.Button.cButton ButtonActualLevel;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxActualLevel;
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

        /// <summary>
        /// Filled together with TextBoxFadeRate from the same reply; both show "error" or "timeout"
        /// at once when no value is available.
        /// </summary>
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxFadeTime;

        private SkinDesign.PelvoLia.Button.cButton ButtonExtendedFadeTime;
        /// <summary>
        /// Shows the multiplier label. TextBoxExtendedFadeTime2 shows the base factor and
        /// TextBoxExtendedFadeTime the combined duration.
        /// </summary>
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxExtendedFadeTime1;

        /// <summary>
        /// The sixteen scene boxes sit in two rows of eight, scenes 0..7 at y 228 and 8..15 at y
        /// 256, each 36 pixels wide and 40 pixels apart starting at x 84.
        /// </summary>
        private SkinDesign.PelvoLia.Button.cButton ButtonSceneLevel;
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
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxDTR1;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxDTR2;

        /// <summary>
        /// Receives the return value of PrintExtendedFadeTime, the raw decimal byte followed by the
        /// decoded duration.
        /// </summary>
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxExtendedFadeTime;
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxExtendedFadeTime2;
        private SkinDesign.PelvoLia.Button.cButton ButtonFadeTimeRate;
        /// <summary>
        /// Receives the wrapper's formatted reply to the control gear failure query, written by
        /// AnswerCallback.
        /// </summary>
        private PelvoLia.MediatorTextBox.cMediatorTextBox TextBoxControlGearFailure;
        private SkinDesign.PelvoLia.Button.cButton ButtonControlgearFailure;

        #endregion
    }
}
