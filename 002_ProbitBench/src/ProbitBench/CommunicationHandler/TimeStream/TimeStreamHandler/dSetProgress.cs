/*
 * Progress callback: min to max range, current value, estimated seconds left.
 */
namespace ProbitBench.CommunicationHandler.TimeStream.TimeStreamHandler
{
    internal delegate void dSetProgress(long min, long max, long current, long est_duration_left_in_s);
}
