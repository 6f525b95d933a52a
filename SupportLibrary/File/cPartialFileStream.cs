using System;
using System.IO;

namespace SupportLibrary.File
{
    /// <summary>
    /// A file stream that ends early: at length bytes, or with from_end at length bytes before
    /// (length negative) the end of the file.
    /// </summary>
    public class cPartialFileStream : FileStream
    {
        private long m_length;

        public cPartialFileStream(string filename, FileMode mode, FileAccess access, int length, bool from_end)
            : base(filename, mode, access)
        {
            m_length = from_end ? Math.Max(0, base.Length + length) : Math.Min(base.Length, length);
        }

        public override long Length
        {
            get { return m_length; }
        }

        public override int Read(byte[] array, int offset, int count)
        {
            count = (int)Math.Max(0, Math.Min(count, m_length - Position));
            return base.Read(array, offset, count);
        }
    }
}
