/*
 * Locates stream data on an SD card using stored tables of contents, and turns a captured
 * screenshot of 16-bit pixel words into a bitmap. cStreamTable keeps TOC slots in m_table_info,
 * and UpdateFromMemoryBlock fills the first four of them block by block. GetLatestTOC picks the
 * valid slot with the newest write timestamp; IsValid, SetValid and both
 * GetStreamBlockAddressInfos overloads depend on that choice. Those overloads turn a stream id and
 * a requested range into absolute block addresses by adding relative block ids to a fixed base for
 * each stream. cPBSScreenshot appends pixel words from memory blocks in call order and expands
 * them to 8-bit RGB in GetBitmap, but only once m_valid is set.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ProbitBench.ProbitFramework
{
    static partial class cProbitFramework
    {
        public partial class cStreamTable
        {
            /// <summary>
            /// Clears validity and resets every TOC slot, creating any that are missing, so
            /// GetLatestTOC can call IsValid on each entry without a null check.
            /// </summary>
            internal void Init()
            {
                m_valid = false;

                for (int n = 0; n < m_table_info.Length; n++)
                {
                    if (m_table_info[n] == null)
                        m_table_info[n] = new cProbitFramework.cStreamTOC();
                    else
                        m_table_info[n].Init(-1);
                }
            }

            /// <summary>
            /// A request to become valid holds only while a latest TOC exists; with no valid TOC
            /// the flag stays false.
            /// </summary>
            public void SetValid(bool set_to_valid)
            {
                if(set_to_valid)
                    m_valid = (this.GetLatestTOC != null);
                else
                    m_valid = false;
            }

            /// <summary>
            /// Also rechecks the latest TOC, because slots may have been reset or updated since
            /// SetValid ran.
            /// </summary>
            public bool IsValid()
            {
                if (!m_valid)
                    return false;

                if (this.GetLatestTOC == null)
                    return false;

                return true;
            }


            /// <summary>
            /// updates the TOC table
            /// </summary>
            internal void UpdateFromMemoryBlock(uint relative_block_address, cProbitFramework.cMemoryBlock sd_card_block)
            {
                // table of content is placed at the beginning (2kb of space are reserved for four TOCs).
                uint toc_area_end_address = (uint)(2 * 1024);
                // Block addresses count 512-byte blocks and the TOC area covers 2048 bytes, so
                // only blocks 0 to 3 pass: block 3 gives 1536 < 2048, while block 4 gives 2048 and
                // is ignored.
                if (relative_block_address * 512 < toc_area_end_address)
                {
                    uint table_index = relative_block_address;

                    // Each TOC block maps to the slot with the same index; this check keeps the
                    // index inside the four slots.
                    if (table_index < 4)
                        m_table_info[table_index].UpdateFromMemoryBlock(0, sd_card_block);
                }
            }

            /// <summary>
            /// On equal timestamps the earlier slot wins, because only a strictly greater timestamp
            /// replaces the current pick; the result is null when no slot is valid.
            /// </summary>
            public cStreamTOC GetLatestTOC
            {
                get
                {
                    cStreamTOC latest_toc = null;

                    for (int n = 0; n < m_table_info.Length; n++)
                    {
                        if (m_table_info[n].IsValid())
                        {
                            if (latest_toc == null)
                                latest_toc = m_table_info[n];
                            else
                            {
                                if (m_table_info[n].m_toc_write_timestamp.m_timestamp > latest_toc.m_toc_write_timestamp.m_timestamp)
                                    latest_toc = m_table_info[n];
                            }
                        }
                    }

                    return latest_toc;
                }
            }


            /// <summary>
            /// Callers add block counts to this value, and the same base serves for the TOC range
            /// and for every stream base.
            /// </summary>
            internal uint GetBaseBlockAddress()
            {
                return 16 * 1024 * 1024; //16MB offset inside sd card
            }

            /// <summary>
            /// The TOC occupies four consecutive blocks from the base, start through start+3
            /// inclusive, and this method has no failure path.
            /// </summary>
            internal bool GetTOCBlockAddress(ref uint toc_block_start_address, ref uint toc_block_end_address)
            {
                toc_block_start_address = GetBaseBlockAddress();
                toc_block_end_address = toc_block_start_address + 4 - 1;

                return true;
            }

            /// <summary>
            /// Optional start and end references narrow the range; a null reference falls back to
            /// the TOC limits, and an invalid one makes the method fail. Without a valid TOC it
            /// fails even when both references are given.
            /// </summary>
            internal bool GetStreamBlockAddressInfos(byte stream_id, cStreamReference start_ref, cStreamReference end_ref
                , ref uint start_block_address, ref uint start_in_block_address_offset
                , ref uint end_block_address, ref uint end_in_block_address_offset
                , ref uint base_block_address)
            {
                // Only stream ids 0, 1 and 2 have a base below and entries in the TOC arrays.
                if (stream_id >= 3)
                    return false;


                //feste anfangspunkte werden benutzt um daten zu selektieren bis die stream tabelle selbst bekannt ist.
                int? feste_anfangsposition = new int?();
                if (start_ref != null)
                {
                    if (!start_ref.IsValid())
                        return false;

                    feste_anfangsposition = start_ref.GetBlockID();

                    start_in_block_address_offset = (uint)start_ref.GetInBlockAddress();
                    // A zero-size reference at offset 0 points at the start of a block, so the
                    // offset is moved past the 20-byte header.
                    if (start_ref.GetReferenceSize() == 0 && start_in_block_address_offset == 0)
                        start_in_block_address_offset += 20; //skip header
                }


                //feste endpunkte werden benutzt um daten zu selektieren bis die stream tabelle selbst bekannt ist.
                int? feste_endposition = new int?();
                if (end_ref != null)
                {
                    if (!end_ref.IsValid())
                        return false;

                    feste_endposition = end_ref.GetBlockID();

                    end_in_block_address_offset = (uint)end_ref.GetInBlockAddress();
                    if (end_ref.GetReferenceSize() == 0 && end_in_block_address_offset == 0)
                        end_in_block_address_offset += 20; //skip header
                }




                //beginning and end of chosen stream is determined by information
                //inside the table of content structure.
                cStreamTOC current_toc = GetLatestTOC;

                //valid table found?
                if (current_toc != null)
                {
                    // A negative last-written address marks a stream with no data, which ends in
                    // false.
                    if (current_toc.m_last_written_block_addr_relative[stream_id] >= 0)
                    {
                        if (!feste_anfangsposition.HasValue)
                        {
                            // With no start reference the range begins at relative block 0, offset
                            // 0.
                            feste_anfangsposition = 0;
                            start_in_block_address_offset = 0;
                        }

                        if (!feste_endposition.HasValue)
                        {
                            // With no end reference the range ends at the last byte (511) of the
                            // last written block.
                            feste_endposition = current_toc.m_last_written_block_addr_relative[stream_id];
                            end_in_block_address_offset = 512 - 1;
                        }



                        //determines base block address of this stream
                        if (stream_id == 0)   //GPS Stream
                            base_block_address = GetBaseBlockAddress()
                                + 4;
                        else if (stream_id == 1)   //Sensor Stream
                            base_block_address = GetBaseBlockAddress()
                                + 4
                                + 4 * 1024 * 1024;
                        else   //Camera Stream
                            base_block_address = GetBaseBlockAddress()
                                + 4
                                + 4 * 1024 * 1024
                                + 64 * 1024 * 1024;


                        //determines address to first/last block (relative to SD-Card begin)
                        start_block_address = base_block_address + (uint)(feste_anfangsposition.Value * 512L / 512L); //integer division bewußt
                        // Multiplying and then dividing by 512 in long arithmetic leaves the block
                        // id unchanged. For example, GPS block 10 gives 16777216 + 4 + 10 =
                        // 16777230, and the sensor base is 16777216 + 4 + 4194304 = 20971524.
                        end_block_address = base_block_address + (uint)(feste_endposition.Value * 512L / 512L); //integer division bewußt





                        // Fails when the start lies after the end; the address outputs have
                        // already been written by then.
                        return start_block_address <= end_block_address;
                    }
                }


                return false;
            }

            /// <summary>
            /// This overload takes raw relative block ids instead of references, clamps them to the
            /// range the TOC reports as used, and sets no in-block offsets.
            /// </summary>
            internal bool GetStreamBlockAddressInfos(byte stream_id, uint start_block_id, uint end_block_id
                , ref uint start_block_address
                , ref uint end_block_address
                , ref uint base_block_address)
            {
                if (stream_id >= 3)
                    return false;

                //beginning and end of chosen stream is determined by information
                //inside the table of content structure.
                cStreamTOC current_toc = GetLatestTOC;

                //valid table found?
                if (current_toc != null)
                {
                    // Both a non-negative last-written address and a positive used-block count are
                    // required before any output is written.
                    if (current_toc.m_last_written_block_addr_relative[stream_id] >= 0)
                    {
                        //number of total blocks used by this stream?
                        if (current_toc.m_number_of_used_blocks[stream_id] > 0)
                        {
                            //detect address range of available stream blocks
                            uint first_stream_block_id = (uint)(current_toc.m_last_written_block_addr_relative[stream_id] - (current_toc.m_number_of_used_blocks[stream_id] - 1)); //this is not address!!! last/biggest block (and therefore also all before it) is addressed!!
                            // The used range runs from last minus count plus one up to last. For
                            // example, last 99 with count 10 gives 90..99, so a request for 0..200
                            // becomes 90..99.
                            uint last_stream_block_id = (uint)current_toc.m_last_written_block_addr_relative[stream_id];

                            //limit selected range to available range
                            if (start_block_id < first_stream_block_id)
                                start_block_id = first_stream_block_id;

                            // Clamping does not repair a request lying wholly outside the range:
                            // start 150 with last 99 keeps start at 150, sets end to 99, and the
                            // final comparison returns false.
                            if (end_block_id > last_stream_block_id)
                                end_block_id = last_stream_block_id;


                            //determines base block address of this stream
                            if (stream_id == 0)   //GPS Stream
                                base_block_address = GetBaseBlockAddress()
                                    + 4;
                            else if (stream_id == 1)   //Sensor Stream
                                base_block_address = GetBaseBlockAddress()
                                    + 4
                                    + 4 * 1024 * 1024;
                            else   //Camera Stream
                                base_block_address = GetBaseBlockAddress()
                                    + 4
                                    + 4 * 1024 * 1024
                                    + 64 * 1024 * 1024;



                            //determines address to first/last block (relative to SD-Card begin)
                            start_block_address = base_block_address + (uint)((int)start_block_id * 512L / 512L); //integer division bewußt
                            end_block_address = base_block_address + (uint)((int)end_block_id * 512L / 512L); //integer division bewußt



                            // False when the clamped range is empty or reversed.
                            return start_block_address <= end_block_address;
                        }
                    }
                }


                return false;
            }

        }


        /// <summary>
        /// Holds one screen capture as RGB565 words in row-major order, together with its width and
        /// height.
        /// </summary>
        public class cPBSScreenshot
        {
            public bool m_valid;

            public uint m_width, m_height;
            /// <summary>
            /// Grows only by appending and is not capped at width times height; GetBitmap ignores
            /// any extra words.
            /// </summary>
            public List<ushort> m_pixel = new List<ushort>();

            internal cPBSScreenshot()
            {
                Init(0, 0);
            }

            /// <summary>
            /// Must run before the blocks of a new capture are fed in, because
            /// UpdateFromMemoryBlock only appends to the existing words.
            /// </summary>
            internal void Init(uint width, uint height, bool intial_valid = false)
            {
                this.m_valid = intial_valid;

                this.m_width = width;
                this.m_height = height;

                if (m_pixel == null)
                    m_pixel = new List<ushort>();
                else
                    m_pixel.Clear();
            }

            internal bool UpdateFromMemoryBlock(cProbitFramework.cMemoryBlock sd_card_block)
            {
                if (sd_card_block == null)
                    return false;

                // Each pixel takes two bytes, so an odd trailing byte is dropped: 511 used bytes
                // give 255 pixels.
                uint pixel_count = sd_card_block.m_used_block_size / 2/*(byte/count)*/;
                for (uint n = 0; n < pixel_count; n++)
                    m_pixel.Add(sd_card_block.GetUInt16(n * 2));

                return true;
            }

            public bool IsValid()
            {
                return this.m_valid;
            }

            public Bitmap GetBitmap()
            {
                // Returns null until the valid flag is set, for example through Init with
                // intial_valid true.
                if (!IsValid())
                    return null;

                //da quasi keine interpolationen angewandt werden, kann das bild einfach
                //Pixel-für-Pixel kopiert werden.
                Bitmap bmp_image = new Bitmap((int)m_width, (int)m_height);
                // Positions beyond the collected pixel count keep the bitmap's initial value, so a
                // short capture leaves its lower rows unfilled.
                for (int n = 0; n < m_height; n++)
                    for (int i = 0; i < m_width; i++)
                    {
                        int index = (int)(n * m_width + i);


                        if (index < m_pixel.Count)
                        {
                            ushort cp = m_pixel[index];

                            // RGB565 puts red in the top 5 bits, green in the middle 6 and blue in
                            // the low 5. Each channel is widened to 8 bits by shifting it left and
                            // refilling the low bits with its top bits, so full scale maps to 255:
                            // red 0x1f becomes 0xf8 | 0x07 = 255.
                            int raw_red = (cp >> 11) & 0x1f; raw_red = (raw_red << 3) | (raw_red >> 2);
                            // Green has 6 bits, so it shifts by 2 and refills from its top 2 bits:
                            // 0x3f becomes 0xfc | 0x03 = 255.
                            int raw_green = (cp >> 5) & 0x3f; raw_green = (raw_green << 2) | (raw_green >> 4);
                            int raw_blue = (cp >> 0) & 0x1f; raw_blue = (raw_blue << 3) | (raw_blue >> 2);


                            // Column i is x and row n is y, matching the row-major index computed
                            // above.
                            bmp_image.SetPixel(i, n, Color.FromArgb(raw_red, raw_green, raw_blue));
                        }

                    }


                return bmp_image;
            }


        }
    }

}
