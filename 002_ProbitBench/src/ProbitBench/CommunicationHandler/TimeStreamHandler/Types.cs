
/*
 * Declares a progress callback: range, current value, estimated seconds remaining.
 */
namespace ProbitBench.CommunicationHandler.TimeStreamHandler
{
	internal delegate void dSetProgress(long min, long max, long current, long est_duration_left_in_s);
}
