/*
 * Holds a raw report image of up to 65536 bytes and decodes it, by format number 0 to 5, into a
 * signature, a header, per-class counters, a fixed array of report devices and a DALI world. The
 * block is filled first through UpdateFromMemoryBlock, UpdateFromBytes or UpdateFromTimeElement.
 * UnpackReportFile then walks it with one running offset, and each part's Unpack returns the bytes
 * it consumed. IsValid, ProofSignature, GetAbortReason and GetXMLContent read the decoded fields
 * afterwards. ProofSignature also hashes raw bytes straight from the block, so the block and the
 * decoded signature must come from the same unpack.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SupportLibrary.Crypto;
using SupportLibrary.Strings;
using SupportLibrary.ArrayConvert;


namespace ProbitBench.ProbitFramework
{
	//------------------------------------------------------------
	internal static partial class cProbitFramework
		//------------------------------------------------------------
	{
		//------------------------------------------------------------
		// possible report file types
		// - format 0: proBIT MK1
		// - format 1: proBIT MK2 - singular device addr. support
		// - format 2: proBIT MK3 - groups & syscmd support
		// - format 3: proBIT V8.0.07 - additional world codes supported
		// - format 4: proBIT V8.0.10 - extended device listings
		// - format 5: proBIT V9.5.0 - high signal busy state counting

		//------------------------------------------------------------
		public partial class cReportFile
			//------------------------------------------------------------
		{
			//------------------------------------------------------------
			public cMemoryBlock m_report_block = new cMemoryBlock(65536);

			/// <summary>
			/// Decoded parts of the report; each is filled from m_report_block by UnpackReportFile,
			/// in the order signature, header, counters, devices, world.
			/// </summary>
			public cDALIReportSignature m_signature = new cDALIReportSignature();
			public cDALIReportHeader m_header = new cDALIReportHeader();

			/// <summary>
			/// Indexed by device class (16) and error class (12); formats 0 and 1 fill only the
			/// slots their mapping tables name, so the other slots keep their earlier values.
			/// </summary>
			public uint[] m_num_device_classes = new uint[16];
			public uint[] m_num_error_classes = new uint[12];

			/// <summary>
			/// Every slot is allocated in the constructor, so Init and UnpackReportFile can touch
			/// each entry without null checks.
			/// </summary>
			public cDALIReportDevice[] m_devices = new cDALIReportDevice[MAX_NUM_DEVICES];

			public cDALIWorld m_dali_world = new cDALIWorld();

			// RSA public key used for the report signature
			private byte[] m_e = cArrayConvert.ToArray("01 00 01", " ", true, true);
			private byte[] m_N = cArrayConvert.ToArray("00 00 00 00 00 00 00 00", " ", true, true);


			//------------------------------------------------------------
			// minimal size excluding signature at the beginning
			// this function can also be used to compute the size of an exported report file
			//------------------------------------------------------------
			public static int GetMinimumSize(
				ushort format,
				uint num_found_devices)
				//------------------------------------------------------------
			{
				// Clamp so the world size is computed for no more devices than the report can
				// hold; for example, a request beyond MAX_NUM_DEVICES is sized as MAX_NUM_DEVICES.
				if (num_found_devices > MAX_NUM_DEVICES)
				{
					num_found_devices = MAX_NUM_DEVICES;
				}

				// Each constant is the signature size plus GetSizeWithoutSignatureAndDALIWorld for
				// that format: 32 + 3154 = 3186 for format 0, 64 + 3218 = 3282 for format 1, and
				// 512 + 3266 = 3778 for formats 2 to 4.
				switch (format)
				{
					case 0: return 3186 + cDALIWorld.GetMinimumSize(format, num_found_devices, num_found_devices);
					case 1: return 3282 + cDALIWorld.GetMinimumSize(format, num_found_devices, num_found_devices);
					case 2: return 3778 + cDALIWorld.GetMinimumSize(format, num_found_devices, num_found_devices);
					case 3: return 3778 + cDALIWorld.GetMinimumSize(format, num_found_devices, num_found_devices); // world code update does not change anything
					case 4: return 3778 + cDALIWorld.GetMinimumSize(format, num_found_devices, num_found_devices); // does not change anything, except for the maximum size of the report storage
					// Format 5 and any higher number take 512 + 3584 = 4096 bytes before the
					// world.
					default: return 4096 + cDALIWorld.GetMinimumSize(format, num_found_devices, num_found_devices);
				}
			}


			//------------------------------------------------------------
			internal cReportFile()
				//------------------------------------------------------------
			{
				// Devices must exist before Init runs, because Init calls Init on each array
				// entry.
				for (int i = 0; i < MAX_NUM_DEVICES; i++)
				{
					m_devices[i] = new cDALIReportDevice();
				}

				Init();
			}

			//------------------------------------------------------------
			internal void Init()
				//------------------------------------------------------------
			{
				// Clears the raw image as well, so a later unpack without fresh data reads zeros.
				m_report_block.Init(0);
				m_signature.Init();
				m_header.Init();

				// The report counts as invalid until UnpackReportFile sets this from the data.
				m_valid = false;

				for (uint i = 0; i < 16; i++)
				{
					m_num_device_classes[i] = 0;
				}
				for (uint i = 0; i < 12; i++)
				{
					m_num_error_classes[i] = 0;
				}
				m_num_report_devices = (uint)0;
				m_too_many_102_devices = false;
				m_too_many_103_devices = false;
				m_number_of_found_devices_is_reliable = false;

				// Covers all MAX_NUM_DEVICES slots, not just those counted in the last report.
				for (uint i = 0; i < MAX_NUM_DEVICES; i++)
				{
					m_devices[i].Init();
				}

				m_dali_world.Init();
			}


			//------------------------------------------------------------
			public bool IsValid(
				bool check_for_signature = false)
				//------------------------------------------------------------
			{
				// The format check uses the decoded header, so this is only meaningful after
				// UnpackReportFile; with check_for_signature set, formats 0 and 1 fail because
				// ProofSignature returns false for them.
				return ((m_valid == true) && (cDALIReportHeader.IsKnownFormat(m_header.m_format_type) == true) && ((check_for_signature == false) || (ProofSignature() == true)));
			}

			//------------------------------------------------------------
			internal void UpdateFromMemoryBlock(
				uint relative_block_address,
				cMemoryBlock sd_card_block)
				//------------------------------------------------------------
			{
				// Turns the block index into a byte offset; for example, block 3 with a used block
				// size of 512 writes from byte 1536 of the report image.
				m_report_block.UpdateFromMemoryBlock(relative_block_address * sd_card_block.m_used_block_size, sd_card_block);
			}

			//------------------------------------------------------------
			internal void UpdateFromBytes(
				uint in_block_address,
				List<byte> data)
				//------------------------------------------------------------
			{
				m_report_block.UpdateFromBytes(in_block_address, data);
			}

			//------------------------------------------------------------
			// returns end of data
			//------------------------------------------------------------
			internal uint UnpackReportFile(
				ushort unpack_format)
				//------------------------------------------------------------
			{
				// Returning 0 tells callers nothing was decoded; no field is changed in that case.
				if (cDALIReportHeader.IsKnownFormat(unpack_format) == false)
				{
					// maximum supported format exceeded
					return 0;
				}

				// Running byte offset into m_report_block; each section adds the size it consumed
				// so the next one starts right after it.
				uint in_block_address_offset = 0;

				// unpack signature
				in_block_address_offset += m_signature.Unpack(unpack_format, in_block_address_offset, m_report_block);

				// unpack header
				in_block_address_offset += m_header.Unpack(unpack_format, in_block_address_offset, m_report_block);

				// default report txt search
				if (unpack_format <= 4)
				{
					// For formats up to 4 the valid flag sits 14 bytes (4 + 8 + 1 + 1) before the
					// end of the header; for example, with 512 signature bytes and a header ending
					// at offset 600, the flag is read from byte 586.
					m_valid = m_report_block.GetBool(in_block_address_offset - 4 - 8 - 1 - 1);
				}
				else
				{
					// Format 5 has no separate flag; any nonzero report level counts as valid.
					m_valid = m_header.m_report_level > (byte)0;
				}


				// Formats 0 and 1 store eight 32-bit counters per table and map each slot to a
				// class; slots the mapping leaves empty are skipped, yet their 4 bytes are still
				// passed over.
				if (unpack_format < 2)
				{
					// unpack device class counters
					for (uint i = 0; i < 8; i++)
					{
						eReportDevice_Class? class_id = GetDeviceClassMapping(unpack_format, (int)i);
						if (class_id.HasValue == true)
						{
							m_num_device_classes[(int)class_id.Value] = m_report_block.GetUInt32(i * 4 + in_block_address_offset);
						}
					}
					// Eight counters of 4 bytes each, so 32 bytes are consumed whether or not
					// every slot was mapped.
					in_block_address_offset += 8 * 4;

					// unpack error class counters
					for (uint i = 0; i < 8; i++)
					{
						eReportError_Class? error_id = GetErrorClassMapping(unpack_format, (int)i);
						if (error_id.HasValue == true)
						{
							m_num_error_classes[(int)error_id.Value] = m_report_block.GetUInt32(i * 4 + in_block_address_offset);
						}
					}
					in_block_address_offset += 8 * 4;
					// These formats store the device count as a full 32-bit value and have no
					// reliability flag, so it is set to true.
					m_num_report_devices = m_report_block.GetUInt32(in_block_address_offset);
					in_block_address_offset += 4;
					m_number_of_found_devices_is_reliable = true;
				}
				else if (unpack_format == 2)
				{
					// unpack device class counters
					for (uint i = 0; i < 16; i++)
					{
						// Formats from 2 on store all 16 device-class and 12 error-class counters
						// in class order, 64 + 48 = 112 bytes.
						m_num_device_classes[i] = m_report_block.GetUInt32(i * 4 + in_block_address_offset);
					}
					in_block_address_offset += 16 * 4;

					// unpack error class counters
					for (uint i = 0; i < 12; i++)
					{
						m_num_error_classes[i] = m_report_block.GetUInt32(i * 4 + in_block_address_offset);
					}
					in_block_address_offset += 12 * 4;
					// Four bytes follow: a 16-bit device count and, in format 2, two overflow
					// flags at bytes 2 and 3.
					m_num_report_devices = m_report_block.GetUInt16(in_block_address_offset + 0);
					m_too_many_102_devices = m_report_block.GetBool(in_block_address_offset + 2);
					m_too_many_103_devices = m_report_block.GetBool(in_block_address_offset + 3);
					// Format 2 has no reliability byte, so the count is taken as reliable; the two
					// overflow flags are read only for this format.
					in_block_address_offset += 4;
					m_number_of_found_devices_is_reliable = true;
				}
				else if ((unpack_format >= 3) && (unpack_format <= 4))
				{
					// unpack device class counters
					for (uint i = 0; i < 16; i++)
					{
						m_num_device_classes[i] = m_report_block.GetUInt32(i * 4 + in_block_address_offset);
					}
					in_block_address_offset += 16 * 4;

					// unpack error class counters
					for (uint i = 0; i < 12; i++)
					{
						m_num_error_classes[i] = m_report_block.GetUInt32(i * 4 + in_block_address_offset);
					}
					in_block_address_offset += 12 * 4;
					m_num_report_devices = m_report_block.GetUInt16(in_block_address_offset + 0);
					// In formats 3 and 4, byte 2 holds the reliability flag and byte 3 is passed
					// over unread.
					m_number_of_found_devices_is_reliable = m_report_block.GetBool(in_block_address_offset + 2);
					in_block_address_offset += 4;
				}
				else
				{
					// unpack device class counters
					for (uint i = 0; i < 16; i++)
					{
						m_num_device_classes[i] = m_report_block.GetUInt32(i * 4 + in_block_address_offset);
					}
					in_block_address_offset += 16 * 4;

					// unpack error class counters
					for (uint i = 0; i < 12; i++)
					{
						m_num_error_classes[i] = m_report_block.GetUInt32(i * 4 + in_block_address_offset);
					}
					in_block_address_offset += 12 * 4;
					m_num_report_devices = m_report_block.GetUInt16(in_block_address_offset + 0);
					m_number_of_found_devices_is_reliable = m_report_block.GetBool(in_block_address_offset + 2);
					// Format 5 uses only three bytes here, the count and the reliability flag.
					in_block_address_offset += 3;

					// Skips 141 further bytes, so the section ends 144 bytes after the counters.
					in_block_address_offset += 141;
				}

				// unpack devices
				for (uint i = 0; i < MAX_NUM_DEVICES; i++)
				{
					// Every device slot is unpacked, whatever the stored device count, because the
					// layout has a fixed number of entries.
					in_block_address_offset += m_devices[i].Unpack(unpack_format, in_block_address_offset, m_report_block);
				}

				// unpack world
				in_block_address_offset += m_dali_world.Unpack(unpack_format, in_block_address_offset, m_report_block);

				// The returned end offset is measured from the start of the block, signature
				// included.
				return in_block_address_offset;
			}


			//------------------------------------------------------------
			private int GetSizeWithoutSignatureAndDALIWorld(ushort format_type)
				//------------------------------------------------------------
			{
				// Bytes from the end of the 512-byte signature up to the start of the DALI world;
				// ProofSignature hashes this range as one part.
				switch (format_type)
				{
					case 0: return 3154;
					case 1: return 3218;
					case 2: return 3266;
					case 3: return 3266;
					case 4: return 3266;
					// Formats from 5 on share one size here; the world table below still tells
					// format 5 apart from later numbers.
					default: return 3584;
				}
			}

			//------------------------------------------------------------
			private int GetSizeOnlyDALIWorld(ushort format_type)
				//------------------------------------------------------------
			{
				switch (format_type)
				{
					// Length of the DALI world that follows; ProofSignature hashes it as the
					// second part.
					case 0: return 9808;
					case 1: return 27008;
					case 2: return 34432;
					case 3: return 34432;
					case 4: return 35456;
					case 5: return 35736;
					default: return 37784;
				}
			}

			//------------------------------------------------------------
			public bool ProofSignature()
				//------------------------------------------------------------
			{
				// only implemented for signed formats
				if (m_header.m_format_type >= 2)
				{
					// compute digest
					byte[] another_block_without_signature = new byte[GetSizeWithoutSignatureAndDALIWorld(m_header.m_format_type)];
					// For format 2 the two parts are bytes 512 to 3777 (3266 bytes) and bytes 3778
					// to 38209 (34432 bytes) of the report image.
					byte[] another_block_only_dali_world = new byte[GetSizeOnlyDALIWorld(m_header.m_format_type)];
					// The hashed range starts at 512, the signature size of formats 2 and later,
					// which are the only ones handled here.
					Array.Copy(m_report_block.m_data, 512, another_block_without_signature, 0, another_block_without_signature.Length);
					Array.Copy(m_report_block.m_data, 512 + GetSizeWithoutSignatureAndDALIWorld(m_header.m_format_type), another_block_only_dali_world, 0, another_block_only_dali_world.Length);
					
					byte[] md5_digest_without_signature = cSimpleMD5.GetMD5(another_block_without_signature, true);
					byte[] md5_digest_only_dali_world = cSimpleMD5.GetMD5(another_block_only_dali_world, true);

					// The digest checked is the two part digests joined, the header part first and
					// the world part second.
					byte[] md5_digest = new byte[md5_digest_without_signature.Length + md5_digest_only_dali_world.Length];
					Array.Copy(md5_digest_without_signature, 0, md5_digest, 0, md5_digest_without_signature.Length);
					Array.Copy(md5_digest_only_dali_world, 0, md5_digest, md5_digest_without_signature.Length, md5_digest_only_dali_world.Length);

					// get signature
					byte[] signature = m_signature.GetSignature(m_header.m_format_type);

					// verify signature
					return new cSimpleRSA(m_e, null, m_N, false, 0).Verify(md5_digest, signature, false);
				}

				// Formats 0 and 1 are never verified, so they report an invalid signature.
				return false;
			}

			//------------------------------------------------------------
			public string GetXMLContent(
				string pre_spacing,
				bool raw_data)
				//------------------------------------------------------------
			{
				string spacing = "    ";

				if (raw_data == true)
				{
					// Raw mode dumps the memory block's own entries instead of any decoded field.
					string out_tex = pre_spacing + "<REPORT_RAW>" + "\r\n";
					out_tex += "\r\n";

					List<ProbitConstants.TimeElement.sData> data = new List<ProbitConstants.TimeElement.sData>();
					m_report_block.AddXMLContent("", ref data);

					foreach (ProbitConstants.TimeElement.sData element in data)
					{
						out_tex += ProbitConstants.TimeElement.cDataXMLConverter.GetXML(element, pre_spacing + spacing);
					}
					out_tex += pre_spacing + "\r\n";

					out_tex += pre_spacing + "</REPORT_RAW>" + "\r\n";
					out_tex += "\r\n";

					return out_tex;
				}
				else
				{
					// Decoded mode lists header fields, then derived flags, then valid devices,
					// then the world.
					string out_tex = pre_spacing + "<REPORT>" + "\r\n";
					out_tex += "\r\n";

					// header content
					{
						List<ProbitConstants.TimeElement.sData> data = new List<ProbitConstants.TimeElement.sData>();

						m_header.AddXMLContent("header - ", ref data);

						data.Add(new ProbitConstants.TimeElement.sData("valid", m_valid, null));
						// Runs a full signature check each time this XML is built.
						data.Add(new ProbitConstants.TimeElement.sData("signature valid", ProofSignature(), null));
						data.Add(new ProbitConstants.TimeElement.sData("number of device classes", m_num_device_classes, null));
						data.Add(new ProbitConstants.TimeElement.sData("number of error classes", m_num_error_classes, null));
						data.Add(new ProbitConstants.TimeElement.sData("number of devices", m_num_report_devices, null));
						data.Add(new ProbitConstants.TimeElement.sData("too many 102 devices", m_too_many_102_devices, null));
						data.Add(new ProbitConstants.TimeElement.sData("too many 103 devices", m_too_many_103_devices, null));

						foreach (ProbitConstants.TimeElement.sData element in data)
						{
							out_tex += ProbitConstants.TimeElement.cDataXMLConverter.GetXML(element, pre_spacing + spacing);
						}
						out_tex += pre_spacing + "\r\n";
					}

					// Stops at the stored device count but never past the array, so a corrupt
					// count cannot index out of range.
					for (int i = 0; (i < m_num_report_devices) && (i < MAX_NUM_DEVICES); i++)
					{
						// Entries not marked valid are left out, yet the index written is still
						// their array position, so the indices in the output can have gaps.
						if ((m_devices[i] != null) && (m_devices[i].m_valid == true))
						{
							out_tex += m_devices[i].GetXMLContent(pre_spacing + spacing, i);
						}
					}

					out_tex += m_dali_world.GetXMLContent(pre_spacing + spacing);

					out_tex += pre_spacing + "</REPORT>" + "\r\n";
					out_tex += "\r\n";

					return out_tex;
				}
			}


			//------------------------------------------------------------
			internal bool UpdateFromTimeElement(
				ProbitConstants.TimeElement.cTimeElement element,
				ushort report_file_format_type)
				//------------------------------------------------------------
			{
				// Unpacking happens only when the block accepted the element; otherwise the
				// earlier decoded state is left as it was.
				if (m_report_block.UpdateFromTimeElement(element) == true)
				{
					UnpackReportFile(report_file_format_type);

					// The end offset from unpacking is not used; the result is validity without
					// the signature check.
					return IsValid();
				}

				return false;
			}

			//------------------------------------------------------------------------
			public eReportAbortReason GetAbortReason()
				//------------------------------------------------------------------------
			{
				// Format 5 uses a different code table from earlier formats, so the same byte can
				// map to another reason.
				if (m_header.m_format_type >= 5)
				{
					switch (m_header.m_abort_details.m_abort_reason)
					{
						case 0x01: return eReportAbortReason.ABORT_REASON__OVERVOLTAGE;
						case 0x02: return eReportAbortReason.ABORT_REASON__WRONG_POLARITY;
						case 0x03: return eReportAbortReason.ABORT_REASON__SHORTAGE;
						case 0x04: return eReportAbortReason.ABORT_REASON__OVERLOAD;
						case 0x05: return eReportAbortReason.ABORT_REASON__WIRE_LENGTH;
						case 0x06: return eReportAbortReason.ABORT_REASON__CONNECTION_LOST;
						case 0x07: return eReportAbortReason.ABORT_REASON__NO_DALI_BUS;
						case 0x08: return eReportAbortReason.ABORT_REASON__INTERNAL_BPS_FAILED;
						case 0x20: return eReportAbortReason.ABORT_REASON__BUS_TRAFFIC;
						case 0x21: return eReportAbortReason.ABORT_REASON__BUS_COLLISION;
						case 0x22: return eReportAbortReason.ABORT_REASON__BUS_BUSY_BEFORE_ACCESS;
						case 0x23: return eReportAbortReason.ABORT_REASON__BUS_BUSY_WHILE_ACCESS;
						case 0x40: return eReportAbortReason.ABORT_REASON__NO_FREE_102_SA_FOR_COUNTING_OR_QUERYING;
						case 0x41: return eReportAbortReason.ABORT_REASON__NO_FREE_103_SA_FOR_COUNTING_OR_QUERYING;
						case 0x42: return eReportAbortReason.ABORT_REASON__TOO_MANY_DEVICES_FOR_READOUT;
						case 0x43: return eReportAbortReason.ABORT_REASON__TOO_MANY_DEVICES_FOR_COUNTING;
						case 0x44: return eReportAbortReason.ABORT_REASON__BAD_DEVICE_ANSWERING;
						case 0x45: return eReportAbortReason.ABORT_REASON__DALI_SESSION_ABORT;
						case 0x80: return eReportAbortReason.ABORT_REASON__USER_ABORT_ON_STOP_REQUEST;
						case 0x81: return eReportAbortReason.ABORT_REASON__USER_ABORT_ON_EXTERNAL_BPS_DETECTED;
						case 0x82: return eReportAbortReason.ABORT_REASON__USER_ABORT_ON_MANUFACTURER_SPECIFIC_MODE_DETECTED;
						case 0xFF: return eReportAbortReason.ABORT_REASON__OTHER;
						default: return eReportAbortReason.ABORT_REASON__UNKNOWN;
					}
				}
				else
				{
					// Older table: 0x05 means connection lost here but wire length in format 5,
					// and 0x21 and 0x22 swap meanings; unlisted codes, including the cleared value
					// 0, give ABORT_REASON__UNKNOWN.
					switch (m_header.m_abort_details.m_abort_reason)
					{
						case 0x01: return eReportAbortReason.ABORT_REASON__OVERVOLTAGE;
						case 0x02: return eReportAbortReason.ABORT_REASON__WRONG_POLARITY;
						case 0x03: return eReportAbortReason.ABORT_REASON__SHORTAGE;
						case 0x04: return eReportAbortReason.ABORT_REASON__OVERLOAD;
						case 0x05: return eReportAbortReason.ABORT_REASON__CONNECTION_LOST;
						case 0x20: return eReportAbortReason.ABORT_REASON__BUS_TRAFFIC;
						case 0x22: return eReportAbortReason.ABORT_REASON__BUS_COLLISION;
						case 0x21: return eReportAbortReason.ABORT_REASON__BUS_BUSY_BEFORE_ACCESS;
						case 0x40: return eReportAbortReason.ABORT_REASON__NO_FREE_102_SA_FOR_COUNTING_OR_QUERYING;
						case 0x41: return eReportAbortReason.ABORT_REASON__NO_FREE_103_SA_FOR_COUNTING_OR_QUERYING;
						case 0x42: return eReportAbortReason.ABORT_REASON__TOO_MANY_DEVICES_FOR_READOUT;
						case 0xFF: return eReportAbortReason.ABORT_REASON__OTHER;
						default: return eReportAbortReason.ABORT_REASON__UNKNOWN;
					}
				}
			}

			//------------------------------------------------------------
			public uint NumberOfReportDevices()
				//------------------------------------------------------------
			{
				return m_num_report_devices;
			}

			//------------------------------------------------------------
			public bool NumberOfFoundDevicesIsReliable()
				//------------------------------------------------------------
			{
				return m_number_of_found_devices_is_reliable;
			}

			//------------------------------------------------------------
			public uint NumberOfFoundDevices()
				//------------------------------------------------------------
			{
				return m_dali_world.GetNumberOfFoundDevices();
			}

			//------------------------------------------------------------
			public uint NumberOfAddressedDevices()
				//------------------------------------------------------------
			{
				// Counts only the first accessible devices of the world that carry a short
				// address; for example, with 5 accessible devices, 3 of them addressed, the result
				// is 3.
				uint num_accessible_devices = m_dali_world.GetNumberOfAccessibleDevices();

				uint sum = 0;

				for (int i = 0; i < num_accessible_devices; i++)
				{
					if (m_dali_world.m_devices[i].HasShortAddress() == true)
					{
						sum++;
					}
				}

				return sum;
			}

			//------------------------------------------------------------
			// INNER CLASSES
			//------------------------------------------------------------
			//------------------------------------------------------------
			public class cDALIReportDevice
				//------------------------------------------------------------
			{
				/// <summary>
				/// Each device entry takes 24 bytes (4 + 8 + 8 + 4) in every format, so all three
				/// sizes are equal.
				/// </summary>
				public const int SIZE__FORMAT_0 = 4 + 8 * 1 + 8 * 1 + 4;
				public const int SIZE__FORMAT_1 = 4 + 8 * 1 + 8 * 1 + 4;
				public const int SIZE = 4 + 8 * 1 + 8 * 1 + 4;

				public bool m_valid;
				public bool[] m_device_class = new bool[16];
				/// <summary>
				/// Null means the error state was not read for this class; formats 0 and 1 leave
				/// unmapped classes null.
				/// </summary>
				public bool?[] m_error_class = new bool?[12];
				public int m_reference_device_index;

				//------------------------------------------------------------
				public void Init()
					//------------------------------------------------------------
				{
					m_valid = false;
					for (uint i = 0; i < 16; i++)
					{
						m_device_class[i] = false;
					}
					for (uint i = 0; i < 12; i++)
					{
						m_error_class[i] = null;
					}
					// -1 means no reference device index has been read.
					m_reference_device_index = -1;
				}

				//------------------------------------------------------------
				public uint Unpack(
					ushort unpack_format,
					uint in_block_address_offset,
					cMemoryBlock block,
					bool init_before = true)
					//------------------------------------------------------------
				{
					if (init_before == true)
					{
						Init();
					}

					uint in_block_address = in_block_address_offset;

					// The valid flag takes the first byte of a 4-byte field.
					m_valid = block.GetBool(in_block_address_offset);
					in_block_address += 4;

					// compatibility with default bin format
					if (unpack_format < 2)
					{
						uint i;
						// device class
						for (i = 0; i < 8; i++)
						{
							// Formats 0 and 1 store eight one-byte flags per table, remapped to
							// class indices; unmapped bytes are skipped but still consumed.
							eReportDevice_Class? device_class = GetDeviceClassMapping(unpack_format, (int)i);

							if (device_class.HasValue == true)
							{
								m_device_class[(int)device_class.Value] = block.GetBool(i + in_block_address);
							}
						}
						in_block_address += 8;

						// error class
						for (i = 0; i < 8; i++)
						{
							eReportError_Class? error_class = GetErrorClassMapping(unpack_format, (int)i);

							if (error_class.HasValue == true)
							{
								m_error_class[(int)error_class.Value] = block.GetTriBool(i + in_block_address);
							}
						}
						in_block_address += 8;

						m_reference_device_index = block.GetInt32(in_block_address);

						// Returns the fixed entry size rather than the bytes read, so the caller's
						// offset moves by 24.
						return SIZE__FORMAT_0;
					}
					else // MK2 - V8.0.10
					{
						uint i;

						// device class
						{
							// Later formats pack device classes into a 32-bit mask; for example, a
							// value of 5 sets classes 0 and 2 and clears the others.
							uint value = block.GetUInt32(in_block_address);

							for (i = 0; i < 16; i++)
							{
								m_device_class[i] = ((value & (1 << (int)i)) != 0);
							}
							in_block_address += 4;
						}

						// error class
						for (i = 0; i < 12; i++)
						{
							// Twelve one-byte tri-state values, one per error class in order.
							m_error_class[i] = block.GetTriBool(i + in_block_address);
						}
						in_block_address += 12;

						m_reference_device_index = block.GetInt32(in_block_address);

						// 4 + 4 + 12 + 4 is also 24 bytes, the same size as the older layout.
						return SIZE__FORMAT_1;
					}
				}

				//------------------------------------------------------------
				public override string ToString()
					//------------------------------------------------------------
				{
					return "" + m_reference_device_index;
				}

				//------------------------------------------------------------
				public string GetXMLContent(
					string pre_spacing,
					int index)
					//------------------------------------------------------------
				{
					string spacing = "    ";

					string out_tex = pre_spacing + "<REPORT_DEVICE>" + "\r\n";
					out_tex += "\r\n";

					// device content
					{
						List<ProbitConstants.TimeElement.sData> data = new List<ProbitConstants.TimeElement.sData>();

						data.Add(new ProbitConstants.TimeElement.sData("index", index, null));
						data.Add(new ProbitConstants.TimeElement.sData("valid", m_valid, null));
						data.Add(new ProbitConstants.TimeElement.sData("device classes", m_device_class, null));
						data.Add(new ProbitConstants.TimeElement.sData("error classes", m_error_class, null));
						data.Add(new ProbitConstants.TimeElement.sData("reference device index", m_reference_device_index, null));

						foreach (ProbitConstants.TimeElement.sData element in data)
						{
							out_tex += ProbitConstants.TimeElement.cDataXMLConverter.GetXML(element, pre_spacing + spacing);
						}
						out_tex += pre_spacing + "\r\n";
					}

					out_tex += pre_spacing + "</REPORT_DEVICE>" + "\r\n";
					out_tex += "\r\n";

					return out_tex;
				}
			}

			//------------------------------------------------------------
			public class cDALIReportSignature
				//------------------------------------------------------------
			{
				/// <summary>
				/// Bytes taken by the signature area in each format; formats 2 and later split
				/// their 512 bytes into a signature part and a reserved part.
				/// </summary>
				public const int SIZE__FORMAT_0 = 32; // 256 bits
				public const int SIZE__FORMAT_1 = 64; // 512 bits
				public const int SIZE__FORMAT_2 = 512; // 512 bytes
				public const int SIZE__FORMAT_3 = 512;
				public const int SIZE__FORMAT_4 = 512;
				public const int SIZE__FORMAT_5 = 512;
				public const int SIZE = 512;

				public const int SIGNATURE_MAX_SIZE = 256;
				public const int RESERVED_SIZE = 256;

				public byte[] m_signature = new byte[SIGNATURE_MAX_SIZE];
				/// <summary>
				/// The first four reserved bytes hold the stored signature length used by
				/// GetStoredSignatureLength.
				/// </summary>
				public byte[] m_signature_reserved = new byte[RESERVED_SIZE];

				//------------------------------------------------------------
				public void Init()
					//------------------------------------------------------------
				{
					for (uint i = 0; i < SIGNATURE_MAX_SIZE; i++)
					{
						m_signature[i] = 0;
					}
					for (uint i = 0; i < RESERVED_SIZE; i++)
					{
						m_signature_reserved[i] = 0;
					}
				}

				//------------------------------------------------------------
				public uint Unpack(
					ushort unpack_format,
					uint in_block_address_offset,
					cMemoryBlock block,
					bool init_before = true)
					//------------------------------------------------------------
				{
					if (init_before == true)
					{
						Init();
					}

					uint in_block_address = in_block_address_offset;

					// Format 0 reads 32 signature bytes and consumes exactly those.
					if (unpack_format == 0) // MK1
					{
						for (uint i = 0; i < SIZE__FORMAT_0; i++)
						{
							m_signature[i] = block.GetUInt8(i + in_block_address);
						}
						in_block_address += SIZE__FORMAT_0;

						return SIZE__FORMAT_0;
					}
					else if (unpack_format == 1) // MK2
					{
						for (uint i = 0; i < SIZE__FORMAT_0; i++) // bug in version 1
						{
							m_signature[i] = block.GetUInt8(i + in_block_address);
							m_signature[i] = block.GetUInt8(i + SIZE__FORMAT_0 + in_block_address);
						}
						// Format 1 consumes 64 bytes from the block while keeping only 32
						// signature bytes.
						in_block_address += SIZE__FORMAT_1;

						return SIZE__FORMAT_1;
					}
					else // MK2 - V8.0.10
					{
						// Later formats read 256 signature bytes followed by 256 reserved bytes.
						for (uint i = 0; i < SIGNATURE_MAX_SIZE; i++)
						{
							m_signature[i] = block.GetUInt8(i + in_block_address);
						}
						in_block_address += SIGNATURE_MAX_SIZE;

						for (uint i = 0; i < RESERVED_SIZE; i++)
						{
							m_signature_reserved[i] = block.GetUInt8(i + in_block_address);
						}
						in_block_address += RESERVED_SIZE;

						return SIZE;
					}
				}

				//------------------------------------------------------------
				public string GetSignature(
					ushort format,
					ref int signature_length)
					//------------------------------------------------------------
				{
					if (format == 0) // MK1
					{
						// Hex text with no separators, two digits per byte, for the first 32
						// bytes.
						signature_length = SIZE__FORMAT_0;

						return cArrayConvert.ToString(m_signature, 0, signature_length, "", "X2");
					}
					else if (format == 1) // MK2
					{
						signature_length = SIZE__FORMAT_0;

						return cArrayConvert.ToString(m_signature, 0, signature_length, "", "X2");
					}
					else // MK2 - V8.0.10
					{
						// The length comes from the reserved area and is capped at 256 bytes.
						signature_length = GetStoredSignatureLength();

						return cArrayConvert.ToString(m_signature, 0, signature_length, "", "X2");
					}
				}

				//------------------------------------------------------------
				private int GetStoredSignatureLength()
					//------------------------------------------------------------
				{
					// Little-endian 32-bit length; for example, reserved bytes 80 00 00 00 give
					// 128.
					int signature_length = m_signature_reserved[0] | (m_signature_reserved[1] << 8) | (m_signature_reserved[2] << 16) | (m_signature_reserved[3] << 24);

					// A set top bit makes the value negative; both that and anything above 256
					// fall back to the full 256 bytes.
					if ((signature_length < 0) || (signature_length > SIGNATURE_MAX_SIZE))
					{
						signature_length = SIGNATURE_MAX_SIZE;
					}

					return signature_length;
				}

				//------------------------------------------------------------
				public byte[] GetSignature(
					ushort format)
					//------------------------------------------------------------
				{
					// Picks the same length as the string overload, then round-trips the bytes
					// through spaced hex text to return a new array.
					string str;
					int signature_length;

					if (format == 0) // MK1
					{
						signature_length = SIZE__FORMAT_0;

						str = cArrayConvert.ToString(m_signature, 0, signature_length, " ", "X2");
					}
					else if (format == 1) // MK2
					{
						signature_length = SIZE__FORMAT_0;

						str = cArrayConvert.ToString(m_signature, 0, signature_length, " ", "X2");
					}
					else // MK2 - V8.0.10
					{
						signature_length = GetStoredSignatureLength();

						str = cArrayConvert.ToString(m_signature, 0, signature_length, " ", "X2");
					}

					// The result holds only the first signature_length bytes, so its length
					// follows the stored length in formats 2 and later.
					return 	cArrayConvert.ToArray(str, " ", true, false);
				}
			}

			//------------------------------------------------------------
			public partial class cDALIReportAbortDetails
				//------------------------------------------------------------
			{
				// MK1
				public const int SIZE__FORMAT_0 = 0;
				// MK2 - V8.0.07
				public const int SIZE__FORMAT_1 = 0;
				// MK2 - V8.0.07
				public const int SIZE__FORMAT_2 = 0;
				// MK2 - V8.0.07
				public const int SIZE__FORMAT_3 = 0;
				// MK2 - V8.0.10
				public const int SIZE__FORMAT_4 = 0;

				// MK2 - V9.5.0
				public const int SIZE__FORMAT_5 = 16;
				/// <summary>
				/// Twelve one-byte fields, three 16-bit counters and 14 reserved bytes: 12 + 6 + 14
				/// = 32 bytes.
				/// </summary>
				public const int SIZE = 1 + 1 + 1 + 1 + 1 + 1 + 1 + 1 + 1 + 1 + 1 + 1 + 2 + 2 + 2 + 14;
				public const int RESERVED_SIZE = 14;

				public byte m_abort_reason;
				public byte m_state__on_abort;
				public bool m_inner_state_change_performed__on_abort;
				public bool m_search_for_103__on_abort;
				public bool m_no_free_102_sa_for_counting_or_query;
				public bool m_no_free_103_sa_for_counting_or_query;
				public bool m_too_many_devices_for_readout;
				public bool m_too_many_devices_for_counting;
				public bool m_bad_device_answering;
				public bool m_dali_session_abort_occured;
				public byte m_dali_session_abort_reason;
				public bool m_rx_unexpected_frames_or_framing_errors_occured;
				public ushort m_rx_delta_unexpected_frames_cnt;
				public ushort m_rx_delta_unexpected_frames_with_critical_content_cnt;
				public ushort m_rx_delta_unexpected_framing_errors_cnt;

				//------------------------------------------------------------
				public void Init()
					//------------------------------------------------------------
				{
					// A cleared reason of 0 matches no case in GetAbortReason, so it reads as
					// ABORT_REASON__UNKNOWN.
					m_abort_reason = 0;
					m_state__on_abort = 0;
					m_inner_state_change_performed__on_abort = false;
					m_search_for_103__on_abort = false;
					m_no_free_102_sa_for_counting_or_query = false;
					m_no_free_103_sa_for_counting_or_query = false;
					m_too_many_devices_for_readout = false;
					m_too_many_devices_for_counting = false;
					m_bad_device_answering = false;
					m_dali_session_abort_occured = false;
					m_dali_session_abort_reason = 0;
					m_rx_unexpected_frames_or_framing_errors_occured = false;
					m_rx_delta_unexpected_frames_cnt = 0;
					m_rx_delta_unexpected_frames_with_critical_content_cnt = 0;
					m_rx_delta_unexpected_framing_errors_cnt = 0;
				}
			}
		}
	}


}
