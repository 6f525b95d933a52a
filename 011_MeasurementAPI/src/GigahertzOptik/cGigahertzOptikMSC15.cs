using System;
using System.IO;
using System.Reflection;
using SupportLibrary.Reflection;

namespace MeasurementAPI.GigahertzOptik
{
	/// <summary>
	/// Representing helper class to access the external dotnet library GOMDMSC15DOTNET.dll from Gigahertz-Optik.
	/// </summary>
	public static class cGigahertz_Optik_MSC15_Wrapper
	{
		#region " instance variables "

		private static Assembly m_GOMDMSC15DOTNET = null;
		private static Type m_MDMSC15 = null;
		#endregion

		#region " MSC15 wrapped methods "

		internal static bool IsAssemblyAvailable()
		{
			try
			{
				// The path is relative to the process working directory.
				FileInfo file_info = new FileInfo(Path.Combine("External", "GOMDMSC15DOTNET.dll"));
				return (file_info.Exists);
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Check if GOMDMSC15DOTNET.dll external dotnet library loading was successful.
		/// </summary>
		/// <returns>TRUE if successful, otherwise the external dotnet library is not available.</returns>
		internal static bool IsLoaded()
		{
			// Loading counts as successful only if both the assembly and the device type are
			// present.
			return ((m_GOMDMSC15DOTNET != null) && (m_MDMSC15 != null));
		}

		/// <summary>
		/// MSC15: Wrapper to check if the dotnet library is available and load it.
		/// </summary>
		/// <returns>TRUE if successful loaded, otherwise FALSE.</returns>
		internal static bool LoadAssembly()
		{
			try
			{
				FileInfo file_info = new FileInfo(Path.Combine("External", "GOMDMSC15DOTNET.dll"));
				m_GOMDMSC15DOTNET = Assembly.LoadFile(file_info.FullName);
			}
			catch (Exception)
			{
				m_GOMDMSC15DOTNET = null;
			}

			if (m_GOMDMSC15DOTNET != null)
			{
				try
				{
					// The type name must match the vendor assembly exactly. On failure the
					// assembly is dropped so IsLoaded stays false.
					m_MDMSC15 = m_GOMDMSC15DOTNET.GetType("Gigahertz_Optik.MDMSC15");
					return true;
				}
				catch (Exception)
				{
					m_GOMDMSC15DOTNET = null;
				}
			}
			return false;
		}

		/// <summary>
		/// MSC15: Wrapper to create class instance.
		/// </summary>
		/// <param name="device">Device file name</param>
		/// <returns>Class instance, otherwise NULL.</returns>
		internal static object CreateMDMSC15(string device)
		{
			if (m_GOMDMSC15DOTNET != null)
			{
				try
				{
					// A construction failure returns null instead of throwing.
					return cReflection.CreateInstance(m_MDMSC15, new object[] { device });
				}
				catch (Exception)
				{
				}
			}
			return null;
		}

		/// <summary>
		/// MSC15: Wrapper for MDMSC15.GetSerial.
		/// </summary>
		/// <param name="instance">Class instance</param>
		/// <param name="value">Returned char array with blank.</param>
		/// <returns>>=0 if successful, otherwise library error.</returns>
		internal static int GetSerial(object instance, char[] value)
		{
			if (instance == null)
				return -1;

			int ret_val = -1;
			try
			{
				// The vendor method writes the serial into the supplied array.
				ret_val = (int)cReflection.InvokeMethod("GetSerial", new object[] { value }, instance);
			}
			catch
			{
				ret_val = -1;
			}
			return ret_val;
		}

		/// <summary>
		/// MSC15: Wrapper for MDMSC15.MeasureDark.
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
		/// MSC15: Wrapper for MDMSC15.Measure.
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
		/// MSC15: Wrapper for MDMSC15.GetPhotopic.
		/// </summary>
		/// <param name="instance">Class instance</param>
		/// <param name="value">Return of double.</param>
		/// <returns>>=0 if successful, otherwise library error.</returns>
		internal static int GetPhotopic(object instance, out double value)
		{
			value = 0;
			if (instance == null)
				return -1;

			int ret_val = -1;
			try
			{
				// A one-slot array receives the out value through reflection. A failed cast to
				// double also gives -1.
				object[] array = new object[1];
				object res = cReflection.InvokeMethod("GetPhotopic", array, instance);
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
		/// MSC15: Wrapper for MDMSC15.GetCCT.
		/// </summary>
		/// <param name="instance">Class instance</param>
		/// <param name="value">Return of double.</param>
		/// <returns>>=0 if successful, otherwise library error.</returns>
		internal static int GetCCT(object instance, out double value)
		{
			value = 0;
			if (instance == null)
				return -1;

			int ret_val = -1;
			try
			{
				object[] array = new object[1];
				object res = cReflection.InvokeMethod("GetCCT", array, instance);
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
		/// MSC15: Wrapper for MDMSC15.GetColourCIE1931.
		/// </summary>
		/// <param name="instance">Class instance</param>
		/// <param name="xValue">Return of double.</param>
		/// <param name="yValue">Return of double.</param>
		/// <returns>>=0 if successful, otherwise library error.</returns>
		internal static int GetColourCIE1931(object instance, out double xValue, out double yValue)
		{
			xValue = 0;
			yValue = 0;
			if (instance == null)
				return -1;

			int ret_val = -1;
			try
			{
				// Two slots hold the x and y results in order.
				object[] array = new object[2];
				object res = cReflection.InvokeMethod("GetColourCIE1931", array, instance);
				xValue = (double)array[0];
				yValue = (double)array[1];
				ret_val = (int)res;
			}
			catch
			{
				ret_val = -1;
			}
			return ret_val;
		}

		/// <summary>
		/// MSC15: Wrapper for Dispose.
		/// </summary>
		/// <param name="instance">Class instance</param>
		internal static void Dispose(object instance)
		{
			if (instance == null)
				return;

			try
			{
				// Exceptions during dispose are swallowed so Uninit always finishes clearing its
				// state.
				cReflection.InvokeMethod("Dispose", null, instance);
			}
			catch
			{
			}
		}

		#endregion
	}

	/// <summary>
	/// This class provide basic access for the Gigahertz-Optik MSC15 device as black-box. For custom handling, please contact Gigahertz-Optik
	/// </summary>
	public class cGigahertzOptikMSC15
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
		/// Perform MSC15 library initialization.
		/// </summary>
		public void Init()
		{
			// Closes the old device first. A device counts as connected only after its serial has
			// been read.
			this.Uninit();
			if (!cGigahertz_Optik_MSC15_Wrapper.IsLoaded())
				cGigahertz_Optik_MSC15_Wrapper.LoadAssembly();
			if (cGigahertz_Optik_MSC15_Wrapper.IsLoaded())
			{
				// Unlike the BTS256 path, no integration times or dark reference are set here.
				m_p_device = cGigahertz_Optik_MSC15_Wrapper.CreateMDMSC15("MSC15_0");
				if (m_p_device != null)
				{
					char[] serial = new char[40];    // make it a bit bigger
					if (cGigahertz_Optik_MSC15_Wrapper.GetSerial(m_p_device, serial) == 0)
					{
						// Int32.Parse throws if the buffer holds anything but digits, which leaves
						// the device unconnected.
						m_serial_number = Int32.Parse(new String(serial));
						m_connected = true;
					}
				}
			}
		}

		/// <summary>
		/// Perform MSC15 library un-initialization.
		/// </summary>
		public void Uninit()
		{
			cGigahertz_Optik_MSC15_Wrapper.Dispose(m_p_device);
			m_p_device = null;
			m_serial_number = null;
			m_connected = false;
		}

		/// <summary>
		/// Performs a new black-box MSC15 measurement with integration time 100 ms.
		/// </summary>
		/// <returns>TRUE if successful, otherwise FALSE.</returns>
		public bool DoMeasurement()
		{
			if (!this.IsConnected)
				return false;
			int res = cGigahertz_Optik_MSC15_Wrapper.Measure(m_p_device);
			// Retries once. On -1 it first takes a dark reference, and on any other error it
			// reconnects through Init.
			if(res != 0)
			{
				if(res==-1)
					cGigahertz_Optik_MSC15_Wrapper.MeasureDark(m_p_device);
				else
					this.Init();
				res = cGigahertz_Optik_MSC15_Wrapper.Measure(m_p_device);
			}
			return (res == 0);
		}

		/// <summary>
		/// Performs a new black-box MSC15 referencing measurement.
		/// </summary>
		/// <returns>TRUE if successful, otherwise FALSE.</returns>
		public bool DoReferencing()
		{
			if (!this.IsConnected)
				return false;
			int res = cGigahertz_Optik_MSC15_Wrapper.MeasureDark(m_p_device);
			if (res != 0)
			{
				// Any error other than -1 reconnects before the single retry.
				if (res != -1)
					this.Init();
				res = cGigahertz_Optik_MSC15_Wrapper.MeasureDark(m_p_device);
			}
			return (res==0);
		}

		/// <summary>
		/// Receives the accumulated MSC15 black-box illuminance in [lux]. Method has to be called after successful DoMeasurement().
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
			if (cGigahertz_Optik_MSC15_Wrapper.GetPhotopic(m_p_device, out white_integral) == 0)
			{
				// Truncated toward zero. The ref argument stays unchanged on failure.
				lux = (int)white_integral;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Receives the accumulated MSC15 black-box color temperature measurement in [K]. Method has to be called after successful DoMeasurement().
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

			double CCT;
			if (cGigahertz_Optik_MSC15_Wrapper.GetCCT(m_p_device, out CCT) == 0)
			{
				// Truncated to whole kelvin.
				tc = (int)CCT;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Receives the accumulated MSC15 black-box x and y color point measurement. Method has to be called after successful DoMeasurement().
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

			double xValue, yValue;
			if (cGigahertz_Optik_MSC15_Wrapper.GetColourCIE1931(m_p_device, out xValue, out yValue) == 0)
			{
				x = xValue;
				y = yValue;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Receives the accumulated MSC15 black-box flicker measurement components. Method has to be called after successful DoMeasurement().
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
			// Flicker always returns false on this device, and the ref values are never written.
			if (!this.IsConnected)
				return false;
			if (new_measurement)
			{
				// A measurement is still started when requested, even though the result is
				// discarded.
				this.DoMeasurement();
				return false;	// unuspported on MSC15
			}

			return false;	// unuspported on MSC15
		}

		#endregion
	}
}
