namespace ProbitBench.CommunicationHandler.ApplicationHandler
{
	#region Enumerations

	/// <summary>
	/// Define how the callbacks from the probit API are handled
	/// </summary>
	public enum eCallbackMode
	{
		/// <summary>
		/// No callbacks from the probit API were called. All the API function calls, will be called synchroniously. 
		/// </summary>
		NONE,

		/// <summary>
		/// The callbacks from the probit API are handled in an own thread. 
		/// In addition the callback function, which causes the closing of the session, will not be executed. 
		/// All API functions, which are called out of this callbacks, will be called synchroniously.
		/// Everthing else (function calls out of all other threads), will be called asynchroniously. 
		/// </summary>
		APP_ONLY,

		/// <summary>
		/// The callbacks from the probit API are handled in an own thread. 
		/// In addition the callback function, which causes the closing of the session, will be executed. 
		/// All API functions, which are called out of this callbacks, will be called synchroniously. 
		/// The application waits for the API results and unblocks after all callback functions are finished.
		/// Everthing else (function calls out of all other threads), will be called asynchroniously. 
		/// </summary>
		ALL
	}
	#endregion
}
