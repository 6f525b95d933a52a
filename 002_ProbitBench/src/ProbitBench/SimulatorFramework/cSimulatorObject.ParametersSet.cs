
namespace ProbitBench.SimulatorFramework {
	/// <summary>
	/// A simulator object handling a distinct device type
	/// </summary>
	partial class cSimulatorObject {

		#region Structures

		/// <summary>
		/// A set of device type parameter.
		/// </summary>
		internal partial class cSimulatorParametersSet {

			/// <summary>
			///  Supported device types.
			/// </summary>
			internal System.Boolean[] m_device_type_supported = new System.Boolean[11];

			/// <summary>
			/// Supported function block devices.
			/// </summary>
			internal System.Boolean[] m_function_block_supported = new System.Boolean[1];

			/// <summary>
			///  Supported gear devices.
			/// </summary>
			internal System.Boolean[] m_gear_feature_supported = new System.Boolean[1];

			#endregion

		}

	}

}
