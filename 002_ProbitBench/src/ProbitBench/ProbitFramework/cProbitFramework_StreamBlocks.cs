/*
 * Decodes fixed binary layouts read from storage in 512-byte blocks and maps report slots to block
 * addresses. The report table turns a relative report number, counted back from the newest entry
 * in a ring of 65504 slots, into an absolute slot, then into block ranges for the table of
 * contents, the per-slot metadata and the report data. Stream blocks carry a 20-byte header with a
 * wrapping byte checksum, followed by 492 data bytes. The system events stream validates one such
 * block and cuts it into 41-byte event elements, each holding a timestamp, 20 raw event bytes and
 * a 6-byte reference into another stream. System metric records are 20-byte status snapshots in
 * which reserved marker values leave a field null, and they can attach a time zone to a timestamp;
 * references and metrics can also be flattened into named sData entries.
 */
using System;
using System.Collections.Generic;
using SupportLibrary.Enum;
using ProbitConstants.TimeElement;

namespace ProbitBench.ProbitFramework
{
    internal static partial class cProbitFramework
    {

        public partial class cReportFileTable
        {
            /// <summary>
            /// Resolves the relative index through GetAbsoluteIndex and returns the metadata entry
            /// of that slot. It returns null when the index cannot be resolved, that is when there
            /// is no TOC or the index is beyond the used files. When a report was loaded from a
            /// file, every index resolves to slot 0.
            /// </summary>
            public cReportFileMeta GetReportFileMeta(uint relative_index)
            {
                uint? abs_i = this.GetAbsoluteIndex(relative_index);
                if (!abs_i.HasValue)
                {
                    return null;
                }
                return this.m_meta[abs_i.Value];
            }
            /// <summary>
            /// Maps a relative index, where 0 is the most recently written slot, to an absolute
            /// slot in a ring of 65504 entries. It counts backwards from the TOC's next free index
            /// and wraps past slot 0 to the top. Example with next free 10: relative 0 gives 9,
            /// relative 9 gives 0, relative 10 gives 65503 and relative 12 gives 65501. Returns
            /// null without a TOC, or when the index is not below both the used-file count and
            /// 65504.
            /// </summary>
            private uint? GetAbsoluteIndex(uint relative_index)
            {
                // A report loaded from a file occupies a single slot, so every relative index
                // collapses to slot 0 and the TOC is not consulted.
                if (this.m_loaded_from_file)
                {
                    return 0;
                }
                cReportFileTOC toc = this.GetLatestTOC(65504);
                if (toc != null)
                {
                    // The index must address a used slot: with 5 used files, only relative 0 to 4
                    // resolve.
                    if (relative_index < toc.m_number_of_used_files && relative_index < 65504)
                    {
                        // A next free index of 0 means the newest file sits in the last slot.
                        // Handling it here also avoids the unsigned underflow that next free minus
                        // 1 would produce in the branches below.
                        if (toc.m_next_free_file_index == 0)
                        {
                            return 65503 - relative_index;
                        }
                        else if (relative_index <= toc.m_next_free_file_index - 1)
                        {
                            // Indices up to the slot just before the free one are counted straight
                            // down towards slot 0.
                            return toc.m_next_free_file_index - 1 - relative_index;
                        }
                        else
                        {
                            // Past slot 0 the remainder wraps to the top of the ring: rest is how
                            // many steps beyond slot 0 are needed, so rest 1 lands on 65503.
                            uint rest = relative_index - (toc.m_next_free_file_index - 1);
                            return 65504 - rest;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            public cReportFile GetLoadedReport()
            {
                return this.m_loaded_report;
            }
            /// <summary>
            /// True when the table was filled from a single report file, which also makes
            /// GetAbsoluteIndex map every relative index to slot 0.
            /// </summary>
            public bool IsLoadedReportFromFile()
            {
                return this.m_loaded_from_file;
            }
            /// <summary>
            /// Block addresses in this file are counted in 512-byte blocks from this base, which is
            /// 0, so the table starts at the first block.
            /// </summary>
            internal uint GetBaseBlockAddress()
            {
                return 0;
            }
            /// <summary>
            /// The TOC occupies the four blocks starting at the base, blocks 0 to 3 with a base of
            /// 0. This method always returns true.
            /// </summary>
            internal bool GetTOCBlockAddress(ref uint toc_block_start_address, ref uint toc_block_end_address)
            {
                toc_block_start_address = this.GetBaseBlockAddress();
                toc_block_end_address = toc_block_start_address + 4 - 1;
                return true;
            }
            /// <summary>
            /// Resolves a relative index to its absolute slot and the range of 512-byte blocks
            /// holding that report. It returns false when the index does not resolve or, in
            /// metadata mode, when the slot's metadata is invalid. With get_address_from_meta, the
            /// range comes from the stored start address plus either the used size or, with
            /// get_minimum_size_only, the minimum size for the format and device count. Otherwise
            /// each slot is given a fixed 64 KiB area. On failure the output references may be only
            /// partly written.
            /// </summary>
            internal bool GetReportFileIndexAndBlockAddress(uint relative_index, ref uint file_index, ref uint file_block_start_address, ref uint file_block_end_address, ref uint file_base_block_address, ref ushort file_report_format_type, bool get_address_from_meta = true, bool get_minimum_size_only = false)
            {
                uint? abs_i = this.GetAbsoluteIndex(relative_index);
                if (!abs_i.HasValue)
                {
                    return false;
                }
                file_index = abs_i.Value;
                // The format type defaults to the last entry of the known-format list, or 0 when
                // that list is empty. It is replaced by the stored type when metadata is used.
                int len = cReportFile.cDALIReportHeader.KNOWN_FORMAT_TYPES.Length;
                if (len > 0)
                {
                    file_report_format_type = cReportFile.cDALIReportHeader.KNOWN_FORMAT_TYPES[len - 1];
                }
                else
                {
                    file_report_format_type = 0;
                }
                // Report data starts 8192 blocks (4 MiB) after the base, above the four TOC blocks
                // and the metadata blocks, which end at block 4097.
                file_base_block_address = this.GetBaseBlockAddress() + 8192;
                if (get_address_from_meta)
                {
                    if (!this.m_meta[file_index].IsValid())
                    {
                        return false;
                    }
                    file_report_format_type = this.m_meta[file_index].m_report_format_type;
                    file_block_start_address = (uint)(this.m_meta[file_index].m_memory_start_address / 512);
                    ulong num_bytes = 41880;
                    if (get_minimum_size_only)
                    {
                        // Only the low 15 bits of the found-devices field are passed as the device
                        // count to the minimum size calculation.
                        num_bytes = (ulong)cReportFile.GetMinimumSize(file_report_format_type, (ushort)(this.m_meta[file_index].m_report_found_devices & 0x7FFF));
                    }
                    else
                    {
                        num_bytes = this.m_meta[file_index].m_memory_used_size;
                    }
                    // (start + size - 1) / 512 picks the block holding the last byte. Start
                    // 1048576 with size 41880 gives (1048576 + 41879) / 512 = 2129, so the report
                    // spans blocks 2048 to 2129. A size of 0 would yield the block just before the
                    // start.
                    file_block_end_address = (uint)((this.m_meta[file_index].m_memory_start_address + num_bytes - 1) / 512);
                }
                else
                {
                    // Without metadata every slot gets a fixed 65536-byte area of 128 blocks: slot
                    // 3 gives blocks 8192 + 384 = 8576 to 8703. The product file_index * 65536
                    // stays below 2^32 for every slot up to 65503.
                    file_block_start_address = file_base_block_address + file_index * 65536 / 512;
                    file_block_end_address = file_block_start_address + 128 - 1;
                }
                return true;
            }
            /// <summary>
            /// Resolves the relative index and finds the block holding that slot's 32-byte metadata
            /// entry. Metadata starts right after the four TOC blocks and packs 16 entries per
            /// block; slot 37 gives 37 * 32 / 512 = 2, so block 6. Only a start block is returned,
            /// since 32 divides 512 and an entry never crosses a block boundary.
            /// </summary>
            internal bool GetReportFileMetaIndexAndBlockAddress(uint relative_index, ref uint meta_index, ref uint meta_block_start_address)
            {
                uint? abs_i = this.GetAbsoluteIndex(relative_index);
                if (!abs_i.HasValue)
                {
                    return false;
                }
                meta_index = abs_i.Value;
                uint base_block = this.GetBaseBlockAddress() + 4;
                meta_block_start_address = base_block + meta_index * 32 / 512;
                return true;
            }
        }
        /// <summary>
        /// Six-byte pointer into a stream: a signed 32-bit block id, followed by a 16-bit word
        /// whose high 6 bits are a reference size and whose low 10 bits are an address inside the
        /// 512-byte block. A negative block id, or an in-block address above 511 (including the
        /// 1023 marker), makes the reference invalid.
        /// </summary>
        public class cStreamReference
        {
            public const int SIZE = 6;
            public const int IN_BLOCK_ADDRESS_MAX_VALUE = 511;
            /// <summary>
            /// 1023 fills all ten address bits and marks a reference that points nowhere; Init
            /// pairs it with block id -1.
            /// </summary>
            public const int IN_BLOCK_ADDRESS_INVALID_VALUE = 1023;
            public const int IN_BLOCK_ADDRESS_MASK = 1023;
            public const int REF_SIZE_POS = 10;
            /// <summary>
            /// 64512 is 0xFC00, the six bits above REF_SIZE_POS; Unpack gets the same bits by
            /// shifting alone.
            /// </summary>
            public const int REF_SIZE_MASK = 64512;
            public int m_block_id;
            public uint m_ref_size;
            public ushort m_in_block_address;
            public cStreamReference()
            {
                Init();
            }
            public void Init()
            {
                Init(-1, IN_BLOCK_ADDRESS_INVALID_VALUE, 0);
            }
            public void Init(int block_id, ushort in_block_addr, uint ref_size)
            {
                m_block_id = block_id;
                m_in_block_address = in_block_addr;
                m_ref_size = ref_size;
            }
            /// <summary>
            /// Reads the reference at the given byte offset of the block and returns the 6 bytes
            /// consumed, so callers can advance their offset. Example: a word of 0x1C40 yields
            /// reference size 7 and in-block address 64.
            /// </summary>
            public uint Unpack(uint in_block_address_offset, cMemoryBlock block, bool init_before = true)
            {
                if (init_before)
                {
                    Init();
                }
                m_block_id = block.GetInt32(in_block_address_offset + 0);
                ushort temp = block.GetUInt16(in_block_address_offset + 4);
                m_ref_size = (uint)(temp >> REF_SIZE_POS);
                m_in_block_address = (ushort)(temp & IN_BLOCK_ADDRESS_MASK);
                return SIZE;
            }
            /// <summary>
            /// Any negative id is reported as -1, so callers can test a single value.
            /// </summary>
            public int GetBlockID()
            {
                if (m_block_id < 0)
                {
                    return -1;
                }
                return m_block_id;
            }
            /// <summary>
            /// Addresses 512 to 1022 cannot lie inside a 512-byte block and, like the 1023 marker,
            /// are reported as -1.
            /// </summary>
            public short GetInBlockAddress()
            {
                if (m_in_block_address == IN_BLOCK_ADDRESS_INVALID_VALUE)
                {
                    return -1;
                }
                if (m_in_block_address > IN_BLOCK_ADDRESS_MAX_VALUE)
                {
                    return -1;
                }
                return (short)m_in_block_address;
            }
            public uint GetReferenceSize()
            {
                return m_ref_size;
            }
            /// <summary>
            /// Validity needs a non-negative block id and an address within 0 to 511; the reference
            /// size is not checked.
            /// </summary>
            public bool IsValid()
            {
                if (GetBlockID() < 0)
                {
                    return false;
                }
                if (GetInBlockAddress() < 0)
                {
                    return false;
                }
                return true;
            }
            /// <summary>
            /// Appends the three fields as sData entries named with the given prefix plus fixed
            /// labels; a null list is left untouched. The labels match those read back by
            /// UpdateFromTimeElement, so both must change together.
            /// </summary>
            public void AddXMLContent(string data_base_string, ref List<sData> xml_list)
            {
                const string BLOCK_ID_NAME = "block id";
                const string IN_BLOCK_ADDRESS_NAME = "in block address";
                const string REF_SIZE_NAME = "reference size";
                if (xml_list == null)
                {
                    return;
                }
                xml_list.Add(new sData(data_base_string + BLOCK_ID_NAME, m_block_id));
                xml_list.Add(new sData(data_base_string + IN_BLOCK_ADDRESS_NAME, m_in_block_address));
                xml_list.Add(new sData(data_base_string + REF_SIZE_NAME, m_ref_size));
            }
            /// <summary>
            /// Reads the three fields back from a time element, using the same prefixed labels as
            /// AddXMLContent. Evaluation short-circuits: after the first lookup that fails, the
            /// later fields keep their previous values and false is returned.
            /// </summary>
            internal bool UpdateFromTimeElement(cTimeElement element, string data_base_string)
            {
                const string BLOCK_ID_NAME = "block id";
                const string IN_BLOCK_ADDRESS_NAME = "in block address";
                const string REF_SIZE_NAME = "reference size";
                bool result = true;
                result = result && element.GetData(data_base_string + BLOCK_ID_NAME, ref m_block_id);
                result = result && element.GetData(data_base_string + IN_BLOCK_ADDRESS_NAME, ref m_in_block_address);
                result = result && element.GetData(data_base_string + REF_SIZE_NAME, ref m_ref_size);
                return result;
            }

            /// <summary>
            /// Two references are equal when the other object is exactly a cStreamReference, not a
            /// subclass, and block id, reference size and in-block address all match. Any other
            /// type falls back to the base object comparison.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }
                else if (obj.GetType() == typeof(cStreamReference))
                {
                    if(m_block_id != ((cStreamReference)obj).m_block_id)
                    {
                        return false;
                    }
                    if (m_ref_size != ((cStreamReference)obj).m_ref_size)
                    {
                        return false;
                    }
                    if (m_in_block_address != ((cStreamReference)obj).m_in_block_address)
                    {
                        return false;
                    }
                    return true;
                }
                return base.Equals(obj);
            }
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

        }
        /// <summary>
        /// One 512-byte storage block of a stream. A 20-byte header (previous-block link, block id,
        /// stream start timestamp, checksum, stream id with flags, used byte count) is followed by
        /// 492 data bytes. The low nibble of the id byte is the stream id and bit 7 marks a closed
        /// stream.
        /// </summary>
        public class cStreamBlock
        {
            public const byte STREAM_ID_MASK = 0x0F;
            public const byte STREAM_FLAG_MASK = 0xF0;
            public const byte STREAM_CLOSED_FLAG = 0x80;
            public const int SIZE = 512;
            public const int HEADER_SIZE = 20;
            public const int DATA_SIZE = (SIZE - HEADER_SIZE);
            public int m_prev_block_addr_relative;
            public int m_block_id;
            public cTimestamp m_stream_init_timestamp = new cTimestamp();
            public byte m_block_checksum;
            public byte m_stream_id_and_flags;
            public ushort m_used_data_size;
            /// <summary>
            /// Always DATA_SIZE long; Init and UpdateFromMemoryBlock fill it in place rather than
            /// replacing it.
            /// </summary>
            public byte[] m_data = new byte[DATA_SIZE];
            public cStreamBlock()
            {
                Init();
            }
            /// <summary>
            /// Resets the header to an unlinked block (previous address -1) and keeps only the low
            /// four bits of the stream id, so all flags start cleared. It fills all 492 data bytes
            /// with init_value. The timestamp is reinitialised in place, copied from init_timestamp
            /// when one is given.
            /// </summary>
            internal void Init(byte stream_id = 3, int block_id = 0, cTimestamp init_timestamp = null, byte init_value = 0)
            {
                m_prev_block_addr_relative = -1;
                m_block_id = block_id;
                if (init_timestamp == null)
                {
                    m_stream_init_timestamp.Init();
                }
                else
                {
                    m_stream_init_timestamp.Init(init_timestamp);
                }
                m_block_checksum = 0;
                m_stream_id_and_flags = (byte)(stream_id & STREAM_ID_MASK);
                m_used_data_size = 0;
                for (int i = 0; i < DATA_SIZE; i++)
                {
                    m_data[i] = init_value;
                }
            }
            /// <summary>
            /// Adds up, modulo 256, the four bytes of each 32-bit field, the eight bytes of the
            /// timestamp, the id-and-flags byte, both bytes of the used size and all 492 data
            /// bytes; the checksum byte itself is left out. Because a byte sum ignores order, the
            /// result equals the sum over the stored bytes of those fields.
            /// </summary>
            internal byte CalculateChecksum()
            {
                byte result = 0;
                // Casting to uint keeps the bit pattern of negative values, so an unlinked -1
                // contributes 0xFF from each of its four bytes.
                result += (byte)((uint)m_prev_block_addr_relative >> 0);
                result += (byte)((uint)m_prev_block_addr_relative >> 8);
                result += (byte)((uint)m_prev_block_addr_relative >> 16);
                result += (byte)((uint)m_prev_block_addr_relative >> 24);
                result += (byte)((uint)m_block_id >> 0);
                result += (byte)((uint)m_block_id >> 8);
                result += (byte)((uint)m_block_id >> 16);
                result += (byte)((uint)m_block_id >> 24);
                result += (byte)((ulong)m_stream_init_timestamp.m_timestamp >> 0);
                result += (byte)((ulong)m_stream_init_timestamp.m_timestamp >> 8);
                result += (byte)((ulong)m_stream_init_timestamp.m_timestamp >> 16);
                result += (byte)((ulong)m_stream_init_timestamp.m_timestamp >> 24);
                result += (byte)((ulong)m_stream_init_timestamp.m_timestamp >> 32);
                result += (byte)((ulong)m_stream_init_timestamp.m_timestamp >> 40);
                result += (byte)((ulong)m_stream_init_timestamp.m_timestamp >> 48);
                result += (byte)((ulong)m_stream_init_timestamp.m_timestamp >> 56);
                result += m_stream_id_and_flags;
                result += (byte)((int)m_used_data_size >> 0);
                result += (byte)((int)m_used_data_size >> 8);
                for (int i = 0; i < DATA_SIZE; i++)
                {
                    result += m_data[i];
                }
                return result;
            }
            /// <summary>
            /// Checks, in order, a positive stream start timestamp, a matching checksum and a used
            /// size no larger than 492. Only when a stream id is given is it compared with the low
            /// nibble, and only then does check_for_closed also require the closed flag. An
            /// all-zero block fails at the first check.
            /// </summary>
            internal bool IsValid(byte? check_stream_id = null, bool check_for_closed = false)
            {
                if (m_stream_init_timestamp.m_timestamp <= 0)
                {
                    return false;
                }
                if (m_block_checksum != CalculateChecksum())
                {
                    return false;
                }
                if (m_used_data_size > DATA_SIZE)
                {
                    return false;
                }
                if (!check_stream_id.HasValue)
                {
                    return true;
                }
                // The flags are masked off before comparing, so a closed stream still matches its
                // id.
                if (check_stream_id.Value != (m_stream_id_and_flags & STREAM_ID_MASK))
                {
                    return false;
                }
                if (!check_for_closed)
                {
                    return true;
                }
                else
                {
                    return this.IsClosed();
                }
            }
            /// <summary>
            /// Decodes from the start of the memory block, in the order CalculateChecksum sums the
            /// fields: 4-byte previous address, 4-byte block id, timestamp, checksum, id-and-flags
            /// and a 2-byte used size. Within the 20-byte header this leaves 8 bytes for the
            /// timestamp. The 492 data bytes follow at offset 20.
            /// </summary>
            internal void UpdateFromMemoryBlock(cMemoryBlock sd_card_block)
            {
                uint addr = 0;
                this.m_prev_block_addr_relative = (int)sd_card_block.GetInt32(addr + 0);
                addr += 4;
                this.m_block_id = (int)sd_card_block.GetInt32(addr + 0);
                addr += 4;
                // The timestamp's Unpack returns the bytes it consumed, so the offset advances by
                // that amount instead of a fixed count.
                addr += this.m_stream_init_timestamp.Unpack(false, addr, sd_card_block);
                this.m_block_checksum = (byte)sd_card_block.GetUInt8(addr + 0);
                addr += 1;
                this.m_stream_id_and_flags = (byte)sd_card_block.GetUInt8(addr + 0);
                addr += 1;
                this.m_used_data_size = (ushort)sd_card_block.GetUInt16(addr + 0);
                addr += 2;
                for (uint i = 0; i < DATA_SIZE; i++)
                {
                    this.m_data[i] = (byte)sd_card_block.GetUInt8(addr);
                    addr += 1;
                }
            }
            /// <summary>
            /// IsOpen and IsClosed test only bit 7; the other three flag bits are ignored.
            /// </summary>
            internal bool IsOpen()
            {
                if ((this.m_stream_id_and_flags & cStreamBlock.STREAM_CLOSED_FLAG) == 0)
                {
                    // stream is open yet
                    return true;
                }
                return false;
            }
            internal bool IsClosed()
            {
                if ((this.m_stream_id_and_flags & cStreamBlock.STREAM_CLOSED_FLAG) == cStreamBlock.STREAM_CLOSED_FLAG)
                {
                    // stream is closed
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Twenty-byte device status snapshot. A field stays null when its stored value is a
        /// reserved marker: all ones for the block count and the power nibbles, negative for
        /// voltages, above 100 for percentages, and 2 or 3 for two-bit booleans.
        /// </summary>
        public class cSystemMetric
        {
            public const int SIZE = 20;
            private uint? m_storage_num_blocks;
            private ushort? m_latest_battery_voltage; //in mV
            private ushort? m_min_battery_voltage; //in mV
            private ushort? m_avg_battery_voltage; //in mV
            private bool? m_charging;
            private bool? m_charger_connected;
            private byte? m_current_display_power_level; //in % 0..100
            private byte? m_current_battery_level; //in % 0..100
            private byte? m_power_mode;
            private byte? m_power_state;
            private ushort? m_dali_bus_voltage;//in mV
            private bool? m_dali_states__ov;
            private bool? m_dali_states__reverse_polarity;
            private bool? m_dali_states__bps_enabled;
            private byte? m_dali_states__bps_current_select;
            private byte? m_time_zone_info;
            /// <summary>
            /// Reserved bytes are kept as read and exported under indexed names.
            /// </summary>
            private byte?[] m_reserved = new byte?[2];
            public cSystemMetric()
            {
                Init();
            }
            public void Init()
            {
                this.m_storage_num_blocks = null;
                this.m_latest_battery_voltage = null;
                this.m_min_battery_voltage = null;
                this.m_avg_battery_voltage = null;
                this.m_charging = null;
                this.m_charger_connected = null;
                this.m_current_display_power_level = null;
                this.m_current_battery_level = null;
                this.m_power_mode = null;
                this.m_power_state = null;
                this.m_dali_bus_voltage = null;
                this.m_dali_states__ov = null;
                this.m_dali_states__reverse_polarity = null;
                this.m_dali_states__bps_enabled = null;
                this.m_dali_states__bps_current_select = null;
                this.m_time_zone_info = null;
                for (int i = 0; i < this.m_reserved.Length; i++)
                {
                    m_reserved[i] = null;
                }
            }
            /// <summary>
            /// Decodes the 20 bytes starting at the given offset and returns 20. The layout is
            /// block count (4); latest, minimum and average battery voltage (2 each); charger byte;
            /// display level; battery level; power byte; bus voltage (2); bus state byte; time zone
            /// byte; and two reserved bytes. With init_before false, fields whose stored value is a
            /// marker keep their earlier values instead of becoming null.
            /// </summary>
            public uint Unpack(uint in_block_address_offset, cMemoryBlock block, bool init_before = true)
            {
                if (init_before)
                {
                    Init();
                }
                uint block_buf_addr = in_block_address_offset;
                uint long_temp = block.GetUInt32(block_buf_addr);
                block_buf_addr += 4;
                // uint.MaxValue marks an unknown block count; every other value is accepted.
                if (long_temp < uint.MaxValue)
                {
                    this.m_storage_num_blocks = long_temp;
                }
                // Voltages are read signed, so any value with the top bit set, such as 0xFFFF,
                // counts as missing; valid readings therefore range from 0 to 32767 mV.
                short short_temp = block.GetInt16(block_buf_addr);
                block_buf_addr += 2;
                if (short_temp >= 0)
                {
                    this.m_latest_battery_voltage = (ushort)short_temp;
                }
                short_temp = block.GetInt16(block_buf_addr);
                block_buf_addr += 2;
                if (short_temp >= 0)
                {
                    this.m_min_battery_voltage = (ushort)short_temp;
                }
                short_temp = block.GetInt16(block_buf_addr);
                block_buf_addr += 2;
                if (short_temp >= 0)
                {
                    this.m_avg_battery_voltage = (ushort)short_temp;
                }
                // Bits 0-1 hold charger connected and bits 2-3 hold charging, each 0 for false and
                // 1 for true; 2 and 3 leave the field unset. Example: 0x05 gives connected and
                // charging, while 0x0E leaves both null.
                byte temp = block.GetUInt8(block_buf_addr);
                if ((temp & 0x03) == 0x00)
                {
                    this.m_charger_connected = false;
                }
                else if ((temp & 0x03) == 0x01)
                {
                    this.m_charger_connected = true;
                }
                if (((temp >> 2) & 0x03) == 0x00)
                {
                    this.m_charging = false;
                }
                else if (((temp >> 2) & 0x03) == 0x01)
                {
                    this.m_charging = true;
                }
                block_buf_addr += 1;
                temp = block.GetUInt8(block_buf_addr);
                if (temp <= 100)
                {
                    this.m_current_display_power_level = (byte)temp;
                }
                block_buf_addr += 1;
                temp = block.GetUInt8(block_buf_addr);
                if (temp <= 100)
                {
                    this.m_current_battery_level = (byte)temp;
                }
                block_buf_addr += 1;
                // The low nibble is the power state and the high nibble the power mode, with 0xF
                // in either marking an unknown value; 0x3F gives mode 3 and no state.
                temp = block.GetUInt8(block_buf_addr);
                if ((temp & 0x0F) != 0x0F)
                {
                    this.m_power_state = (byte)(temp & 0x0F);
                }
                if (((temp >> 4) & 0x0F) != 0x0F)
                {
                    this.m_power_mode = (byte)((temp >> 4) & 0x0F);
                }
                block_buf_addr += 1;
                short_temp = block.GetInt16(block_buf_addr);
                block_buf_addr += 2;
                if (short_temp >= 0)
                {
                    this.m_dali_bus_voltage = (ushort)short_temp;
                }
                // Four two-bit fields, from bit 0 up: ov, reverse polarity, bps enabled and bps
                // current select. The booleans use 0 and 1; current select accepts 0 to 2 and
                // leaves 3 unset.
                temp = block.GetUInt8(block_buf_addr);
                if ((temp & 0x03) == 0x00)
                {
                    this.m_dali_states__ov = false;
                }
                else if ((temp & 0x03) == 0x01)
                {
                    this.m_dali_states__ov = true;
                }
                if (((temp >> 2) & 0x03) == 0x00)
                {
                    this.m_dali_states__reverse_polarity = false;
                }
                else if (((temp >> 2) & 0x03) == 0x01)
                {
                    this.m_dali_states__reverse_polarity = true;
                }
                if (((temp >> 4) & 0x03) == 0x00)
                {
                    this.m_dali_states__bps_enabled = false;
                }
                else if (((temp >> 4) & 0x03) == 0x01)
                {
                    this.m_dali_states__bps_enabled = true;
                }
                if (((temp >> 6) & 0x03) == 0x00)
                {
                    this.m_dali_states__bps_current_select = (byte)0x00;
                }
                else if (((temp >> 6) & 0x03) == 0x01)
                {
                    this.m_dali_states__bps_current_select = (byte)0x01;
                }
                else if (((temp >> 6) & 0x03) == 0x02)
                {
                    this.m_dali_states__bps_current_select = (byte)0x02;
                }
                block_buf_addr += 1;
                temp = block.GetUInt8(block_buf_addr);
                block_buf_addr += 1;
                // The time zone byte is stored unchanged, including 0xFF;
                // CreateTimestampWithTimeZoneInfo interprets it.
                this.m_time_zone_info = (byte)temp;
                //reserved
                for (int i = 0; i < m_reserved.Length; i++)
                {
                    temp = block.GetUInt8(block_buf_addr);
                    block_buf_addr += 1;
                    m_reserved[i] = (byte)temp;
                }
                return SIZE;
            }
            /// <summary>
            /// Exports every field, unset ones included, as prefixed sData entries; the reserved
            /// bytes are named reserved[0] and reserved[1]. ToString builds its output from this
            /// list.
            /// </summary>
            public void AddXMLContent(string data_base_string, ref List<sData> xml_list)
            {
                const string BLOCK_ID_NAME = "storage num blocks";
                const string VOLTAGE_NAME = "latest battery voltage";
                const string MIN_VOLTAGE_NAME = "min battery voltage";
                const string AVERAGE_VOLTAGE_NAME = "average battery voltage";
                const string CHARGING_NAME = "charging";
                const string CHARGER_CONNECTED_NAME = "charger connected";
                const string DISPLAY_POWER_LEVEL_NAME = "display power level";
                const string BATTERY_LEVEL_NAME = "battery level";
                const string POWER_MODE_NAME = "power mode";
                const string POWER_STATE_NAME = "power state";
                const string DALI_BUS_VOLTAGE_NAME = "dali bus voltage";
                const string DALI_STATES__OV_NAME = "dali ov";
                const string DALI_STATES__REVERSE_POLARITY_NAME = "dali reverse polarity";
                const string DALI_STATES__BPS_ENABLED_NAME = "dali bps enabled";
                const string DALI_STATES__BPS_CURRENT_SELECT_NAME = "dali bps current select";
                const string TIME_ZONE_INFO_NAME = "time zone info";
                const string RESERVED_NAME_BASE = "reserved";


                if (xml_list == null)
                {
                    return;
                }

                xml_list.Add(new sData(data_base_string + BLOCK_ID_NAME, this.m_storage_num_blocks));
                xml_list.Add(new sData(data_base_string + VOLTAGE_NAME, this.m_latest_battery_voltage));
                xml_list.Add(new sData(data_base_string + MIN_VOLTAGE_NAME, this.m_min_battery_voltage));
                xml_list.Add(new sData(data_base_string + AVERAGE_VOLTAGE_NAME, this.m_avg_battery_voltage));
                xml_list.Add(new sData(data_base_string + CHARGING_NAME, this.m_charging));
                xml_list.Add(new sData(data_base_string + CHARGER_CONNECTED_NAME, this.m_charger_connected));
                xml_list.Add(new sData(data_base_string + DISPLAY_POWER_LEVEL_NAME, this.m_current_display_power_level));
                xml_list.Add(new sData(data_base_string + BATTERY_LEVEL_NAME, this.m_current_battery_level));
                xml_list.Add(new sData(data_base_string + POWER_MODE_NAME, this.m_power_mode));
                xml_list.Add(new sData(data_base_string + POWER_STATE_NAME, this.m_power_state));
                xml_list.Add(new sData(data_base_string + DALI_BUS_VOLTAGE_NAME, this.m_dali_bus_voltage));
                xml_list.Add(new sData(data_base_string + DALI_STATES__OV_NAME, this.m_dali_states__ov));
                xml_list.Add(new sData(data_base_string + DALI_STATES__REVERSE_POLARITY_NAME, this.m_dali_states__reverse_polarity));
                xml_list.Add(new sData(data_base_string + DALI_STATES__BPS_ENABLED_NAME, this.m_dali_states__bps_enabled));
                xml_list.Add(new sData(data_base_string + DALI_STATES__BPS_CURRENT_SELECT_NAME, this.m_dali_states__bps_current_select));
                xml_list.Add(new sData(data_base_string + TIME_ZONE_INFO_NAME, this.m_time_zone_info));
                for (int i = 0; i < m_reserved.Length; i++)
                {
                    xml_list.Add(new sData(data_base_string + RESERVED_NAME_BASE + "[" + i.ToString() + "]", this.m_reserved[i]));
                }
            }

            /// <summary>
            /// Copies the timestamp and attaches this metric's time zone. The low seven bits of the
            /// byte, minus 48, give the UTC offset in quarter hours, and bit 7 requests daylight
            /// saving; 0xFF means no information. Example: 0x44 gives +20 quarters (+5 h) without
            /// daylight saving, and 0x8C gives -36 (-9 h) with it.
            /// </summary>
            public cTimestamp CreateTimestampWithTimeZoneInfo(cTimestamp create_from_timestamp)
            {
                cTimestamp result = new cTimestamp();
                result.Init(create_from_timestamp);
                result.SetTimeZoneInfo();
                if (m_time_zone_info != 0xFF)
                {
                    int time_zone_offset_in_quarter_of_an_hour = (m_time_zone_info.Value & 0x7F) - 48;
                    bool apply_daylight_saving_time = false;
                    if ((m_time_zone_info & 0x80) != 0)
                    {
                        apply_daylight_saving_time = true;
                    }
                    // Offsets outside -48 to +54 quarters (-12 h to +13.5 h) are dropped, keeping
                    // whatever SetTimeZoneInfo left; stored low-bit values of 103 to 127 fall
                    // here.
                    if (time_zone_offset_in_quarter_of_an_hour >= -48 && time_zone_offset_in_quarter_of_an_hour <= 54)
                    {
                        result.m_time_zone_offset_in_quarter_of_an_hour = (sbyte)time_zone_offset_in_quarter_of_an_hour;
                        result.m_apply_daylight_saving_time = apply_daylight_saving_time;
                    }
                }
                return result;
            }

            /// <summary>
            /// Joins the exported fields into "name = value" pairs separated by " | ", writing n.a.
            /// for unset values and skipping entries without a name.
            /// </summary>
            public string ToString(bool full_string)
            {
                var list = new List<sData>();
                AddXMLContent("", ref list);
                string ret = "";
                foreach (sData item in list)
                {
                    if (item.m_name != null)
                    {
                        if (ret != "")
                        {
                            ret += " | ";
                        }
                        if (item.m_data != null)
                        {
                            ret += item.m_name + " = " + item.m_data.ToString();
                        }
                        else
                        {
                            ret += item.m_name + " = n.a.";
                        }
                    }
                }
                return ret;
            }
        }

        public partial class cSystemEvents_Stream
        {
            /// <summary>
            /// Stream id 0 in the low nibble of a block's id byte identifies system event blocks;
            /// UpdateFromMemoryBlock rejects blocks carrying any other id.
            /// </summary>
            public const int STREAM_ID = 0x00;
            private const int STREAM_ELEMENT_SIZE = cSystemEventElement.SIZE;

            /// <summary>
            /// Set only through Init and reported by IsValid; parsing blocks does not change it.
            /// </summary>
            public bool m_valid;
            /// <summary>
            /// Holds the most recent block handed to UpdateFromMemoryBlock, decoded even when it
            /// was then rejected.
            /// </summary>
            public cStreamBlock m_last_read_stream_block = new cStreamBlock();
            public cTimestamp m_last_stream_init_timestamp;
            /// <summary>
            /// Events accumulate across UpdateFromMemoryBlock calls; only Init clears them.
            /// </summary>
            public List<cSystemEventElement> m_events = new List<cSystemEventElement>();
            /// <summary>
            /// Youngest and oldest times of the events collected so far, refreshed after each event
            /// is added; the stop checks compare against them.
            /// </summary>
            public DateTime? m_events_youngest;
            public DateTime? m_events_oldest;
            public sbyte? m_time_zone_offset_in_quarter_of_an_hour;
            public bool? m_apply_daylight_saving_time;
            public cSystemEvents_Stream()
            {
                Init();
            }
            /// <summary>
            /// Resets the stream to an empty state and optionally takes a time zone from a
            /// reference timestamp, which is then applied to every event decoded afterwards.
            /// Without a reference that carries time zone info, events get a null offset and a null
            /// daylight flag.
            /// </summary>
            internal void Init(bool intial_valid = false, cTimestamp time_zone_ref = null)
            {
                this.m_valid = intial_valid;
                this.m_last_read_stream_block.Init();
                this.m_last_stream_init_timestamp = null;
                if (this.m_events == null)
                {
                    this.m_events = new List<cSystemEventElement>();
                }
                else
                {
                    this.m_events.Clear();
                }
                this.m_events_youngest = null;
                this.m_events_oldest = null;
                this.m_time_zone_offset_in_quarter_of_an_hour = null;
                this.m_apply_daylight_saving_time = null;
                if (time_zone_ref != null && time_zone_ref.ContainsTimeZoneInfo())
                {
                    this.m_time_zone_offset_in_quarter_of_an_hour = time_zone_ref.m_time_zone_offset_in_quarter_of_an_hour;
                    this.m_apply_daylight_saving_time = time_zone_ref.m_apply_daylight_saving_time;
                }

            }
            /// <summary>
            /// Decodes one storage block as system events and appends a chosen range of its 41-byte
            /// elements to m_events. The block must pass IsValid for stream 0 with the closed flag
            /// set, match expected_block_id when one is given, and hold a used size that is a whole
            /// number of elements. Otherwise false is returned and nothing is added. The offsets
            /// are byte addresses inside the 512-byte block, header included.
            /// </summary>
            internal bool UpdateFromMemoryBlock(cMemoryBlock sd_card_block, uint? expected_block_id, uint? start_in_block_address_offset, uint? end_in_block_address_offset, bool youngest_first_order, bool skip_start_element_when_exist, DateTime? stop_on_date_time = null)
            {
                this.m_last_read_stream_block.Init();
                this.m_last_read_stream_block.UpdateFromMemoryBlock(sd_card_block);
                if (!this.m_last_read_stream_block.IsValid((byte)STREAM_ID, true))
                {
                    return false;
                }
                if (expected_block_id.HasValue && expected_block_id.Value != m_last_read_stream_block.m_block_id)
                {
                    //block Id was not expected... do not continue reading
                    return false;
                }
                if (this.m_last_read_stream_block.m_used_data_size % STREAM_ELEMENT_SIZE != 0)
                {
                    //stream contains something that is not multiple of the element size
                    return false;
                }
                List<cSystemEventElement> used_events = new List<cSystemEventElement>();
                // Offsets become data-area offsets by subtracting the 20-byte header, so an offset
                // of 61 means the second element, at data offset 41.
                int start_addr = 0;
                if (start_in_block_address_offset.HasValue)
                {
                    start_addr = (int)start_in_block_address_offset.Value - cStreamBlock.HEADER_SIZE;
                }
                // Skipping starts one element later, so the element at the start offset itself is
                // not returned.
                if (skip_start_element_when_exist)
                {
                    start_addr += STREAM_ELEMENT_SIZE;
                }
                int end_addr = cStreamBlock.DATA_SIZE - 1;
                if (end_in_block_address_offset.HasValue)
                {
                    end_addr = (int)end_in_block_address_offset.Value - cStreamBlock.HEADER_SIZE;
                }
                // The end is clipped to the start of the last used element. Example: 123 used
                // bytes hold three elements, so the default end of 491 becomes 82 and the loop
                // reads data offsets 0, 41 and 82.
                if (m_last_read_stream_block.m_used_data_size >= STREAM_ELEMENT_SIZE && m_last_read_stream_block.m_used_data_size - STREAM_ELEMENT_SIZE < end_addr)
                {
                    //adapt end_addr to used data size
                    end_addr = m_last_read_stream_block.m_used_data_size - STREAM_ELEMENT_SIZE;
                }
                if (start_addr < 0)
                {
                    return false;
                }
                // A block with fewer used bytes than one element keeps the default end of 491,
                // which is not below its used size, so it is rejected here; an empty block
                // therefore returns false.
                if (end_addr < 0 || end_addr >= cStreamBlock.DATA_SIZE || end_addr >= m_last_read_stream_block.m_used_data_size)
                {
                    return false;
                }
                
                // Start and end are not compared beforehand. When the start lies beyond the end,
                // the loop reads nothing and the call still returns true.
                for (int i = start_addr; i <= end_addr; i += STREAM_ELEMENT_SIZE)
                {
                    cSystemEventElement element = new cSystemEventElement();
                    element.Unpack((uint)i + (uint)cStreamBlock.HEADER_SIZE, sd_card_block);
                    // Each event timestamp receives the stream's time zone, set by Init, before
                    // the event is stored.
                    element.m_event_timestamp.SetTimeZoneInfo(this.m_time_zone_offset_in_quarter_of_an_hour, this.m_apply_daylight_saving_time);                    
                    used_events.Add(element);
                }
                if (used_events.Count > 0)
                {
                    // In youngest-first order the block's elements are appended newest first, so
                    // index 0 of m_events is treated as the youngest and the last entry as the
                    // oldest. Reading stops once the oldest collected event is at or before
                    // stop_on_date_time, and the event that reaches the limit is kept.
                    if (youngest_first_order)
                    {
                        for (int i = used_events.Count - 1; i >= 0; i--)
                        {
                            m_events.Add(used_events[i]);
                            this.m_events_youngest = m_events[0].m_event_timestamp.GetDateTime();
                            this.m_events_oldest = m_events[m_events.Count - 1].m_event_timestamp.GetDateTime();
                            if (IsOldestDateTimeReached(stop_on_date_time))
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // In oldest-first order the roles swap, and reading stops once the
                        // youngest event is at or after the stop time.
                        for (int i = 0; i < used_events.Count; i++)
                        {
                            m_events.Add(used_events[i]);
                            this.m_events_youngest = m_events[m_events.Count - 1].m_event_timestamp.GetDateTime();
                            this.m_events_oldest = m_events[0].m_event_timestamp.GetDateTime();
                            if (IsYoungestDateTimeReached(stop_on_date_time))
                            {
                                break;
                            }
                        }
                    }
                }
                // True means the block was accepted, even if a stop time cut it short;
                // IsOldestDateTimeReached and IsYoungestDateTimeReached tell whether the limit was
                // reached.
                return true;
            }
            public bool IsValid()
            {
                return m_valid;
            }
            /// <summary>
            /// False when no event has been collected or no limit is given, so a missing limit lets
            /// reading continue until data runs out. Example: an oldest event at 10:00 against a
            /// limit of 10:05 gives true.
            /// </summary>
            public bool IsOldestDateTimeReached(DateTime? oldest_date_time)
            {
                if(!m_events_oldest.HasValue)
                {
                    //not valid data available
                    return false;
                }
                if(!oldest_date_time.HasValue)
                {
                    //not valid constraint... continue reading until no more are available
                    return false;
                }
                return m_events_oldest.Value <= oldest_date_time.Value;
            }
            /// <summary>
            /// Mirror of IsOldestDateTimeReached for oldest-first reading: true once the youngest
            /// collected event is at or after the limit.
            /// </summary>
            public bool IsYoungestDateTimeReached(DateTime? youngest_date_time)
            {
                if (!m_events_youngest.HasValue)
                {
                    //not valid data available
                    return false;
                }
                if (!youngest_date_time.HasValue)
                {
                    //not valid constraint... continue reading until no more are available
                    return false;
                }
                return m_events_youngest.Value >= youngest_date_time.Value;
            }

            public partial class cSystemEventElement
            {
                /// <summary>
                /// One 41-byte system event: event code byte, timestamp, 20 event data bytes, 6
                /// reserved bytes and a 6-byte stream reference, which leaves 8 bytes for the
                /// timestamp. The 20 event data bytes match cSystemMetric.SIZE.
                /// </summary>
                public const int EVENT_DATA_SIZE = 20;
                public const int SIZE = 41;
                
                public cSystemEvents_Stream.eSystemEvent m_event;
                public cTimestamp m_event_timestamp = new cTimestamp();
                public byte[] m_event_data = new byte[EVENT_DATA_SIZE];
                /// <summary>
                /// Stream reference carried by the event; Unpack fills it from the last six bytes
                /// of the element.
                /// </summary>
                public cStreamReference m_dali_events_stream_reference = new cStreamReference();
                /// <summary>
                /// Derived from m_event_data during Unpack, and reset to null by Init.
                /// </summary>
                public cSystemMetric m_system_metric_from_event_data;
                public cSystemEventElement()
                {
                    Init();
                }
                /// <summary>
                /// Sets the event code and timestamp, then copies up to 20 bytes of event_data and
                /// pads the rest with zeros; longer arrays are truncated and a null array gives all
                /// zeros. The derived metric is cleared and the reference is reset to invalid.
                /// </summary>
                public void Init(cSystemEvents_Stream.eSystemEvent _event = cSystemEvents_Stream.eSystemEvent.UNKNOWN_EVENT, cTimestamp event_timestamp = null, byte[] event_data = null)
                {
                    this.m_event = _event;
                    this.m_event_timestamp.Init(event_timestamp);
                    for(int i = 0; i < EVENT_DATA_SIZE; i++)
                    {
                        if(event_data != null)
                        {
                            if (i < event_data.Length)
                            {
                                this.m_event_data[i] = event_data[i];
                            }
                            else
                            {
                                this.m_event_data[i] = 0;
                            }
                        }
                        else
                        {
                            this.m_event_data[i] = 0;
                        }
                    }
                    this.m_system_metric_from_event_data = null;
                    this.m_dali_events_stream_reference.Init();
                }
                /// <summary>
                /// Decodes an element at the given byte offset and always reports 41 bytes
                /// consumed. An event code byte that is not a defined eSystemEvent value becomes
                /// UNKNOWN_EVENT. The derived metric is rebuilt from the freshly read event data,
                /// so that step must come after the data loop.
                /// </summary>
                public uint Unpack(uint in_block_address_offset, cMemoryBlock block, bool init_before = true)
                {
                    if(init_before)
                    {
                        Init();
                    }
                    uint addr = in_block_address_offset;
                    this.m_event = SupportLibrary.Enum.cEnum.GetEnum<cSystemEvents_Stream.eSystemEvent>(block.GetUInt8(addr), cSystemEvents_Stream.eSystemEvent.UNKNOWN_EVENT);
                    addr += 1;
                    addr += this.m_event_timestamp.Unpack(false, addr, block, init_before);
                    for(uint i = 0; i < EVENT_DATA_SIZE; i++)
                    {
                        this.m_event_data[i] = (byte)block.GetUInt8(addr);
                        addr += 1;
                    }
                    this.m_system_metric_from_event_data = this.CreateSystemMetricFromEventData();
                    //reserved
                    addr += 6;
                    addr += this.m_dali_events_stream_reference.Unpack(addr, block, init_before);
                    return SIZE;
                }
            }
        }
    }
}
