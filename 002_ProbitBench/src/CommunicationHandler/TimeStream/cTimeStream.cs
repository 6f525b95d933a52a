/*
 * Keeps time elements in a fixed-size ring buffer that overwrites its oldest element on each add
 * once full, and can pass each new element to a protocol writer. Every element has two indices.
 * Its zero index counts from the oldest element still held, from 0 to length minus one. Its time
 * index is the zero index plus m_min_index, which grows by one for each dropped element, so a time
 * index keeps naming the same element until that element is dropped. Public reads and writes lock
 * on the element array, while the private Unlocked helpers expect the caller to hold that lock
 * already. Time searches assume elements were added in non-decreasing time order.
 */
using CommunicationHandler.TimeStream.TimeStreamHandler;
using ProbitConstants.Tag;
using ProbitConstants.TimeElement;
using System;
using System.Collections.Generic;

namespace CommunicationHandler.TimeStream
{
    public class cTimeStream
    {
        private int m_stream_id;
        private cTimeStreamHandler m_handler;

        /// <summary>
        /// Ring storage: the oldest held element sits at m_read_pos and the next add goes to
        /// m_write_pos. When the buffer is full, both positions point to the same slot.
        /// </summary>
        private cTimeElement[] m_timestream;
        private int m_length;
        private int m_max_index;
        /// <summary>
        /// Time index of the oldest held element. It rises when AddElement overwrites an element or
        /// ClearElements drops one, and only Clear sets it back to 0.
        /// </summary>
        private int m_min_index;
        private int m_write_pos;
        private int m_read_pos;
        /// <summary>
        /// Actual array length, which may be below the requested count. Every lookup checks that it
        /// is above zero before taking a modulo by it.
        /// </summary>
        private int m_capacity;

        
        /// <summary>
        /// Halves the requested size after each failed allocation, so a request of 20,000,000 that
        /// fails twice ends with 5,000,000 slots. A requested size of 0 gives capacity 0, where
        /// every read returns false and every add stores nothing.
        /// </summary>
        internal cTimeStream(int stream_id, int num_target_elements, cTimeStreamHandler handler)
        {
            bool success = false;
            while ( ! success)
            {
                try
                {
                    m_timestream = new cTimeElement[num_target_elements];
                    success = true;
                }
                catch
                {
                    num_target_elements /= 2;
                    success = false;
                    if (num_target_elements <= 0)
                    {
                        success = true;
                    }
                }
            }
            m_capacity = m_timestream.Length;
            m_length = 0;
            m_write_pos = 0;
            m_read_pos = 0;
            m_min_index = 0;
            m_max_index = -1;

            GC.Collect();

            m_stream_id = stream_id;
            m_handler = handler;
        }

        /// <summary>
        /// Maps a zero index to its array slot from the read position: with capacity 8 and
        /// m_read_pos 6, index 3 reads slot (3 + 6) % 8 = 1.
        /// </summary>
        public bool GetElementByZeroIndex(int index, ref cTimeElement element)
        {
            lock (m_timestream)
            {
                if (index >= 0 && index < m_length && m_capacity > 0)
                {
                    int check_index = (index + m_read_pos) % m_capacity;
                    element = m_timestream[check_index];
                    return true;
                }
            }
            return false;
        }
        
        public bool GetElementByZeroIndex(int index, ref int time_index, ref cTimeElement element)
        {
            lock (m_timestream)
            {
                if (index >= 0 && index < m_length && m_capacity > 0)
                {
                    // Reports the time index of the same element, so the caller can find it again
                    // after older elements have been dropped.
                    time_index = index + m_min_index;
                    int check_index = (index + m_read_pos) % m_capacity;
                    element = m_timestream[check_index];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Converts the time index to a zero index first. With m_min_index 100, time index 103
        /// reads zero index 3, while 99 names an element already dropped and returns false.
        /// </summary>
        public bool GetElementByTimeIndex(int time_index, ref cTimeElement element)
        {
            lock (m_timestream)
            {
                int index = time_index - m_min_index;
                if (index >= 0 && index < m_length && m_capacity > 0)
                {
                    int check_index = (index + m_read_pos) % m_capacity;
                    element = m_timestream[check_index];
                    return true;
                }
            }
            return false;
        }

        public bool GetElementByTimeIndex(ref int index, int time_index, ref cTimeElement element)
        {
            lock (m_timestream)
            {
                // index is written before the range check, so the caller gets the computed zero
                // index even when the method returns false.
                index = time_index - m_min_index;
                if (index >= 0 && index < m_length && m_capacity > 0)
                {
                    int check_index = (index + m_read_pos) % m_capacity;
                    element = m_timestream[check_index];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Offset 0 gives the newest element and offset 1 the one before it. index and time_index
        /// are written even when no element exists at that offset.
        /// </summary>
        public bool GetLastElementWithOffset(ref int index, ref int time_index, ref cTimeElement element, int offset)
        {
            lock (m_timestream)
            {
                index = m_length - 1 - offset;
                time_index = index + m_min_index;
                if (index >= 0 && m_capacity > 0)
                {
                    int check_index = (index + m_read_pos) % m_capacity;
                    element = m_timestream[check_index];
                    return true;
                }
            }
            return false;
        }

        public bool GetLastElementWithOffset(ref cTimeElement element, int offset)
        {
            lock (m_timestream)
            {

                int index = m_length - 1 - offset;
                if (index >= 0 && m_capacity > 0)
                {
                    int check_index = (index + m_read_pos) % m_capacity;
                    element = m_timestream[check_index];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Computed without a range check: on an empty stream with m_min_index 0 and offset 0 it
        /// returns -1, and larger offsets can give time indices of elements no longer held.
        /// </summary>
        public int GetLastElementWithOffsetTimeIndex(int offset)
        {
            lock (m_timestream)
            {

                return (m_length - 1 - offset) + m_min_index;
            }
        }

        public bool GetLastElement(ref int index, ref int time_index, ref cTimeElement element)
        {
            lock (m_timestream)
            {
                index = m_length - 1;
                time_index = index + m_min_index;
                if (index >= 0 && m_capacity > 0)
                {
                    int check_index = (index + m_read_pos) % m_capacity;
                    element = m_timestream[check_index];
                    return true;
                }
            }
            return false;
        }

        public bool GetLastElement(ref cTimeElement element)
        {
            lock (m_timestream)
            {
                int index = m_length - 1;
                if (index >= 0 && m_capacity > 0)
                {
                    int check_index = (index + m_read_pos) % m_capacity;
                    element = m_timestream[check_index];
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// On an empty stream this is m_min_index - 1, one less than the time index the next added
        /// element will get.
        /// </summary>
        public int GetLastElementTimeIndex()
        {
            lock (m_timestream)
            {
                return (m_length - 1) + m_min_index;
            }
        }
        
        /// <summary>
        /// time_index is set to m_min_index even when the stream is empty and the method returns
        /// false.
        /// </summary>
        public bool GetFirstElement(ref int time_index, ref cTimeElement element)
        {
            
            lock (m_timestream)
            {
                int index = 0;
                time_index = m_min_index;
                if (index >= 0 && index < m_length && m_capacity > 0)
                {
                    int check_index = (index + m_read_pos) % m_capacity;
                    element = m_timestream[check_index];
                    return true;
                }
            }
            return false;
        }

        public bool GetFirstElement(ref cTimeElement element)
        {
            lock (m_timestream)
            {
                int index = 0;
                if (index >= 0 && index < m_length && m_capacity > 0)
                {
                    int check_index = (index + m_read_pos) % m_capacity;
                    element = m_timestream[check_index];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike GetLastElementTimeIndex, an empty stream gives -1 here rather than a value
        /// derived from m_min_index.
        /// </summary>
        public int GetFirstElementTimeIndex()
        {
            lock (m_timestream)
            {
                if (m_length > 0)
                {
                    return m_min_index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the zero index of the last element whose time is at or before the given time. It
        /// returns -1 when the stream is empty or the time precedes the first element.
        /// </summary>
        public int GetZeroIndexOfTime(ulong time)
        {
            lock (m_timestream)
            {
                return FindIndexOfTime(time);
            }
        }

        /// <summary>
        /// min_index is read under the same lock as the search, so zero index plus min_index stays
        /// a matching time index even if another thread adds afterwards.
        /// </summary>
        public int GetZeroIndexOfTime(ulong time, ref int min_index)
        {
            lock (m_timestream)
            {
                min_index = m_min_index;
                return FindIndexOfTime(time);
            }
        }

        /// <summary>
        /// When no element qualifies, the result is m_min_index - 1 rather than -1, so compare it
        /// with GetFirstElementTimeIndex instead of with -1.
        /// </summary>
        public int GetTimeIndexOfTime(ulong time)
        {
            lock (m_timestream)
            {

                int zero_index = FindIndexOfTime(time);
                return zero_index + m_min_index;
            }
        }

        public int GetTimeIndexOfTime(ulong time,ref int min_index)
        {
            lock (m_timestream)
            {
                min_index = m_min_index;
                int zero_index = FindIndexOfTime(time);
                return  zero_index + m_min_index;
            }
        }

        /// <summary>
        /// Read without taking the lock; another thread's add or clear can change the length right
        /// after.
        /// </summary>
        public int GetLength()
        {
            return m_length;
        }

        public int GetCapacity()
        {
            return m_capacity;
        }

        public int GetStreamID()
        {
            return m_stream_id;
        }
        /*Add*/
        public bool AddElement(cTimeElement element, bool write_protocol, cStreamWriter sw)
        {

            // Adds one element and always returns true, even with capacity 0 when nothing is
            // stored. A non-null sw receives the protocol write instead of the handler, and
            // write_protocol false skips the write in both cases.
            bool check_clear = false;
            ulong old_min_time = 0;
            lock (m_timestream)
            {
                if (m_length < m_capacity && m_capacity > 0)
                {
                    m_timestream[m_write_pos] = element;
                    m_write_pos = (m_write_pos + 1) % m_capacity;
                    m_max_index++;
                    m_length++;
                    if (sw == null)
                    {
                        if (m_handler != null)
                        {
                            if (write_protocol)
                            {
                                m_handler.WriteElement(m_stream_id, element);
                            }
                        }
                    }
                    else
                    {
                        if (write_protocol)
                        {
                            sw.WriteElement(m_stream_id, element);
                        }
                    }
                }
                else if (m_length == m_capacity && m_capacity > 0)
                {
                    // Full buffer: the oldest element is about to be overwritten, so its time is
                    // saved here for the clean-up that runs after the lock is released.
                    cTimeElement old_element = new cTimeElement();
                    if (GetFirstElementUnlocked(ref old_element))
                    {
                        old_min_time = old_element.GetTime();
                        check_clear = true;
                    }
                    // Advancing the read position drops the oldest element. Because write and read
                    // positions coincide when full, the new element lands in the slot just given
                    // up, and m_length stays equal to m_capacity.
                    m_read_pos = ((m_read_pos + 1) + m_capacity) % m_capacity;
                    m_timestream[m_write_pos] = element;
                    m_write_pos = (m_write_pos + 1) % m_capacity;
                    m_max_index++;
                    // m_min_index rises with the dropped element, so existing time indices still
                    // name the same elements.
                    m_min_index++;
                    if (sw == null)
                    {
                        if (m_handler!=null)
                        {
                            if (write_protocol)
                            {
                                m_handler.WriteElement(m_stream_id, element);
                            }
                        }
                    }
                    else
                    {
                        if (write_protocol)
                        {
                            sw.WriteElement(m_stream_id, element);
                        }
                    }
                }
            }

            // Runs outside the lock. Without a writer, the handler, if any, gets the dropped time.
            // With a writer, this stream alone drops further elements timed at or before it: a
            // full buffer 5, 5, 7 plus 9 overwrites the first 5, then ClearElements(5) drops the
            // second, leaving 7, 9.
            if (sw == null)
            {
                if (m_handler!=null)
                {
                    if (check_clear)
                    {
                        m_handler.ClearElements(old_min_time);
                    }
                }
            }
            else
            {
                if (check_clear)
                {
                    ClearElements(old_min_time);
                }
            }
            return true;
        }
        /// <summary>
        /// Builds the element from its parts and always writes it to the protocol.
        /// </summary>
        public bool AddElement(ulong time, Enum tag, Defines.eCreator creator, List<sData> data, cStreamWriter sw)
        {
            cTimeElement element = new cTimeElement(time, tag, creator, data);
            return AddElement(element,true, sw);
        }

        /// <summary>
        /// Same as the overload above, but with no writer, so the protocol write goes to the
        /// handler if one is set.
        /// </summary>
        public bool AddElement(ulong time, Enum tag, Defines.eCreator creator, List<sData> data)
        {
            cTimeElement element = new cTimeElement(time, tag, creator, data);
            return AddElement(element, true, null);
        }

        /*Get*/
        private bool GetElementByZeroIndexUnlocked(int index, ref cTimeElement element)
        {
            // Same slot arithmetic as the public getter but without locking; callers must already
            // hold the lock on m_timestream.
            if (index >= 0 && index < m_length && m_capacity > 0)
            {
                int check_index = (index + m_read_pos) % m_capacity;
                element = m_timestream[check_index];
                return true;
            }
            return false;
        }

        private bool GetFirstElementUnlocked(ref cTimeElement element)
        {
            int index = 0;
            if (index >= 0 && index < m_length && m_capacity > 0)
            {
                int check_index = (index + m_read_pos) % m_capacity;
                element = m_timestream[check_index];
                return true;
            }
            return false;
        }

        private bool GetLastElementUnlocked(ref cTimeElement element)
        {
            int index = m_length - 1;
            if (index >= 0 && m_capacity > 0)
            {
                int check_index = (index + m_read_pos) % m_capacity;
                element = m_timestream[check_index];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Binary search for the last zero index whose time is at or before the given time. It
        /// keeps time(left) &lt;= time &lt; time(right) and stops when the two are adjacent. For
        /// times 10, 20, 30, 40, 50 and time 35: middle 2 (30) moves left to 2, then middle 3 (40)
        /// is later and adjacent, so it returns 2.
        /// </summary>
        private int FindIndexOfTime(ulong time)
        {
            int length = GetLength();
            cTimeElement el = new cTimeElement();
            // On an empty stream el stays a fresh element, and the final return gives -1 without
            // reading its time.
            GetFirstElementUnlocked(ref el);

            if (length > 1)
            {

                cTimeElement le = new cTimeElement();
                GetLastElementUnlocked(ref le);
                // Times outside the held range are answered at once: before the first element
                // gives -1, at or after the last gives the last index.
                if (time < el.GetTime())
                {
                    return -1;
                }
                if (time >= le.GetTime())
                {
                    return (length - 1);
                }
                int left = 0;
                int right = length - 1;
                int middle = ((right - left) / 2) + left;
                cTimeElement e = new cTimeElement();
                while (true)
                {
                    GetElementByZeroIndexUnlocked(middle, ref e);
                    ulong middle_time = e.GetTime();
                    if (time < middle_time)
                    {
                        if (middle - left > 1)
                        {

                            right = middle;
                            middle = ((right - left) / 2) + left;
                        }
                        else
                        {
                            return left;
                        }
                    }
                    else
                    {
                        if (right - middle > 1)
                        {

                            left = middle;
                            middle = ((right - left) / 2) + left;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                return middle;
            }
            else if (length == 1)
            {
                if (time < el.GetTime())
                {
                    return -1;
                }
                return 0;
            }
            return -1;
        }


        /*Управление буфером*/
        internal void ClearElements(ulong clear_time)
        {
            // Drops elements from the oldest end while their time is at or before clear_time,
            // stopping at the first later element. It raises m_min_index for each drop so time
            // indices stay stable, and an empty stream is left unchanged.
            lock (m_timestream)
            {
                while (m_length > 0)
                {
                    if (m_timestream[m_read_pos].GetTime() > clear_time)
                    {
                        break;
                    }
                    m_read_pos = (m_read_pos + 1) % m_capacity;
                    m_min_index++;
                    m_length--;
                }

            }
        }

        /// <summary>
        /// Empties the stream and restarts time indices at 0. Old array slots keep their contents,
        /// but no getter can reach them.
        /// </summary>
        internal void Clear()
        {
            
            lock (m_timestream)
            {
                m_length = 0;
                m_write_pos = 0;
                m_read_pos = 0;
                m_max_index = -1;
                m_min_index = 0;
            }
        }

    }
}
