/*
 * Segment records that sPixel bundles, one level, one session and one frame segment per pixel,
 * each with its own ref_index; only frame segments carry timing and data.
 */
namespace Bitscope
{
    internal struct sFrameSegment
    {
        internal int ref_index;

        internal eFrame frame;
        internal uint frame_data;

        internal long start_time;
        internal long duration;
    }

    internal struct sLevelSegment
    {
        internal int ref_index;

        internal eLevel level;
    }

    internal struct sPixel
    {
        internal sLevelSegment level;
        internal sSessionSegment session;
        internal sFrameSegment frame;
    }

    internal struct sSessionSegment
    {
        internal int ref_index;

        internal eSession session;
    }
}
