/*
 * Decodes a report file's per-device records from a cMemoryBlock and answers field queries on
 * them. cDALIDevice.Unpack reads a header, then passes the block to its states, memory bank 0,
 * memory bank 1 and signal quality members in a format-dependent order, adding each returned count
 * to the read position so the next member starts right after. Afterwards IsAvailable compares a
 * last-updated memory location with a per-field threshold, IsValid in formats 2 and above also
 * tests a read-out bitmask, and GetValue boxes the field or returns null. The 251 extension reads
 * its thresholds from a cDALIMemBank1 passed in, so that bank must be unpacked first.
 */
using System;
using System.Collections.Generic;
using TimeElement = ProbitConstants.TimeElement;

namespace ProbitBench.ProbitFramework
{
    static partial class cProbitFramework
    {
        public partial class cReportFile
        {
            public partial class cDALIMemBank0
            {
                /// <summary>
                /// Reports whether field pos of memory bank 0 is present in the decoded data.
                /// is_ed1 selects the short position list (0 to 4) instead of the long one (0 to 9
                /// plus PART102_NUM_UNITS_POS and INDEX_OF_UNIT_POS); a position outside the chosen
                /// list returns false.
                /// </summary>
                public bool IsAvailable(uint pos, bool is_ed1)
                {
                    // Format 0 ignores m_last_updated_mem_location entirely: the answer depends
                    // only on pos and is_ed1, and position 0 is never available in either list.
                    if (m_used_unpack_format == 0)
                    {
                        if (is_ed1 == true)
                        {
                            if (pos == 0)
                            {
                                return false;
                            }
                            else if (pos == 1)
                            {
                                return true;
                            }
                            else if (pos == 2)
                            {
                                return true;
                            }
                            else if (pos == 3)
                            {
                                return true;
                            }
                            else if (pos == 4)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (pos == 0)
                            {
                                return false;
                            }
                            else if (pos == 1)
                            {
                                return true;
                            }
                            else if (pos == 2)
                            {
                                return true;
                            }
                            else if (pos == 3)
                            {
                                return true;
                            }
                            else if (pos == 4)
                            {
                                return true;
                            }
                            else if (pos == 5)
                            {
                                return true;
                            }
                            else if (pos == 6)
                            {
                                return true;
                            }
                            else if (pos == 7)
                            {
                                return true;
                            }
                            else if (pos == 8)
                            {
                                return true;
                            }
                            else if (pos == 9)
                            {
                                return true;
                            }
                            else if (pos == PART102_NUM_UNITS_POS)
                            {
                                return true;
                            }
                            else if (pos == INDEX_OF_UNIT_POS)
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        // Formats other than 0 make every position depend on
                        // m_last_updated_mem_location reaching a per-position threshold; all
                        // thresholds are 0 or more, so a negative value makes every position
                        // unavailable.
                        if (is_ed1 == true)
                        {
                            // Example for the is_ed1 list: a value of 10 makes positions 0 to 3
                            // available, while position 4 needs 14 and stays unavailable.
                            if (pos == 0)
                            {
                                return m_last_updated_mem_location >= 0;
                            }
                            else if (pos == 1)
                            {
                                return m_last_updated_mem_location >= 2;
                            }
                            else if (pos == 2)
                            {
                                return m_last_updated_mem_location >= 8;
                            }
                            else if (pos == 3)
                            {
                                return m_last_updated_mem_location >= 10;
                            }
                            else if (pos == 4)
                            {
                                // The is_ed1 list asks for 14 at position 4 while the long list
                                // asks for 18 at the same position, so the two threshold tables
                                // are not interchangeable.
                                return m_last_updated_mem_location >= 14;
                            }
                        }
                        else
                        {
                            // Example for the long list: a value of 20 makes positions 0 to 5
                            // available, while position 6 needs 21.
                            if (pos == 0)
                            {
                                return m_last_updated_mem_location >= 0;
                            }
                            else if (pos == 1)
                            {
                                return m_last_updated_mem_location >= 2;
                            }
                            else if (pos == 2)
                            {
                                return m_last_updated_mem_location >= 8;
                            }
                            else if (pos == 3)
                            {
                                return m_last_updated_mem_location >= 10;
                            }
                            else if (pos == 4)
                            {
                                return m_last_updated_mem_location >= 18;
                            }
                            else if (pos == 5)
                            {
                                return m_last_updated_mem_location >= 20;
                            }
                            else if (pos == 6)
                            {
                                return m_last_updated_mem_location >= 21;
                            }
                            else if (pos == 7)
                            {
                                return m_last_updated_mem_location >= 22;
                            }
                            else if (pos == 8)
                            {
                                return m_last_updated_mem_location >= 23;
                            }
                            else if (pos == 9)
                            {
                                return m_last_updated_mem_location >= 24;
                            }
                            else if (pos == PART102_NUM_UNITS_POS)
                            {
                                // The two named positions take thresholds 25 and 26, continuing
                                // after position 9's 24.
                                return m_last_updated_mem_location >= 25;
                            }
                            else if (pos == INDEX_OF_UNIT_POS)
                            {
                                return m_last_updated_mem_location >= 26;
                            }
                        }
                    }

                    // Reached when pos matches no listed position of the chosen list, for example
                    // position 5 with is_ed1 set.
                    return false;
                }

                /// <summary>
                /// Returns field pos of memory bank 0 boxed as object, or null when IsAvailable is
                /// false or pos is not listed. is_valid is written from IsValid before anything
                /// else, so the caller receives it even when the returned value is null. Both lists
                /// map the same fields at positions 0 to 3.
                /// </summary>
                public Object GetValue(uint pos, bool is_ed1, ref bool is_valid)
                {
                    is_valid = IsValid(pos, is_ed1);

                    if (IsAvailable(pos, is_ed1))
                    {
                        if (is_ed1)
                        {
                            if (pos == 0)
                            {
                                return m_last_accessible_mem_location;
                            }
                            else if (pos == 1)
                            {
                                return m_last_accessible_mem_bank;
                            }
                            else if (pos == 2)
                            {
                                return m_gtin;
                            }
                            else if (pos == 3)
                            {
                                return m_fw_version;
                            }
                            else if (pos == 4)
                            {
                                // The is_ed1 list exposes only the low 32 bits of m_id_number as a
                                // uint; for 0x0000001234ABCDEF it returns 0x34ABCDEF, whereas the
                                // long list returns the whole value at the same position.
                                return (uint)(m_id_number & 0xffffffff);
                            }
                        }
                        else
                        {
                            if (pos == 0)
                            {
                                return m_last_accessible_mem_location;
                            }
                            else if (pos == 1)
                            {
                                return m_last_accessible_mem_bank;
                            }
                            else if (pos == 2)
                            {
                                return m_gtin;
                            }
                            else if (pos == 3)
                            {
                                return m_fw_version;
                            }
                            else if (pos == 4)
                            {
                                return m_id_number;
                            }
                            else if (pos == 5)
                            {
                                return m_hw_version;
                            }
                            else if (pos == 6)
                            {
                                return m_101_version_number;
                            }
                            else if (pos == 7)
                            {
                                return m_102_version_number;
                            }
                            else if (pos == 8)
                            {
                                return m_103_version_number;
                            }
                            else if (pos == 9)
                            {
                                return m_103_num_logical_units;
                            }
                            else if (pos == PART102_NUM_UNITS_POS)
                            {
                                return m_102_num_logical_units;
                            }
                            else if (pos == INDEX_OF_UNIT_POS)
                            {
                                return m_index_of_logical_unit;
                            }
                        }
                    }

                    // Null is returned both for unavailable fields and for positions outside the
                    // list, so callers cannot tell the two apart from the value alone.
                    return null;
                }

                /// <summary>
                /// Appends memory bank 0's fields to xml_list as name/value pairs, each name
                /// prefixed with data_base_string (cDALIDevice passes "memory bank 0 - "). Unlike
                /// GetValue it ignores availability and emits every field with whatever value it
                /// holds.
                /// </summary>
                public void AddXMLContent(string data_base_string, ref List<TimeElement.sData> xml_list)
                {
                    // A null list is ignored rather than created, so the caller must supply the
                    // list to be filled.
                    if (xml_list == null)
                    {
                        return;
                    }

                    xml_list.Add(new TimeElement.sData(data_base_string + "unpack format", m_used_unpack_format));
                    xml_list.Add(new TimeElement.sData(data_base_string + "read out valid", m_read_out_is_valid));
                    xml_list.Add(new TimeElement.sData(data_base_string + "last updated mem location", m_last_updated_mem_location));
                    xml_list.Add(new TimeElement.sData(data_base_string + "last accessible mem location", m_last_accessible_mem_location));
                    xml_list.Add(new TimeElement.sData(data_base_string + "last accessible mem bank", m_last_accessible_mem_bank));
                    xml_list.Add(new TimeElement.sData(data_base_string + "gtin", m_gtin));
                    xml_list.Add(new TimeElement.sData(data_base_string + "fw version", m_fw_version));
                    xml_list.Add(new TimeElement.sData(data_base_string + "id number", m_id_number));
                    xml_list.Add(new TimeElement.sData(data_base_string + "hw version", m_hw_version));
                    xml_list.Add(new TimeElement.sData(data_base_string + "101 version number", m_101_version_number));
                    xml_list.Add(new TimeElement.sData(data_base_string + "102 version number", m_102_version_number));
                    xml_list.Add(new TimeElement.sData(data_base_string + "103 version number", m_103_version_number));
                    xml_list.Add(new TimeElement.sData(data_base_string + "103 number of logical units", m_103_num_logical_units));
                    xml_list.Add(new TimeElement.sData(data_base_string + "102 number of logical units", m_102_num_logical_units));
                    xml_list.Add(new TimeElement.sData(data_base_string + "index of logical unit", m_index_of_logical_unit));
                }
            };

            /// <summary>
            /// Decoded memory bank 1 record of a device: last updated and last accessible memory
            /// locations, an OEM GTIN, a 64-bit OEM id number and reference indices to extension
            /// records. Its m_last_updated_mem_location also decides availability in
            /// cDALIMemBank1_251Extension.
            /// </summary>
            public class cDALIMemBank1
            {
                /// <summary>
                /// Bytes consumed from the block per unpack format: format 0 stores nothing, and
                /// Unpack consumes 24 bytes for every later format, the value SIZE repeats.
                /// </summary>
                public const int SIZE__FORMAT_0 = 0;
                public const int SIZE__FORMAT_1 = 24;
                public const int SIZE = 24;

                /// <summary>
                /// Field positions used by IsAvailable and GetValue; positions 3 and 4 exist only
                /// in the is_ed1 list, where they are slices of the OEM id number.
                /// </summary>
                public const uint LAML_POS = 0;
                public const uint OEM_GTIN_POS = 1;
                public const uint OEM_ID_NUMBER_POS = 2;
                public const uint ED1_DEVICE_NUMBER_POS = 3;
                public const uint ED1_LAMP_TYPE_NUMBER_POS = 4;

                /// <summary>
                /// Format passed to the last Unpack; IsAvailable and IsValid branch on it, so their
                /// answers rely on Unpack having run.
                /// </summary>
                public ushort m_used_unpack_format;
                /// <summary>
                /// Validity bits, bit n for position n; read from the block only in formats 2 and
                /// above, otherwise left as it was.
                /// </summary>
                public byte m_read_out_is_valid;
                /// <summary>
                /// Signed so that Init can store -1, which fails even the position 0 test (&gt;= 0)
                /// and every higher numeric threshold, leaving the bank and its 251 extension with
                /// nothing available.
                /// </summary>
                public short m_last_updated_mem_location;
                public byte m_last_accessible_mem_location;

                public ulong m_oem_gtin;
                public ulong m_oem_id_number;
                /// <summary>
                /// Set to -1 by Init; format 1 stores this index as 32 bits, formats 2 and above as
                /// 16 bits.
                /// </summary>
                public int m_251_extension__reference_index;
                /// <summary>
                /// Read from the block only in formats 2 and above.
                /// </summary>
                public int m_351_extension__reference_index;

                /// <summary>
                /// Resets the bank. Unpack calls this first unless init_before is false, in which
                /// case fields a format does not read, such as m_read_out_is_valid in format 1,
                /// keep their previous values.
                /// </summary>
                public void Init()
                {
                    m_used_unpack_format = 0;
                    m_last_updated_mem_location = -1;
                    m_read_out_is_valid = 0;
                    m_last_accessible_mem_location = 0;
                    m_oem_gtin = 0;
                    m_oem_id_number = 0;
                    m_251_extension__reference_index = -1;
                }

                /// <summary>
                /// Decodes memory bank 1 from block at in_block_address_offset and returns the
                /// bytes consumed, which cDALIDevice adds to its read position.
                /// m_used_unpack_format is stored before any read, so format 0 leaves an undecoded
                /// bank that still reports format 0 and answers false to every IsAvailable query.
                /// </summary>
                public uint Unpack(ushort unpack_format, uint in_block_address_offset, cMemoryBlock block, bool init_before = true)
                {
                    if (init_before)
                    {
                        Init();
                    }

                    m_used_unpack_format = unpack_format;

                    uint byte_pos = in_block_address_offset;

                    if (unpack_format == 0)
                    {
                        return 0;
                    }
                    else if (unpack_format == 1)
                    {
                        // Format 1 layout: 16-bit last updated location at +0, byte at +3, 8-byte
                        // GTIN at +4, 8-byte id number at +12 and 32-bit reference index at +20,
                        // 24 bytes in all. Byte +2 is skipped, so m_read_out_is_valid is not read
                        // in this format.
                        m_last_updated_mem_location = block.GetInt16(byte_pos);
                        m_last_accessible_mem_location = block.GetUInt8(3 + byte_pos);
                        m_oem_gtin = block.GetUInt64(4 + byte_pos);
                        m_oem_id_number = block.GetUInt64(12 + byte_pos);
                        m_251_extension__reference_index = block.GetInt32(20 + byte_pos);

                        return 24;
                    }
                    else // 2/3/4/5
                    {
                        // Formats 2 and above keep the same 24-byte span but read byte +2 as the
                        // validity mask and split the last 4 bytes into two 16-bit indices at +20
                        // and +22. With an offset of 40 the 351 index comes from bytes 62 and 63
                        // and the next record starts at 64.
                        m_last_updated_mem_location = block.GetInt16(byte_pos);
                        m_read_out_is_valid = block.GetUInt8(2 + byte_pos);
                        m_last_accessible_mem_location = block.GetUInt8(3 + byte_pos);
                        m_oem_gtin = block.GetUInt64(4 + byte_pos);
                        m_oem_id_number = block.GetUInt64(12 + byte_pos);
                        m_251_extension__reference_index = block.GetInt16(20 + byte_pos);
                        m_351_extension__reference_index = block.GetInt16(22 + byte_pos);

                        return 24;
                    }
                }

                /// <summary>
                /// Availability, plus in formats 2 and above the bit for pos in
                /// m_read_out_is_valid; formats 0 and 1 have no mask, so availability alone
                /// decides.
                /// </summary>
                public bool IsValid(uint pos, bool is_ed1)
                {
                    if (m_used_unpack_format == 0)
                    {
                        return IsAvailable(pos, is_ed1);
                    }
                    else if (m_used_unpack_format == 1)
                    {
                        return IsAvailable(pos, is_ed1);
                    }
                    else // 2/3/4/5
                    {
                        // Example: a mask of 0x05 marks positions 0 and 2 valid; position 1 tests
                        // bit 0x02, which is clear, so it is invalid even when available.
                        return IsAvailable(pos, is_ed1) && (m_read_out_is_valid & (1 << (int)pos)) != 0;
                    }
                }

                /// <summary>
                /// Format 0 leaves the bank undecoded, so nothing is available. Otherwise the
                /// is_ed1 list has positions 0 to 4 with thresholds 0, 8, NUM_ERROR_CLASSES, 13 and
                /// 15, and the other list has positions 0 to 2 with 0, 8 and NUM_DEVICE_CLASSES;
                /// any other position is unavailable. A value of 13 with is_ed1 set leaves position
                /// 4 unavailable.
                /// </summary>
                public bool IsAvailable(uint pos, bool is_ed1)
                {
                    if (m_used_unpack_format == 0)
                    {
                        return false;
                    }
                    else
                    {
                        if (is_ed1 == true)
                        {
                            if (pos == 0)
                            {
                                return m_last_updated_mem_location >= 0;
                            }
                            else if (pos == 1)
                            {
                                return m_last_updated_mem_location >= 8;
                            }
                            else if (pos == 2)
                            {
                                return m_last_updated_mem_location >= NUM_ERROR_CLASSES;
                            }
                            else if (pos == 3)
                            {
                                return m_last_updated_mem_location >= 13;
                            }
                            else if (pos == 4)
                            {
                                return m_last_updated_mem_location >= 15;
                            }
                        }
                        else
                        {
                            if (pos == 0)
                            {
                                return m_last_updated_mem_location >= 0;
                            }
                            else if (pos == 1)
                            {
                                return m_last_updated_mem_location >= 8;
                            }
                            else if (pos == 2)
                            {
                                return m_last_updated_mem_location >= NUM_DEVICE_CLASSES;
                            }
                        }
                    }

                    return false;
                }

                /// <summary>
                /// Returns the field at pos boxed, or null when unavailable, after setting is_valid
                /// from IsValid. With is_ed1 set, positions 2 to 4 are slices of m_oem_id_number;
                /// without it, position 2 returns the whole 64-bit value.
                /// </summary>
                public Object GetValue(uint pos, bool is_ed1, ref bool is_valid)
                {
                    is_valid = IsValid(pos, is_ed1);

                    if (IsAvailable(pos, is_ed1))
                    {
                        if (is_ed1)
                        {
                            if (pos == 0)
                            {
                                return m_last_accessible_mem_location;
                            }
                            else if (pos == 1)
                            {
                                return m_oem_gtin;
                            }
                            else if (pos == 2)
                            {
                                // Slices for an id number of 0x0012345689ABCDEF: position 2 gives
                                // the low 32 bits 0x89ABCDEF as uint, position 3 gives bits 32 to
                                // 39, 0x56, as byte, and position 4 gives bits 40 to 55, 0x1234,
                                // as ushort. Bits 56 to 63 appear in no slice.
                                return (uint)(m_oem_id_number & 0xffffffff);
                            }
                            else if (pos == 3)
                            {
                                return (byte)((m_oem_id_number >> 32) & 0xff);
                            }
                            else if (pos == 4)
                            {
                                return (ushort)((m_oem_id_number >> 40) & 0xffff);
                            }
                        }
                        else
                        {
                            if (pos == 0)
                            {
                                return m_last_accessible_mem_location;
                            }
                            else if (pos == 1)
                            {
                                return m_oem_gtin;
                            }
                            else if (pos == 2)
                            {
                                return m_oem_id_number;
                            }
                        }
                    }

                    return null;
                }

                /// <summary>
                /// Appends bank 1's fields with the data_base_string prefix regardless of
                /// availability; a null list is ignored.
                /// </summary>
                public void AddXMLContent(string data_base_string, ref List<TimeElement.sData> xml_list)
                {
                    if (xml_list == null)
                    {
                        return;
                    }

                    xml_list.Add(new TimeElement.sData(data_base_string + "unpack format", m_used_unpack_format));
                    xml_list.Add(new TimeElement.sData(data_base_string + "read out valid", m_read_out_is_valid));
                    xml_list.Add(new TimeElement.sData(data_base_string + "last updated mem location", m_last_updated_mem_location));
                    xml_list.Add(new TimeElement.sData(data_base_string + "last accessible mem location", m_last_accessible_mem_location));
                    xml_list.Add(new TimeElement.sData(data_base_string + "oem gtin", m_oem_gtin));
                    xml_list.Add(new TimeElement.sData(data_base_string + "oem id number", m_oem_id_number));
                    xml_list.Add(new TimeElement.sData(data_base_string + "251 extension reference index", m_251_extension__reference_index));
                    xml_list.Add(new TimeElement.sData(data_base_string + "351 extension reference index", m_351_extension__reference_index));
                }
            };

            /// <summary>
            /// Decoded 251 extension record: content format, manufacture year and week, power and
            /// AC values, light output, CRI, CCT, distribution type and two fixed-length byte
            /// strings. It keeps no last-updated location of its own, so availability is judged
            /// against a cDALIMemBank1 passed to each query.
            /// </summary>
            public class cDALIMemBank1_251Extension
            {
                /// <summary>
                /// Bytes consumed per format: 104 for format 1 and 108 from format 2 on, the extra
                /// 4 bytes being the leading validity mask; format 0 stores nothing.
                /// </summary>
                public const int SIZE__FORMAT_0 = 0;
                public const int SIZE__FORMAT_1 = 104;
                public const int SIZE__FORMAT_2 = 108;
                public const int SIZE__FORMAT_3 = 108;
                public const int SIZE__FORMAT_4 = 108;
                public const int SIZE__FORMAT_5 = 108;
                public const int SIZE = 108;

                /// <summary>
                /// Field positions for IsAvailable, IsValid and GetValue; only positions up to
                /// LUM_ID_STRING_POS (12) are handled there, so higher positions are never
                /// available and GetValue returns null for them.
                /// </summary>
                public const uint CONTENT_FORMAT_POS = 0;
                public const uint MANUFACTURE_YEAR_POS = 1;
                public const uint MANUFACTURE_WEEK_POS = 2;
                public const uint NOM_INPUT_POWER_POS = 3;
                public const uint POWER_AT_MIN_DIM_LEVEL_POS = 4;
                public const uint NOM_MIN_AC_POS = 5;
                public const uint NOM_MAX_AC_POS = 6;
                public const uint NOM_LIGHT_OUTPUT_POS = 7;
                public const uint CRI_POS = 8;
                public const uint CCT_POS = 9;
                public const uint LIGHT_DISTRIBUTION_TYPE_POS = 10;
                public const uint LUM_COLOR_STRING_POS = 11;
                public const uint LUM_ID_STRING_POS = 12;
                public const uint LIGHT_DISTRIBUTION_ID_STRING_POS = 13;
                public const uint OEM_NAME_POS = 14;
                public const uint CUSTOMER_STOCKING_NUMBER_POS = 15;
                public const uint LAMP_CURRENT_AT_MAX_POS = 16;
                public const uint CUSTOMER_USE_TEXT_POS = 17;

                public ushort m_used_unpack_format;
                /// <summary>
                /// Validity bitmask with one bit per position, read only in formats 2 and above;
                /// its 32 bits cover every position constant.
                /// </summary>
                public UInt32 m_read_out_is_valid;
                public UInt16 m_content_format;
                public Byte m_manufacture_year;
                public Byte m_manufacture_week;
                public UInt16 m_nominal_input_power;
                public UInt16 m_power_at_min_dim_level;
                public UInt16 m_nominal_min_ac;
                public UInt16 m_nominal_max_ac;
                public UInt32 m_nominal_light_output;
                public Byte m_cri;
                public UInt16 m_cct;
                public Byte m_light_distribution_type;
                /// <summary>
                /// Fixed-size buffers allocated once with the object; Init and Unpack overwrite
                /// them in place, so references handed out by GetValue see later changes.
                /// </summary>
                public Byte[] m_luminaire_color_string = new byte[24];
                public Byte[] m_luminaire_identification_string = new byte[60];

                /// <summary>
                /// Zeroes every field and both string buffers; Unpack calls it first unless
                /// init_before is false.
                /// </summary>
                public void Init()
                {
                    m_used_unpack_format = 0;
                    m_read_out_is_valid = 0;
                    m_content_format = 0;
                    m_manufacture_year = 0;
                    m_manufacture_week = 0;
                    m_nominal_input_power = 0;
                    m_power_at_min_dim_level = 0;
                    m_nominal_min_ac = 0;
                    m_nominal_max_ac = 0;
                    m_nominal_light_output = 0;
                    m_cri = 0;
                    m_cct = 0;
                    m_light_distribution_type = 0;

                    for (int i = 0; i < m_luminaire_color_string.Length; i++)
                    {
                        m_luminaire_color_string[i] = 0;
                    }

                    for (int i = 0; i < m_luminaire_identification_string.Length; i++)
                    {
                        m_luminaire_identification_string[i] = 0;
                    }
                }

                /// <summary>
                /// Decodes the extension from block at in_block_address_offset and returns the
                /// bytes consumed. Both layouts share the same 104-byte body; formats 2 and above
                /// put a 4-byte mask in front of it, so byte_pos is advanced past the mask before
                /// the body is read.
                /// </summary>
                public uint Unpack(ushort unpack_format, uint in_block_address_offset, cMemoryBlock block, bool init_before = true)
                {
                    if (init_before)
                    {
                        Init();
                    }

                    m_used_unpack_format = unpack_format;

                    uint byte_pos = in_block_address_offset;

                    if (unpack_format == 0)
                    {
                        return 0;
                    }
                    else if (unpack_format == 1)
                    {
                        // Body layout relative to byte_pos: content format at +0 (2 bytes), year
                        // +2, week +3, four 16-bit values at +4, +6, +8 and +10, 32-bit light
                        // output at +12, CRI +16, 16-bit CCT +17, distribution type +19, then the
                        // color string at +20 to +43 and the identification string at +44 to +103.
                        m_content_format = block.GetUInt16(byte_pos);
                        m_manufacture_year = block.GetUInt8(2 + byte_pos);
                        m_manufacture_week = block.GetUInt8(3 + byte_pos);
                        m_nominal_input_power = block.GetUInt16(4 + byte_pos);
                        m_power_at_min_dim_level = block.GetUInt16(6 + byte_pos);
                        m_nominal_min_ac = block.GetUInt16(8 + byte_pos);
                        m_nominal_max_ac = block.GetUInt16(10 + byte_pos);
                        m_nominal_light_output = block.GetUInt32(12 + byte_pos);
                        m_cri = block.GetUInt8(16 + byte_pos);
                        // CCT sits at odd offset 17, directly after the one-byte CRI, with no
                        // padding between fields.
                        m_cct = block.GetUInt16(17 + byte_pos);
                        m_light_distribution_type = block.GetUInt8(19 + byte_pos);


                        // Strings are copied byte by byte into the existing buffers; no terminator
                        // or encoding is applied, so every byte is kept as read.
                        for (uint i = 0; i < m_luminaire_color_string.Length; i++)
                        {
                            m_luminaire_color_string[i] = block.GetUInt8(i + 20 + byte_pos);
                        }

                        for (uint i = 0; i < m_luminaire_identification_string.Length; i++)
                        {
                            m_luminaire_identification_string[i] = block.GetUInt8(i + 20 + 24 + byte_pos);
                        }

                        return 104;
                    }
                    else
                    {
                        // The mask comes first and byte_pos moves past it, so the body offsets
                        // below match format 1. With an offset of 200 the mask is bytes 200 to
                        // 203, the content format starts at 204 and the identification string ends
                        // at 307, 108 bytes in total.
                        m_read_out_is_valid = block.GetUInt32(byte_pos);
                        byte_pos += 4;

                        m_content_format = block.GetUInt16(byte_pos);
                        m_manufacture_year = block.GetUInt8(2 + byte_pos);
                        m_manufacture_week = block.GetUInt8(3 + byte_pos);
                        m_nominal_input_power = block.GetUInt16(4 + byte_pos);
                        m_power_at_min_dim_level = block.GetUInt16(6 + byte_pos);
                        m_nominal_min_ac = block.GetUInt16(8 + byte_pos);
                        m_nominal_max_ac = block.GetUInt16(10 + byte_pos);
                        m_nominal_light_output = block.GetUInt32(12 + byte_pos);
                        m_cri = block.GetUInt8(16 + byte_pos);
                        m_cct = block.GetUInt16(17 + byte_pos);
                        m_light_distribution_type = block.GetUInt8(19 + byte_pos);

                        for (uint i = 0; i < m_luminaire_color_string.Length; i++)
                        {
                            m_luminaire_color_string[i] = block.GetUInt8(i + 20 + byte_pos);
                        }

                        for (uint i = 0; i < m_luminaire_identification_string.Length; i++)
                        {
                            m_luminaire_identification_string[i] = block.GetUInt8(i + 20 + 24 + byte_pos);
                        }

                        // Returns the fixed 108, the 4-byte mask plus the 104-byte body.
                        return 108;
                    }
                }

                /// <summary>
                /// Availability from the bank 1 reference plus, in formats 2 and above, bit pos of
                /// the 32-bit mask; a mask of 0x00000003 leaves only positions 0 and 1 valid.
                /// </summary>
                public bool IsValid(uint pos, cReportFile.cDALIMemBank1 membank1_reference)
                {
                    if (m_used_unpack_format == 0)
                    {
                        return IsAvailable(pos, membank1_reference);
                    }
                    else if (m_used_unpack_format == 1)
                    {
                        return IsAvailable(pos, membank1_reference);
                    }
                    else // 2/3/4/5
                    {
                        return IsAvailable(pos, membank1_reference) && (m_read_out_is_valid & (1 << (int)pos)) != 0;
                    }
                }

                /// <summary>
                /// Each position needs the referenced bank 1's m_last_updated_mem_location to reach
                /// a threshold between 18 and 119. Format 0 or a null reference gives false for
                /// every position.
                /// </summary>
                public bool IsAvailable(uint pos, cReportFile.cDALIMemBank1 membank1_reference)
                {
                    if (m_used_unpack_format == 0)
                    {
                        return false;
                    }

                    if (membank1_reference != null)
                    {
                        if (pos == 0)
                        {
                            // Example: a bank 1 value of 34 makes positions 0 to 9 available,
                            // while LIGHT_DISTRIBUTION_TYPE_POS needs 35; 59 is enough for the
                            // color string, but the identification string needs 119.
                            return membank1_reference.m_last_updated_mem_location >= 18;
                        }
                        else if (pos == 1)
                        {
                            return membank1_reference.m_last_updated_mem_location >= 19;
                        }
                        else if (pos == 2)
                        {
                            return membank1_reference.m_last_updated_mem_location >= 20;
                        }
                        else if (pos == 3)
                        {
                            return membank1_reference.m_last_updated_mem_location >= 22;
                        }
                        else if (pos == 4)
                        {
                            return membank1_reference.m_last_updated_mem_location >= 24;
                        }
                        else if (pos == 5)
                        {
                            return membank1_reference.m_last_updated_mem_location >= 26;
                        }
                        else if (pos == 6)
                        {
                            return membank1_reference.m_last_updated_mem_location >= 28;
                        }
                        else if (pos == 7)
                        {
                            return membank1_reference.m_last_updated_mem_location >= 31;
                        }
                        else if (pos == 8)
                        {
                            return membank1_reference.m_last_updated_mem_location >= 32;
                        }
                        else if (pos == 9)
                        {
                            return membank1_reference.m_last_updated_mem_location >= 34;
                        }
                        else if (pos == LIGHT_DISTRIBUTION_TYPE_POS)
                        {
                            return membank1_reference.m_last_updated_mem_location >= 35;
                        }
                        else if (pos == LUM_COLOR_STRING_POS)
                        {
                            return membank1_reference.m_last_updated_mem_location >= 59;
                        }
                        else if (pos == LUM_ID_STRING_POS)
                        {
                            return membank1_reference.m_last_updated_mem_location >= 119;
                        }
                    }

                    return false;
                }

                /// <summary>
                /// Returns the field at pos boxed, or null when IsAvailable is false, after setting
                /// is_valid from IsValid; both use the same bank 1 reference, so a null reference
                /// yields null with is_valid false.
                /// </summary>
                public Object GetValue(uint pos, cReportFile.cDALIMemBank1 membank1_reference, ref bool is_valid)
                {
                    is_valid = IsValid(pos, membank1_reference);

                    if (IsAvailable(pos, membank1_reference))
                    {
                        if (pos == 0)
                        {
                            return m_content_format;
                        }
                        else if (pos == 1)
                        {
                            return m_manufacture_year;
                        }
                        else if (pos == 2)
                        {
                            return m_manufacture_week;
                        }
                        else if (pos == 3)
                        {
                            return m_nominal_input_power;
                        }
                        else if (pos == 4)
                        {
                            return m_power_at_min_dim_level;
                        }
                        else if (pos == 5)
                        {
                            return m_nominal_min_ac;
                        }
                        else if (pos == 6)
                        {
                            return m_nominal_max_ac;
                        }
                        else if (pos == 7)
                        {
                            return m_nominal_light_output;
                        }
                        else if (pos == 8)
                        {
                            return m_cri;
                        }
                        else if (pos == 9)
                        {
                            return m_cct;
                        }
                        else if (pos == LIGHT_DISTRIBUTION_TYPE_POS)
                        {
                            return m_light_distribution_type;
                        }
                        else if (pos == LUM_COLOR_STRING_POS)
                        {
                            // The string positions return the buffer itself rather than a copy, so
                            // a caller that writes into it changes this record.
                            return m_luminaire_color_string;
                        }
                        else if (pos == LUM_ID_STRING_POS)
                        {
                            return m_luminaire_identification_string;
                        }
                    }

                    return null;
                }

                /// <summary>
                /// Renders the extension as text: an opening 251_EXTENSION tag line, one converted
                /// entry per field indented by pre_spacing plus four spaces, then the closing tag,
                /// with CRLF line endings and an empty line after each tag. index is the caller's
                /// value, emitted as the first entry.
                /// </summary>
                public string GetXMLContent(string pre_spacing, int index)
                {
                    string marginLeft = "    ";
                    string ret = pre_spacing + "<251_EXTENSION>\r\n" + "\r\n";

                    foreach (TimeElement.sData content in new List<TimeElement.sData>() {
                        new TimeElement.sData("index", index),
                        new TimeElement.sData("unpack format", m_used_unpack_format),
                        new TimeElement.sData("read out valid", m_read_out_is_valid),
                        new TimeElement.sData("content format", m_content_format),
                        new TimeElement.sData("manufacture year", m_manufacture_year),
                        new TimeElement.sData("manufacture week", m_manufacture_week),
                        new TimeElement.sData("nominal input power", m_nominal_input_power),
                        new TimeElement.sData("power at min dim level", m_power_at_min_dim_level),
                        new TimeElement.sData("nominal min ac", m_nominal_min_ac),
                        new TimeElement.sData("nominal max ac", m_nominal_max_ac),
                        new TimeElement.sData("nominal light output", m_nominal_light_output),
                        new TimeElement.sData("cri", m_cri),
                        new TimeElement.sData("cct", m_cct),
                        new TimeElement.sData("light distribution type", m_light_distribution_type),
                        new TimeElement.sData("luminaire color string", m_luminaire_color_string),
                        new TimeElement.sData("luminaire identification string", m_luminaire_identification_string)
                    })
                    {
                        // Each name/value pair is turned into text by cDataXMLConverter.GetXML
                        // with the deeper indentation.
                        ret += TimeElement.cDataXMLConverter.GetXML(content, pre_spacing + marginLeft);
                    }

                    ret += pre_spacing + "\r\n";
                    ret += pre_spacing + "</251_EXTENSION>\r\n" + "\r\n";

                    return ret;
                }
            };

            public partial class cDALIDevice
            {
                /// <summary>
                /// Bytes a device record occupies in each format: 76 for format 0, 106 for format
                /// 1, 160 for formats 2 to 4 and 162 for format 5. Unpack returns these fixed
                /// values rather than summing what its members consumed.
                /// </summary>
                public const int SIZE__FORMAT_0 = 64 + 2 + 10;
                public const int SIZE__FORMAT_1 = 14 + 2 + 10 + 40 + 40;
                public const int SIZE__FORMAT_2 = 160;
                public const int SIZE__FORMAT_3 = 160;
                public const int SIZE__FORMAT_4 = 160;
                public const int SIZE__FORMAT_5 = 162;
                public const int SIZE = 162;

                /// <summary>
                /// Short addresses 0 to 63 name existing devices; 0xFF marks a missing address and
                /// 0xFE an unknown one, which Init uses as its default.
                /// </summary>
                public const byte MAX_NUM_SHORT_ADDRESSES = 64;
                public const byte MISSING_SHORT_ADDRESS = 0xFF;
                public const byte UNKNOWN_SHORT_ADDRESS = 0xFE;

                /// <summary>
                /// Bits 31, 30 and 29 of a random address flag it as unknown, multiple or bad.
                /// UNKNOWN_RANDOM_ADDRESS is 0x80FFFFFF: the unknown flag over a low 24-bit field
                /// of all ones.
                /// </summary>
                public const uint UNKNOWN_RANDOM_ADDRESS_FLAG = ((UInt32)1 << 31);
                public const uint MULTIPLE_RANDOM_ADDRESS_FLAG = ((UInt32)1 << 30);
                public const uint BAD_RANDOM_ADDRESS_FLAG = ((UInt32)1 << 29);

                public const uint UNKNOWN_RANDOM_ADDRESS = (((UInt32)1 << 31) | 0x00FFFFFF);

                public const int GENERAL_OFFSET = 0;
                public const int PART1XX_OFFSET = 2;
                public const int PART2XX_OFFSET = 10;
                public const int PART3XX_OFFSET = 40;

                public bool m_valid;
                public bool m_is_103_device;
                public byte m_short_address;
                public UInt32 m_random_address;
                public UInt64 m_part_capabilities;

                /// <summary>
                /// A missing address (0xFF) counts as valid here, but the unknown marker 0xFE does
                /// not, and neither does any value from 64 to 0xFD.
                /// </summary>
                public static bool IS_VALID_SHORT_ADDRESS(byte sa)
                {
                    return (sa == MISSING_SHORT_ADDRESS) || IS_EXISTING_SHORT_ADDRESS(sa);
                }

                public static bool IS_EXISTING_SHORT_ADDRESS(byte sa)
                {
                    // sa is a byte, so the lower bound always holds and only sa < 64 decides.
                    return sa >= 0 && sa < MAX_NUM_SHORT_ADDRESSES;
                }

                public static bool IS_UNKNOWN_RANDOM_ADDRESS(uint ra)
                {
                    return (ra & UNKNOWN_RANDOM_ADDRESS_FLAG) != 0;
                }

                public static bool IS_MULTIPLE_RANDOM_ADDRESS(uint ra)
                {
                    return (ra & MULTIPLE_RANDOM_ADDRESS_FLAG) != 0;
                }

                public static bool IS_BAD_RANDOM_ADDRESS(uint ra)
                {
                    return (ra & BAD_RANDOM_ADDRESS_FLAG) != 0;
                }

                /// <summary>
                /// True when any of the three flags is set; 0x40123456 carries the multiple flag
                /// and is invalid, while 0x00123456 is valid. IS_VALID_RANDOM_ADDRESS below is its
                /// exact negation.
                /// </summary>
                public static bool IS_INVALID_RANDOM_ADDRESS(uint ra)
                {
                    return (ra & (UNKNOWN_RANDOM_ADDRESS_FLAG | MULTIPLE_RANDOM_ADDRESS_FLAG | BAD_RANDOM_ADDRESS_FLAG)) != 0;
                }

                public static bool IS_VALID_RANDOM_ADDRESS(uint ra)
                {
                    return (ra & (UNKNOWN_RANDOM_ADDRESS_FLAG | MULTIPLE_RANDOM_ADDRESS_FLAG | BAD_RANDOM_ADDRESS_FLAG)) == 0;
                }

                /// <summary>
                /// Resets the device; the default arguments equal UNKNOWN_SHORT_ADDRESS and
                /// UNKNOWN_RANDOM_ADDRESS written out as literals. The member records are reset in
                /// place as well, which is what leaves memory bank 1 empty after a format 0 Unpack
                /// with init_before true.
                /// </summary>
                public void Init(byte short_address = 0xFE, uint random_address = ((UInt32)1 << 31) | 0x00FFFFFF)
                {
                    m_valid = false;
                    m_is_103_device = false;
                    m_short_address = short_address;
                    m_random_address = random_address;
                    m_part_capabilities = 0;
                    m_states.Init();
                    m_membank0.Init();
                    m_membank1.Init();
                    m_signal_quality.Init();
                }

                /// <summary>
                /// Decodes one device record at in_block_address_offset and returns its size so the
                /// caller can step to the next record. The header is read first, then the member
                /// records, each member's return value moving byte_pos to where the next one
                /// starts; init_before is forwarded to the members unchanged.
                /// </summary>
                public uint Unpack(ushort unpack_format, uint in_block_address_offset, cMemoryBlock block, bool init_before = true)
                {
                    if (init_before)
                    {
                        Init();
                    }

                    uint byte_pos = in_block_address_offset;

                    // Formats 0 and 1 share a 12-byte header: valid flag at +0, 103 flag at +6,
                    // short address at +7 and 32-bit random address at +8; bytes +1 to +5 are not
                    // read.
                    if (unpack_format < 2)
                    {
                        m_valid = block.GetBool(byte_pos);
                        m_is_103_device = block.GetBool(6 + in_block_address_offset);
                        m_short_address = block.GetUInt8(7 + in_block_address_offset);
                        m_random_address = block.GetUInt32(8 + byte_pos);
                        byte_pos += 12;

                        if (unpack_format == 0)
                        {
                            // Format 0 order: states, memory bank 0, 8-byte part capabilities,
                            // signal quality. Memory bank 1 is not read, so it keeps whatever it
                            // held, which is its Init state when init_before is true.
                            byte_pos += m_states.Unpack(unpack_format, byte_pos, block, init_before);
                            byte_pos += m_membank0.Unpack(unpack_format, byte_pos, block, init_before);
                            m_part_capabilities = block.GetUInt64(byte_pos);
                            byte_pos += 8;
                            byte_pos += m_signal_quality.Unpack(unpack_format, byte_pos, block, init_before);
                        }
                        else
                        {
                            // Format 1 order differs: part capabilities first, then memory banks 0
                            // and 1, states and signal quality; reordering these calls shifts
                            // every later field.
                            m_part_capabilities = block.GetUInt64(byte_pos);
                            byte_pos += 8;
                            byte_pos += m_membank0.Unpack(unpack_format, byte_pos, block, init_before);
                            byte_pos += m_membank1.Unpack(unpack_format, byte_pos, block, init_before);
                            byte_pos += m_states.Unpack(unpack_format, byte_pos, block, init_before);
                            byte_pos += m_signal_quality.Unpack(unpack_format, byte_pos, block, init_before);
                        }

                        // The fixed size is returned even though byte_pos tracks the position, so
                        // the step to the next record does not depend on member return values.
                        return (uint)(unpack_format == 0 ? SIZE__FORMAT_0 : SIZE__FORMAT_1);
                    }
                    else // 2/3/4/5
                    {
                        // Formats 2 and above use an 8-byte header: valid flag at +0, 103 flag at
                        // +2, short address at +3 and random address at +4, with byte +1 not read;
                        // part capabilities follow at +8 and the members start at +16.
                        m_valid = block.GetBool(byte_pos);
                        m_is_103_device = block.GetBool(in_block_address_offset + 2);
                        m_short_address = block.GetUInt8(in_block_address_offset + 3);
                        m_random_address = block.GetUInt32(4 + byte_pos);
                        byte_pos += 8;
                        m_part_capabilities = block.GetUInt64(byte_pos);
                        byte_pos += 8;

                        // Member order for formats 2 and above: states, memory bank 0, memory bank
                        // 1 (24 bytes), signal quality.
                        byte_pos += m_states.Unpack(unpack_format, byte_pos, block, init_before);
                        byte_pos += m_membank0.Unpack(unpack_format, byte_pos, block, init_before);
                        byte_pos += m_membank1.Unpack(unpack_format, byte_pos, block, init_before);
                        byte_pos += m_signal_quality.Unpack(unpack_format, byte_pos, block, init_before);

                        // Formats 2, 3 and 4 return 160; any other value reaching this branch, 5
                        // or higher, returns 162.
                        return (uint)(unpack_format == 2 ? SIZE__FORMAT_2 : (unpack_format == 3 ? SIZE__FORMAT_3 : (unpack_format == 4 ? SIZE__FORMAT_4 : SIZE__FORMAT_5)));
                    }
                }

                public void AddXMLContent(string data_base_string, ref List<TimeElement.sData> xml_list)
                {
                    if (xml_list == null)
                    {
                        return;
                    }
                }

                /// <summary>
                /// Renders the device as a DEVICE text block: its own header fields first, then the
                /// entries each member appends with a prefix such as "memory bank 1 - ", all
                /// indented by pre_spacing plus four spaces, with CRLF line endings.
                /// </summary>
                public string GetXMLContent(string pre_spacing, int index)
                {
                    string marginLeft = "    ";
                    string ret = pre_spacing + "<DEVICE>\r\n" + "\r\n";
                    List<TimeElement.sData> xml_list = new List<TimeElement.sData>();

                    xml_list.Add(new TimeElement.sData("index", index));
                    xml_list.Add(new TimeElement.sData("valid", m_valid));
                    xml_list.Add(new TimeElement.sData("is 103 device", m_is_103_device));
                    xml_list.Add(new TimeElement.sData("short address", m_short_address));
                    xml_list.Add(new TimeElement.sData("random address", m_random_address));
                    xml_list.Add(new TimeElement.sData("part capabilities", m_part_capabilities));

                    // The states member is given m_is_103_device along with its prefix, unlike the
                    // other members.
                    m_states.AddXMLContent(m_is_103_device, "states - ", ref xml_list);
                    m_membank0.AddXMLContent("memory bank 0 - ", ref xml_list);
                    m_membank1.AddXMLContent("memory bank 1 - ", ref xml_list);
                    m_signal_quality.AddXMLContent("signal quality - ", ref xml_list);

                    // Each collected pair becomes one indented entry, in the order it was added.
                    foreach (TimeElement.sData content in xml_list)
                    {
                        ret += TimeElement.cDataXMLConverter.GetXML(content, pre_spacing + marginLeft);
                    }

                    ret += pre_spacing + "\r\n";
                    ret += pre_spacing + "</DEVICE>\r\n" + "\r\n";

                    return ret;
                }
            };
        };
    }

}
