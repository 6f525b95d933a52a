using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading;
using SupportLibrary.Crypto;
using SupportLibrary.ArrayConvert;
using SupportLibrary.List;
using SupportLibrary.Threading;

using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.CommunicationHandler.ProbitInterface;
using ProbitBench.SimulatorFramework;

using static ProbitAPI.Global.Defines;

using ProbitConstants.Probit.Defines;
using ProbitConstants.Probit.GearsDefines;

namespace ProbitBench.ProbitFramework
	{
	internal static partial class cProbitFramework
		{
		public static bool Probit_RequestGearDataUpdates(bool reset_not_visible_ballasts)
			{
			if (!m_probit_connected)
				{
				return false;
				}
			if ((m_com_handler == null) || (PBInterface == null))
				{
				return false;
				}
			if (cProbitDeviceInformation.IsProbitUnknown())
				{
				return false;
				}

			cSessionResult session_result = null;
			if (m_com_handler.OpenNewFastApplicationSession(m_app_id, eSessionRetries.SINGLE_RETRY, ref session_result))
				{
				int num_gears_hw = (int)cSimulatorFramework.m_simulator.m_hw_num_gears;
				int num_gears_soft = (int)cSimulatorFramework.m_simulator.NumGearsSupported;

				if (!cSimulatorFramework.m_simulator.UseLocalSimulation)
					{
					bool probit_result = true;
					// Gears up to the hardware count are visited; those at or above the
					// software-supported count get no data reads and are only reset when
					// reset_not_visible_ballasts is set.
					for (int i = 0; i < num_gears_hw; i++)
						{
						//############################################################################################################

						if (i < num_gears_soft)
							{
							probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
								new cGearDataType(cGearDataEnums.ePartSelection.PART_STATUS, 0x00, 0),
								new cGearDataType(cGearDataEnums.ePartSelection.PART_STATUS, 0x01, 0)
								), ref session_result);

							probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
								new cGearDataType(cGearDataEnums.ePartSelection.PART_ERRORS, 0x00, 0),
								new cGearDataType(cGearDataEnums.ePartSelection.PART_ERRORS, 0x01, 0),
								new cGearDataType(cGearDataEnums.ePartSelection.PART_ERRORS, 0x02, 0),
								new cGearDataType(cGearDataEnums.ePartSelection.PART_ERRORS, 0x03, 0),
								new cGearDataType(cGearDataEnums.ePartSelection.PART_ERRORS, 0x04, 0)
								), ref session_result);

							// The device type flags are indexed by device type number; only types
							// enabled in the preset get their extra data parts read.
							if (cSimulatorFramework.m_simulator.m_simulator_preset.m_device_type_supported[0])
								{
								probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
									new cGearDataType(cGearDataEnums.ePartSelection.PART_FC5, 0x00, 0)
									), ref session_result);
								}
							if (cSimulatorFramework.m_simulator.m_simulator_preset.m_device_type_supported[1])
								{
								probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
									new cGearDataType(cGearDataEnums.ePartSelection.PART_DALI, 0x00, 0),
									new cGearDataType(cGearDataEnums.ePartSelection.PART_DALI, 0x01, 0),
									new cGearDataType(cGearDataEnums.ePartSelection.PART_DALI, 0x02, 0),
									new cGearDataType(cGearDataEnums.ePartSelection.PART_DALI, 0x03, 0)
									), ref session_result);
								}
							if (cSimulatorFramework.m_simulator.m_simulator_preset.m_device_type_supported[6])
								{
								probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
									new cGearDataType(cGearDataEnums.ePartSelection.PART_FTI, 0x00, 0),
									new cGearDataType(cGearDataEnums.ePartSelection.PART_FTI, 0x01, 0),
									new cGearDataType(cGearDataEnums.ePartSelection.PART_FTI, 0x02, 0),
									new cGearDataType(cGearDataEnums.ePartSelection.PART_FTI, 0x03, 0)
									), ref session_result);
								}
							if (cSimulatorFramework.m_simulator.m_simulator_preset.m_device_type_supported[8])
								{
								probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
									new cGearDataType(cGearDataEnums.ePartSelection.PART_KNX, 0x00, 0),
									new cGearDataType(cGearDataEnums.ePartSelection.PART_KNX, 0x01, 0),
									new cGearDataType(cGearDataEnums.ePartSelection.PART_KNX, 0x0A, 0)
									), ref session_result);
								// These KNX parts are queued as separate requests, each with a
								// single item, unlike the grouped parts above.
								probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
									new cGearDataType(cGearDataEnums.ePartSelection.PART_KNX, 0x02, 0)
									), ref session_result);
								probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
									new cGearDataType(cGearDataEnums.ePartSelection.PART_KNX, 0x03, 0)
									), ref session_result);
								probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
									new cGearDataType(cGearDataEnums.ePartSelection.PART_KNX, 0x04, 0)
									), ref session_result);
								probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
									new cGearDataType(cGearDataEnums.ePartSelection.PART_KNX, 0x05, 0)
									), ref session_result);
								probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
									new cGearDataType(cGearDataEnums.ePartSelection.PART_KNX, 0x06, 0)
									), ref session_result);
								probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
									new cGearDataType(cGearDataEnums.ePartSelection.PART_KNX, 0x07, 0)
									), ref session_result);
								probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
									new cGearDataType(cGearDataEnums.ePartSelection.PART_KNX, 0x08, 0)
									), ref session_result);
								probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
									new cGearDataType(cGearDataEnums.ePartSelection.PART_KNX, 0x09, 0)
									), ref session_result);
								}

							probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
								new cGearDataType(cGearDataEnums.ePartSelection.PART_DT6_TUNNEL, 0x00, 0)
								), ref session_result);

							probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
								new cGearDataType(cGearDataEnums.ePartSelection.PART_DT8_COLOUR, 0x00, 0)
								), ref session_result);
							probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
								new cGearDataType(cGearDataEnums.ePartSelection.PART_DT8_COLOUR, 0x01, 0)
								), ref session_result);
							probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
								new cGearDataType(cGearDataEnums.ePartSelection.PART_DT8_COLOUR, 0x02, 0)
								), ref session_result);
							probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
								new cGearDataType(cGearDataEnums.ePartSelection.PART_DT8_COLOUR, 0x03, 0)
								), ref session_result);
							probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
								new cGearDataType(cGearDataEnums.ePartSelection.PART_DT8_COLOUR, 0x04, 0)
								), ref session_result);
							probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
								new cGearDataType(cGearDataEnums.ePartSelection.PART_DT8_COLOUR, 0x05, 0)
								), ref session_result);
							probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
								new cGearDataType(cGearDataEnums.ePartSelection.PART_DT8_COLOUR, 0x06, 0)
								), ref session_result);
							probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
								new cGearDataType(cGearDataEnums.ePartSelection.PART_DT8_COLOUR, 0x07, 0)
								), ref session_result);
							probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
								new cGearDataType(cGearDataEnums.ePartSelection.PART_DT8_COLOUR, 0x08, 0)
								), ref session_result);
							probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
								new cGearDataType(cGearDataEnums.ePartSelection.PART_DT8_COLOUR, 0x09, 0)
								), ref session_result);
							probit_result &= PBInterface.GetGearDataValue(m_app_id, (byte)i, cList<cGearDataType>.CreateList(
								new cGearDataType(cGearDataEnums.ePartSelection.PART_DT8_COLOUR, 0x0A, 0)
								), ref session_result);
							}

						//############################################################################################################

						else if (reset_not_visible_ballasts)
							{
							// Each hidden gear is reset on its own with a mask that holds only
							// that index.
							probit_result &= PBInterface.ResetGear(m_app_id, new cGearsAddressMask(new int[] { i }), ref session_result);
							}
						}
					// This request comes after all gear reads in the same session, so its reply
					// marks that the whole batch has been processed.
					probit_result &= PBInterface.GetDeviceInformation(m_app_id, cInformationDataEnums.eInformationType.INFO_FORCED_FC5_CODE, ref session_result);

					m_wait_for_trigger_event = null;
					// The trigger name is set before the session starts, so the response handler
					// can match the INFO_FORCED_FC5_CODE reply, which is queued last, and signal
					// the event after all gear data is read.
					m_wait_for_trigger = "GetDeviceInformation";

					// If any request fails to queue, the session is never started and the method
					// returns false.
					if (probit_result)
						{
						m_wait_for_trigger_event = new AutoResetEvent(false);
						// Routine update traffic is muted while the batch runs and always unmuted
						// before returning, on both the success and failure paths.
						m_com_handler.SetMuteUpdateCommunication(true);

						int loading_id = cLoadingHandler.StartLoading("Preparing simulator", " of ballasts read", "Preparing simulator complete",
							m_com_handler.GetPercentageStatusForLoading, m_wait_for_trigger_event);

						// Non-short-circuit & is used so that WaitOne runs even when the start
						// call fails, and the session result is always awaited.
						bool result = m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO) & session_result.WaitOne();

						if (result)
							{
							m_com_handler.InitPercentageForLoading(false);
							cLoadingHandler.SetPreloadComplete(loading_id);
							// This blocks until the "GetDeviceInformation" trigger is signalled
							// elsewhere; it runs only after a successful start, so a failed
							// session cannot hang here.
							m_wait_for_trigger_event.WaitOne();
							}
						cLoadingHandler.SetLoadingComplete(loading_id);

						m_com_handler.SetMuteUpdateCommunication(false);

						m_wait_for_trigger = "";
						m_wait_for_trigger_event = null;

						return result;
						}
					}
				}
			return false;
			}

		public static bool Probit_ResetGear(cGearsAddressMask address_mask)
			{
			if (!m_probit_connected)
				{
				return false;
				}
			if ((m_com_handler == null) || (PBInterface == null))
				{
				return false;
				}
			if (cProbitDeviceInformation.IsProbitUnknown())
				{
				return false;
				}

			cSessionResult session_result = null;
			// The && chain stops at the first failure, so the session is started only when opening
			// it and queuing the reset both succeeded.
			return
				m_com_handler.OpenNewApplicationSession(m_app_id, eSessionRetries.NO_RETRY, ref session_result) &&
				PBInterface.ResetGear(m_app_id, address_mask, ref session_result) &&
				m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
			}

		private static byte[] CreateMetaInfo(ushort year, byte month, byte day, ushort id, eHardwareDeviceType hw_type)
			{
			// Eight bytes, little-endian: year low, year high, month, day, id low, id high, type,
			// inverted type. Example: year 2000 (0x07D0) gives D0 07; type 0x05 gives 05 FA.
			return new byte[]
				{
				(byte)(year & 0xFF),
				(byte)((year >> 8) & 0xFF),
				month,
				day,
				(byte)(id & 0xFF),
				(byte)((id >> 8) & 0xFF),
				(byte)hw_type,
				(byte)((~(byte)hw_type) & 0xFF)
				};
			}

		public static bool Probit_SetChallenge()
			{
			if (!m_probit_connected)
				{
				return false;
				}
			if ((m_com_handler == null) || (PBInterface == null))
				{
				return false;
				}

			cSessionResult session_result = null;
			if (m_com_handler.OpenNewApplicationSession(m_app_id, eSessionRetries.NO_RETRY, ref session_result))
				{
				// Next(0, 3) returns 0, 1 or 2 only, so the case 3 branch below is never chosen
				// here; the operation byte sent to the device must match the transform applied in
				// Probit_ConfirmChallengeResult.
				m_probit_challenge_operation = (byte)(m_probit_challenge_generator.Next(0, 3) & 0xFF);

				int challenge_input_values_size = 0;
				switch (m_probit_challenge_operation)
					{
					case 0:
						{
						// unchanged operation
						challenge_input_values_size = 64;
						}
						break;
					case 1:
						{
						// invert all bits
						challenge_input_values_size = 72;
						}
						break;
					case 2:
						{
						// rotation by nibbles to the right
						challenge_input_values_size = 64;
						}
						break;
					case 3:
						{
						// rotation by nibbles to the left
						challenge_input_values_size = 72;
						}
						break;
					default:
						{
						m_probit_challenge_operation = 0;
						challenge_input_values_size = 64;
						}
						break;
					}

				// A fresh random input is made for every challenge and kept, because the confirm
				// step needs the same bytes to rebuild the signed data.
				m_probit_challenge_input_value = new byte[challenge_input_values_size];
				using (RandomNumberGenerator challenge_rng = RandomNumberGenerator.Create())
					{
					challenge_rng.GetBytes(m_probit_challenge_input_value);
					}

				// The old result data and outcome are cleared before the request is sent, so
				// chunks from an earlier challenge cannot mix into this one.
				m_probit_current_challenge_result_data.Clear();
				m_probit_current_challenge_result = null;

				if (PBInterface.SetChallenge(m_app_id, m_probit_challenge_operation, cList<byte>.CreateList(m_probit_challenge_input_value), 120000, ref session_result))
					{
					return m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
					}
				}

			return false;
			}

		public static void Probit_ConfirmChallengeResult(List<cUChar> challenge_source_debug_data)
			{
			if (m_com_handler == null)
				{
				return;
				}
			if (challenge_source_debug_data == null)
				{
				return;
				}
			if (m_probit_current_challenge_result_data == null)
				{
				return;
				}
			// A non-empty list is one more chunk of the signed result and is appended; an empty
			// list marks the end of the data and triggers the verification.
			if (challenge_source_debug_data.Count > 0)
				{
				foreach (cUChar item in challenge_source_debug_data)
					{
					m_probit_current_challenge_result_data.Add(item.m_value);
					}
				}
			else
				{
				// When nothing was received, the result stays null, so Probit_GetChallengeResult
				// keeps reporting "no result" rather than false.
				if (m_probit_current_challenge_result_data.Count > 0)
					{
					// RSA-Verification

					cBigUInteger sha256_input = new cBigUInteger(0, 0);
					// The random challenge goes in first and the device meta info second; swapping
					// the two calls changes the data being verified.
					sha256_input.DeserializeBlockWise(m_probit_challenge_input_value);
					// The meta info is read from cProbitDeviceInformation at confirm time, so the
					// device information must already be read before a result arrives.
					sha256_input.DeserializeBlockWise(CreateMetaInfo(cProbitDeviceInformation.m_year, cProbitDeviceInformation.m_month, cProbitDeviceInformation.m_day,
						cProbitDeviceInformation.m_hw_id, cProbitDeviceInformation.m_read_hw_type));
					switch (m_probit_challenge_operation)
						{
						case 0:
							{
							}
							break;
						case 1:
							{
							sha256_input.BitNEGATE();
							}
							break;
						case 2:
							{
							sha256_input.OneDigitRRoundShift();
							}
							break;
						case 3:
							{
							sha256_input.OneDigitLRoundShift();
							}
							break;
						default:
							{
							}
							break;
						}
					byte[] key1 = cArrayConvert.ToArray("01 00 01", " ", true, true);
					byte[] key2 = cArrayConvert.ToArray("92 FD E6 BF 96 2B CD 25 64 14 24 29 8A E0 B5 79 C4 0F 85 6C 9F 87 3C 8D 5A 0A 14 64 A0 FC A0 F1 CB 12 FC C1 0F F6 E5 79 23 24 E1 95 CA 63 E3 0B AA 4D 67 F9 FD 03 CA 23 4C DF 01 09 D4 98 B8 B0 7B 26 38 48 4F CD 12 4C 89 EA 2D 97 B6 19 74 93 26 28 EF 43 7E 99 7A 44 F9 E8 48 53 39 62 2C D7 C5 C6 70 C9 30 77 7A 5E E6 2F D9 08 10 77 89 BF 7E A1 AC 02 A5 AF 51 D2 85 F2 CF B4 00 88 DB B6 5B 7A F0 72 62 06 C1 DB E9 7D 81 4F 6F 31 5E 05 4F AA 5F 6B 80 7F FC B9 06 71 73 A9 52 E8 A6 BD 7F 2C BC C9 6F 32 0E 8A 09 B4 1B 18 3C F7 46 87 63 B5 21 10 66 DE 7D 8F 8A F9 F4 01 09 31 24 A9 01 DE 05 0A 5D 04 64 3D 4B 85 51 55 98 BC F2 E9 4B 1C EB 92 E0 CE 10 6E 82 81 36 88 48 F3 2A 8D 19 36 B0 2D 35 70 3E 37 52 35 6B 2B B7 0B 72 13 86 31 52 A2 93 AB 7C 2F B7 FB AF A0 54 79 BA 8B", " ", true, true);
					cSimpleRSA decrypter = new cSimpleRSA(key1, null, key2);
					// The signature is checked against the serialized input, so the challenge
					// bytes, meta info and transform must be combined in exactly the order and
					// form the device signs; any change makes every genuine device fail.
					m_probit_current_challenge_result = decrypter.Verify(sha256_input.Serialize(), m_probit_current_challenge_result_data.ToArray());
					}
				}
			}

		public static bool? Probit_GetChallengeResult()
			{
			return m_probit_current_challenge_result;
			}

		public static void Probit_ToggleConnectionMode()
			{
			if (m_connection_mode__thread == null)
				{
				Probit_StartConnectionMode();
				}
			else
				{
				Probit_StopConnectionMode();
				}
			}

		private static void Probit_StartConnectionMode()
			{
			// Any running thread is stopped first, so at most one update thread exists.
			Probit_StopConnectionMode();
			m_connection_mode__thread = cThread.Create(Probit_ConnectionModeUpdateThread, true, ThreadPriority.Normal, "Connection mode update thread");
			m_connection_mode__thread.Start();
			}

		private static void Probit_StopConnectionMode()
			{
			if (m_connection_mode__thread != null)
				{
				// The field is cleared before Join, because the thread loop exits when it sees
				// null; Abort is used only if it has not ended within 5 s.
				Thread temp = m_connection_mode__thread;
				m_connection_mode__thread = null;
				if (!temp.Join(5000))
					{
					temp.Abort();
					}
				}
			}

		private static void Probit_ConnectionModeUpdateThread()
			{
			Probit_SetConnectionMode();
			// The mode is sent once at start, then repeated roughly every 2 s, checked every 200
			// ms, until the thread is stopped, and then it is disabled on exit.
			DateTime old_time = DateTime.Now;

			while (m_connection_mode__thread != null)
				{
				DateTime new_time = DateTime.Now;
				if (new_time.Subtract(old_time).TotalMilliseconds > 2000)
					{
					old_time = new_time;
					// While another process uses the link, the refresh is only flagged as pending;
					// it is sent when that process ends, or is piggybacked on the block transfer
					// session.
					if (m_connection_mode__other_process_running)
						{
						m_connection_mode__request_pending = true;
						}
					else
						{
						Probit_SetConnectionMode();
						}
					}
				Thread.Sleep(200);
				}

			Probit_SetConnectionMode(false);
			}

		private static void Probit_SetConnectionModeOtherProcess(bool other_process)
			{
			if (m_connection_mode__other_process_running != other_process)
				{
				m_connection_mode__other_process_running = other_process;
				// Clearing the busy flag sends a pending refresh right away, so a refresh is not
				// lost while the link was busy.
				if (!m_connection_mode__other_process_running && m_connection_mode__request_pending)
					{
					Probit_SetConnectionMode();
					}
				}
			}

		private static bool Probit_SetConnectionMode(bool mode_enable = true)
			{
			if (!m_probit_connected)
				{
				return false;
				}
			if ((m_com_handler == null) || (PBInterface == null))
				{
				return false;
				}
			if (!cProbitDeviceInformation.IsProbitSite())
				{
				return false;
				}

			cSessionResult session_result = null;
			return Probit_SetConnectionMode(ref session_result, false, mode_enable);
			}

		private static bool Probit_SetConnectionMode(ref cSessionResult result, bool only_add, bool mode_enable = true)
			{
			// Any call clears the pending flag, even one that fails.
			m_connection_mode__request_pending = false;
			// With only_add the request is just added to the caller's open session, and the caller
			// is expected to start that session.
			if (only_add)
				return PBInterface.SetConnectionMode(m_app_id, mode_enable, ref result);
			bool success = m_com_handler.OpenNewApplicationSession(m_app_id, eSessionRetries.NO_RETRY, ref result);
			if (success)
				{
				success = PBInterface.SetConnectionMode(m_app_id, mode_enable, ref result);
				if (success)
					return m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
				}
			return success;
			}

		//#######################################################################################################################
		//#######################################################################################################################
		//#######################################################################################################################

		private static bool StartProcess_SingleBlockWiseTransfer(uint block_address_start, uint block_address_end)
			{
			if (m_transfer__running)
				return false;
			if (block_address_end < block_address_start)
				return false;

			// add inclusive the current reading address
			uint total_num_blocks = ((block_address_end - block_address_start) + 1);
			if (total_num_blocks == 0)
				return false;

			m_transfer__start_block_address = block_address_start;
			m_transfer__end_block_address = block_address_end;
			m_transfer__num_blocks_to_read = total_num_blocks;

			m_transfer__wait_for_receive_event = null;
			m_transfer__received_storage_data = null;
			m_transfer__received_storage_block.Init(0);
			m_transfer__mode = 0;
			m_transfer__ok = true;
			m_transfer__running = true;

			return m_transfer__ok;
			}

		private static bool RunProcess_SingleBlockWiseTransfer()
			{
			if (m_transfer__running && (m_transfer__mode == 0))
				{
				int access_retries = 0;

				for (uint i = 0; i < m_transfer__num_blocks_to_read; i++)
					{
					uint address = (m_transfer__start_block_address + i);

					cSessionResult session_result = null;
					if (m_com_handler.OpenNewFastApplicationSession(m_app_id, eSessionRetries.SINGLE_RETRY, ref session_result))
						{
						bool probit_result = true;

						probit_result &= PBInterface.ReadStorageBlockToBuffer(m_app_id, address, ref session_result);
						probit_result &= PBInterface.GetStorageBlockBuffer(m_app_id, 0, 512, ref session_result);

						// A pending link-mode refresh rides along in this session, so the signal
						// is kept alive during long reads.
						if (m_connection_mode__request_pending)
							{
							probit_result &= Probit_SetConnectionMode(ref session_result, true, true);
							}

						if (probit_result)
							{
							m_transfer__wait_for_receive_event = new AutoResetEvent(false);
							m_transfer__received_storage_block.Init(0);

							bool result_enqueue = m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
							// The session completing is not enough; the block data arrives by its
							// own event, which is awaited with a timeout.
							result_enqueue &= session_result.WaitOne();

							if (result_enqueue)
								{
								result_enqueue &= m_transfer__wait_for_receive_event.WaitOne(PROBIT_DEFAULT_SINGLE_BLOCK_TRANSFER_TIMEOUT);
								}

							if (result_enqueue)
								{
								// Index i is relative to the start address and goes into the
								// report only after the block was received.
								m_current_report_file_table.m_loaded_report.UpdateFromMemoryBlock(i, m_transfer__received_storage_block);
								access_retries = 0;
								}

							m_transfer__wait_for_receive_event = null;

							m_transfer__ok &= result_enqueue;
							}
						else
							m_transfer__ok = false;
						}
					else
						m_transfer__ok = false;

					// A failed block is retried up to 3 times in a row. i-- with the loop's i++
					// repeats the same block; the retry count resets after each success, and the
					// fourth consecutive failure stops the transfer.
					if (!m_transfer__ok)
						{
						if (access_retries >= 3)
							break;
						access_retries++;
						m_transfer__ok = true;
						i--;
						}
					}

				m_transfer__running = false;
				return m_transfer__ok;
				}

			return false;
			}

		private static bool AbortProcess_SingleBlockWiseTransfer()
			{
			return CompleteProcess_SingleBlockWiseTransfer();
			}

		private static bool CompleteProcess_SingleBlockWiseTransfer()
			{
			m_transfer__running = false;
			m_transfer__ok = false;

			// Mode -1 matches neither the single-block (0) nor the multi-block (1) run check, so a
			// late run call does nothing.
			m_transfer__mode = -1;
			m_transfer__received_storage_block.Init(0);
			m_transfer__received_storage_data = null;
			if (m_transfer__wait_for_receive_event != null)
				{
				// Setting the event releases a reader still waiting on a block, so an abort does
				// not wait for the timeout.
				m_transfer__wait_for_receive_event.Set(); // skipped when event is not active
				}
			m_transfer__wait_for_receive_event = null;

			return true;
			}

		//#######################################################################################################################
		//#######################################################################################################################
		//#######################################################################################################################

		private static bool StartProcess_MultiBlockWiseTransfer(uint block_address_start, uint block_address_end)
			{
			if (m_transfer__running)
				return false;
			if (block_address_end < block_address_start)
				return false;

			// add inclusive the current reading address
			uint total_num_blocks = ((block_address_end - block_address_start) + 1);
			if (total_num_blocks == 0)
				return false;

			m_transfer__start_block_address = block_address_start;
			m_transfer__end_block_address = block_address_end;
			m_transfer__num_blocks_to_read = total_num_blocks;
			m_multi_block_wise_transfer__current_block = 0;
			m_multi_block_wise_transfer__current_block_pending = 0;
			// Unlike the single-block transfer, the multi-block event is made once up front and
			// the first run starts at once.
			m_transfer__wait_for_receive_event = new AutoResetEvent(false);

			m_transfer__received_storage_data = null;
			m_transfer__received_storage_block.Init(0);
			m_transfer__mode = 1;
			m_transfer__ok = true;
			m_transfer__running = true;

			return RunProcess_MultiBlockWiseTransfer(false);
			}
		}
	}
