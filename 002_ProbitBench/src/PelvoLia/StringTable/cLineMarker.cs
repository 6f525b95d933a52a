/*
 * Holds a line number, a line id and an optional marker id, and tests whether a given marker id
 * matches the stored one.
 */
namespace PelvoLia.StringTable
{
    public class cLineMarker
    {
        public int m_line;
        public int m_line_id;
        public int? m_line_marker_id;
        public cLineMarker(int line, int line_id, int? liner_marker_id)
        {
            m_line = line;
            m_line_id = line_id;
            m_line_marker_id = liner_marker_id;
        }
        public bool IsLineMarkerID(int? liner_marker_id)
        {
            // Lifted nullable equality: two nulls are equal, while null against any value is not.
            return m_line_marker_id == liner_marker_id;
        }
    }
}
