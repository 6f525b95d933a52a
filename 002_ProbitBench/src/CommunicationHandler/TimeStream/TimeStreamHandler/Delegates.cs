/*
 * Progress callback taking a range, the current position and estimated seconds left.
 */
namespace CommunicationHandler.TimeStream.TimeStreamHandler
{
    public delegate void dSetProgress(long min, long max, long current, long est_duration_left_in_s);
}
