/*
 * Lowers a timeout value in place by a device-specific amount chosen by correction type and two
 * sizes. The device type is queried through cProbitFramework, and the result is clamped so it
 * never goes below zero.
 */
using System;


using ProbitBench.ProbitFramework;

namespace ProbitBench
{
	internal static class cCorrection
	{
		public enum eCorrectionType
		{
			MIN_TIMEOUT_AFTER_LAST_LOOP = 0,
			MIN_TIMEOUT_AFTER_OTHER_LOOP = 1
		}

		/// <summary>
		/// Devices other than the listed types get no correction, and value is left unchanged. On a
		/// Lab device, MIN_TIMEOUT_AFTER_LAST_LOOP sums to -1230, so a value of 1000 becomes -230
		/// and is clamped to 0.
		/// </summary>
		public static void ApplyCorrection(eCorrectionType correction_type, ref uint value, int depending_size1, int depending_size2)
		{
			int correction = 0;
			int val = (int)value;

			if (cProbitFramework.cProbitDeviceInformation.IsProbitLab() == true)
			{
				switch (correction_type)
				{
					case eCorrectionType.MIN_TIMEOUT_AFTER_LAST_LOOP:
						correction += -125;
						correction += -5;
						correction += -1057;
						correction += -13;
						correction -= 30;	// Wait time of command!
						break;
					case eCorrectionType.MIN_TIMEOUT_AFTER_OTHER_LOOP:
						correction += -1057;
						correction += -13;
						break;
				}
			}
			else if (cProbitFramework.cProbitDeviceInformation.IsProbitLab2() == true)
			{
				switch (correction_type)
				{
					case eCorrectionType.MIN_TIMEOUT_AFTER_LAST_LOOP:
						// Math.Round rounds midpoints to even, so size2 = 1 gives 2.5 rounded to
						// 2, and size2 = 3 gives 7.5 rounded to 8. With sizes 10 and 4, 23 + 10 +
						// 34 = 67 is subtracted.
						double depending_size1_corr = Math.Round(2.3 * depending_size1);
						double depending_size2_corr = Math.Round(2.5 * depending_size2);
						double decrement = depending_size1_corr + depending_size2_corr;
						correction += Convert.ToInt32(-decrement);
						correction += -34;
						break;
					case eCorrectionType.MIN_TIMEOUT_AFTER_OTHER_LOOP:
						correction += -23;
						break;
				}
			}
			else if ((cProbitFramework.cProbitDeviceInformation.IsProbitSniffer() == true) || (cProbitFramework.cProbitDeviceInformation.IsProbitDiagnostic() == true))
			{
				switch (correction_type)
				{
					case eCorrectionType.MIN_TIMEOUT_AFTER_LAST_LOOP:
						double depending_size1_corr = Math.Round(2.3 * depending_size1);
						double depending_size2_corr = Math.Round(2.5 * depending_size2);
						double decrement = depending_size1_corr + depending_size2_corr;
						correction += Convert.ToInt32(-decrement);
						correction += -24;
						break;
					case eCorrectionType.MIN_TIMEOUT_AFTER_OTHER_LOOP:
						correction += -13;
						break;
				}
			}

			if (correction != 0)
			{
				val += correction;
				if (val < 0)
				{
					value = 0;
				}
				else
				{
					value = (uint)val;
				}
			}
		}
	}
}
