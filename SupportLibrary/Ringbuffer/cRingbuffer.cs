namespace SupportLibrary.Ringbuffer
{
    /// <summary>A buffer of fixed capacity; a new element pushes out the oldest once it is full.</summary>
    public class cRingbuffer<T>
    {
        private T[] m_elements;
        private int m_first;
        private int m_length;
        private object m_lock = new object();

        public cRingbuffer(int capacity)
        {
            m_elements = new T[capacity];
        }

        /// <summary>
        /// Adds element at the end. When the buffer was full, overwritten is set and the pushed
        /// out oldest element is returned in removed_element.
        /// </summary>
        public bool AddElement(T element, ref bool overwritten, ref T removed_element)
        {
            lock (m_lock)
            {
                if (m_elements.Length == 0)
                    return false;
                overwritten = (m_length == m_elements.Length);
                if (overwritten)
                {
                    removed_element = m_elements[m_first];
                    m_elements[m_first] = element;
                    m_first = (m_first + 1) % m_elements.Length;
                }
                else
                {
                    m_elements[(m_first + m_length) % m_elements.Length] = element;
                    m_length++;
                }
                return true;
            }
        }

        /// <summary>Element index counted from the oldest one (0).</summary>
        public bool GetElementByZeroIndex(int index, ref T element)
        {
            lock (m_lock)
            {
                if (index < 0 || index >= m_length)
                    return false;
                element = m_elements[(m_first + index) % m_elements.Length];
                return true;
            }
        }

        public bool GetFirstElement(ref T element)
        {
            return GetElementByZeroIndex(0, ref element);
        }

        public bool GetLastElement(ref T element)
        {
            lock (m_lock)
            {
                return GetElementByZeroIndex(m_length - 1, ref element);
            }
        }

        public int GetLength()
        {
            return m_length;
        }

        /// <summary>Removes the count oldest elements; false when there are fewer.</summary>
        public bool ClearFirstElements(int count)
        {
            lock (m_lock)
            {
                if (count < 0 || count > m_length)
                    return false;
                for (int i = 0; i < count; i++)
                    m_elements[(m_first + i) % m_elements.Length] = default(T);
                if (m_elements.Length > 0)
                    m_first = (m_first + count) % m_elements.Length;
                m_length -= count;
                return true;
            }
        }

        public void Clear()
        {
            lock (m_lock)
            {
                ClearFirstElements(m_length);
                m_first = 0;
            }
        }
    }
}
