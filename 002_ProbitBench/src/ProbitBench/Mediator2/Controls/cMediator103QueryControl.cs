/*
 * Two methods each map an integer bitmask onto a bank of eight group checkboxes, one checkbox per
 * bit from lowest to highest. Only the low eight bits are read, so higher bits have no effect.
 */
using ProbitConstants;
using ProbitBench.Mediator2;

namespace ProbitBench.Mediator2.Controls
{
    internal partial class cMediator103QueryControl : aMediatorControl
    {
		/// <summary>
		/// Bit 0 sets cb_Group_16 and bit 7 sets cb_Group_23; for example, value 5 (binary 101)
		/// checks groups 16 and 18 and clears the other six.
		/// </summary>
		private void SetGroup16_23Checkboxes(int? value)
		{
			// A null or negative value clears the whole bank.
			if (value != null && value > -1)
			{
				cb_Group_16.Checked = ((value & (1 << 0)) != 0);
				cb_Group_17.Checked = ((value & (1 << 1)) != 0);
				cb_Group_18.Checked = ((value & (1 << 2)) != 0);
				cb_Group_19.Checked = ((value & (1 << 3)) != 0);
				cb_Group_20.Checked = ((value & (1 << 4)) != 0);
				cb_Group_21.Checked = ((value & (1 << 5)) != 0);
				cb_Group_22.Checked = ((value & (1 << 6)) != 0);
				cb_Group_23.Checked = ((value & (1 << 7)) != 0);
			}
			else
			{
				cb_Group_16.Checked = false;
				cb_Group_17.Checked = false;
				cb_Group_18.Checked = false;
				cb_Group_19.Checked = false;
				cb_Group_20.Checked = false;
				cb_Group_21.Checked = false;
				cb_Group_22.Checked = false;
				cb_Group_23.Checked = false;
			}
		}

		/// <summary>
		/// Uses the same bit layout for groups 24 to 31; for example, 130 (binary 10000010) checks
		/// groups 25 and 31.
		/// </summary>
		private void SetGroup24_31Checkboxes(int? value)
		{
			if (value != null && value > -1)
			{
				cb_Group_24.Checked = ((value & (1 << 0)) != 0);
				cb_Group_25.Checked = ((value & (1 << 1)) != 0);
				cb_Group_26.Checked = ((value & (1 << 2)) != 0);
				cb_Group_27.Checked = ((value & (1 << 3)) != 0);
				cb_Group_28.Checked = ((value & (1 << 4)) != 0);
				cb_Group_29.Checked = ((value & (1 << 5)) != 0);
				cb_Group_30.Checked = ((value & (1 << 6)) != 0);
				cb_Group_31.Checked = ((value & (1 << 7)) != 0);
			}
			else
			{
				cb_Group_24.Checked = false;
				cb_Group_25.Checked = false;
				cb_Group_26.Checked = false;
				cb_Group_27.Checked = false;
				cb_Group_28.Checked = false;
				cb_Group_29.Checked = false;
				cb_Group_30.Checked = false;
				cb_Group_31.Checked = false;
			}
		}
	}
}
