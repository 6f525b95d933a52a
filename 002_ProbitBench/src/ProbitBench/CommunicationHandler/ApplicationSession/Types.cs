
namespace ProbitBench.CommunicationHandler.ApplicationSession
{
	#region Enumerations
	//--------------------------------------------------------------------------------
	/// <summary>
	/// Value returned from the API functions.
	/// </summary>
	public enum eAPICallResult : int 
	{ 
		/// <summary>
		/// No information from the API function call
		/// </summary>
		UNKNOWN_ERROR=-1, 
		/// <summary>
		/// The message has successfully send to the measurement system.
		/// </summary>
		OK, 
		/// <summary>
		/// The message could not be sent in the specified send timeout.
		/// </summary>
		ERROR 
	}

	//--------------------------------------------------------------------------------
	/// <summary>
	/// Delegate for the api function call
	/// </summary>
	public delegate eAPICallResult dAPIFunction(byte id, object[] o, ref ushort frame_id, ref int api_retries, ref int api_timeout);

	//--------------------------------------------------------------------------------
	/// <summary>
	/// Value returned from an API callback.
	/// </summary>
	public enum eAPICallbackResult : int 
	{ 
		/// <summary>
		/// No information from the API callback.
		/// </summary>
		UNKNOWN_ERROR=-1, 
		/// <summary>
		/// The measurement request is granted.
		/// </summary>
		OK, 
		/// <summary>
		/// The measurement cannot be granted, because the license key which has granted the client,
		/// does not support, have no rights or have no more license points to run this measurment. 
		/// </summary>
		EXECUTION_DENIED, 
		/// <summary>
		/// The measurement request runs into a timeout.
		/// </summary>
		TIMEOUT 
	}

	//--------------------------------------------------------------------------------
	/// <summary>
	/// Return status of the session
	/// </summary>
	public enum eSessionResult : int 
	{ 
		/// <summary>
		/// Session is opened, but not started.
		/// </summary>
		OPENED = -1,
		/// <summary>
		/// Session is opened, but after the first try, it takes so long to granted this session,
		/// that the client has no info about the finished session while the session is running.
		/// </summary>
		WAIT_FOR_START = 0,
		/// <summary>
		/// Session is running at the moment. After the session is finished, the information about the session is valid for one minute.
		/// If the one is reached, all information are lost and all values are set to its default.
		/// </summary>
		IS_RUNNING = 1,
		/// <summary>
		/// Session successfully finished.
		/// </summary>
		FINISHED_OK = 2,
		/// <summary>
		/// Session finished with no rights to be measured
		/// </summary>
		FINISHED_EXECUTION_DENIED = 3,
		/// <summary>
		/// Session finished in timeout. May be there is no answer from the measurement server, 
		/// so it assumes an timeout for a session without realy finishing it.
		/// </summary>
		FINISHED_TIMEOUT = 4,
		/// <summary>
		/// Session finished without correct truscope scope session definitione. This could happen,
		/// if one changing some session settings during an running truscope conunication session.
		/// </summary>
		FINISHED_NO_VALID_SESSION = 5,
		/// <summary>
		/// A special case for the diagnosien downgrader test (API call DiagStop was called before DiagStart)
		/// </summary>
		FINISHED_APICALL_ERROR = 6,
		/// <summary>
		/// Session finished in error. May be the client was unable to send the session start command (ErrorSend) 
		/// or the abort command is send, while the session is running. 
		/// </summary>
		FINISHED_ERROR = 7,
		/// <summary>
		/// Session finished in an unknown error. The discribed error causes are listed above in sessionResult.
		/// </summary>
		FINISHED_UNKNOWN_ERROR = 8
	}	

	//--------------------------------------------------------------------------------
	/// <summary>
	/// Define how long how the session will be retried in APICallResult ERROR or cmdAnswer::NOT_USED 
	/// </summary>
	public enum eSessionRetries
	{
		/// <summary>
		/// The session will not retried
		/// </summary>
		NO_RETRY,
		/// <summary>
		/// The session will be retried at max. three times
		/// </summary>
		SINGLE_RETRY,
	};
	#endregion
}
