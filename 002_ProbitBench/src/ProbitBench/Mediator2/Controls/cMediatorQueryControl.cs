/*
 * Shows two bitmask values as checkbox states: one method maps a value onto group boxes 0 to 7,
 * the other maps a value onto boxes 8 to 15. Both test the same low eight bits, so neither reads
 * bits above 128.
 */
using SkinDesign.PelvoLia.CheckBox;
using SkinDesign.PelvoLia.GroupBox;
using SkinDesign.PelvoLia.Panel;
using ProbitConstants;
using System.Collections.Concurrent;
using SupportLibrary;

namespace ProbitBench.Mediator2.Controls
{
    //=======================================================
    internal partial class cMediatorQueryControl : aMediatorControl
    {
        /// <summary>
        /// Each box gets its own bit, and every box is written on each call, so earlier states
        /// never linger.
        /// </summary>
        private void SetGroup0_7Checkboxes(int? value)
        {
            // A null or negative value clears all eight boxes instead of reading its bits.
            if (value != null && value > -1)
            {
                // Bit weights double per box. For example, 5 (binary 101) checks boxes 0 and 2 and
                // clears the other six.
                cb_Group_0.Checked = (value & 1) != 0 ? true : false;
                cb_Group_1.Checked = (value & 2) != 0 ? true : false;
                cb_Group_2.Checked = (value & 4) != 0 ? true : false;
                cb_Group_3.Checked = (value & 8) != 0 ? true : false;
                cb_Group_4.Checked = (value & 16) != 0 ? true : false;
                cb_Group_5.Checked = (value & 32) != 0 ? true : false;
                cb_Group_6.Checked = (value & 64) != 0 ? true : false;
                cb_Group_7.Checked = (value & 128) != 0 ? true : false;
            }
            else
            {
                // Boxes are cleared one by one, matching the eight bit tests above.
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
        /// Takes its own value rather than bits 8 to 15 of a shared one.
        /// </summary>
        private void SetGroup8_15Checkboxes(int? value)
        {
            if (value != null && value > -1)
            {
                // Bit 1 maps to box 8. For example, 3 checks boxes 8 and 9, and 256 checks none.
                cb_Group_8.Checked  = (value & 1)   != 0 ? true : false;
                cb_Group_9.Checked  = (value & 2)   != 0 ? true : false;
                cb_Group_10.Checked = (value & 4)   != 0 ? true : false;
                cb_Group_11.Checked = (value & 8)   != 0 ? true : false;
                cb_Group_12.Checked = (value & 16)  != 0 ? true : false;
                cb_Group_13.Checked = (value & 32)  != 0 ? true : false;
                cb_Group_14.Checked = (value & 64)  != 0 ? true : false;
                cb_Group_15.Checked = (value & 128) != 0 ? true : false;
            }
            else
            {
                cb_Group_8.Checked  = false;
                cb_Group_9.Checked  = false;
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
