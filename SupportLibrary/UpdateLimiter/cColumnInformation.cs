namespace SupportLibrary.UpdateLimiter
{
    /// <summary>Position, width and header text of a table column.</summary>
    public class cColumnInformation
    {
        public int m_width;
        public int m_start_pos;
        public string m_header;

        public cColumnInformation(int width, int start_pos, string header)
        {
            m_width = width;
            m_start_pos = start_pos;
            m_header = header;
        }
    }
}
