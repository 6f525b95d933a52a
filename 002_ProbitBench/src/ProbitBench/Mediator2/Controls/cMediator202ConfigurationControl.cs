using ProbitConstants.DALI;
using static ProbitConstants.DALI.Constants;
using ProbitConstants.DALI.Constants2;
using SupportLibrary.LimitedText;
using System;
using System.Collections.Generic;

namespace ProbitBench.Mediator2.Controls
{
    /// <summary>The mediator2 configuration control for device type 202.</summary>
    internal partial class cMediator202ConfigurationControl : aMediatorControl
    {
        /// <summary>Emergency level setting.</summary>
        private readonly cInt32LimitedText m_dtr_emergency_level;

        /// <summary>Prolong time.</summary>
        private readonly cInt32LimitedText m_dtr_prolong_time;

        /// <summary>Test delay time.</summary>
        private readonly cInt32LimitedText m_dtr_test_delay_time;

        /// <summary>Test execution timeout.</summary>
        private readonly cInt32LimitedText m_dtr_test_execution_timeout;

        /// <summary>Function test interval.</summary>
        private readonly cInt32LimitedText m_dtr_function_test_interval;

        /// <summary>Duration test interval.</summary>
        private readonly cInt32LimitedText m_dtr_duration_test_interval;

        /// <summary>The default constructor.</summary>
        public cMediator202ConfigurationControl()
        {
            // The limited-text wrappers below need the text boxes that InitializeComponent
            // creates, so this call must come first.
            InitializeComponent();
            // Each wrapper is bound to one text box and given three figures. The handlers read the
            // value through the wrapper's Value, never from the text box directly.
            m_dtr_emergency_level = new cInt32LimitedText(TextBox202EmergencyLevel, 254, 1, 254);
            m_dtr_prolong_time = new cInt32LimitedText(TextBox202ProlongTime, 0, 0, 255);
            // This is the only field whose figures go past one byte (65535). That is why its click
            // handler sends two bytes through DTR0 instead of using send_single_command_with_dtr.
            // The designer's MaxLength of 5 leaves room for all five digits.
            m_dtr_test_delay_time = new cInt32LimitedText(TextBox202TestDelayTime, 0, 0, 65535);
            m_dtr_test_execution_timeout = new cInt32LimitedText(TextBox202TestExecutionTime, 7, 0, 255);
            m_dtr_function_test_interval = new cInt32LimitedText(TextBox202FunctionTestInterval, 7, 0, 255);
            // The figures here differ from the other interval field, so the two text boxes do not
            // accept the same values.
            m_dtr_duration_test_interval = new cInt32LimitedText(TextBox202DurationTestInterval, 52, 0, 97);
        }

        /// <summary>The generic answer/backward frame callback method.</summary>
        /// <param name="result">The raw result.</param>
        /// <param name="related_device_type">The related device type.</param>
        /// <param name="related_command">The related command.</param>
        public void AnswerCallback(sDRSResult result, int? related_device_type, cCommandElement2 related_command)
        {
            // The command number of the related element is read as an eDALICommand2 value.
            eDALICommand2 command = (eDALICommand2)related_command.m_command;
        }

        /// <summary>Handles the Perform DTR Selected Function (Reset Factory Default Settings) click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Button202PerformDTRFunction0_Click(object sender, EventArgs e)
        {
            // A fixed 0 is passed as the DTR value, not a text box value. This button therefore
            // always performs the DTR selected function 0.
            send_single_command_with_dtr((eDALICommand2)eDALICommand.DTR202_PERFORM_DTR_FUNCTION, block: null,
                select_device_type: eDALIDeviceType2.DeviceType202, 0, null, null);
        }

        /// <summary>Handles the Rest click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Button202Rest_Click(object sender, EventArgs e) => send_single_command(command: (eDALICommand2)eDALICommand.DTR202_REST, block: null, select_device_type: eDALIDeviceType2.DeviceType202);

        /// <summary>Handles the Inhibit click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Button202Inhibit_Click(object sender, EventArgs e) => send_single_command(command: (eDALICommand2)eDALICommand.DTR202_INHIBIT, block: null, select_device_type: eDALIDeviceType2.DeviceType202);

        /// <summary>Handles the Re-light / Reset Inhibit click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Button202RelightResetInhibit_Click(object sender, EventArgs e) => send_single_command(command: (eDALICommand2)eDALICommand.DTR202_RELIGHT_RESET_INHIBIT, block: null, select_device_type: eDALIDeviceType2.DeviceType202);

        /// <summary>Handles the Start Identification click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Button202StartIdentification_Click(object sender, EventArgs e) => send_single_command(command: (eDALICommand2)eDALICommand.DTR202_START_IDENTIFICATION, block: null, select_device_type: eDALIDeviceType2.DeviceType202);

        /// <summary>Handles the Reset Lamp Time click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Button202ResetLampTimer_Click(object sender, EventArgs e) => send_single_command(command: (eDALICommand2)eDALICommand.DTR202_RESET_LAMP_TIMER, block: null, select_device_type: eDALIDeviceType2.DeviceType202);

        //
        // emergency level
        //

        /// <summary>Gets the emergency level.</summary>
        /// <returns>The emergency level.</returns>
        private int? GetEmergencyLevel() => m_dtr_emergency_level.Value;

        /// <summary>Handles the Emergency Level click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Button202EmergencyLevel_Click(object sender, EventArgs e)
        {
            // The value comes from the emergency-level wrapper and may be null when the text box
            // holds no usable value.
            send_single_command_with_dtr((eDALICommand2)eDALICommand.DTR202_EMERGENCY_LEVEL, block: null,
                select_device_type: eDALIDeviceType2.DeviceType202, GetEmergencyLevel(), null, null);
        }

        //
        // prolong time
        //

        /// <summary>Gets the prolong time.</summary>
        /// <returns>The prolong time.</returns>
        private int? GetProlongTime() => m_dtr_prolong_time.Value;

        /// <summary>Handles the Prolong Time click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Button202ProlongTime_Click(object sender, EventArgs e)
        {
            // Sends the prolong time through the DTR together with the device type 202 select, in
            // the same way as the other single-byte settings.
            send_single_command_with_dtr((eDALICommand2)eDALICommand.DTR202_PROLONG_TIME, block: null,
                select_device_type: eDALIDeviceType2.DeviceType202, GetProlongTime(), null, null);
        }

        //
        // test delay time
        //

        /// <summary>Gets the test delay time.</summary>
        /// <returns>The test delay time.</returns>
        private int? GetTestDelayTime() => m_dtr_test_delay_time.Value;

        /// <summary>Handles the Test Delay Time click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Button202TestDelayTime_Click(object sender, EventArgs e)
        {
            // Read once, so both bytes are taken from the same value.
            int? buffer = GetTestDelayTime();
            // Nothing is sent when the text box holds no usable value. In that case neither byte
            // is written, so the device never gets only half of a new value.
            if (buffer != null)
            {
                // Splits the value into its two bytes. For example, 1000 (0x03E8) gives msb 3 and
                // lsb 232 (0xE8). The mask keeps each part within 0 to 255.
                int msb = ((int)buffer >> 8) & 0xFF;
                int lsb = ((int)buffer) & 0xFF;

                //
                // build command
                //
                List<cCommandElementBase> command_list = new List<cCommandElementBase>();
                // Order matters. Each byte is loaded into DTR0 and then stored by its own high- or
                // low-byte command before DTR0 is overwritten with the next byte. Reordering these
                // six entries would store the wrong byte in one or both halves.
                command_list.Add(new cCommandElement2((eDALICommand2)eDALICommand.DTR0, msb, null, null));
                // The device type is enabled again before each store command, not once for the
                // whole list. Each DTR202 store command is preceded by its own enable.
                command_list.Add(new cCommandElement2((eDALICommand2)eDALICommand.ENABLE_DEVICE_TYPE, 1, null, null));
                command_list.Add(new cCommandElement2((eDALICommand2)eDALICommand.DTR202_TEST_DELAY_TIME_HIGH_BYTE, null, null, null));
                // DTR0 is reused for the low byte only after the high-byte store command has been
                // queued. This keeps the value written by the high-byte command intact.
                command_list.Add(new cCommandElement2((eDALICommand2)eDALICommand.DTR0, lsb, null, null));
                command_list.Add(new cCommandElement2((eDALICommand2)eDALICommand.ENABLE_DEVICE_TYPE, 1, null, null));
                command_list.Add(new cCommandElement2((eDALICommand2)eDALICommand.DTR202_TEST_DELAY_TIME_LOW_BYTE, null, null, null));

                //
                // send command list
                //
                send_command_list(command_list);
            }
        }

        //
        // test execution timeout
        //

        /// <summary>Gets the test execution timout.</summary>
        /// <returns>The test execution timout.</returns>
        private int? GetTestExecutionTimout() => m_dtr_test_execution_timeout.Value;

        /// <summary>Handles the Test Exe.Timeout click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Button202TestExecutionTimeout_Click(object sender, EventArgs e)
        {
            // Uses the getter named GetTestExecutionTimout, which reads the wrapper bound to
            // TextBox202TestExecutionTime.
            send_single_command_with_dtr((eDALICommand2)eDALICommand.DTR202_TEST_EXECUTION_TIMEOUT, block: null,
                select_device_type: eDALIDeviceType2.DeviceType202, GetTestExecutionTimout(), null, null);
        }

        //
        // function test interval
        //

        /// <summary>Gets the function test interval.</summary>
        /// <returns>The function test interval.</returns>
        private int? GetFunctionTestInterval() => m_dtr_function_test_interval.Value;

        /// <summary>Handles the Fun. Test Interval click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Button202FunctionTestInterval_Click(object sender, EventArgs e)
        {
            // Single-byte setting sent through the DTR with the device type 202 select.
            send_single_command_with_dtr((eDALICommand2)eDALICommand.DTR202_FUNCTION_TEST_INTERVAL, block: null,
                select_device_type: eDALIDeviceType2.DeviceType202, GetFunctionTestInterval(), null, null);
        }

        //
        // duration test interval
        //

        /// <summary>Gets the duration test interval.</summary>
        /// <returns>The duration test interval.</returns>
        private int? GetDurationTestInterval() => m_dtr_duration_test_interval.Value;

        /// <summary>Handles the Dur. Test Interval click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Button202DurationTestInterval_Click(object sender, EventArgs e)
        {
            // Single-byte setting sent through the DTR with the device type 202 select. Its
            // wrapper was given the figures 52, 0 and 97, not those used for the function test
            // interval.
            send_single_command_with_dtr((eDALICommand2)eDALICommand.DTR202_DURATION_TEST_INTERVAL, block: null,
                select_device_type: eDALIDeviceType2.DeviceType202, GetDurationTestInterval(), null, null);
        }

        /// <summary>Handles the Stop Test click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Button202StopTest_Click(object sender, EventArgs e) => send_single_command(command: (eDALICommand2)eDALICommand.DTR202_STOP_TEST, block: null, select_device_type: eDALIDeviceType2.DeviceType202);

        /// <summary>Handles the Start Fun. Test click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Button202StartFunctionTest_Click(object sender, EventArgs e) => send_single_command(command: (eDALICommand2)eDALICommand.DTR202_START_FUNCTION_TEST, block: null, select_device_type: eDALIDeviceType2.DeviceType202);

        /// <summary>Handles the Start Dur. Test click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Button202StartDurationTest_Click(object sender, EventArgs e) => send_single_command(command: (eDALICommand2)eDALICommand.DTR202_START_DURATION_TEST, block: null, select_device_type: eDALIDeviceType2.DeviceType202);

        /// <summary>Handles the Reset Function Test Done Flag click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Button202ResetFunctionTestDoneFlag_Click(object sender, EventArgs e) => send_single_command(command: (eDALICommand2)eDALICommand.DTR202_RESET_FUNCTION_TEST_DONE_FLAG, block: null, select_device_type: eDALIDeviceType2.DeviceType202);

        /// <summary>Handles the Reset Duration Test Done Flag click.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Button202ResetDurationTestDoneFlag_Click(object sender, EventArgs e) => send_single_command(command: (eDALICommand2)eDALICommand.DTR202_RESET_DURATION_TEST_DONE_FLAG, block: null, select_device_type: eDALIDeviceType2.DeviceType202);
    }
}
