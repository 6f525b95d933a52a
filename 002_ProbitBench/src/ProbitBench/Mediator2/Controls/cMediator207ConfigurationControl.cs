/*
 * Sends LED-module commands through the base class's send_single_command or
 * send_single_command_with_dtr, one per button click. The fade-time and the two dimming-curve
 * buttons also pass a byte value: the fade-time one takes it from the drop-down list, and each
 * curve button has its own fixed value. The other three buttons pass no value. Answers come back
 * through AnswerCallback.
 */
using ProbitConstants.DALI;
using ProbitConstants.DALI.Constants2;
using System;

namespace ProbitBench.Mediator2.Controls
{
    internal partial class cMediator207ConfigurationControl : aMediatorControl
    {

        public cMediator207ConfigurationControl()
        {
            InitializeComponent();

            // The list's 28 items are added in InitializeComponent, so this selection must follow
            // it. Without it SelectedIndex stays -1, which the fade-time handler would cast to
            // byte 255.
            DropDownList207DTRFastFadeTime.SelectedIndex = 0;

        }

        #region aMediatorControl interface methods
        /// <summary>
        /// The switch has only a default branch, so no answer leads to any action here.
        /// </summary>
        public void AnswerCallback(Constants.sDRSResult result, int? related_device_type, cCommandElement2 related_command)
        {
            switch (related_command.m_command)
            {
                default:
                    break;
            }
        }
        #endregion

        private void Button207StoreDTRAsFastFadeTime_Click(object sender, EventArgs e)
        {
            // The selected index is the DTR value itself: item "4 (100 ms)" has index 4 and is
            // sent as byte 4.
            send_single_command_with_dtr
                (
                    eDALICommand2.STORE_DTR_AS_FAST_FADE_TIME, null,
                    eDALIDeviceType2.LED_MODULES, (byte)DropDownList207DTRFastFadeTime.SelectedIndex,
                    null, null
                );
        }

        private void Button207SelectLogDimmingCurve_Click(object sender, EventArgs e)
        {
            // DTR 0 selects the logarithmic curve; the linear button sends this same command with
            // 1.
            send_single_command_with_dtr
                (
                    eDALICommand2.SELECT_DIMMING_CURVE, null,
                    eDALIDeviceType2.LED_MODULES, 0,
                    null, null
                );
        }

        private void Button207SelectLinDimmingCurve_Click(object sender, EventArgs e)
        {
            send_single_command_with_dtr
                (
                    eDALICommand2.SELECT_DIMMING_CURVE, null,
                    eDALIDeviceType2.LED_MODULES, 1,
                    null, null
                );
        }

        private void Button207EnableCurrentProtector_Click(object sender, EventArgs e)
        {
            send_single_command
                (
                    eDALICommand2.ENABLE_CURRENT_PROTECTOR, null,
                    eDALIDeviceType2.LED_MODULES
                );
        }

        private void Button207DisableCurrentProtector_Click(object sender, EventArgs e)
        {
            send_single_command
                (
                    eDALICommand2.DISABLE_CURRENT_PROTECTOR, null,
                    eDALIDeviceType2.LED_MODULES
                );
        }

        private void Button207RefSystemPower_Click(object sender, EventArgs e)
        {
            send_single_command
                (
                    eDALICommand2.REFERENCE_SYSTEM_POWER, null,
                    eDALIDeviceType2.LED_MODULES
                );
        }
    }
}
