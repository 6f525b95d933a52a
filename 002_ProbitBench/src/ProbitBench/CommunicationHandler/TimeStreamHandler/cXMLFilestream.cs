using System;
using System.IO;
using SupportLibrary.ArrayConvert;
using System.Collections.Generic;
using System.Security.Cryptography;


namespace ProbitBench.CommunicationHandler.TimeStreamHandler
{
    /// <summary>
    /// Wraps one XML protocol file: tracks whether the start, encoding and info nodes are still
    /// owed, which stream ids are left out of this file, and the running index sum folded into the
    /// closing signature.
    /// </summary>
    class cXMLFilestream
    {
        /**
        ***************************************************************************
        ** Member variables
        ***************************************************************************
        */

        private int    m_file_stream_id;
        internal String m_file_name;
        internal StreamWriter m_filestream;
        internal bool m_first_element_insert;
        internal bool m_info_element_insert;
        internal bool m_is_pause;
        internal List<int> m_excluded_stream_id;

        /* Only used for the AWP Streamwriter, otherwise they are not used. */
        internal long  m_last_index_file_pos = -1;
        /// <summary>
        /// Sum of every index time plus its file position, added in WriteIndexXML and consumed and
        /// reset to zero by WriteFinalIndexXML; ulong addition wraps silently on overflow.
        /// </summary>
        private  ulong m_index_temp;

        /**
        ***************************************************************************
        ** Constructor
        ***************************************************************************
        */
        internal cXMLFilestream( int file_stream_id, String file_name )
        {
            this.m_file_stream_id        = file_stream_id;
            this.m_file_name             = file_name;
            this.m_filestream            = null;
            this.m_first_element_insert  = true;
            this.m_info_element_insert   = false;
            this.m_is_pause              = false;
            // Exclusions are per file, so the same stream id can be written to one file and
            // skipped in another.
            this.m_excluded_stream_id    = new List<int>();
        }


        /**
        ***************************************************************************
        ** member functions
        ***************************************************************************
        */
        #region member functions

        /**
        ***************************************************************************
        * This function returns the file stream id of the filestream.
        *
        *		@return
        *			filestream id
        ***************************************************************************
        */
        internal int GetFileStreamID()
        {
            return this.m_file_stream_id;
        }

        /**
        ***************************************************************************
        * This function excludes a stream (just in this file)
        *
        *		@param
        *			stream_id	:	stream belongs to json stream id
        ***************************************************************************
        */
        internal void ExcludeStream(int stream_id)
        {
            // The Contains check keeps each id in the list at most once, so the single Remove in
            // IncludeStream is enough to re-include it.
            if( !this.m_excluded_stream_id.Contains(stream_id) )
            {
                this.m_excluded_stream_id.Add(stream_id);
            }
        }

        /**
        ***************************************************************************
        * This function includes a stream (just in this file)
        *
        *		@param
        *			stream_id	:	stream belongs to json stream id
        ***************************************************************************
        */
        internal void IncludeStream(int stream_id)
        {
            if (this.m_excluded_stream_id.Contains(stream_id))
            {
                this.m_excluded_stream_id.Remove(stream_id);
            }
        }

        /**
        ***************************************************************************
        * This function checks if a stream is excluded in this json file
        *
        *		@param
        *			stream_id	:	stream belongs to json stream id
        *		@return
        *			true = yes, false = no
        ***************************************************************************
        */
        internal bool IsStreamExcluded(int stream_id)
        {
            return this.m_excluded_stream_id.Contains(stream_id);
        }

        /**
        ***************************************************************************
        * This function checks if the file stream can writtften to
        *
        *		@return
        *			false if no data can be written, d.h. the file stream is closed;
        *			true otherwise
        ***************************************************************************
        */
        internal bool CanWrite()
        {
            if( this.m_filestream != null )
            {
                try
                {
                    // BaseStream throws once the writer has been disposed; the empty catch turns
                    // that into false instead of an exception.
                    return this.m_filestream.BaseStream.CanWrite;
                }
                catch{} //Do nothing
            }
            return false;
        }


        /**
        ***************************************************************************
        * This function checks if the stream writer is paused
        *
        *		@return
        *			true yes, false no
        ***************************************************************************
        */
        internal bool IsPaused()
        {
            return this.m_is_pause;
        }

        /**
        ***************************************************************************
        * This function checks if it is open
        *
        *		@return
        *			true when open, false when closed
        ***************************************************************************
        */
        internal bool IsOpen()
        {
            // Open only means a writer is held; a held writer may still fail CanWrite, which is
            // why the write paths check both.
            return this.m_filestream != null;
        }

        /**
        ***************************************************************************
        * This function can be called to directly write an element into the file.
        * We must accept the risk that elements with identical timestamp cannot be
        * interpreted correctly. But this would only occur with hundres or thousands of
        * elements per second and then the problem of the written bus fragment would
        * be worse.
        *
        *		@param
        *			element	:	the element to directly write
        *		@return
        *			true, if operation succeeded.
        *			false, if an error occured
        ***************************************************************************
        */
        internal bool DirectWriteElement(int stream_id, ProbitConstants.TimeElement.cTimeElement element)
        {
            bool successful = false;
            if ( this.m_filestream != null )//Not really to late check, but only for Debug-Reason
            {
                // Locking on the writer serializes element and index writes to this file; after
                // the final index the field is null, so later calls skip the lock and return
                // false.
                lock ( this.m_filestream )
                {
                    // Appends CRLF so every element lands on its own line in the protocol file.
                    String content = element.ToString( stream_id, "", "   " ) + "\r\n";
                    if ( content != null
                      && content.Length > 0
                      && this.CanWrite()
                      && !this.IsPaused()
                      && !this.IsStreamExcluded(stream_id) )
                    {
                        successful = this.WriteXML( content );
                    }
                }
            }
            return successful;
        }

        /**
        ***************************************************************************
        * This function can be called to directly write an index element into the file.
        * We must accept the risk that idents with identical timestamp cannot be
        * interpreted correctly. But this would only occur with hundreds or thousands of
        * idents per second and then the problem of the written bus fragment would
        * be worse.
        *
        *		@param
        *			element	:	the index element  to directly write
        *		@return
        *			true, if operation succeeded.
        *			false, if an error occured
        ***************************************************************************
        */
        internal bool DirectWriteIndexElement( ulong time, bool final_index_creation )
        {
            bool successful = false;
            if (this.m_filestream != null)//Not really to late check, but only for Debug-Reason
            {
                lock (this.m_filestream)
                {
                    //We only want to write, if active, paused or final creation;
                    if ( this.CanWrite() && ( !this.IsPaused() || final_index_creation ) )
                    {
                        successful  = this.WriteIndexXML( time );
                        // Runs even if the index write failed, so the file is still closed and
                        // signed; the &= keeps the combined result false in that case.
                        successful &= this.WriteFinalIndexXML( final_index_creation );
                    }
                }
            }
            return successful;
        }

        /**
        ***************************************************************************
        * This function write an element into the file
        *
        *		@param
        *			element	:	the element to write in xml form
        *		@return
        *			true, if operation successful.
        *			false, if an error occured
        ***************************************************************************
        */
        internal bool WriteXML( String xml_content )
        {
            //########## Filestream
            try
            {
                //HARD WRITE
                if (this.m_first_element_insert)
                {
                    // Header nodes are written lazily by whichever write comes first, so a file
                    // that never receives an element or index stays empty.
                    this.m_filestream.Write( cStreamWriter.XMLStartNodeContent() );
                    this.m_filestream.Write( cStreamWriter.XMLEncodingNodeContent( this.m_filestream.Encoding, cGlobalApplication.UsedEncoder ) );
                    this.m_first_element_insert = false;
                    this.m_info_element_insert  = true;
                }
                if (this.m_info_element_insert)
                {
                    // Info node follows immediately after the header, exactly once per file.
                    this.m_filestream.Write( cStreamWriter.XMLInfoNodeContent() );
                    this.m_info_element_insert = false;
                }
                this.m_filestream.Write( xml_content );
                int cut_length = 0;
                // Each write appends the closing end node and then seeks back by cut_length, so
                // the file is always well formed on disk and the next write overwrites that tail.
                // The seek goes to the base stream, so it relies on the writer having pushed the
                // end node out; only the index path flushes explicitly.
                this.m_filestream.Write( cStreamWriter.XMLEndNodeContent( ref cut_length ) );
                this.m_filestream.BaseStream.Seek( ( ( long ) -cut_length ), SeekOrigin.End);
                return true;
            }
            catch //have to update the feature that an error in one stream can affect the whole stream writer
            {
                return false;
            }
        }

        /**
        ***************************************************************************
        * This function write an element into the file
        *
        *		@param
        *			element	:	the element to write in xml form
        *		@return
        *			true, if operation successful.
        *			false, if an error occured
        ***************************************************************************
        */
        internal bool WriteIndexXML( ulong time )
        {
            try
            {
                //HARD WRITE
                if (this.m_first_element_insert)
                {
                    this.m_filestream.Write( cStreamWriter.XMLStartNodeContent() );
                    this.m_filestream.Write( cStreamWriter.XMLEncodingNodeContent( this.m_filestream.Encoding, cGlobalApplication.UsedEncoder ) );
                    this.m_first_element_insert = false;
                    this.m_info_element_insert  = true;
                }
                if (this.m_info_element_insert)
                {
                    this.m_filestream.Write( cStreamWriter.XMLInfoNodeContent() );
                    this.m_info_element_insert = false;
                }
                //Some strange behavior of .NET and its lazy filestream writer... BaseStream navigation of StreamWriter uses Write and not WriteStrings-Buffer. e.g. Flush() must be called to make BaseStream.Position valid
                this.m_filestream.Flush();
                long file_position = this.m_filestream.BaseStream.Position;
                // Each index entry carries the previous index position, chaining entries
                // backwards; the first entry gets -1.
                this.m_filestream.Write( cStreamWriter.XMLIndexNodeContent( time, this.m_last_index_file_pos, file_position ) );
                // Example: index at time 500 and file position 2000 adds 2500 to the running sum.
                this.m_index_temp += time + (ulong)file_position;
                this.m_last_index_file_pos = file_position;
                int cut_length = 0;
                this.m_filestream.Write( cStreamWriter.XMLEndNodeContent( ref cut_length ) );
                this.m_filestream.BaseStream.Seek( ( ( long ) -cut_length ), SeekOrigin.End);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /**
        ***************************************************************************
        * This function write an element into the file
        *
        *		@param
        *			element	:	the element to write in xml form
        *		@return
        *			true, if operation successful.
        *			false, if an error occured
        ***************************************************************************
        */
        private bool WriteFinalIndexXML( bool final_index_creation )
        {
            if( final_index_creation  )//last_index
            {
                //We finished writing, now close the filestream
                if( this.m_filestream != null )
                {
                    this.m_filestream.Flush();
                    // The writer is closed before hashing so the FileStream below can open the
                    // file and the hash covers every byte written so far.
                    this.m_filestream.Close();
                    m_filestream.Dispose();
                    this.m_filestream = null;
                }

                //Now compute the hash key of the saved file
                String signature = "";
                FileStream fs = null;
                try
                {
                    fs = new FileStream( this.m_file_name, FileMode.Open, FileAccess.Read );
                    if( fs != null )
                    {
                        // SHA256 of the file as uppercase hex, concatenated with the fixed text
                        // and the index sum, then hashed again with MD5 to a lowercase hex
                        // signature.
                        signature = cArrayConvert.ToString( SHA256
                            .Create()
                            .ComputeHash( fs ), null, "X2", null, null, -1 )
                                + "SIGNATURE_SALT_PLACEHOLDER"
                                + this.m_index_temp.ToString();
                        // The sum is reset on both the success and the failure path so a reused
                        // object does not carry it into another file.
                        this.m_index_temp = 0;//reset now just this variable
                        signature = cArrayConvert.ToString( MD5
                            .Create()
                            .ComputeHash( cGlobalApplication.UsedEncoder.GetBytes( signature ) ), null, "x2", null, null, -1 );
                        fs.Close();
                        fs = null;
                    }
                }
                catch
                {
                    signature = "";
                    this.m_index_temp = 0;//reset now just this variable
                    if( fs != null )
                    {
                        fs.Close();
                        fs = null;
                    }
                }
                if( signature == "" )
                {
                    // A failed hash leaves the file unsigned but still reports success, so the
                    // caller does not treat it as a write error.
                    return true;//it is a fragment with signature issues, so don't throw an error directly
                }
                //Now append the signature to the file
                StreamWriter sr = null;
                try
                {
                    sr = File.AppendText( this.m_file_name );
                    if( sr != null )
                    {
                        // The signature comment goes after the closing end node, outside the XML
                        // root.
                        sr.BaseStream.Seek( 0, SeekOrigin.End ); //Move to End
                        sr.Write( "<!--SIGNATURE value=\"" + signature + "\"-->" );
                        sr.Flush();
                        sr.Dispose();
                        sr = null;
                    }
                }
                catch //have to update the feature that an error in one stream can affect the whole stream writer
                {
                    if( sr != null )
                    {
                        sr.Flush();
                        sr.Dispose();
                        sr = null;
                    }
                }
                signature = "";//resetting for RAM efficiency
            }
            return true;
        }



        #endregion
    }







    /**
    ***************************************************************************
    *
    * This class contains all information for a testfile index (start, end, identity)
    *
    ***************************************************************************
    */
    internal class cIndex
    {
        public UInt64 m_timestamp;
        public UInt64 m_file_position;

        public cIndex( UInt64 timestamp, UInt64 file_position )
        {
            // Plain holder pairing a timestamp with the file position of its entry; no checks are
            // done on either value.
            this.m_timestamp        = timestamp;
            this.m_file_position    = file_position;
        }
    }
//end namespace
}
