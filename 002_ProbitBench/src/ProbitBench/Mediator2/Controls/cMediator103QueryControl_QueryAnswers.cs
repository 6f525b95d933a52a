/*
 * Shows a device's answers to query commands in text boxes and checkboxes. AnswerCallback checks
 * that the command is one this control displays and formats the backward frame with
 * cMediatorWrapper.PrintBackwardFrame. It then reduces the outcome to an int?: the answer byte,
 * null for a timeout, or -1 for a framing error. Most commands show the formatted frame in their
 * own text box. The three random address bytes are kept in fields across calls and joined by
 * PrintRandomAddress, and group answers are spread over checkboxes one bit per group.
 */
using ProbitBench.MediatorWrapper;
using SkinDesign.PelvoLia.Button;
using SkinDesign.PelvoLia.CheckBox;
using PelvoLia.MediatorTextBox;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;

namespace ProbitBench.Mediator2.Controls
{
    internal partial class cMediator103QueryControl : aMediatorControl
    {
        private System.ComponentModel.IContainer components;
        private cButton QueryAllBtn;
        private cMediatorTextBox TextBoxStatus;
        private cButton ButtonStatus;
        private cButton ButtonACError;
        private cMediatorTextBox TextBoxACError;
        private cButton ButtonACEnabled;
        private cMediatorTextBox TextBoxACEnabled;
        private cButton ButtonQuiescentMode;
        private cMediatorTextBox TextBoxQuiescentMode;
        private cButton ButtonResetState;
        private cMediatorTextBox TextBoxResetState;
        private cButton ButtonDTR;
        private cMediatorTextBox TextBoxDTR0;
        private cButton ButtonCapabilities;
        private cMediatorTextBox TextBoxCapabilities;
        private cButton ButtonPowerCycleNotification;
        private cMediatorTextBox TextBoxPowerCycleNotification;
        private cButton ButtonMissingShortAddress;
        private cMediatorTextBox TextBoxMissingShortAddress;
        private cButton ButtonRandomAddress;
        private cMediatorTextBox TextBoxRandomAddress;
        private cButton ButtonVersionNumber;
        private cMediatorTextBox TextBoxVersionNumber;
        private cButton ButtonFeatureType;
        private cMediatorTextBox TextBoxFeatureType;
        private cButton ButtonNumberOfInstances;
        private cMediatorTextBox TextBoxNumberOfInstances;
        private cButton ButtonACAlwaysActive;
        private cMediatorTextBox TextBoxACAlwaysActive;
        private cButton ButtonInputDeviceError;
        private cMediatorTextBox TextBoxInputDeviceError;
        private cButton ButtonNextFeatureType;
        private cMediatorTextBox TextBoxNextFeatureType;
        private cButton ButtonOperatingMode;
        private cMediatorTextBox TextBoxOperatingMode;
        private cButton ButtonManufacturerMode;
        private cMediatorTextBox TextBoxManufacturerMode;
        private cButton ButtonGroup;
        /// <summary>
        /// Checkboxes 0 to 15 are set bit by bit from the GROUP_0_7 and GROUP_8_15 answers, so
        /// checkbox n mirrors bit n modulo 8 of its byte.
        /// </summary>
        private cCheckBox cb_Group_15;
        private cCheckBox cb_Group_14;
        private cCheckBox cb_Group_13;
        private cCheckBox cb_Group_12;
        private cCheckBox cb_Group_11;
        private cCheckBox cb_Group_10;
        private cCheckBox cb_Group_9;
        private cCheckBox cb_Group_8;
        private cCheckBox cb_Group_7;
        private cCheckBox cb_Group_6;
        private cCheckBox cb_Group_5;
        private cCheckBox cb_Group_4;
        private cCheckBox cb_Group_3;
        private cCheckBox cb_Group_2;
        private cCheckBox cb_Group_1;
        private cCheckBox cb_Group_0;
        /// <summary>
        /// These hold the DTR1 and DTR2 answers, and TextBoxDTR0 holds the DTR answer.
        /// </summary>
        private cMediatorTextBox TextBoxDTR1;
        private cMediatorTextBox TextBoxDTR2;
        private cCheckBox cb_Group_16;
        private cCheckBox cb_Group_17;
        private cCheckBox cb_Group_18;
        private cCheckBox cb_Group_19;
        private cCheckBox cb_Group_20;
        private cCheckBox cb_Group_21;
        private cCheckBox cb_Group_22;
        private cCheckBox cb_Group_23;
        private cCheckBox cb_Group_24;
        private cCheckBox cb_Group_25;
        private cCheckBox cb_Group_26;
        private cCheckBox cb_Group_27;
        private cCheckBox cb_Group_28;
        private cCheckBox cb_Group_29;
        private cCheckBox cb_Group_30;
        private cCheckBox cb_Group_31;
        private cButton ButtonEventPriority;
        private cMediatorTextBox TextBoxEventPriority;

        public cMediator103QueryControl()
            : base() {
            InitializeComponent();
        }

        /// <summary>
        /// Receives a query result together with the command that produced it. The first switch
        /// returns at once for any command not listed, so answers meant for other controls leave
        /// this control unchanged.
        /// </summary>
        public void AnswerCallback(sDRSResult result, cCommandElement3 related_command) {
            switch (related_command.m_command) {
                case eDALICommand3.GET_STATUS:
                case eDALICommand3.GET_AC_ERROR:
                case eDALICommand3.GET_MISSING_SHORT_ADDRESS:
                case eDALICommand3.VERSION_NUMBER:
                case eDALICommand3.INPUT_DEVICE_ERROR:
                case eDALICommand3.QUIESCENT_MODE:
                case eDALICommand3.MODE:
                case eDALICommand3.MANUFACTURER_MODE:
                case eDALICommand3.CAPABILITIES:
                case eDALICommand3.NUMBER_OF_INSTANCES:
                case eDALICommand3.AC_ENABLED:
                case eDALICommand3.AC_ALWAYS_ACTIVE:
                case eDALICommand3.RESET_STATE:
                case eDALICommand3.EVENT_PRIORITY:
                case eDALICommand3.POWER_CYCLE_NOTIFICATION:
                case eDALICommand3.RANDOM_ADDRESS_H:
                case eDALICommand3.RANDOM_ADDRESS_M:
                case eDALICommand3.RANDOM_ADDRESS_L:
                case eDALICommand3.DTR:
                case eDALICommand3.DTR1:
                case eDALICommand3.DTR2:
                // group
                case eDALICommand3.GROUP_0_7:
                case eDALICommand3.GROUP_8_15:
                case eDALICommand3.GROUP_16_23:
                case eDALICommand3.GROUP_24_31:
                case eDALICommand3.FEATURE_TYPE:
                case eDALICommand3.NEXT_FEATURE_TYPE:
                break;
                default:
                return;
            }

            // The formatted frame is built before the outcome is checked, so it is also built for
            // results that the next block then drops.
            string invoke = "";
            var print = cMediatorWrapper.PrintBackwardFrame(result, related_command.m_command, ref invoke, true);
            // The answer is reduced to three cases that the group and random address code can tell
            // apart: a real byte value, null for a timeout, and -1 for a framing error. Any other
            // kind of result returns here without touching a control.
            int? value = null;
            if (result.IsAnswer()) {
                value = result.GetAnswer();
            } else if (result.IsAnswerTimeout()) {
                value = null;
            } else if (result.IsAnswerFramingError()) {
                value = -1;
            } else {
                return;
            }

            // Most commands show the printed frame directly. The random address and group commands
            // use the reduced value, because they combine or split bytes.
            switch (related_command.m_command) {
                // The DTR answers show the printed frame, not the reduced value.
                case eDALICommand3.DTR:
                TextBoxDTR0.Text = print;
                break;
                case eDALICommand3.DTR1:
                TextBoxDTR1.Text = print;
                break;
                case eDALICommand3.DTR2:
                TextBoxDTR2.Text = print;
                break;
                // Each byte answer overwrites only its own field, and then the whole address text
                // is rebuilt from all three fields. For example, H = 0x12 with M and L still at
                // their starting 0 shows 0x120000.
                case eDALICommand3.RANDOM_ADDRESS_H:
                random_address_h = value;
                TextBoxRandomAddress.Text = PrintRandomAddress();
                break;
                case eDALICommand3.RANDOM_ADDRESS_M:
                random_address_m = value;
                TextBoxRandomAddress.Text = PrintRandomAddress();
                break;
                case eDALICommand3.RANDOM_ADDRESS_L:
                random_address_l = value;
                TextBoxRandomAddress.Text = PrintRandomAddress();
                break;
                // A timeout or framing error reaches the group setters as null or -1, which clears
                // all eight checkboxes of that byte.
                case eDALICommand3.GROUP_0_7:
                SetGroup0_7Checkboxes(value);
                break;
                case eDALICommand3.GROUP_8_15:
                SetGroup8_15Checkboxes(value);
                break;
                case eDALICommand3.GROUP_16_23:
                SetGroup16_23Checkboxes(value);
                break;
                case eDALICommand3.GROUP_24_31:
                SetGroup24_31Checkboxes(value);
                break;
                case eDALICommand3.MODE:
                TextBoxOperatingMode.Text = print;
                break;
                case eDALICommand3.MANUFACTURER_MODE:
                TextBoxManufacturerMode.Text = print;
                break;
                case eDALICommand3.AC_ENABLED:
                TextBoxACEnabled.Text = print;
                break;
                case eDALICommand3.QUIESCENT_MODE:
                TextBoxQuiescentMode.Text = print;
                break;
                case eDALICommand3.POWER_CYCLE_NOTIFICATION:
                TextBoxPowerCycleNotification.Text = print;
                break;
                case eDALICommand3.EVENT_PRIORITY:
                TextBoxEventPriority.Text = print;
                break;
                case eDALICommand3.GET_STATUS:
                TextBoxStatus.Text = print;
                break;
                case eDALICommand3.GET_AC_ERROR:
                TextBoxACError.Text = print;
                break;
                case eDALICommand3.INPUT_DEVICE_ERROR:
                TextBoxInputDeviceError.Text = print;
                break;
                case eDALICommand3.GET_MISSING_SHORT_ADDRESS:
                TextBoxMissingShortAddress.Text = print;
                break;
                case eDALICommand3.RESET_STATE:
                TextBoxResetState.Text = print;
                break;
                case eDALICommand3.FEATURE_TYPE:
                TextBoxFeatureType.Text = print;
                break;
                case eDALICommand3.NEXT_FEATURE_TYPE:
                TextBoxNextFeatureType.Text = print;
                break;
                case eDALICommand3.VERSION_NUMBER:
                TextBoxVersionNumber.Text = print;
                break;
                case eDALICommand3.CAPABILITIES:
                TextBoxCapabilities.Text = print;
                break;
                case eDALICommand3.NUMBER_OF_INSTANCES:
                TextBoxNumberOfInstances.Text = print;
                break;
                case eDALICommand3.AC_ALWAYS_ACTIVE:
                TextBoxACAlwaysActive.Text = print;
                break;
            }
        }

        /// <summary>
        /// Joins the three stored bytes into one 24-bit hex value if every byte holds a real
        /// answer. Otherwise it shows each byte in its own bracket. For example, H = 0x12, M = 0x34
        /// and L = 0x56 give (0x12&lt;&lt;16)|(0x34&lt;&lt;8)|0x56 = "0x123456". With X6, small
        /// values still show six digits, so 0x000A05 and not 0xA05.
        /// </summary>
        private string PrintRandomAddress() {
            string print = "";
            if (random_address_h != null && random_address_m != null && random_address_l != null
                    && (int)random_address_h > -1 && (int)random_address_m > -1 && (int)random_address_l > -1) {
                print += "0x" + (((int)random_address_h << 16) | ((int)random_address_m << 8) | ((int)random_address_l)).ToString("X6");
                return print;
            }
            
            // A lifted comparison with null is false, so a timeout skips this branch and the next
            // one, since `is int` is false for null, and reaches "[timeout]". For example, H = -1,
            // M = null and L = 5 give "[error] [timeout] [0x05]".
            if (random_address_h < 0) { // < 0 == -1 framing error
                print += "[error]";
            } else if (random_address_h is int) { // correct value, but <> -1
                // X2 pads the byte to two hex digits.
                print += "[0x" + ((int)random_address_h).ToString("X2") + "]";
            } else {
                print += "[timeout]"; // null
            }
            // The single spaces keep the three bracketed parts apart. No space follows the last
            // part.
            print += " ";

            if (random_address_m < 0) { // < 0 == -1 framing error
                print += "[error]";
            } else if (random_address_m is int) { // correct value, but <> -1
                print += "[0x" + ((int)random_address_m).ToString("X2") + "]";
            } else {
                print += "[timeout]"; // null
            }
            print += " ";

            if (random_address_l < 0) { // < 0 == -1 framing error
                print += "[error]";
            } else if (random_address_l is int) { // correct value, but <> -1
                print += "[0x" + ((int)random_address_l).ToString("X2") + "]";
            } else {
                print += "[timeout]"; // null
            }
            return print;
        }

        /// <summary>
        /// These hold the last answer seen for each byte across calls: a value, -1 for a framing
        /// error or null for a timeout. They start at 0, not null, so a byte that has never been
        /// queried counts as a valid 0 in the combined address.
        /// </summary>
        private int? random_address_h = 0;
        private int? random_address_m = 0;
        private int? random_address_l = 0;

        /// <summary>
        /// Sets checkbox n for groups 0 to 7 from bit n of the GROUP_0_7 answer. For example, 0x05
        /// (0b00000101) checks groups 0 and 2 and clears the rest. Bits above bit 7 are never
        /// tested.
        /// </summary>
        private void SetGroup0_7Checkboxes(int? value) {
            // `is int` rules out a timeout (null), and `> -1` rules out a framing error. Only a
            // real answer sets the boxes from its bits.
            if (value is int && ((int)value) > -1) {
                cb_Group_0.Checked = (((int)value) & 0b00000001) == 0 ? false : true;
                cb_Group_1.Checked = (((int)value) & 0b00000010) == 0 ? false : true;
                cb_Group_2.Checked = (((int)value) & 0b00000100) == 0 ? false : true;
                cb_Group_3.Checked = (((int)value) & 0b00001000) == 0 ? false : true;
                cb_Group_4.Checked = (((int)value) & 0b00010000) == 0 ? false : true;
                cb_Group_5.Checked = (((int)value) & 0b00100000) == 0 ? false : true;
                cb_Group_6.Checked = (((int)value) & 0b01000000) == 0 ? false : true;
                cb_Group_7.Checked = (((int)value) & 0b10000000) == 0 ? false : true;
            } else {
                cb_Group_0.Checked = false;
                cb_Group_1.Checked = false;
                cb_Group_2.Checked = false;
                cb_Group_3.Checked = false;
                cb_Group_4.Checked = false;
                cb_Group_5.Checked = false;
                cb_Group_6.Checked = false;
                cb_Group_7.Checked = false;
            }
        }

        /// <summary>
        /// Works like SetGroup0_7Checkboxes with an offset of eight: bit n sets group n + 8. For
        /// example, 0x81 (0b10000001) checks groups 8 and 15 and clears groups 9 to 14.
        /// </summary>
        private void SetGroup8_15Checkboxes(int? value) {
            if (value is int && ((int)value) > -1) {
                cb_Group_8.Checked = (((int)value) & 0b00000001) == 0 ? false : true;
                cb_Group_9.Checked = (((int)value) & 0b00000010) == 0 ? false : true;
                cb_Group_10.Checked = (((int)value) & 0b00000100) == 0 ? false : true;
                cb_Group_11.Checked = (((int)value) & 0b00001000) == 0 ? false : true;
                cb_Group_12.Checked = (((int)value) & 0b00010000) == 0 ? false : true;
                cb_Group_13.Checked = (((int)value) & 0b00100000) == 0 ? false : true;
                cb_Group_14.Checked = (((int)value) & 0b01000000) == 0 ? false : true;
                cb_Group_15.Checked = (((int)value) & 0b10000000) == 0 ? false : true;
            } else {
                cb_Group_8.Checked = false;
                cb_Group_9.Checked = false;
                cb_Group_10.Checked = false;
                cb_Group_11.Checked = false;
                cb_Group_12.Checked = false;
                cb_Group_13.Checked = false;
                cb_Group_14.Checked = false;
                cb_Group_15.Checked = false;
            }
        }
    }
}
