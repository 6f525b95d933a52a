
namespace ProbitBench.CommunicationHandler.DALIFrameDetection3
{
	/// <summary>
	/// States of the frame detection state machine.
	/// </summary>
	internal enum eFrameDetectionState3
	{
		/// <summary>
		/// Wait for the synchronisation
		/// </summary>
		WAIT_FOR_SYNC,
		/// <summary>
		/// Wait for the begin of a received frame
		/// </summary>
		WAIT_FOR_RECEIVE_BEGIN,
		/// <summary>
		/// Wait for the end of the receive - first half bit
		/// </summary>
		WAIT_FOR_RECEIVE_END__FIRST_HALFBIT,
		/// <summary>
		/// Wait for the end of the receive - last half bit
		/// </summary>
		WAIT_FOR_RECEIVE_END__LAST_HALFBIT,
		/// <summary>
		/// Wait for the end of the receive - framing error
		/// </summary>
		WAIT_FOR_RECEIVE_END__FRAMING_ERROR
	}
}
