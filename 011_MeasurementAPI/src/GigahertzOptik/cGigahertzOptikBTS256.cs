using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using SupportLibrary.Reflection;

namespace MeasurementAPI.GigahertzOptik
{
	/// <summary>
	/// Representing helper class to access the external dotnet library GOMDBTS256DOTNET.dll from Gigahertz-Optik.
	/// </summary>
	public static class cGigahertz_Optik_BTS256_Wrapper
	{
		#region " instance variables "

		private static Assembly m_GOMDBTS256DOTNET = null;
		private static Type m_MDBTS256 = null;
		#endregion

		#region " BTS256 wrapped methods "

		internal static bool IsAssemblyAvailable()
		{
			// Any exception while checking the file is reported as unavailable.
			try
			{
				// The path is relative, so the check depends on the process working directory.
				FileInfo file_info = new FileInfo(Path.Combine("External", "GOMDBTS256DOTNET.dll"));
				return (file_info.Exists);
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Check if GOMDBTS256DOTNET.dll external dotnet library loading was successful.
		/// </summary>
		/// <returns>TRUE if successful, otherwise the external dotnet library is not available.</returns>
		internal static bool IsLoaded()
		{
			// Both the assembly and the device type must be resolved; the device classes test this
			// before creating an instance.
			return ((m_GOMDBTS256DOTNET != null) && (m_MDBTS256 != null));
		}

		/// <summary>
		/// BTS256: Wrapper to check if the dotnet library is available and load it.
		/// </summary>
		/// <returns>TRUE if successful loaded, otherwise FALSE.</returns>
		internal static bool LoadAssembly()
		{
			try
			{
				FileInfo file_info = new FileInfo(Path.Combine("External", "GOMDBTS256DOTNET.dll"));
				m_GOMDBTS256DOTNET = Assembly.LoadFile(file_info.FullName);
			}
			catch (Exception)
			{
				m_GOMDBTS256DOTNET = null;
			}

			if (m_GOMDBTS256DOTNET != null)
			{
				try
				{
					// The full type name must match the one inside the vendor assembly exactly.
					m_MDBTS256 = m_GOMDBTS256DOTNET.GetType("Gigahertz_Optik_BTS256.MDBTS256");
					return true;
				}
				catch (Exception)
				{
					// On failure only the assembly reference is dropped, so IsLoaded stays false.
					m_GOMDBTS256DOTNET = null;
				}
			}
			return false;
		}

		/// <summary>
		/// BTS256: Wrapper to create class instance.
		/// </summary>
		/// <param name="device">Device file name</param>
		/// <returns>Class instance, otherwise NULL.</returns>
		internal static object CreateMDBTS256(string device)
		{
			if (m_GOMDBTS256DOTNET != null)
			{
				try
				{
					// Any failure to construct the instance returns null instead of throwing.
					return cReflection.CreateInstance(m_MDBTS256, new object[] { device });
				}
				catch (Exception)
				{
				}
			}
			return null;
		}

		/// <summary>
		/// BTS256: Wrapper for MDBTS256.GetSerial.
		/// </summary>
		/// <param name="instance">Class instance</param>
		/// <param name="value">Returned char array with blank.</param>
		/// <returns>>=0 if successful, otherwise library error.</returns>
		internal static int GetSerial(object instance, char[] value)
		{
			// Every wrapper returns -1 for a null instance or for any reflection or cast failure.
			// -1 therefore cannot be told apart from a library error code of -1.
			if (instance == null)
				return -1;

			int ret_val = -1;
			try
			{
				// The vendor method fills the char array that is passed in. Its contents are read
				// later by the caller.
				ret_val = (int)cReflection.InvokeMethod("GetSerial", new object[] { value }, instance);
			}
			catch
			{
				ret_val = -1;
			}
			return ret_val;
		}

		/// <summary>
		/// BTS256: Wrapper for MDBTS256.IntegralSetIntegrationTimeInMs.
		/// </summary>
		/// <param name="instance">Class instance</param>
		/// <param name="timeInMs">Time in ms.</param>
		/// <returns>>=0 if successful, otherwise library error.</returns>
		internal static int IntegralSetIntegrationTimeInMs(object instance, int timeInMs)
		{
			if (instance == null)
				return -1;

			int ret_val = -1;
			try
			{
				ret_val = (int)cReflection.InvokeMethod("IntegralSetIntegrationTimeInMs", new object[] { timeInMs }, instance);
			}
			catch
			{
				ret_val = -1;
			}
			return ret_val;
		}

		/// <summary>
		/// BTS256: Wrapper for MDBTS256.SpectralSetEnabled.
		/// </summary>
		/// <param name="instance">Class instance</param>
		/// <param name="enabled">TRUE enabled, otherwise FALSE.</param>
		/// <returns>>=0 if successful, otherwise library error.</returns>
		internal static int SpectralSetEnabled(object instance, bool enabled)
		{
			if (instance == null)
				return -1;

			int ret_val = -1;
			try
			{
				ret_val = (int)cReflection.InvokeMethod("SpectralSetEnabled", new object[] { enabled }, instance);
			}
			catch
			{
				ret_val = -1;
			}
			return ret_val;
		}

		/// <summary>
		/// BTS256: Wrapper for MDBTS256.SpectralSetIntegrationTimeInMs.
		/// </summary>
		/// <param name="instance">Class instance</param>
		/// <param name="timeInMs">Time in ms.</param>
		/// <returns>>=0 if successful, otherwise library error.</returns>
		internal static int SpectralSetIntegrationTimeInMs(object instance, int timeInMs)
		{
			if (instance == null)
				return -1;

			int ret_val = -1;
			try
			{
				ret_val = (int)cReflection.InvokeMethod("SpectralSetIntegrationTimeInMs", new object[] { timeInMs }, instance);
			}
			catch
			{
				ret_val = -1;
			}
			return ret_val;
		}

		/// <summary>
		/// BTS256: Wrapper for MDBTS256.SpectralSetIntegrationTimeMaxInMs.
		/// </summary>
		/// <param name="instance">Class instance</param>
		/// <param name="timeInMs">Time in ms.</param>
		/// <returns>>=0 if successful, otherwise library error.</returns>
		internal static int SpectralSetIntegrationTimeMaxInMs(object instance, int timeInMs)
		{
			if (instance == null)
				return -1;

			int ret_val = -1;
			try
			{
				ret_val = (int)cReflection.InvokeMethod("SpectralSetIntegrationTimeMaxInMs", new object[] { timeInMs }, instance);
			}
			catch
			{
				ret_val = -1;
			}
			return ret_val;
		}

		/// <summary>
		/// BTS256: Wrapper for MDBTS256.MeasureDark.
		/// </summary>
		/// <param name="instance">Class instance</param>
		/// <returns>>=0 if successful, otherwise library error.</returns>
		internal static int MeasureDark(object instance)
		{
			if (instance == null)
				return -1;

			int ret_val = -1;
			try
			{
				ret_val = (int)cReflection.InvokeMethod("MeasureDark", null, instance);
			}
			catch
			{
				ret_val = -1;
			}
			return ret_val;
		}

		/// <summary>
		/// BTS256: Wrapper for MDBTS256.Measure.
		/// </summary>
		/// <param name="instance">Class instance</param>
		/// <returns>>=0 if successful, otherwise library error.</returns>
		internal static int Measure(object instance)
		{
			if (instance == null)
				return -1;

			int ret_val = -1;
			try
			{
				ret_val = (int)cReflection.InvokeMethod("Measure", null, instance);
			}
			catch
			{
				ret_val = -1;
			}
			return ret_val;
		}

		/// <summary>
		/// BTS256: Wrapper for MDBTS256.GetColour.
		/// </summary>
		/// <param name="instance">Class instance</param>
		/// <param name="UpperX">Return of double.</param>
		/// <param name="UpperY">Return of double.</param>
		/// <param name="UpperZ">Return of double.</param>
		/// <param name="COLx">Return of double.</param>
		/// <param name="COLy">Return of double.</param>
		/// <param name="us">Return of double.</param>
		/// <param name="vs">Return of double.</param>
		/// <param name="CCT">Return of double.</param>
		/// <param name="domWL">Return of double.</param>
		/// <returns>>=0 if successful, otherwise library error.</returns>
		internal static int GetColour(object instance, out double UpperX, out double UpperY, out double UpperZ, out double COLx, out double COLy, out double us, out double vs, out double CCT, out double domWL)
		{
			UpperX = 0;
			UpperY = 0;
			UpperZ = 0;
			COLx = 0;
			COLy = 0;
			us = 0;
			vs = 0;
			CCT = 0;
			domWL = 0;
			if (instance == null)
				return -1;

			int ret_val = -1;
			// Nine empty slots are passed as out arguments; reflection writes the results back
			// into this array.
			object[] array = new object[9];
			object res = null;
			try
			{
				res = cReflection.InvokeMethod("GetColour", array, instance);
				ret_val = (int)res;
			}
			catch
			{
				// A failure raises a modal message box, so this call blocks until the user
				// confirms it.
				if (res == null)
					MessageBox.Show("Failed to call GetColour. result = null", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				else
					MessageBox.Show("Failed to call GetColour. result = " + res.ToString() + "/" + res.GetType().ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				ret_val = -1;
			}

			// The out values are read only when the call itself succeeded. A cast failure still
			// turns the result into -1.
			if (ret_val != -1)
			{
				try
				{
					UpperX = (double)array[0];
					UpperY = (double)array[1];
					UpperZ = (double)array[2];
					COLx = (double)array[3];
					COLy = (double)array[4];
					us = (double)array[5];
					vs = (double)array[6];
					CCT = (double)array[7];
					domWL = (double)array[8];
				}
				catch
				{
					string values = "";
					foreach (object c in array)
					{
						if (c == null)
							values = values + "[null]";
						else
							values = values + "[" + c.ToString() + "/" + c.GetType().ToString() + "]";
					}
					MessageBox.Show("Failed to convert GetColour return values. result = " + ret_val.ToString() + ", " + values, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					ret_val = -1;
				}
			}

			return ret_val;
		}

		/// <summary>
		/// BTS256: Wrapper for GetCWValue.
		/// </summary>
		/// <param name="instance">Class instance</param>
		/// <param name="value">Return lux of double.</param>
		/// <returns>>=0 if successful, otherwise library error.</returns>
		internal static int GetCWValue(object instance, out double value)
		{
			value = 0;
			if (instance == null)
				return -1;

			int ret_val = -1;
			try
			{
				object[] array = new object[1];
				object res = cReflection.InvokeMethod("GetCWValue", array, instance);
				value = (double)array[0];
				ret_val = (int)res;
			}
			catch
			{
				ret_val = -1;
			}
			return ret_val;
		}

		/// <summary>
		/// BTS256: Wrapper for GetFlicker.
		/// </summary>
		/// <param name="instance">Class instance</param>
		/// <param name="Emax">Returned Emax of double.</param>
		/// <param name="Emin">Returned Emin of double.</param>
		/// <param name="percent">Returned percent of double.</param>
		/// <param name="index">Returned index of double.</param>
		/// <param name="frequency">Returned frequency of double.</param>
		/// <returns>>=0 if successful, otherwise library error.</returns>
		internal static int GetFlicker(object instance, out double Emax, out double Emin, out double percent, out double index, out double frequency)
		{
			Emax = 0;
			Emin = 0;
			percent = 0;
			index = 0;
			frequency = 0;
			if (instance == null)
				return -1;

			int ret_val = -1;
			try
			{
				object[] array = new object[5];
				// Calls the vendor method named "GetColour" with a five-slot array.
				object res = cReflection.InvokeMethod("GetColour", array, instance);
				Emax = (double)array[0];
				Emin = (double)array[1];
				percent = (double)array[2];
				index = (double)array[3];
				frequency = (double)array[4];
				ret_val = (int)res;
			}
			catch
			{
				ret_val = -1;
			}
			return ret_val;
		}


		/// <summary>
		/// BTS256: Wrapper for Dispose.
		/// </summary>
		/// <param name="instance">Class instance</param>
		internal static void Dispose(object instance)
		{
			if (instance == null)
				return;

			try
			{
				cReflection.InvokeMethod("Dispose", null, instance);
			}
			catch
			{
			}
		}

		#endregion
	}

	/// <summary>
	/// This class provide basic access for the Gigahertz-Optik BTS256 device as black-box. For custom handling, please contact Gigahertz-Optik
	/// </summary>
	public class cGigahertzOptikBTS256
	{
		#region " instance variables "
		bool m_connected;
		object m_p_device;
		int? m_serial_number;
		#endregion

		#region " instance properties "

		/// <summary>
		/// Representing if the device init was successful. If FALSE use Init() to detect and connect the device.
		/// </summary>
		public Boolean IsConnected
		{
			get { return ((m_connected) && (m_p_device != null)); }
		}

		/// <summary>
		/// Representing device serial number or NULL.
		/// </summary>
		public int? SerialNumber
		{
			get { return m_serial_number; }
		}

		#endregion

		#region " instance methods "

		/// <summary>
		/// Perform BTS256 library initialization.
		/// </summary>
		public void Init()
		{
			this.Uninit();
			if (!cGigahertz_Optik_BTS256_Wrapper.IsLoaded())
				cGigahertz_Optik_BTS256_Wrapper.LoadAssembly();
			if (cGigahertz_Optik_BTS256_Wrapper.IsLoaded())
			{
				m_p_device = cGigahertz_Optik_BTS256_Wrapper.CreateMDBTS256("BTS256_0");
				if (m_p_device != null)
				{
					// Init closes any previous device first. Only a successful serial read marks
					// the device connected.
					char[] serial = new char[40];    // make it a bit bigger
					if (cGigahertz_Optik_BTS256_Wrapper.GetSerial(m_p_device, serial) == 0)
					{
						// These integration times and one dark measurement are set once on
						// connect. DoMeasurement depends on this dark reference.
						cGigahertz_Optik_BTS256_Wrapper.IntegralSetIntegrationTimeInMs(m_p_device, 100);
						cGigahertz_Optik_BTS256_Wrapper.SpectralSetEnabled(m_p_device, true);
						cGigahertz_Optik_BTS256_Wrapper.SpectralSetIntegrationTimeInMs(m_p_device, 100);
						cGigahertz_Optik_BTS256_Wrapper.SpectralSetIntegrationTimeMaxInMs(m_p_device, 2000);
						cGigahertz_Optik_BTS256_Wrapper.MeasureDark(m_p_device);
						// Int32.Parse throws if the filled buffer is not purely digits, for
						// example unused trailing characters. The exception leaves Init with
						// m_connected still false.
						m_serial_number = Int32.Parse(new String(serial));
						m_connected = true;
					}
				}
			}
		}

		/// <summary>
		/// Perform BTS256 library un-initialization.
		/// </summary>
		public void Uninit()
		{
			cGigahertz_Optik_BTS256_Wrapper.Dispose(m_p_device);
			m_p_device = null;
			m_serial_number = null;
			m_connected = false;
		}

		/// <summary>
		/// Performs a new black-box BTS256 measurement with integration time 100 ms.
		/// </summary>
		/// <returns>TRUE if successful, otherwise FALSE.</returns>
		public bool DoMeasurement()
		{
			if (!this.IsConnected)
				return false;
			int res = cGigahertz_Optik_BTS256_Wrapper.Measure(m_p_device);
			// res keeps the first result and res2 the dark-measurement result, so the error
			// message can show all three codes.
			int res1 = res;
			int res2 = res;
			if (res != 0)
			{
				if (res1 == -1)
					res2 = cGigahertz_Optik_BTS256_Wrapper.MeasureDark(m_p_device);
				else
					this.Init();

				res1 = cGigahertz_Optik_BTS256_Wrapper.Measure(m_p_device);
				if (res1 != 0)
					MessageBox.Show("Failed to perfom measurement! r1 = " + res.ToString() + " | r2 = " + res1.ToString() + " | r3 = " + res2.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return (res1 == 0);
		}

		/// <summary>
		/// Performs a new black-box BTS256 referencing measurement.
		/// </summary>
		/// <returns>TRUE if successful, otherwise FALSE.</returns>
		public bool DoReferencing()
		{
			if (!this.IsConnected)
				return false;
			int res = cGigahertz_Optik_BTS256_Wrapper.MeasureDark(m_p_device);
			// Retries once. Any error other than -1 reconnects first.
			if (res != 0)
			{
				if (res != -1)
					this.Init();
				res = cGigahertz_Optik_BTS256_Wrapper.MeasureDark(m_p_device);
			}
			return (res == 0);
		}

		/// <summary>
		/// Receives the accumulated BTS256 black-box illuminance in [lux]. Method has to be called after successful DoMeasurement().
		/// </summary>
		/// <param name="lux">Returned white integrated value iun [lux].</param>
		/// <param name="new_measurement">If TRUE also performs a new measurement.</param>
		/// <returns>TRUE if successful, otherwise FALSE.</returns>
		public bool GetPhotopicMeasurement(ref int lux, bool new_measurement = false)
		{
			if (!this.IsConnected)
				return false;
			if (new_measurement && !this.DoMeasurement())
				return false;

			double white_integral;
			int ret_val;
			ret_val = cGigahertz_Optik_BTS256_Wrapper.GetCWValue(m_p_device, out white_integral);
			if(ret_val==0)
				lux = (int)white_integral;

			return (ret_val == 0);
		}

		/// <summary>
		/// Receives the accumulated BTS256 black-box color temperature measurement in [K]. Method has to be called after successful DoMeasurement().
		/// </summary>
		/// <param name="tc">Returned temperature value in [K].</param>
		/// <param name="new_measurement">If TRUE also performs a new measurement.</param>
		/// <returns>TRUE if successful, otherwise FALSE.</returns>
		public bool GetTcMeasurement(ref int tc, bool new_measurement = false)
		{
			if (!this.IsConnected)
				return false;
			if (new_measurement && !this.DoMeasurement())
				return false;

			double UpperX, UpperY, UpperZ, COLx, COLy, us, vs, CCT, domWL;
			int ret_val;
			ret_val = cGigahertz_Optik_BTS256_Wrapper.GetColour(m_p_device, out UpperX, out UpperY, out UpperZ, out COLx, out COLy, out us, out vs, out CCT, out domWL);
			if (ret_val == 0)
				tc = (int)CCT;

			return (ret_val == 0);
		}

		/// <summary>
		/// Receives the accumulated BTS256 black-box x and y color point measurement. Method has to be called after successful DoMeasurement().
		/// </summary>
		/// <param name="x">Returned X value.</param>
		/// <param name="y">Returned Y value.</param>
		/// <param name="new_measurement">If TRUE also performs a new measurement.</param>
		/// <returns>TRUE if successful, otherwise FALSE.</returns>
		public bool GetXYMeasurement(ref double x, ref double y, bool new_measurement = false)
		{
			if (!this.IsConnected)
				return false;
			if (new_measurement && !this.DoMeasurement())
				return false;

			double UpperX, UpperY, UpperZ, COLx, COLy, us, vs, CCT, domWL;
			int ret_val = cGigahertz_Optik_BTS256_Wrapper.GetColour(m_p_device, out UpperX, out UpperY, out UpperZ, out COLx, out COLy, out us, out vs, out CCT, out domWL);
			if (ret_val == 0)
			{
				x = COLx;
				y = COLy;
			}

			return (ret_val == 0);
		}

		/// <summary>
		/// Receives the accumulated BTS256 black-box flicker measurement components. Method has to be called after successful DoMeasurement().
		/// </summary>
		/// <param name="Emax">Returned Emax value.</param>
		/// <param name="Emin">Returned Emin value.</param>
		/// <param name="percent">Returned percent value.</param>
		/// <param name="index">Returned index value.</param>
		/// <param name="frequency">Returned frequency value.</param>
		/// <param name="new_measurement">If TRUE also performs a new measurement.</param>
		/// <returns>TRUE if successful, otherwise FALSE.</returns>
		public bool GetFlickerMeasurement(ref double Emax, ref double Emin, ref double percent, ref double index, ref double frequency, bool new_measurement = false)
		{
			if (!this.IsConnected)
				return false;
			if (new_measurement && !this.DoMeasurement())
				return false;

			return (cGigahertz_Optik_BTS256_Wrapper.GetFlicker(m_p_device, out Emax, out Emin, out percent, out index, out frequency) == 0);
		}

		#endregion
	}
}
