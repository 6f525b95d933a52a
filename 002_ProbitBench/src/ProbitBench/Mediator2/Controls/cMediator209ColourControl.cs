/*
 * Turns clicks on a colour panel into commands for the DT8 device type. The constructor wraps each
 * text box in a cInt32LimitedText, and the GetCurrentTemp helpers read that wrapper's nullable
 * Value when a set button is clicked. ButtonClick_Handler picks the command by comparing the
 * clicked button's Name. Step, copy and activate buttons send a bare command through
 * send_single_command. Set buttons pass up to three extra values to send_single_command_with_dtr,
 * and two-byte values are split into a low and a high byte first.
 */
using System;
using System.Windows.Forms;
using ProbitConstants.DALI;
using SupportLibrary.LimitedText;
using SkinDesign.PelvoLia.Button;
using ProbitConstants.DALI.Constants2;

namespace ProbitBench.Mediator2.Controls
{
    internal partial class cMediator209ColourControl : aMediatorControl
    {
        /// <summary>
        /// The X, Y, Tc and Primary N wrappers get 0 and 65535 as their last two arguments, and the
        /// handler sends them as two bytes.
        /// </summary>
        private cInt32LimitedText m_temp_x;
        private cInt32LimitedText m_temp_y;
        private cInt32LimitedText m_temp_tc;
        private cInt32LimitedText m_temp_primary_n;
        /// <summary>
        /// The colour-channel and control wrappers get 0 and 255 as their last two arguments, and
        /// the handler sends each one as a single value.
        /// </summary>
        private cInt32LimitedText m_temp_r;
        private cInt32LimitedText m_temp_g;
        private cInt32LimitedText m_temp_b;
        private cInt32LimitedText m_temp_w;
        private cInt32LimitedText m_temp_a;
        private cInt32LimitedText m_temp_f;
        private cInt32LimitedText m_temp_rgbwaf_control;

        public cMediator209ColourControl()
        {
            // Must run first: the text boxes handed to the wrappers below are only created inside
            // InitializeComponent.
            InitializeComponent();
            //---
            m_temp_x = new cInt32LimitedText((Control)TextBox209TempX, 21845, 0, 65535);
            m_temp_y = new cInt32LimitedText((Control)TextBox209TempY, 21845, 0, 65535);
            m_temp_tc = new cInt32LimitedText((Control)TextBox209TempTc, 370, 0, 65535);
            m_temp_primary_n = new cInt32LimitedText((Control)TextBox209TempPrimaryN, 0, 0, 65535);
            m_temp_r = new cInt32LimitedText((Control)TextBox209TempR, 0, 0, 255);
            m_temp_g = new cInt32LimitedText((Control)TextBox209TempG, 0, 0, 255);
            m_temp_b = new cInt32LimitedText((Control)TextBox209TempB, 0, 0, 255);
            m_temp_w = new cInt32LimitedText((Control)TextBox209TempW, 0, 0, 255);
            m_temp_a = new cInt32LimitedText((Control)TextBox209TempA, 0, 0, 255);
            m_temp_f = new cInt32LimitedText((Control)TextBox209TempF, 0, 0, 255);
            m_temp_rgbwaf_control = new cInt32LimitedText((Control)TextBox209TempRGBWAFControl, 0, 0, 255);
            //---
            dd_209PrimaryN.SelectedIndex = 0;
        }
        //---
        public void AnswerCallback(ProbitConstants.DALI.Constants.sDRSResult result, int? related_device_type, cCommandElement2 related_command)
        {
        }
        private void ButtonClick_Handler(object sender, EventArgs e)
        {
            // Click and DoubleClick of every button both route here, so one handler serves the
            // whole panel.
            if(sender != null)
            {
                // Exact type comparison: a subclass of cButton would not match and its click would
                // be ignored.
                if(sender.GetType() == typeof(cButton))
                {
                    cButton btn = (cButton)sender;
                    if(btn.Name == Button209XStepUp.Name)
                    {
                        // Step, copy and activate commands carry no value; the null second
                        // argument and the DT8 device type are the same for all of them.
                        send_single_command(eDALICommand2.DA_TYPE8_X_COORDINATE_STEP_UP, null, eDALIDeviceType2.DT8);
                    }
                    else if(btn.Name == Button209XStepDown.Name)
                    {
                        send_single_command(eDALICommand2.DA_TYPE8_X_COORDINATE_STEP_DOWN, null, eDALIDeviceType2.DT8);
                    }
                    else if(btn.Name == Button209YStepUp.Name)
                    {
                        send_single_command(eDALICommand2.DA_TYPE8_Y_COORDINATE_STEP_UP, null, eDALIDeviceType2.DT8);
                    }
                    else if(btn.Name == Button209YStepDown.Name)
                    {
                        send_single_command(eDALICommand2.DA_TYPE8_Y_COORDINATE_STEP_DOWN, null, eDALIDeviceType2.DT8);
                    }
                    else if(btn.Name == Button209TcStepWarmer.Name)
                    {
                        send_single_command(eDALICommand2.DA_TYPE8_TC_STEP_WARMER, null, eDALIDeviceType2.DT8);
                    }
                    else if(btn.Name == Button209TcStepCooler.Name)
                    {
                        send_single_command(eDALICommand2.DA_TYPE8_TC_STEP_COOLER, null, eDALIDeviceType2.DT8);
                    }
                    else if(btn.Name == Button209CopyReportToTemp.Name)
                    {
                        send_single_command(eDALICommand2.DA_TYPE8_COPY_REPORT_TO_TEMP, null, eDALIDeviceType2.DT8);
                    }
                    else if(btn.Name == Button209Activate.Name)
                    {
                        send_single_command(eDALICommand2.DA_TYPE8_ACTIVATE, null, eDALIDeviceType2.DT8);
                    }
                    else if(btn.Name == Button209SetTempXY.Name)
                    {
                        //---
                        int? x = GetCurrentTempX();
                        int? y = GetCurrentTempY();

                        // Low byte first, then high byte: 4660 (0x1234) goes out as 52 (0x34) and
                        // 18 (0x12). If the text box yields null, the lifted operators pass null
                        // for both bytes. X is sent before Y.
                        send_single_command_with_dtr(eDALICommand2.DA_TYPE8_SET_TEMP_X, null, eDALIDeviceType2.DT8, x & 0xff, (x >> 8) & 0xff, null);
                        send_single_command_with_dtr(eDALICommand2.DA_TYPE8_SET_TEMP_Y, null, eDALIDeviceType2.DT8, y & 0xff, (y >> 8) & 0xff, null);
                    }
                    else if(btn.Name == Button209SetTempTc.Name)
                    {
                        //---
                        int? tc = GetCurrentTempTc();

                        send_single_command_with_dtr(eDALICommand2.DA_TYPE8_SET_TEMP_TC, null, eDALIDeviceType2.DT8, tc & 0xff, (tc >> 8) & 0xff, null);
                    }
                    else if(btn.Name == Button209TempPrimaryN.Name)
                    {
                        // The items are "0" to "5", so the index equals the primary number. With
                        // no selection, SelectedIndex is -1, which casts to 255 and fails the
                        // check below, so nothing is sent.
                        byte n = (byte)dd_209PrimaryN.SelectedIndex;
                        if(n < 6)
                        {
                            //---
                            int? temps_primary_n = GetCurrentTempPrimaryN();

                            // The Primary N value is split into low and high bytes like X and Y,
                            // and the chosen primary index goes as the third value.
                            send_single_command_with_dtr(eDALICommand2.DA_TYPE8_SET_TEMP_PRIMARY_N, null, eDALIDeviceType2.DT8,
                                                        temps_primary_n & 0xff, (temps_primary_n >> 8) & 0xff, n);
                        }
                    }
                    else if(btn.Name == Button209SetTempRGB.Name)
                    {
                        //---
                        send_single_command_with_dtr(eDALICommand2.DA_TYPE8_SET_TEMP_RGB_DIM_LEVEL, null, eDALIDeviceType2.DT8,
                                                    GetCurrentTempR(), GetCurrentTempG(), GetCurrentTempB());
                    }
                    else if(btn.Name == Button209SetTempWAF.Name)
                    {
                        //---
                        send_single_command_with_dtr(eDALICommand2.DA_TYPE8_SET_TEMP_WAF_DIM_LEVEL, null, eDALIDeviceType2.DT8,
                                                    GetCurrentTempW(), GetCurrentTempA(), GetCurrentTempF());
                    }
                    else if(btn.Name == Button209SetTempRGBWAFControl.Name)
                    {
                        // Only the first value slot is used here; the other two are sent as null.
                        send_single_command_with_dtr(eDALICommand2.DA_TYPE8_SET_TEMP_RGBWAF_CONTROL, null, eDALIDeviceType2.DT8,
                                                    GetCurrentTempRGBWAFControl(), null, null);
                    }
                }
            }
        }
        /// <summary>
        /// Each helper returns the wrapper's Value unchanged, so a null reaches the send call as it
        /// is.
        /// </summary>
        private int? GetCurrentTempX()
        {
            return m_temp_x.Value;
        }
        private int? GetCurrentTempY()
        {
            return m_temp_y.Value;
        }
        private int? GetCurrentTempTc()
        {
            return m_temp_tc.Value;
        }
        private int? GetCurrentTempPrimaryN()
        {
            return m_temp_primary_n.Value;
        }
        private int? GetCurrentTempR()
        {
            return m_temp_r.Value;
        }
        private int? GetCurrentTempG()
        {
            return m_temp_g.Value;
        }
        private int? GetCurrentTempB()
        {
            return m_temp_b.Value;
        }
        private int? GetCurrentTempW()
        {
            return m_temp_w.Value;
        }
        private int? GetCurrentTempA()
        {
            return m_temp_a.Value;
        }
        private int? GetCurrentTempF()
        {
            return m_temp_f.Value;
        }
        private int? GetCurrentTempRGBWAFControl()
        {
            return m_temp_rgbwaf_control.Value;
        }
    }
}
