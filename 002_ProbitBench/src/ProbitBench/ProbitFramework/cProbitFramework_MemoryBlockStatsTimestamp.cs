/*
 * Provides a fixed-size byte buffer with little-endian readers and range-checked writers, plus
 * small record types that unpack themselves from such a buffer at a given offset.
 * cStatNumberUInt8, cStatNumberInt32 and cTimestamp read their fields through the cMemoryBlock
 * getters and return their packed size, which lets a caller step to the next record. cMemoryBlock
 * and both stat types add their fields as named entries to a TimeElement data list, and
 * cMemoryBlock can refill itself from a time element. cTimestamp turns its Unix millisecond value
 * into a DateTime, shifted by a stored quarter-hour offset and a daylight saving hour when both
 * are present.
 */
using System;
using System.Collections.Generic;
using TimeElement = ProbitConstants.TimeElement;

namespace ProbitBench.ProbitFramework
{
  /// <summary>
  /// This namespace defines all used classes and enums for the framework of the Probit Test Device ICB.
  /// The Probit needs for access a dynamic library MeasurementAPI.dll.
  /// 
  /// The framework defines:
  /// - communication with the Probit device.
  /// - helper to manipulate device data and store data in propper formats.
  /// - helper to log action and error messages
  /// </summary>
  internal static partial class cProbitFramework
  {
    /// <summary>
    /// After construction the array length equals m_used_block_size. Every getter and writer checks
    /// the address plus the access width against m_used_block_size. Reads out of range return 0,
    /// false or null instead of throwing, and writes out of range copy nothing.
    /// </summary>
    public class cMemoryBlock
    {
      public const uint SD_CARD_BLOCK_SIZE = 512;
      public const uint MEMORY_BLOCK_LENGTH = SD_CARD_BLOCK_SIZE;
      public const uint REPORT_BLOCK_SIZE = 65536;

      public uint m_used_block_size;
      public byte[] m_data;

      public cMemoryBlock(uint block_size)
      {
        // A uint cannot be negative, so this only turns a requested size of 0 into 1; every block
        // then has at least one byte.
        if (block_size <= 0)
        {
          block_size = 1;
        }
        m_used_block_size = block_size;
        m_data = new byte[m_used_block_size];
        Init();
      }
      public cMemoryBlock(uint block_size, byte[] init_memory, byte init_value = 0)
      {
        if (block_size <= 0)
        {
          block_size = 1;
        }
        m_used_block_size = block_size;
        m_data = new byte[m_used_block_size];
        // Fills the block with init_value, then copies init_memory over its start; the Init
        // overload describes the exact rule.
        Init(init_memory, init_value);
      }
      public cMemoryBlock(uint block_size, List<byte> init_memory, byte init_value = 0)
      {
        if (block_size <= 0)
        {
          block_size = 1;
        }
        m_used_block_size = block_size;
        m_data = new byte[m_used_block_size];
        Init(init_memory, init_value);
      }

      public void Init(byte init_value = 0)
      {
        for (int i = 0; i < m_used_block_size; i++)
        {
          m_data[i] = init_value;
        }
      }
      /// <summary>
      /// First fills every byte with init_value, then copies as many bytes as both lengths allow.
      /// Example: a 512-byte block given 100 bytes of init_memory and init_value 0xFF ends with the
      /// 100 copied bytes followed by 412 bytes of 0xFF. Longer input is cut to the block size, and
      /// null input leaves only the fill.
      /// </summary>
      public void Init(byte[] init_memory, byte init_value = 0)
      {
        Init(init_value);

        if (init_memory != null)
        {
          for (int i = 0; (i < m_used_block_size) && (i < init_memory.Length); i++)
          {
            m_data[i] = init_memory[i];
          }
        }
      }
      /// <summary>
      /// Same fill-then-copy rule as the array overload, bounded by the list's Count.
      /// </summary>
      public void Init(List<byte> init_memory, byte init_value = 0)
      {
        Init(init_value);

        if (init_memory != null)
        {
          for (int i = 0; (i < m_used_block_size) && (i < init_memory.Count); i++)
          {
            m_data[i] = init_memory[i];
          }
        }
      }

      #region *MemoryBlock* -> getter
      /// <summary>
      /// Reads eight bytes little-endian: the byte at in_block_address is the least significant.
      /// Returns 0 when the eight bytes would run past m_used_block_size, for example address 508
      /// in a 512-byte block. A stored 0 and an out-of-range read therefore look the same.
      /// </summary>
      public ulong GetUInt64(uint in_block_address)
      {
        ulong size = 0;
        if (in_block_address + (sizeof(ulong) * 1) <= m_used_block_size)
        {
          size =
            ((ulong)m_data[in_block_address + 7] << 56) |
            ((ulong)m_data[in_block_address + 6] << 48) |
            ((ulong)m_data[in_block_address + 5] << 40) |
            ((ulong)m_data[in_block_address + 4] << 32) |
            ((ulong)m_data[in_block_address + 3] << 24) |
            ((ulong)m_data[in_block_address + 2] << 16) |
            ((ulong)m_data[in_block_address + 1] << 8) |
            ((ulong)(m_data[in_block_address + 0]));
        }
        return size;
      }
      /// <summary>
      /// Six-byte little-endian value, so the result never exceeds 2^48 - 1. The range check uses a
      /// width of 6 instead of a sizeof.
      /// </summary>
      public ulong GetUInt48(uint in_block_address)
      {
        ulong size = 0;
        if (in_block_address + (6 * 1) <= m_used_block_size)
        {
          size =
            ((ulong)m_data[in_block_address + 5] << 40) |
            ((ulong)m_data[in_block_address + 4] << 32) |
            ((ulong)m_data[in_block_address + 3] << 24) |
            ((ulong)m_data[in_block_address + 2] << 16) |
            ((ulong)m_data[in_block_address + 1] << 8) |
            ((ulong)(m_data[in_block_address + 0]));
        }
        return size;
      }
      /// <summary>
      /// Example: bytes 78 56 34 12 starting at the address give 0x12345678.
      /// </summary>
      public uint GetUInt32(uint in_block_address)
      {
        uint size = 0;
        if (in_block_address + (sizeof(uint) * 1) <= m_used_block_size)
        {
          size =
            ((uint)(m_data[in_block_address + 3] << 24)) |
            ((uint)(m_data[in_block_address + 2] << 16)) |
            ((uint)(m_data[in_block_address + 1] << 8)) |
            ((uint)(m_data[in_block_address + 0]));
        }
        return size;
      }
      /// <summary>
      /// Same byte order as GetUInt32. The top byte shifted by 24 lands in the sign bit, so bytes
      /// 00 00 00 FF give a negative result.
      /// </summary>
      public int GetInt32(uint in_block_address)
      {
        int size = 0;
        if (in_block_address + (sizeof(int) * 1) <= m_used_block_size)
        {
          size =
            ((int)(m_data[in_block_address + 3] << 24)) |
            ((int)(m_data[in_block_address + 2] << 16)) |
            ((int)(m_data[in_block_address + 1] << 8)) |
            ((int)(m_data[in_block_address + 0]));
        }
        return size;
      }
      public ushort GetUInt16(uint in_block_address)
      {
        ushort size = 0;
        if (in_block_address + (uint)(sizeof(ushort) * 1) <= m_used_block_size)
        {
          size = (ushort)
          (
            (m_data[in_block_address + 1] << 8) |
            (m_data[in_block_address + 0])
          );
        }
        return size;
      }
      /// <summary>
      /// Casting the combined 16 bits to short turns bit 15 into the sign, so bytes FF FF give -1
      /// and bytes 00 80 give -32768.
      /// </summary>
      public short GetInt16(uint in_block_address)
      {
        short size = 0;
        if (in_block_address + (uint)(sizeof(short) * 1) <= m_used_block_size)
        {
          size = (short)
          (
            (m_data[in_block_address + 1] << 8) |
            (m_data[in_block_address + 0])
          );
        }
        return size;
      }
      public byte GetUInt8(uint in_block_address)
      {
        byte size = 0;
        if (in_block_address + (uint)(sizeof(byte) * 1) <= m_used_block_size)
        {
          size = m_data[in_block_address + 0];
        }
        return size;
      }
      /// <summary>
      /// The cast reinterprets the byte as signed, so 0xFF reads as -1; cTimestamp uses this for
      /// the quarter-hour offset.
      /// </summary>
      public sbyte GetInt8(uint in_block_address)
      {
        sbyte size = 0;
        if (in_block_address + (uint)(sizeof(sbyte) * 1) <= m_used_block_size)
        {
          size = (sbyte)m_data[in_block_address + 0];
        }
        return size;
      }
      /// <summary>
      /// Any nonzero byte counts as true.
      /// </summary>
      public bool GetBool(uint in_block_address)
      {
        bool flag = false;
        if (in_block_address + (uint)(sizeof(bool) * 1) <= m_used_block_size)
        {
          flag = m_data[in_block_address + 0] != 0;
        }
        return flag;
      }
      /// <summary>
      /// Unlike GetBool, only 0 and 1 are meaningful here. Byte 0 gives false and byte 1 gives
      /// true, while any other byte or an out-of-range address gives null.
      /// </summary>
      public bool? GetTriBool(uint in_block_address)
      {
        bool? flag = null;
        if (in_block_address + (uint)(sizeof(bool) * 1) <= m_used_block_size)
        {
          if (m_data[in_block_address + 0] == 0) { return false; }
          else if (m_data[in_block_address + 0] == 1) { return true; }
          else { return null; }
        }
        return flag;
      }
      /// <summary>
      /// Eight tri-state values are packed into a 16-bit word, two bits each, with position n in
      /// bits 2n and 2n+1. Example: bit_pos 3 shifts right by 6 and keeps bits 6 and 7; 00 gives
      /// false, 01 true, and 10 or 11 null. Positions 8 and up give null, while an out-of-range
      /// address reads as 0 and so gives false.
      /// </summary>
      public bool? GetTriBoolFromBitfield8(uint in_block_address, uint bit_pos)
      {
        if (bit_pos < 0) { return null; }
        else if (bit_pos >= 8) { return null; }
        ushort value16 = (ushort)((GetUInt16(in_block_address) >> (int)(bit_pos << 1)) & 0b11);
        if (value16 == 0) { return false; }
        else if (value16 == 1) { return true; }
        else { return null; }
      }
      /// <summary>
      /// Same two-bits-per-position scheme over a 32-bit word, so 16 positions fit. Position 15
      /// uses bits 30 and 31.
      /// </summary>
      public bool? GetTriBoolFromBitfield16(uint in_block_address, uint bit_pos)
      {
        if (bit_pos < 0) { return null; }
        else if (bit_pos >= 16) { return null; }
        uint value32 = ((uint)(GetUInt32(in_block_address) >> (int)(bit_pos << 1)) & 0b11);
        if (value32 == 0) { return false; }
        else if (value32 == 1) { return true; }
        else { return null; }
      }
      /// <summary>
      /// Same scheme over a 64-bit word for 32 positions. Position 31 uses the top two bits.
      /// </summary>
      public bool? GetTriBoolFromBitfield32(uint in_block_address, uint bit_pos)
      {
        if (bit_pos < 0) { return null; }
        else if (bit_pos >= 32) { return null; }
        ulong value64 = (ulong)(GetUInt64(in_block_address) >> (int)(bit_pos << 1)) & 0b11;
        if (value64 == 0) { return false; }
        else if (value64 == 1) { return true; }
        else { return null; }
      }
      #endregion
      #region MemoryBlock<-> update
      /// <summary>
      /// Copies all of data or nothing. If data is null, empty or would run past m_used_block_size,
      /// the block is left unchanged and no error is reported. The uint address plus the int Length
      /// is computed as a long, so the sum does not wrap.
      /// </summary>
      public void UpdateFromBytes(uint in_block_address, byte[] data)
      {
        if ((data != null) && (data.Length > 0) && ((in_block_address + data.Length) <= m_used_block_size))
        {
          for (int i = 0; i < data.Length; i++)
          {
            m_data[in_block_address + i] = data[i];
          }
        }
        return;
      }
      /// <summary>
      /// List counterpart with the same all-or-nothing rule, checked against Count.
      /// </summary>
      public void UpdateFromBytes(uint in_block_address, List<byte> data)
      {
        if ((data != null) && (data.Count > 0) && ((in_block_address + data.Count) <= m_used_block_size))
        {
          for (int i = 0; i < data.Count; i++)
          {
            m_data[in_block_address + i] = data[i];
          }
        }
        return;
      }
      /// <summary>
      /// Copies the other block's whole m_data array, not a part of it, into this block starting at
      /// in_block_address. The same all-or-nothing rule applies.
      /// </summary>
      public void UpdateFromMemoryBlock(uint in_block_address, cMemoryBlock block)
      {
        if ((block != null) && (block.m_data != null) && ((in_block_address + block.m_data.Length) <= m_used_block_size))
        {
          for (int i = 0; i < block.m_data.Length; i++)
          {
            m_data[in_block_address + i] = block.m_data[i];
          }
        }
        return;
      }
      #endregion
      #region *MemoryBlock*-> xml export
      /// <summary>
      /// Adds two entries, whose names are data_base_string followed by "used block size" and
      /// "data". UpdateFromTimeElement looks up entries by these same two suffixes.
      /// </summary>
      public void AddXMLContent(string data_base_string, ref List<TimeElement.sData> xml_list)
      {
        if (xml_list == null) { return; }

        xml_list.Add(new TimeElement.sData(data_base_string + "used block size", m_used_block_size));

        xml_list.Add(new TimeElement.sData(data_base_string + "data", m_data));
      }
      #endregion
      #region *MemoryBlock*-> xml import
      /// <summary>
      /// Returns false if either lookup fails. The data is applied only when the stored size is
      /// nonzero and equals the array length; otherwise the block keeps its content, and the method
      /// can still return true. Init copies into the existing array, so m_used_block_size stays as
      /// it was. A stored 1024-byte array loaded into a 512-byte block keeps only its first 512
      /// bytes, and a shorter array leaves the rest zero.
      /// </summary>
      internal bool UpdateFromTimeElement(TimeElement.cTimeElement element)
      {
        bool success = true;

        uint used_block_size = 0;

        success &= element.GetData(null, "used block size", out used_block_size);

        byte[] data = null;

        success &= element.GetData(null, "data", out data);

        if (success == true && used_block_size > 0 && data != null && used_block_size == data.Length)
        {
          Init(data);
        }
        return success;
      }
      #endregion
    }
    /// <summary>
    /// Packed layout of 8 bytes, all little-endian: a 32-bit counter at +0, the min byte at +4, the
    /// max byte at +5 and a 16-bit average at +6.
    /// </summary>
    public class cStatNumberUInt8
    {
      public const int SIZE = sizeof(uint) + (sizeof(byte) * 2) + sizeof(ushort);
      /// <summary>
      /// The stored average is ten times the real value. GetAverage divides with integer
      /// truncation, so a stored 257 returns 25.
      /// </summary>
      public const int AVERAGE_SCALE = 10;

      public uint m_number_counter;
      public byte m_number_min;
      public byte m_number_max;
      public ushort m_number_avg;

      public void Init()
      {
        m_number_counter = 0;
        m_number_min = 0;
        m_number_max = 0;
        m_number_avg = 0;
      }
      /// <summary>
      /// Reads the record at in_block_address_offset in block and returns SIZE so the caller can
      /// advance. Fields that fall outside the block come back as 0 from the getters.
      /// </summary>
      public uint Unpack(ushort unpack_format, uint in_block_address_offset, cMemoryBlock block, bool init_before = true)
      {
        if (init_before == true)
        {
          Init();
        }
        m_number_counter = block.GetUInt32(in_block_address_offset + 0);
        m_number_min = block.GetUInt8 (in_block_address_offset + 4);
        m_number_max = block.GetUInt8 (in_block_address_offset + 5);
        m_number_avg = block.GetUInt16(in_block_address_offset + 6);

        return SIZE;
      }
      public void AddXMLContent(string data_base_string, ref List<TimeElement.sData> xml_list)
      {
        if (xml_list == null) { return; }

        xml_list.Add(new TimeElement.sData(data_base_string + "counter", m_number_counter));
        xml_list.Add(new TimeElement.sData(data_base_string + "min", m_number_min));
        xml_list.Add(new TimeElement.sData(data_base_string + "max", m_number_max));
        xml_list.Add(new TimeElement.sData(data_base_string + "avg", m_number_avg));
      }
      /// <summary>
      /// A zero counter is treated as a record without data.
      /// </summary>
      public bool IsValid() { return m_number_counter != 0; }

      public byte GetMin() { return m_number_min; }
      public byte GetMax() { return m_number_max; }
      public ushort GetAverage() { return (ushort)(m_number_avg / AVERAGE_SCALE); }
    }
    /// <summary>
    /// Packed layout of 16 bytes, all little-endian: a 32-bit counter at +0, then signed min at +4,
    /// max at +8 and the average at +12.
    /// </summary>
    public class cStatNumberInt32
    {
      public const int SIZE = sizeof(uint) + (sizeof(int) * 3);
      /// <summary>
      /// As in the UInt8 variant, the stored average is ten times the real value.
      /// </summary>
      public const int AVERAGE_SCALE = 10;

      public uint m_number_counter;
      public int m_number_min;
      public int m_number_max;
      public int m_number_avg;

      public void Init()
      {
        m_number_counter = 0;
        m_number_min = 0;
        m_number_max = 0;
        m_number_avg = 0;
      }
      /// <summary>
      /// Same unpack pattern as cStatNumberUInt8, reading four 32-bit fields and returning SIZE.
      /// </summary>
      public uint Unpack(ushort unpack_format, uint in_block_address_offset, cMemoryBlock block, bool init_before = true)
      {
        if (init_before == true)
        {
          Init();
        }
        m_number_counter = block.GetUInt32 (in_block_address_offset +  0);
        m_number_min     = block.GetInt32  (in_block_address_offset +  4);
        m_number_max     = block.GetInt32  (in_block_address_offset +  8);
        m_number_avg     = block.GetInt32  (in_block_address_offset + 12);

        return SIZE;
      }
      public void AddXMLContent(string data_base_string, ref List<TimeElement.sData> xml_list)
      {
        if (xml_list == null) { return; }

        xml_list.Add(new TimeElement.sData(data_base_string + "counter", m_number_counter));
        xml_list.Add(new TimeElement.sData(data_base_string + "min", m_number_min));
        xml_list.Add(new TimeElement.sData(data_base_string + "max", m_number_max));
        xml_list.Add(new TimeElement.sData(data_base_string + "avg", m_number_avg));
      }
      public bool IsValid() { return m_number_counter != 0; }

      public int GetMin() { return m_number_min; }
      public int GetMax() { return m_number_max; }
      /// <summary>
      /// Integer division truncates toward zero, so a stored -257 gives -25 and a stored 259 gives
      /// 25.
      /// </summary>
      public int GetAverage() { return m_number_avg / AVERAGE_SCALE; }
    }
    public partial class cTimestamp
    {
      /// <summary>
      /// An 8-byte Unix millisecond value, optionally followed by a signed quarter-hour offset byte
      /// and a daylight saving byte, 10 bytes in all.
      /// </summary>
      public const int SIZE = sizeof(ulong);
      public const int SIZE_WITH_EXTENDED_INFO = sizeof(ulong) + sizeof(sbyte) + sizeof(bool);

      public ulong m_timestamp;
      /// <summary>
      /// Null means unknown. Both fields must be non-null before GetDateTime applies either one.
      /// </summary>
      public sbyte? m_time_zone_offset_in_quarter_of_an_hour;
      public bool? m_apply_daylight_saving_time;

      public void Init()
      {
        m_timestamp = 0;
        m_time_zone_offset_in_quarter_of_an_hour = null;
        m_apply_daylight_saving_time = null;
      }
      /// <summary>
      /// A null source resets to the empty state rather than keeping the current values.
      /// </summary>
      public void Init(cTimestamp init_from_timestamp)
      {
        if (init_from_timestamp != null)
        {
          m_timestamp = init_from_timestamp.m_timestamp;
          m_time_zone_offset_in_quarter_of_an_hour = init_from_timestamp.m_time_zone_offset_in_quarter_of_an_hour;
          m_apply_daylight_saving_time = init_from_timestamp.m_apply_daylight_saving_time;
        }
        else
        {
          Init();
        }
      }
      /// <summary>
      /// With extended info, reads the offset at +8 and the daylight flag at +9 and returns 10.
      /// Without it, those fields are left as they were (null after the Init that init_before
      /// triggers) and 8 is returned. The daylight byte is read with GetBool, so any nonzero value
      /// counts as true.
      /// </summary>
      public uint Unpack(bool unpack_with_extended_info, uint in_block_address_offset, cMemoryBlock block, bool init_before = true)
      {
        if (init_before == true)
        {
          Init();
        }
        m_timestamp = block.GetUInt64(in_block_address_offset + 0);

        if (unpack_with_extended_info == true)
        {
          m_time_zone_offset_in_quarter_of_an_hour = block.GetInt8 (in_block_address_offset + 8);
          m_apply_daylight_saving_time             = block.GetBool (in_block_address_offset + 9);

          return SIZE_WITH_EXTENDED_INFO;
        }
        else
        {
          return SIZE;
        }
      }
      public override string ToString()
      {
        return ToString(false);
      }
      /// <summary>
      /// Formats the DateTime from GetDateTime: the date part is dropped when time_only is set, and
      /// milliseconds are added when with_ms is set.
      /// </summary>
      public string ToString(bool utc_time, bool with_ms = false, bool time_only = false)
      {
        if (time_only == true)
        {
          if (with_ms == true)
          {
            return GetDateTime(utc_time).ToString("HH:mm:ss.fff");
          }
          else
          {
            return GetDateTime(utc_time).ToString("HH:mm:ss");
          }
        }
        else
        {
          if (with_ms == true)
          {
            return GetDateTime(utc_time).ToString("yyyy-MM-dd HH:mm:ss.fff");
          }
          else
          {
            return GetDateTime(utc_time).ToString("yyyy-MM-dd HH:mm:ss");
          }
        }
      }
      /// <summary>
      /// m_timestamp is taken as UTC milliseconds since 1970. For local time it adds the offset and
      /// one more hour when daylight saving is set, but only if both fields are non-null. Example:
      /// offset 4 with daylight saving true adds 4 × 900000 + 3600000 = 7200000 ms, two hours.
      /// Passing utc_time true skips both.
      /// </summary>
      public DateTime GetDateTime(bool utc_time = false)
      {
        //https://learn.microsoft.com/en-us/dotnet/api/system.datetimeoffset?view=net-8.0
        long utc_epoch_ms = (long)m_timestamp;

        if ((utc_time == false) && (ContainsTimeZoneInfo() == true))
        {
          if (m_time_zone_offset_in_quarter_of_an_hour != null)
          {
            utc_epoch_ms += m_time_zone_offset_in_quarter_of_an_hour.Value * (15 * 60 * 1000);
          }
          if (m_apply_daylight_saving_time == true)
          {
            utc_epoch_ms += 3600 * 1000;
          }
        }
        // FromUnixTimeMilliseconds throws for values outside its supported range, and the catch
        // then returns the 1970 epoch instead. The DateTime property yields the shifted clock time
        // with Kind Unspecified.
        try
        {
          DateTimeOffset date_time_offset = DateTimeOffset.FromUnixTimeMilliseconds(utc_epoch_ms);

          return date_time_offset.DateTime;
        }
        catch
        {
          return DateTimeOffset.FromUnixTimeMilliseconds(0).DateTime;
        }
      }
      /// <summary>
      /// GetDateTime requires both fields, so an offset without a daylight flag is ignored.
      /// </summary>
      public bool ContainsTimeZoneInfo()
      {
        return (m_time_zone_offset_in_quarter_of_an_hour != null) && (m_apply_daylight_saving_time != null);
      }
      /// <summary>
      /// The defaults set offset 0 and no daylight saving, which counts as time zone info present.
      /// Passing null for either argument removes it.
      /// </summary>
      public void SetTimeZoneInfo(sbyte? time_zone_offset_in_quarter_of_an_hour = 0, bool? apply_daylight_saving_time = false)
      {
        m_time_zone_offset_in_quarter_of_an_hour = time_zone_offset_in_quarter_of_an_hour;
        m_apply_daylight_saving_time = apply_daylight_saving_time;
      }
      /// <summary>
      /// A null reference leaves the current values unchanged, unlike Init(cTimestamp), which
      /// resets on null.
      /// </summary>
      public void SetTimeZoneInfo(cTimestamp ref_timestamp)
      {
        if (ref_timestamp != null)
        {
          SetTimeZoneInfo(ref_timestamp.m_time_zone_offset_in_quarter_of_an_hour, ref_timestamp.m_apply_daylight_saving_time);
        }
      }
    }
  }
}
