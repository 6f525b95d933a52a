/*
 * Holds shared warning texts, the program version and folder, and read access to the lab
 * transmission settings. Timing values come from DRS.cDRS.GetTransmittingParameters, and the
 * voltage levels and current limit come from cProbitDeviceData, so one call combines both sources.
 * IsStandardTransmissionParameters builds on that call and compares the result with a fixed
 * default set.
 */
using System.IO;
using System.Windows.Forms;
using DRS = ProbitBench.CommunicationHandler.DRS;

namespace CommonApplicationExchange
{
	public static class cCommonApplicationData
	{
		public const string SNIFFER_MODE_WARNING = "Please remove any devices with integrated DALI power supply connected to the DALI terminals. Otherwise this can cause damage to your Probit device. Press then OK.";
		public const string SNIFFER_MODE_WARNING_CAPTION = "Warning";

		public const string TRANSMISSION_PARAMETERS_WARNING = "The transmission parameters has been modified. It is recommended to use the default parameters.\r\n\r\nDo you want to restore the default testing parameters?";
		public const string TRANSMISSION_PARAMETERS_WARNING_CAPTION = "Warning";

		/// <summary>
		/// Both fields are set once, when the class is first used; m_program_path is the folder
		/// that holds the executable, without a file name.
		/// </summary>
		public static string m_program_version = Application.ProductVersion;
		public static string m_program_path = new FileInfo(Application.ExecutablePath).DirectoryName;

		/// <summary>
		/// Returns the laboratory transmission parameters
		/// </summary>
		public static void GetLabTranmissionParameters(ref ushort te_high, ref ushort te_low, ref byte rise_time, ref byte fall_time, ref double high_level, ref double low_level, ref double current_limit)
		{
			// The four timing values go by ref through the DRS call; the three level values are
			// copied from the shared device data afterwards.
			DRS.cDRS.GetTransmittingParameters(ref te_high, ref te_low, ref rise_time, ref fall_time);
			high_level = ProbitBench.cProbitBenchCF.cProbitDeviceData.high_level;
			low_level = ProbitBench.cProbitBenchCF.cProbitDeviceData.low_level;
			current_limit = ProbitBench.cProbitBenchCF.cProbitDeviceData.current_limit;
		}
		/// <summary>
		/// Returns the laboratory transmission parameters
		/// </summary>
		public static void GetLabTranmissionParameters(ref ushort? te_high, ref ushort? te_low, ref byte? rise_time, ref byte? fall_time, ref double? high_level, ref double? low_level, ref double? current_limit)
		{
			// Null inputs become 0 before the DRS call, because a nullable cannot be passed by ref
			// to a plain parameter; after the copy-back, all four timing outputs are non-null.
			ushort _te_high = 0;
			ushort _te_low = 0;
			byte _rise_time = 0;
			byte _fall_time = 0;
			if (te_high != null) _te_high = te_high.Value;
			if (te_low != null) _te_low = te_low.Value;
			if (rise_time != null) _rise_time = rise_time.Value;
			if (fall_time != null) _fall_time = fall_time.Value;
			DRS.cDRS.GetTransmittingParameters(ref _te_high, ref _te_low, ref _rise_time, ref _fall_time);
			te_high = _te_high;
			te_low = _te_low;
			rise_time = _rise_time;
			fall_time = _fall_time;
			high_level = ProbitBench.cProbitBenchCF.cProbitDeviceData.high_level;
			low_level = ProbitBench.cProbitBenchCF.cProbitDeviceData.low_level;
			current_limit = ProbitBench.cProbitBenchCF.cProbitDeviceData.current_limit;
		}

		/// <summary>
		/// Return whether the bus supply on or not
		/// </summary>
		public static bool IsBusSupplyActive()
		{
			// True only on a lab device with stage 1 or 2 selected; any other stage value,
			// including 0, gives false.
			return ProbitBench.cProbitBenchCF.cProbitDeviceInformation.IsProbitLab() && (ProbitBench.cProbitBenchCF.cProbitDeviceData.stage_selected == 1 || ProbitBench.cProbitBenchCF.cProbitDeviceData.stage_selected == 2);
		}

		/// <summary>
		/// Return whether the standard transmission parameters are used or not
		/// </summary>
		public static bool IsStandardTransmissionParameters()
		{
			ushort te_high = 0;
			ushort te_low = 0;
			byte rise_time = 0;
			byte fall_time = 0;
			double high_level = 0;
			double low_level = 0;
			double current_limit = 0;
			GetLabTranmissionParameters(ref te_high, ref te_low, ref rise_time, ref fall_time, ref high_level, ref low_level, ref current_limit);
			// Each of the seven values must equal its constant exactly, and the doubles are
			// compared with ==, so a high level of 16.0000001 already counts as non-standard.
			if (te_high == 417 && te_low == 417 && rise_time == 50 && fall_time == 50 && high_level == 16d && low_level == 0d && current_limit == 230d)
			{
				return true;
			}
			return false;
		}
	}
}
