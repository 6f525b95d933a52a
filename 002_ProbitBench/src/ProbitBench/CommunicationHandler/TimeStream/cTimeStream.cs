using System;
using System.Collections.Generic;

using Defines = ProbitConstants.Tag.Defines;
using ProbitConstants.TimeElement;
using SupportLibrary.ArrayConvert;

using ProbitBench.CommunicationHandler.TimeStreamHandler;

namespace ProbitBench.CommunicationHandler.TimeStream
{
    /**
    ***************************************************************************
    *
    * This class is the time stream for a specfic
    * stream id, e.g. 0 for app 0 etc.
    *
    ***************************************************************************
    */
    internal class cTimeStream
    {
        /// <summary>
        /// Stream ids the communication handler registers (TRIGGERED_EVENT_STREAM_ID there).
        /// </summary>
        public static class NAME
        {
            public const int TRIGGERED = 4;
        }

        /*********************************************************
        * Member variables
        ********************************************************/

        /* Identity */
        private Int32 m_stream_id;

        /* class handle to cTimeStreamHandler for writing to secondary stream */
        private cTimeStreamHandler m_handler = null;

        /* Element stream */
        private cTimeElement[] m_timestream;

        /* amount of pushed elements, same as  m_max_index + 1 - m_min_index */
        private Int32 m_length;

        /* current maximum index */
        private Int32 m_max_index;

        /* currently the minimum index */
        private Int32 m_min_index;

        /* write position in the timestream */
        private Int32 m_write_pos;

        /* read position in the timestream */
        private Int32 m_read_pos;

        /* max amount for pushed elements for this stream id */
        private Int32 m_capacity;



        /*********************************************************
        * Constructor
        ********************************************************/

        internal cTimeStream( Int32 stream_id, Int32 num_target_elements, cTimeStreamHandler handler )
        {
            // Retries allocation at half the size until it succeeds, so capacity may end up
            // smaller than requested. Example: 10000000 failing gives 5000000, then 2500000.
            bool first_loop = false;
            while( first_loop == false )
            {
                try
                {
                    this.m_timestream = new cTimeElement[num_target_elements];
                    first_loop = true;
                }
                catch
                {
                    num_target_elements /= 2;
                    first_loop = false;
                    // When halving reaches zero the loop stops without having allocated, so
                    // m_timestream keeps its previous value and the Length read below is not
                    // reached with a fresh array.
                    if( num_target_elements <= 0 )
                    {
                        first_loop = true;
                    }
                }
            }
            // Capacity is taken from the array actually allocated, not from the requested count.
            this.m_capacity       = this.m_timestream.Length;
            this.m_length         = 0;
            this.m_write_pos      = 0;
            this.m_read_pos       = 0;
            this.m_min_index      = 0;
            this.m_max_index      = -1;
            // Forces a collection to reclaim memory left over from failed large allocations.
            GC.Collect();

            this.m_stream_id      = stream_id;

            this.m_handler        = handler;
        }

        /*********************************************************
        * member functions
        ********************************************************/

        #region member functions
        /**
        ***************************************************************************
        * Gets an element at the given index from the array. If it is out of range, the function
        * returns false.
        *
        * @note; An index of zero is the first element, NOT the time index in the stream!!
        *
        *		@param
        *			index		: requested index, counts upwards
        *			element	: the read in element
        ***************************************************************************
        */
        public bool GetElementByZeroIndex( int index, ref cTimeElement element )
        {
            lock( this.m_timestream )
            {
                if( index >= 0 && index < this.m_length && this.m_capacity > 0 )
                {
                    // Zero index counts from the oldest element; the modulo wraps into the ring.
                    // Example: capacity 10, read position 8, index 3 gives slot 1.
                    int true_index = ( index + this.m_read_pos ) % this.m_capacity;
                    element = this.m_timestream[ true_index ];
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /**
        ***************************************************************************
        * Gets an element at the given index from the array. If it is out of range, the function
        * returns false.
        *
        * @note; An index of zero is the first element, NOT the time index in the stream!!
        *
        *		@param
        *			index			: requested index, counts upwards
        *  out	time_index  : higher or equal than index, air gap for same idents
        *		@param
        *			element		: the read in element
        ***************************************************************************
        */
        public bool GetElementByZeroIndex( int index, ref int time_index, ref cTimeElement element )
        {
            lock( this.m_timestream )
            {
                if( index >= 0 && index < this.m_length && this.m_capacity > 0 )
                {
                    // Time index is the zero index plus the count of elements ever dropped, so it
                    // stays stable for one element while older ones are removed.
                    time_index = index + this.m_min_index;
                    int true_index = ( index + this.m_read_pos ) % this.m_capacity;
                    element = this.m_timestream[ true_index ];
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /**
        ***************************************************************************
        * Gets an element at the given time index from the array. If it is out of range, the function
        * returns false.
        *
        * @note; An index of zero is the first element, NOT the time index in the stream!!
        *
        *		@param
        *			time_index  : higher or equal than index, air gap for same idents
        *		@param
        *			element	: the read in element
        ***************************************************************************
        */
        public bool GetElementByTimeIndex( int time_index, ref cTimeElement element )
        {
            lock( this.m_timestream )
            {
                // Time indexes older than the oldest kept element give a negative index and return
                // false.
                int index = time_index - m_min_index;
                if( index >= 0 && index < this.m_length && this.m_capacity > 0 )
                {
                    int true_index = ( index + this.m_read_pos ) % this.m_capacity;
                    element = this.m_timestream[ true_index ];
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /**
        ***************************************************************************
        * Gets an element at the given time index from the array. If it is out of range, the function
        * returns false.
        *
        * @note; An index of zero is the first element, NOT the time index in the stream!!
        *
        * @note; returns also the counted index.
        *
        *		@param
        * out index			: counted index
        *		@param
        *			time_index  : higher or equal than index, air gap for same idents
        *		@param
        *			element	: the read in element
        ***************************************************************************
        */
        public bool GetElementByTimeIndex( ref int index, int time_index, ref cTimeElement element )
        {
            lock( this.m_timestream )
            {
                index = time_index - m_min_index;
                if( index >= 0 && index < this.m_length && this.m_capacity > 0 )
                {
                    int true_index = ( index + this.m_read_pos ) % this.m_capacity;
                    element = this.m_timestream[ true_index ];
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /**
        ***************************************************************************
        * Gets the last element in the timestream for the given stream id, with optional
        * offset.
        *
        *		@param
        *			index				: requested index
        *		@param
        * out time_index     : higher or equal than index, air gap for same idents
        *		@param
        *			element			: the read in element
        *		@param
        *			offset			: offset from the last element position (default = 0)
        *		@return
        *			true or false on success
        ***************************************************************************
        */
        public bool GetLastElementWithOffset( ref int index, ref int time_index, ref cTimeElement element, int offset )
        {
            lock( this.m_timestream )
            {
                // An offset at or beyond the length makes the index negative and returns false;
                // offsets are not checked against a negative value, so a negative offset can point
                // past the newest element.
                index = this.m_length - 1 - offset;
                time_index = index + this.m_min_index;
                if( index >= 0 && this.m_capacity > 0 )
                {
                    int true_index = ( index + this.m_read_pos ) % this.m_capacity;
                    element = this.m_timestream[ true_index ];
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /**
        ***************************************************************************
        * Gets the last element in the timestream for the given stream id, with optional
        * offset.
        *
        *		@param
        *			index				: requested index
        *		@param
        *			element			: the read in element
        *		@param
        *			offset			: offset from the last element position (default = 0)
        *		@return
        *			true or false on success
        ***************************************************************************
        */
        public bool GetLastElementWithOffset( ref cTimeElement element, int offset )
        {
            lock( this.m_timestream )
            {
                int index = this.m_length - 1 - offset;
                if( index >= 0 && this.m_capacity > 0 )
                {
                    int true_index = ( index + this.m_read_pos ) % this.m_capacity;
                    element = this.m_timestream[ true_index ];
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /**
        ***************************************************************************
        * Gets the last element in the timestream for the given stream id, with optional
        * offset.
        *
        *		@param
        *			offset			: offset from the last element position (default = 0)
        *		@return
        *			time index of the last element, -1 (InValidTimeIndex) if the time stream is empty
        ***************************************************************************
        */
        public int GetLastElementWithOffsetTimeIndex( int offset )
        {
            lock( this.m_timestream )
            {
                // No range check: an empty stream yields m_min_index - 1 - offset, which matches
                // -1 only when nothing has been dropped and the offset is zero.
                return this.m_length - 1 - offset + this.m_min_index;
            }
        }

        /**
        ***************************************************************************
        * Gets the last element in the timestream for the given stream id, with optional
        * offset.
        *
        *		@param
        *			index				: requested index
        * out time_index     : higher or equal than index, air gap for same idents
        *		@param
        * out element			: the read in element
        *		@return
        *			true or false on success
        ***************************************************************************
        */
        public bool GetLastElement( ref int index, ref int time_index, ref cTimeElement element )
        {
            lock( this.m_timestream )
            {
                index = this.m_length - 1;
                time_index = index + this.m_min_index;
                if( index >= 0 && this.m_capacity > 0 )
                {
                    int true_index = ( index + this.m_read_pos ) % this.m_capacity;
                    element = this.m_timestream[ true_index ];
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /**
        ***************************************************************************
        * Gets the last element in the timestream for the given stream id, with optional
        * offset.
        *
        *		@param
        *			index				: requested index
        *		@param
        * out element			: the read in element
        *		@return
        *			true or false on success
        ***************************************************************************
        */
        public bool GetLastElement( ref cTimeElement element )
        {
            lock( this.m_timestream )
            {
                int index = this.m_length - 1;
                if( index >= 0 && this.m_capacity > 0 )
                {
                    int true_index = ( index + this.m_read_pos ) % this.m_capacity;
                    element = this.m_timestream[ true_index ];
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /**
        ***************************************************************************
        * Gets the last element in the timestream for the given stream id, with optional
        * offset.
        *
        *		@return
        *			time index of the last element, -1 (InValidTimeIndex) if the time stream is empty
        ***************************************************************************
        */
        public int GetLastElementTimeIndex()
        {
            lock( this.m_timestream )
            {
                // With an empty stream this is m_min_index - 1, which is -1 only when nothing has
                // been dropped yet.
                return this.m_length - 1 + this.m_min_index;
            }
        }

        /**
        ***************************************************************************
        * Gets the first element in the timestream for the given stream id, with optional
        * offset.
        *
        *		@param
        * out time_index     : higher or equal than index, air gap for same idents
        *		@param
        * out element			: the read in element
        *		@return
        *			true or false on success
        ***************************************************************************
        */
        public bool GetFirstElement( ref int time_index, ref cTimeElement element )
        {
            lock( this.m_timestream )
            {
                int index = 0;
                time_index = this.m_min_index;
                if( index >= 0 && index < this.m_length && this.m_capacity > 0 )
                {
                    int true_index = ( index + this.m_read_pos ) % this.m_capacity;
                    element = this.m_timestream[ true_index ];
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /**
        ***************************************************************************
        * Gets the first element in the timestream for the given stream id, with optional
        * offset.
        *
        *		@param
        * out element			: the read in element
        *		@return
        *			true or false on success
        ***************************************************************************
        */
        public bool GetFirstElement( ref cTimeElement element )
        {
            lock( this.m_timestream )
            {
                int index = 0 ;
                if( index >= 0 && index < this.m_length && this.m_capacity > 0 )
                {
                    int true_index = ( index + this.m_read_pos ) % this.m_capacity;
                    element = this.m_timestream[ true_index ];
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /**
        ***************************************************************************
        * Gets the last element in the timestream for the given stream id, with optional
        * offset.
        *
        *		@return
        *			time index of the first element, -1 (InValidTimeIndex) if the time stream is empty
        ***************************************************************************
        */
        public int GetFirstElementTimeIndex()
        {
            lock( this.m_timestream )
            {
                if( this.m_length > 0 )
                {
                    return this.m_min_index;
                }
                else
                {
                    // Unlike the other time index getters, an empty stream here always gives -1.
                    return -1;
                }
            }
        }

        /**
        ***************************************************************************
        * Gets the identity index of a time in time stream.
        *
        *		@param
        *			time		    : requested time
        *		@return
        *			identity zero index of that timestamp. Less than zero returns invalid, so it
        *			could also mean this is the index we will receive next.
        ***************************************************************************
        */
        public int GetZeroIndexOfTime( UInt64 time )
        {
            lock( this.m_timestream )
            {
                return this.FindIndexOfTime(time);
            }
        }

        /**
        ***************************************************************************
        * Gets the identity index of a time in time stream.
        *
        *		@param
        *			time		: requested time
        * out min_index : gets the lowest valid index wich is not deleted, 0 if
        *					    nothing is deleted so far (important for negative numbers
        *					    to turn into valid zero indexes. Functions treat all negatives
        *					    as invalids)
        *		@return
        *			identity zero index of that timestamp. Less than zero returns invalid, so it
        *			could also mean this is the index we will receive next.
        ***************************************************************************
        */
        public int GetZeroIndexOfTime( UInt64 time, ref int min_index )
        {
            lock( this.m_timestream )
            {
                min_index = this.m_min_index;
                return this.FindIndexOfTime(time);
            }
        }

        /**
        ***************************************************************************
        * Gets the identity index of a time in time stream.
        *
        *		@param
        *			time		    : requested time
        *		@return
        *			time index of that timestamp. Less than zero returns invalid, so it
        *			could also mean this is the index we will receive next.
        ***************************************************************************
        */
        public int GetTimeIndexOfTime( UInt64 time )
        {
            lock( this.m_timestream )
            {
                // A not found result of -1 becomes m_min_index - 1, the time index just before the
                // oldest kept element.
                return this.FindIndexOfTime(time) + this.m_min_index;
            }
        }

        /**
        ***************************************************************************
        * Gets the identity index of a time in time stream.
        *
        *		@param
        *			time		: requested time
        * out min_index : gets the lowest valid index wich is not deleted, 0 if
        *					    nothing is deleted so far (important for negative numbers
        *					    to turn into valid zero indexes. Functions treat all negatives
        *					    as invalids)
        *		@return
        *			identity zero index of that timestamp. Less than zero returns invalid, so it
        *			could also mean this is the index we will receive next.
        ***************************************************************************
        */
        public int GetTimeIndexOfTime( UInt64 time, ref int min_index )
        {
            lock( this.m_timestream )
            {
                min_index = this.m_min_index;
                return this.FindIndexOfTime(time) + this.m_min_index;
            }
        }

        /**
        ***************************************************************************
        * Gets the current length of the stream
        *
        *		@return
        *			the current length of the stream
        ***************************************************************************
        */
        public Int32 GetLength()
        {
            // Read without the lock, so the value may already be stale when used.
            return this.m_length;
        }

        /**
        ***************************************************************************
        * Gets the current capacity of the stream
        *
        *		@return
        *			the current capacity of the stream
        ***************************************************************************
        */
        public Int32 GetCapacity()
        {
            return this.m_capacity;
        }

        /**
        ***************************************************************************
        * Gets the stream id
        *
        *		@return
        *			the current stream id
        ***************************************************************************
        */
        public Int32 GetStreamID()
        {
            return this.m_stream_id;
        }

        /**
        ***************************************************************************
        * This function adds an element to the timestream. When the capacity is
        * reached, the first element is dropped.
        *
        *		@param
        *			element	 :	The element from bus
        *		@param
        *			write_protocol :	If true, protocol will be written to hard disk
        *		@return
        *			always true
        ***************************************************************************
        */
        public bool AddElement( cTimeElement element, bool write_protocol, cXMLFilestream sw )
        {
            // Dropping the oldest element is remembered here and acted on after the lock is
            // released, because the handler clear may take other locks.
            bool active_ident_cleared = false;
            ulong clear_time = 0;
            lock( this.m_timestream )
            {
                //space available, just insert to the end, max_index is higher than
                //capacity so the memory target address has no specific position

                if(    this.m_length < this.m_capacity
                    && this.m_capacity > 0 )
                {
                    /* Just to be save with object memory reference, clear object first if not cleared */
                    if( this.m_timestream[ this.m_write_pos ].m_data != null )
                    {
                        // Clears the list held by the element being overwritten; if that list is
                        // still referenced elsewhere, its holder sees it emptied.
                        this.m_timestream[ this.m_write_pos ].m_data.Clear();
                        this.m_timestream[ this.m_write_pos ].m_data.TrimExcess();
                    }
                    this.m_timestream[ this.m_write_pos ] = element;
                    // Write position wraps with modulo; m_max_index and m_length grow together
                    // here.
                    this.m_write_pos = ( this.m_write_pos + 1 ) % this.m_capacity;
                    this.m_max_index++;
                    this.m_length++;

                    //Write the data into the protocol
                    if( sw == null )
                    {
                        if( this.m_handler != null && write_protocol )
                        {
                            this.m_handler.WriteElement(this.m_stream_id, element);
                        }
                    }
                    else
                    {
                        if( write_protocol )
                        {
                            sw.DirectWriteElement( this.m_stream_id, element );
                        }
                    }
                }

                //capacity exceeded, deleting first element after storing its timestamp


                else if (    this.m_length == this.m_capacity
                          && this.m_capacity  > 0 )
                {
                    cTimeElement tmp_element = new cTimeElement();
                    if (this.GetFirstElementUnlocked(ref tmp_element))
                    {
                        clear_time = tmp_element.GetTime();
                        active_ident_cleared = true;
                    }

                    //Delete the first element
                    this.m_read_pos = ( this.m_read_pos + 1 ) % this.m_capacity;

                    this.m_min_index++;

                    //now insert the new element instead the old one
                    /* Just to be save with object memory reference, clear object first if not cleared */
                    if( this.m_timestream[ this.m_write_pos ].m_data != null )
                    {
                        this.m_timestream[ this.m_write_pos ].m_data.Clear();
                        this.m_timestream[ this.m_write_pos ].m_data.TrimExcess();
                    }
                    this.m_timestream[ this.m_write_pos ] = element;
                    this.m_write_pos = (this.m_write_pos + 1) % this.m_capacity;
                    this.m_max_index++;

                    //Write the bus element into the stream
                    if( sw == null )
                    {
                        if( this.m_handler != null && write_protocol )
                        {
                            this.m_handler.WriteElement(this.m_stream_id, element);
                        }
                    }
                    else
                    {
                        if( write_protocol )
                        {
                            sw.DirectWriteElement( this.m_stream_id, element );
                        }
                    }
                }
            }

            // Clearing by the oldest element's time runs outside the lock. Through the handler it
            // reaches every stream; with a direct file only this stream is cleared.
            if( sw == null )
            {
                if( this.m_handler != null )
                {
                    if( active_ident_cleared )
                    {
                        this.m_handler.ClearElements( clear_time );
                    }
                }
            }
            else if( active_ident_cleared )
            {
                // Drops every further element whose time is not later than the dropped one, so
                // equal timestamps leave the ring together.
                this.ClearElements( clear_time );
            }

            // Also returns true when capacity is zero and nothing was stored.
            return true;	//Always successful ;)
        }

        /// <summary>
        /// Convenience overloads build the element and always go through the main AddElement; the
        /// ones without sw always use the handler path.
        /// </summary>
        public bool AddElement( UInt64 time, Enum tag, Defines.eCreator creator, List<sData> data, cXMLFilestream sw )
        {
            cTimeElement ele = new cTimeElement( time, tag, creator, data );
            return AddElement( ele, true, sw );
        }

        public bool AddElement( UInt64 time, Enum tag, Defines.eCreator creator, List<sData> data, Boolean write_protocol, cXMLFilestream sw )
        {
            cTimeElement ele = new cTimeElement( time, tag, creator, data );
            return AddElement( ele, write_protocol, sw );
        }

        /**
        ***************************************************************************
        * This function adds an element to the timestream.
        *
        *		@param
        *			time		   :	The time stamp of the recieved bus element.
        *		@param
        *			element	   :	The recieved bus element.
        ***************************************************************************
        */
        public bool AddElement( UInt64 time, Enum tag, Defines.eCreator creator, List<sData> data )
        {
            cTimeElement ele = new cTimeElement( time, tag, creator, data );
            return AddElement( ele, true, null );
        }

        public bool AddElement( UInt64 time, Enum tag, Defines.eCreator creator, List<sData> data, Boolean write_protocol )
        {
            cTimeElement ele = new cTimeElement( time, tag, creator, data );
            return AddElement( ele, write_protocol, null );
        }

        /**
        ***************************************************************************
        * This function gets an element at a specific zero index from the circular
        * array.
        *
        * @note Unlocked call, only used inside locked protection.
        *
        *		@param
        *			zero_index	:	The zero index in the stream
        *		@param
        *			element		:	the read in element
        *		@return
        *			true, or false if there is no valid element at the given index
        ***************************************************************************
        */
        private bool GetElementByZeroIndexUnlocked( int zero_index, ref cTimeElement element )
        {
            //out-of-range/invalid index
            if( zero_index >= 0 && zero_index < this.m_length && this.m_capacity > 0 )
            {
                int true_index = (zero_index + this.m_read_pos) % this.m_capacity;
                element = this.m_timestream[ true_index ];
                return true;
            }
            else
            {
                return false;
            }
        }

        /**
        ***************************************************************************
        * This function gets the first element from the circular array.
        *
        * @note Unlocked call, only used inside locked protection.
        *
        *		@param
        *			element	:	the read in element
        *		@return
        *			true, or false if the stream is empty
        ***************************************************************************
        */
        private bool GetFirstElementUnlocked( ref cTimeElement element )
        {
            int zero_index = 0;
            // Caller must hold the lock on m_timestream; the element is left untouched when the
            // stream is empty.
            if( zero_index >= 0 && zero_index < this.m_length && this.m_capacity > 0 )
            {
                int true_index = (zero_index + this.m_read_pos) % this.m_capacity;
                element = this.m_timestream[ true_index ];
                return true;
            }
            else
            {
                return false;
            }
        }

        /**
        ***************************************************************************
        * This function gets the last element from the circular array.
        *
        * @note Unlocked call, only used inside locked protection.
        *
        *		@param
        *			element	:	the read in element
        *		@return
        *			true, or false if the stream is empty
        ***************************************************************************
        */
        private bool GetLastElementUnlocked( ref cTimeElement element )
        {
            int zero_index = this.m_length - 1;
            if( zero_index >= 0 && this.m_capacity > 0 )
            {
                int true_index = (zero_index + this.m_read_pos) % this.m_capacity;
                element = this.m_timestream[ true_index ];
                return true;
            }
            else
            {
                return false;
            }
        }

        /**
        ***************************************************************************
        * This function gets identity index of a time stamp using
        * a binary search following the wikipedia entry
        * http://en.wikipedia.org/wiki/Binary_search_algorithm
        *
        * Do not lock access, because called internally inside locked protection
        * and specifically unlocked public functions with identical names
        *
        *		@param
        *			time		: designated time stamp
        *		@return
        *			identity at that time stamp if there is such a time stamp with identity, the
        *			the next following lower otherwise, -1 if all time stamps are higher than
        *			the time or the vector is empty
        ***************************************************************************
        */
        private Int32 FindIndexOfTime( UInt64 time )
        {
            // Requires times non-decreasing from oldest to newest. Returns the last index whose
            // time is at most the requested time, or -1 when all are later or the stream is empty.
            Int32 length = this.GetLength();
            cTimeElement element_first_time = new cTimeElement();
            this.GetFirstElementUnlocked(ref element_first_time);
            if( length > 1 )//faster binary search in a vector containing more than one entry, else trivial solutions needed
            {
                cTimeElement element_last_time = new cTimeElement();
                this.GetLastElementUnlocked(ref element_last_time);
                UInt64 biggest_time = element_last_time.GetTime();
                // Equal to or beyond the newest time returns the newest index without searching.
                if ( time >= biggest_time )
                {
                    return length - 1;//Check if above upper end
                }

                UInt64 lowest_time = element_first_time.GetTime();
                if ( time < lowest_time )
                {
                    return -1;//check if below upper underlate
                }
                //Else do real binary search. Binary search complexity only O(Log2)

                Int32 lowestIdx  = 0;//preset
                Int32 highestIdx = length - 1;//preset
                //This is a deviation to avoid traps of division per 2 of Int64( the integer truncation
                //could lead to a lowestIdx and a highestIdx where lowerIdx is lowerby 1 than highestIdx at all times
                Int32 midIdx = ( (highestIdx - lowestIdx) / 2) + lowestIdx;//preset

                cTimeElement element = new cTimeElement();

                // The loop keeps time(lowestIdx) at most the requested time and time(highestIdx)
                // greater, and ends when the two are adjacent. Example: times 10,20,30,40, request
                // 25: mid 1 goes up, mid 2 (30) is higher, gap 1, returns 1.
                while( true ) //This is an anti-pattern, but is much less branchy than the the other solution
                {
                    this.GetElementByZeroIndexUnlocked(midIdx, ref element);
                    UInt64 temp = element.GetTime();

                    if ( time < temp )  //Go down
                    {
                        // Gap of one means the answer is the lower bound, whose time is known to
                        // be at most the requested time.
                        if ( midIdx - lowestIdx > 1 ) //exit condition for decreasing branch, try out other sub vector...
                        {
                            highestIdx = midIdx;
                            midIdx = ( (highestIdx - lowestIdx) / 2) + lowestIdx;
                        }
                        else //... or leave with lowest bound value
                        {
                            return lowestIdx;
                        }
                    }
                    else if ( highestIdx - midIdx > 1 ) //Go up
                    {
                        lowestIdx = midIdx;
                        midIdx = ( (highestIdx - lowestIdx) / 2) + lowestIdx;
                    }
                    else //leave loop with result correct value for time above or equal
                    {
                        // Mid is one below highestIdx and its time is at most the requested one,
                        // so mid is the answer.
                        break;
                    }
                }
                return midIdx;//found index
            }
            else if ( length == 1 ) //dedicated case, bacause input vector consists of one single identity
            {
                UInt64 lowest_time = element_first_time.GetTime();
                if ( time < lowest_time )  //test single entry
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return -1;//This is the case for vectors of length zero
            }
        }

        /**
        ***************************************************************************
        * This function clears all elements in the stream up until the cleared time.
        * The time must be the time of the lowest element it means it must be equal
        * or an iteration before the someone wants to access elements!
        *
        *		@param
        *			clear_time  : the time where we want to clear to
        ***************************************************************************
        */
        internal void ClearElements( UInt64 clear_time )
        {
            lock( this.m_timestream )
            {
                /* we have to go til the last time is bigger than our current */
                while( this.m_length > 0 )
                {
                    // Stops at the first element newer than clear_time; assumes times rise from
                    // oldest to newest, so later elements at or below that time stay.
                    if( this.m_timestream[ m_read_pos ].GetTime() > clear_time )
                    {
                        break;
                    }
                    // Each drop advances the read position and the time index base together, so
                    // time indexes of remaining elements are unchanged.
                    this.m_read_pos = ( this.m_read_pos + 1 ) % this.m_capacity;
                    this.m_min_index++;
                    this.m_length--;
                }
            }
        }







        /// <summary>
        /// Resets counters only; the stored elements stay referenced in the array until
        /// overwritten, and the time index base restarts at zero.
        /// </summary>
        internal void Clear()
        {
            lock( this.m_timestream )
            {
                this.m_length      = 0;
                this.m_write_pos   = 0;
                this.m_read_pos    = 0;
                this.m_max_index   = -1;
                this.m_min_index   = 0;
            }
        }
        #endregion

    }//end class cTimeStream
}
