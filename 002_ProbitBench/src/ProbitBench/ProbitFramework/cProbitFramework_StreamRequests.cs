/*
 * Reads storage from the connected device one 512-byte block at a time and feeds each block into a
 * receiver: the stream table, a system-event or DALI-event stream, or the screenshot buffer. Each
 * request first checks the connection, handler, interface and site. It then enters "other process"
 * connection mode, mutes communication updates and may show a loading indicator, and undoes these
 * steps at the end whatever the result. StartProcess_SingleBlockWiseTransfer fills the shared
 * m_transfer__ fields that drive each loop. Every block gets its own fast session, a
 * session-result wait and a timed wait on the shared receive event. m_transfer__ok collects the
 * success of each block before Complete or Abort ends the transfer.
 */
using ProbitBench.CommunicationHandler.ApplicationSession;
using SupportLibrary.MessageBox;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace ProbitBench.ProbitFramework
{
	static partial class cProbitFramework
    {
		/// <summary>
		/// Resets every TOC block of the stream table to the initial TOC data, then reads the same
		/// range back and checks each entry. Returns true only when both passes succeed. That
		/// result also becomes the table's validity flag, which the event request methods below
		/// require.
		/// </summary>
		public static bool Probit_RequestStreamTableDelete()
		{
			// These guards return before any mode change, so nothing needs undoing on an early
			// false.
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

			// The local table is reset before its addresses are queried, so the later read-back
			// fills a fresh table.
			m_current_stream_table.Init();

			uint start_block = 0;
			uint end_block = 0;
			// Used in the second pass to turn absolute block addresses into table-relative
			// positions, e.g. base 100 and block 102 give location 2.
			uint base_address = m_current_stream_table.GetBaseBlockAddress();
			if (!m_current_stream_table.GetTOCBlockAddress(ref start_block, ref end_block))
			{
				return false;
			}

			bool bret = true;

			// From here on no path returns early, so the matching calls at the end always undo
			// this mode and the mute.
			Probit_SetConnectionModeOtherProcess(true);
			m_com_handler.SetMuteUpdateCommunication(true);

			int loading_id = -1;
			if (PROBIT_REQUESTS_SHOW_LOADING)
			{
				loading_id = cLoadingHandler.StartLoading("Deleting stream overview", "Deleting stream overview", "Deleting stream overview complete");
			}

			// bret is still true here; the check mirrors the guard on the verification pass.
			if (bret)
			{
				if (StartProcess_SingleBlockWiseTransfer(start_block, end_block))
				{
					// Blocks are visited in ascending order from the start address set by
					// StartProcess_SingleBlockWiseTransfer.
					for (uint i = 0; i < m_transfer__num_blocks_to_read; i++)
					{
						uint current_block = m_transfer__start_block_address + i;

						cSessionResult session_res_obj = null;
						// A block whose session cannot be opened marks the whole transfer failed,
						// but this loop keeps going with the next block rather than breaking.
						if (m_com_handler.OpenNewFastApplicationSession(m_app_id, eSessionRetries.SINGLE_RETRY, ref session_res_obj))
						{
							bool init_ok = true;
							// Commands are queued in this order so the device buffer holds the
							// block before initial data is written from offset 0. The buffer is
							// then written back before its 512 bytes are read out.
							List<byte> data_input = cStreamTOC.GetInitialData();
							init_ok &= PBInterface.ReadStorageBlockToBuffer(m_app_id, current_block, ref session_res_obj);
							init_ok &= PBInterface.SetStorageBlockBuffer(m_app_id, 0, data_input, ref session_res_obj);
							init_ok &= PBInterface.WriteBufferToStorageBlock(m_app_id, current_block, ref session_res_obj);
							init_ok &= PBInterface.GetStorageBlockBuffer(m_app_id, 0, 512, ref session_res_obj);
							// A pending connection-mode change rides along in the same session as
							// this block's commands.
							if (m_connection_mode__request_pending)
							{
								init_ok &= Probit_SetConnectionMode(ref session_res_obj, true, true);
							}
							if (init_ok)
							{
								// A new event is created for each block before the session starts,
								// so it exists by the time data for that block can arrive. It is
								// cleared to null after the wait.
								m_transfer__wait_for_receive_event = new AutoResetEvent(false);
								bool start_ok = true;
								start_ok &= m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
								// Waits for the session result first. Only if that succeeds does
								// it wait for block data, and a timeout on that second wait counts
								// as a failed block.
								start_ok &= session_res_obj.WaitOne();
								if (start_ok)
								{
									start_ok &= m_transfer__wait_for_receive_event.WaitOne(PROBIT_DEFAULT_SINGLE_BLOCK_TRANSFER_TIMEOUT);
								}
								m_transfer__wait_for_receive_event = null;

								// m_transfer__ok is only ever AND-ed, so one failed block fails
								// the whole pass.
								m_transfer__ok &= start_ok;
							}
							else
							{
								m_transfer__ok = false;
							}
						}
						else
						{
							m_transfer__ok = false;
						}
					}

					// The running flag is cleared before CompleteProcess_SingleBlockWiseTransfer
					// finishes the transfer state.
					m_transfer__running = false;

					bret &= m_transfer__ok;

					CompleteProcess_SingleBlockWiseTransfer();
				}
				else
				{
					bret = false;

					// If the transfer could not be started, the method aborts it instead of
					// completing it and reports failure.
					AbortProcess_SingleBlockWiseTransfer();
				}
			}

			if (PROBIT_REQUESTS_SHOW_LOADING)
			{
				// Marks the write pass finished on the loading indicator; the verification pass
				// still follows.
				cLoadingHandler.SetPreloadComplete(loading_id);
			}

			// Verification runs only when every block was written, reading the same start..end
			// range again.
			if (bret)
			{


				if (StartProcess_SingleBlockWiseTransfer(start_block, end_block))
				{
					for (uint i = 0; i < m_transfer__num_blocks_to_read; i++)
					{
						uint current_block = m_transfer__start_block_address + i;

						// Relative position of the block inside the table, used by
						// UpdateFromMemoryBlock to place the parsed entry.
						uint current_block_location = current_block - base_address;

						cSessionResult session_res_obj = null;
						if (m_com_handler.OpenNewFastApplicationSession(m_app_id, eSessionRetries.SINGLE_RETRY, ref session_res_obj))
						{
							bool init_ok = true;
							init_ok &= PBInterface.ReadStorageBlockToBuffer(m_app_id, current_block, ref session_res_obj);
							init_ok &= PBInterface.GetStorageBlockBuffer(m_app_id, 0, 512, ref session_res_obj);
							if (m_connection_mode__request_pending)
							{
								init_ok &= Probit_SetConnectionMode(ref session_res_obj, true, true);
							}
							if (init_ok)
							{
								m_transfer__wait_for_receive_event = new AutoResetEvent(false);
								// The receive buffer is zeroed so a block that never arrives
								// cannot be parsed from stale data.
								m_transfer__received_storage_block.Init(0x00);
								bool start_ok = true;
								start_ok &= m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
								start_ok &= session_res_obj.WaitOne();
								if (start_ok)
								{
									start_ok &= m_transfer__wait_for_receive_event.WaitOne(PROBIT_DEFAULT_SINGLE_BLOCK_TRANSFER_TIMEOUT);
								}
								if (start_ok)
								{
									// The entry checked is the i-th of the transfer, so table
									// entries must line up with blocks counted from the first TOC
									// block.
									m_current_stream_table.UpdateFromMemoryBlock(current_block_location, m_transfer__received_storage_block);
									// Fails the block unless its parsed entry reports the initial
									// data that the first pass wrote.
									start_ok &= m_current_stream_table.m_table_info[(int)i].IsInitialData();
								}
								m_transfer__wait_for_receive_event = null;

								m_transfer__ok &= start_ok;
							}
							else
							{
								m_transfer__ok = false;
							}
						}
						else
						{
							m_transfer__ok = false;
						}
					}

					m_transfer__running = false;

					bret &= m_transfer__ok;

					CompleteProcess_SingleBlockWiseTransfer();
				}
				else
				{
					bret = false;

					AbortProcess_SingleBlockWiseTransfer();
				}

			}

			// Unmuting and leaving other-process mode happen on success and failure alike.
			m_com_handler.SetMuteUpdateCommunication(false);
			if (PROBIT_REQUESTS_SHOW_LOADING)
			{
				cLoadingHandler.SetLoadingComplete(loading_id, 500);
			}

			Probit_SetConnectionModeOtherProcess(false);
			// A failed delete or verification leaves the table invalid, which makes the event
			// request methods return false until the table is valid again.
			m_current_stream_table.SetValid(bret);

			return bret;
		}

		/// <summary>
		/// Reads the system-event blocks of table slot 0 between two stream references into
		/// load_to_stream, newest block first. It stops early on a date limit, a broken block chain
		/// or any transfer failure. The stream's m_valid is AND-ed with the result.
		/// </summary>
		public static bool Probit_RequestSystemEvents(cSystemEvents_Stream load_to_stream, cStreamReference start_ref, cStreamReference end_ref, cTimestamp time_zone_ref = null, bool skip_start_element_when_exist = false, DateTime? stop_on_date_time = null, bool use_download_mode = false, bool show_duration_needed = false, uint loading_complete_duration = 250)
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
			if(cProbitDeviceInformation.m_fw_version <= 1)
			{
				use_download_mode = false;
			}
			// Needs a valid stream table, because the reference-to-address lookup below relies on
			// it.
			if (!m_current_stream_table.IsValid())
			{
				return false;
			}
			if (load_to_stream == null)
			{
				return false;
			}

			// The stream is reset before the empty-range check, so an empty range still returns a
			// freshly initialised stream.
			load_to_stream.Init(true, time_zone_ref);

			// A valid zero-size start reference equal to the end reference means there is nothing
			// to read. The method returns true without entering other-process mode.
			if (start_ref.IsValid() && (start_ref.GetReferenceSize() == 0) && start_ref.Equals(end_ref))
			{
				return true;
			}

			UInt32 storage_address_of_start_stream_table = 0;
			UInt32 storage_address_of_end_stream_table = 0;
			UInt32 storage_start_address = 0;
			UInt32 storage_end_address = 0;
			UInt32 storage_address_of_first_start_block = 0;
			// The ref outputs come in a different order than they are declared. The block range
			// read is storage_start_address to storage_address_of_first_start_block.
			// storage_address_of_end_stream_table and storage_end_address go to the parser as
			// limits instead.
			if(!m_current_stream_table.GetStreamBlockAddressInfos(0, start_ref, end_ref, ref storage_start_address, ref storage_address_of_end_stream_table, ref storage_address_of_first_start_block, ref storage_end_address, ref storage_address_of_start_stream_table))
			{
				return false;
			}

			// Skipping the start element only applies when the start reference has a non-zero
			// size; otherwise the flag is cleared.
			if(skip_start_element_when_exist && start_ref.GetReferenceSize() == 0)
			{
				skip_start_element_when_exist = false;
			}

			bool bret = true;

			Probit_SetConnectionModeOtherProcess(true);

			m_com_handler.SetMuteUpdateCommunication(true);

			int loading_id = -1;
			if (PROBIT_REQUESTS_SHOW_LOADING)
			{
				loading_id = cLoadingHandler.StartLoading("Retrieving system events", "Loading system events", "Loading system events complete");
			}

			// Times the whole transfer; the result is shown only when show_duration_needed is set.
			Stopwatch time_measurement = new Stopwatch();
			time_measurement.Start();

			if(bret)
			{
				if(StartProcess_SingleBlockWiseTransfer(storage_start_address, storage_address_of_first_start_block))
				{
					for (uint i = 0; i < m_transfer__num_blocks_to_read; i++)
					{
						bool break_transfer = false;

						// Blocks are read from the end address downward. For example, with end
						// 105, start 103 and table start 100, the loop reads block 105 (location
						// 5), then 104 (4), then 103 (3).
						uint current_block = m_transfer__end_block_address - i;
						uint current_block_location = current_block - storage_address_of_start_stream_table;

						cSessionResult session_res_obj = null;
						if (m_com_handler.OpenNewFastApplicationSession(m_app_id, eSessionRetries.SINGLE_RETRY, ref session_res_obj))
						{
							bool init_ok = true;
							init_ok &= PBInterface.ReadStorageBlockToBuffer(m_app_id, current_block, ref session_res_obj);
							init_ok &= PBInterface.GetStorageBlockBuffer(m_app_id, 0, 512, ref session_res_obj);
							if (m_connection_mode__request_pending)
							{
								init_ok &= Probit_SetConnectionMode(ref session_res_obj, true, true);
							}
							if (init_ok)
							{
								m_transfer__wait_for_receive_event = new AutoResetEvent(false);
								m_transfer__received_storage_block.Init(0x00);
								bool start_ok = true;
								start_ok &= m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
								start_ok &= session_res_obj.WaitOne();
								if (start_ok)
								{
									start_ok &= m_transfer__wait_for_receive_event.WaitOne(PROBIT_DEFAULT_SINGLE_BLOCK_TRANSFER_TIMEOUT);
								}
								if (start_ok)
								{
									// Chooses the limits passed to the parser. A block that is
									// both start and end gets both limits. The start block, read
									// last, gets the storage_address_of_end_stream_table limit and
									// the skip flag. The end block, read first, gets
									// storage_end_address, and middle blocks get neither.
									if ((current_block == m_transfer__start_block_address) && (current_block == m_transfer__end_block_address))
									{
										start_ok = load_to_stream.UpdateFromMemoryBlock(m_transfer__received_storage_block, null, storage_address_of_end_stream_table, storage_end_address, true, skip_start_element_when_exist, stop_on_date_time);
									} 
									else if (current_block == m_transfer__start_block_address)
									{
										start_ok = load_to_stream.UpdateFromMemoryBlock(m_transfer__received_storage_block, null, storage_address_of_end_stream_table, null, true, skip_start_element_when_exist, stop_on_date_time);
									}
									else if (current_block == m_transfer__end_block_address)
									{
										start_ok = load_to_stream.UpdateFromMemoryBlock(m_transfer__received_storage_block, null, null, storage_end_address, true, false, stop_on_date_time);
									}
									else
									{
										start_ok = load_to_stream.UpdateFromMemoryBlock(m_transfer__received_storage_block, null, null, null, true, false, stop_on_date_time);
									}
									// Once the stream reports the oldest wanted date reached, the
									// loop stops without the chain check, and the block still
									// counts as successful.
									if(load_to_stream.IsOldestDateTimeReached(stop_on_date_time))
									{
										break_transfer = true;
									}
									else
									{
										// Chain check: the link the block reports to its
										// predecessor must equal location minus 1, and both must
										// be negative together. At location 5 a link of 4 passes
										// and 7 fails. At location 0 the expected value is -1, so
										// only a negative link passes.
										int on_read_next_local_addr = load_to_stream.m_last_read_stream_block.m_prev_block_addr_relative;
										int PLC_designated_next_local_addr = (int)current_block_location - 1;
										if((on_read_next_local_addr < 0 && PLC_designated_next_local_addr >= 0)
											|| (on_read_next_local_addr >= 0 && PLC_designated_next_local_addr < 0)
											|| (on_read_next_local_addr >= 0 && PLC_designated_next_local_addr >= 0 && on_read_next_local_addr != PLC_designated_next_local_addr))
										{
											// A broken chain fails the block and stops reading,
											// since older blocks would no longer belong to this
											// stream.
											start_ok = false;
											break_transfer = true;
										}
									}
								}
								m_transfer__wait_for_receive_event = null;

								m_transfer__ok &= start_ok;
							}
							else
							{
								// Unlike the delete method, any session failure here ends the loop
								// at once.
								m_transfer__ok = false;
								break_transfer = true;
							}
						}
						else
						{
							m_transfer__ok = false;
							break_transfer = true;
						}

						if(break_transfer)
						{
							break;
						}
					}

					m_transfer__running = false;

					bret &= m_transfer__ok;

					CompleteProcess_SingleBlockWiseTransfer();
				}
				else
				{
					bret = false;

					AbortProcess_SingleBlockWiseTransfer();
				}
			}


			if (PROBIT_REQUESTS_SHOW_LOADING)
			{
				cLoadingHandler.SetPreloadComplete(loading_id);
			}

			time_measurement.Stop();
			if(show_duration_needed)
			{
				// The elapsed time is shown while communication updates are still muted.
				cMessageBox.Show(time_measurement.Elapsed.ToString(),"");
			}

			m_com_handler.SetMuteUpdateCommunication(false);
			if (PROBIT_REQUESTS_SHOW_LOADING)
			{
				cLoadingHandler.SetLoadingComplete(loading_id, loading_complete_duration);
			}

			Probit_SetConnectionModeOtherProcess(false);
			// AND-ing keeps a failure sticky while leaving the validity set by the parser in place
			// on success.
			load_to_stream.m_valid &= bret;

			return bret;
		}

		/// <summary>
		/// Reads system-event blocks of table slot 0 between two relative block ids, newest first,
		/// with no per-block limits and no date stop. Failures and chain breaks stop the loop, and
		/// the stream's m_valid is AND-ed with the result.
		/// </summary>
		public static bool Probit_RequestSystemEvents(cSystemEvents_Stream load_to_stream, UInt32 start_block_id, UInt32 end_block_id, cTimestamp time_zone_ref = null, bool use_download_mode = false, bool show_duration_needed = false, uint loading_complete_duration = 250)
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
			if (cProbitDeviceInformation.m_fw_version <= 1)
			{
				use_download_mode = false;
			}
			if (!m_current_stream_table.IsValid())
			{
				return false;
			}
			if (load_to_stream == null)
			{
				return false;
			}

			load_to_stream.Init(true, time_zone_ref);

			UInt32 storage_start_address = 0;
			UInt32 storage_end_address = 0;
			UInt32 storage_address_of_start_stream_table = 0;
			// Turns the relative block ids into storage addresses for the transfer and into the
			// table start used to compute block locations.
			if(!m_current_stream_table.GetStreamBlockAddressInfos(0, start_block_id, end_block_id, ref storage_start_address, ref storage_end_address, ref storage_address_of_start_stream_table))
			{
				return false;
			}

			bool bret = true;

			Probit_SetConnectionModeOtherProcess(true);

			m_com_handler.SetMuteUpdateCommunication(true);

			int loading_id = -1;
			if (PROBIT_REQUESTS_SHOW_LOADING)
			{
				loading_id = cLoadingHandler.StartLoading("Retrieving system events", "Loading system events", "Loading system events complete");
			}

			Stopwatch time_measurement = new Stopwatch();
			time_measurement.Start();

			if (bret)
			{
				if (StartProcess_SingleBlockWiseTransfer(storage_start_address, storage_end_address))
				{
					for (uint i = 0; i < m_transfer__num_blocks_to_read; i++)
					{
						bool break_transfer = false;

						// Walks downward from the end address, as the reference-based overload
						// does, so the chain check sees the newest block first.
						uint current_block = m_transfer__end_block_address - i;
						uint current_block_location = current_block - storage_address_of_start_stream_table;

						cSessionResult session_res_obj = null;
						if (m_com_handler.OpenNewFastApplicationSession(m_app_id, eSessionRetries.SINGLE_RETRY, ref session_res_obj))
						{
							bool init_ok = true;
							init_ok &= PBInterface.ReadStorageBlockToBuffer(m_app_id, current_block, ref session_res_obj);
							init_ok &= PBInterface.GetStorageBlockBuffer(m_app_id, 0, 512, ref session_res_obj);
							if (m_connection_mode__request_pending)
							{
								init_ok &= Probit_SetConnectionMode(ref session_res_obj, true, true);
							}
							if (init_ok)
							{
								m_transfer__wait_for_receive_event = new AutoResetEvent(false);
								m_transfer__received_storage_block.Init(0x00);
								bool start_ok = true;
								start_ok &= m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
								start_ok &= session_res_obj.WaitOne();
								if (start_ok)
								{
									start_ok &= m_transfer__wait_for_receive_event.WaitOne(PROBIT_DEFAULT_SINGLE_BLOCK_TRANSFER_TIMEOUT);
								}
								if (start_ok)
								{
									// All four branches pass identical arguments, so every block
									// in the range is parsed the same way.
									if ((current_block == m_transfer__start_block_address) && (current_block == m_transfer__end_block_address))
									{
										start_ok = load_to_stream.UpdateFromMemoryBlock(m_transfer__received_storage_block, null, null, null, true, false, null);
									}
									else if (current_block == m_transfer__start_block_address)
									{
										start_ok = load_to_stream.UpdateFromMemoryBlock(m_transfer__received_storage_block, null, null, null, true, false, null);
									}
									else if (current_block == m_transfer__end_block_address)
									{
										start_ok = load_to_stream.UpdateFromMemoryBlock(m_transfer__received_storage_block, null, null, null, true, false, null);
									}
									else
									{
										start_ok = load_to_stream.UpdateFromMemoryBlock(m_transfer__received_storage_block, null, null, null, true, false, null);
									}
									// The chain check runs on every parsed block because this
									// overload has no date-based early stop. It uses the same sign
									// and location minus 1 rule.
									int on_read_next_local_addr = load_to_stream.m_last_read_stream_block.m_prev_block_addr_relative;
									int PLC_designated_next_local_addr = (int)current_block_location - 1;
									if ((on_read_next_local_addr < 0 && PLC_designated_next_local_addr >= 0)
										|| (on_read_next_local_addr >= 0 && PLC_designated_next_local_addr < 0)
										|| (on_read_next_local_addr >= 0 && PLC_designated_next_local_addr >= 0 && on_read_next_local_addr != PLC_designated_next_local_addr))
									{
										start_ok = false;
										break_transfer = true;
									}
								}
								m_transfer__wait_for_receive_event = null;

								m_transfer__ok &= start_ok;
							}
							else
							{
								m_transfer__ok = false;
								break_transfer = true;
							}
						}
						else
						{
							m_transfer__ok = false;
							break_transfer = true;
						}

						if (break_transfer)
						{
							break;
						}
					}

					m_transfer__running = false;

					bret &= m_transfer__ok;

					CompleteProcess_SingleBlockWiseTransfer();
				}
				else
				{
					bret = false;

					AbortProcess_SingleBlockWiseTransfer();
				}
			}

			if (PROBIT_REQUESTS_SHOW_LOADING)
			{
				cLoadingHandler.SetPreloadComplete(loading_id);
			}

			time_measurement.Stop();
			if (show_duration_needed)
			{
				cMessageBox.Show(time_measurement.Elapsed.ToString(), "");
			}

			m_com_handler.SetMuteUpdateCommunication(false);
			if (PROBIT_REQUESTS_SHOW_LOADING)
			{
				cLoadingHandler.SetLoadingComplete(loading_id, loading_complete_duration);
			}

			Probit_SetConnectionModeOtherProcess(false);
			load_to_stream.m_valid &= bret;

			return bret;
		}

        /// <summary>
        /// Loads every used block of table slot 0 in the latest TOC through the block-id overload.
        /// For example, a last written id of 9 with 4 used blocks requests ids 6 to 9.
        /// </summary>
        public static bool Probit_RequestAllSystemEvents(cSystemEvents_Stream load_to_stream, cTimestamp time_zone_ref = null, bool use_download_mode = false, bool show_duration_needed = false, uint loading_complete_duration = 250)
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
			if (cProbitDeviceInformation.m_fw_version <= 1)
			{
				use_download_mode = false;
			}
			if (!m_current_stream_table.IsValid())
			{
				return false;
			}

            cStreamTOC toc = m_current_stream_table.GetLatestTOC;
            if (toc != null)
            {
                int table_pos = 0;
                // No TOC, a negative last-written id or zero used blocks means there is nothing to
                // read, and the method returns false.
                if (toc.m_last_written_block_addr_relative[table_pos] >= 0 && toc.m_number_of_used_blocks[table_pos] > 0) 
                {
                    UInt32 start_block_id = (uint)toc.m_last_written_block_addr_relative[table_pos] - (toc.m_number_of_used_blocks[table_pos] - 1);
                    UInt32 end_block_id = (uint)toc.m_last_written_block_addr_relative[table_pos];
                    // The null check on load_to_stream and the stream reset happen inside this
                    // overload.
                    return Probit_RequestSystemEvents(load_to_stream, start_block_id, end_block_id, time_zone_ref, use_download_mode, show_duration_needed, loading_complete_duration);
                }
            }
            return false;
		}

		/// <summary>
		/// Reads DALI-event blocks of table slot 0 replaced by slot 2 between two references,
		/// newest first. The time-zone reference is required, and skipping the start element is on
		/// by default. Each block's own id must match its location, and its link must match
		/// location minus 1.
		/// </summary>
		public static bool Probit_RequestDALIEvents(cDALIEvents_Stream load_to_stream, cStreamReference start_ref, cStreamReference end_ref, cTimestamp time_zone_ref, bool skip_start_element_when_exist = true, bool use_download_mode = false, bool show_duration_needed = false, uint loading_complete_duration = 250)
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
			if (cProbitDeviceInformation.m_fw_version <= 1)
			{
				use_download_mode = false;
			}
			if (!m_current_stream_table.IsValid())
			{
				return false;
			}
			if (load_to_stream == null)
			{
				return false;
			}

			load_to_stream.Init(true, time_zone_ref);

			// Returns true with a reset stream when the range is empty, without any transfer.
			if (start_ref.IsValid() && (start_ref.GetReferenceSize() == 0) && start_ref.Equals(end_ref))
			{
				return true;
			}

			UInt32 storage_address_of_start_stream_table = 0;
			UInt32 storage_address_of_end_stream_table = 0;
			UInt32 storage_start_address = 0;
			UInt32 storage_end_address = 0;
			UInt32 storage_address_of_first_start_block = 0;
			// Same address lookup as the system-event overload, but for table slot 2, with the
			// outputs passed in the same reordered sequence.
			if (!m_current_stream_table.GetStreamBlockAddressInfos(2, start_ref, end_ref, ref storage_start_address, ref storage_address_of_end_stream_table, ref storage_address_of_first_start_block, ref storage_end_address, ref storage_address_of_start_stream_table))
			{
				return false;
			}

			// The skip flag is dropped for a zero-size start reference, because there is no start
			// element to skip.
			if (skip_start_element_when_exist && start_ref.GetReferenceSize() == 0)
			{
				skip_start_element_when_exist = false;
			}

			bool bret = true;

			Probit_SetConnectionModeOtherProcess(true);

			m_com_handler.SetMuteUpdateCommunication(true);

			int loading_id = -1;
			if (PROBIT_REQUESTS_SHOW_LOADING)
			{
				loading_id = cLoadingHandler.StartLoading("Retrieving sniffer data", "Loading sniffer data", "Loading sniffer data complete");
			}

			Stopwatch time_measurement = new Stopwatch();
			time_measurement.Start();

			if (bret)
			{
				// The range read runs from storage_start_address to
				// storage_address_of_first_start_block, newest block first.
				if (StartProcess_SingleBlockWiseTransfer(storage_start_address, storage_address_of_first_start_block))
				{
					for (uint i = 0; i < m_transfer__num_blocks_to_read; i++)
					{
						bool break_transfer = false;

						uint current_block = m_transfer__end_block_address - i;
						uint current_block_location = current_block - storage_address_of_start_stream_table;

						cSessionResult session_res_obj = null;
						if (m_com_handler.OpenNewFastApplicationSession(m_app_id, eSessionRetries.SINGLE_RETRY, ref session_res_obj))
						{
							bool init_ok = true;
							init_ok &= PBInterface.ReadStorageBlockToBuffer(m_app_id, current_block, ref session_res_obj);
							init_ok &= PBInterface.GetStorageBlockBuffer(m_app_id, 0, 512, ref session_res_obj);
							if (m_connection_mode__request_pending)
							{
								init_ok &= Probit_SetConnectionMode(ref session_res_obj, true, true);
							}
							if (init_ok)
							{
								m_transfer__wait_for_receive_event = new AutoResetEvent(false);
								m_transfer__received_storage_block.Init(0x00);
								bool start_ok = true;
								start_ok &= m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
								start_ok &= session_res_obj.WaitOne();
								if (start_ok)
								{
									start_ok &= m_transfer__wait_for_receive_event.WaitOne(PROBIT_DEFAULT_SINGLE_BLOCK_TRANSFER_TIMEOUT);
								}
								if (start_ok)
								{
									if ((current_block == m_transfer__start_block_address) && (current_block == m_transfer__end_block_address))
									{
										// Unlike the system-event methods, the parser receives the
										// block's relative location. The same start, end, both or
										// neither limit choice applies, and there is no date stop.
										start_ok = load_to_stream.UpdateFromMemoryBlock(m_transfer__received_storage_block, current_block_location, storage_address_of_end_stream_table, storage_end_address, true, skip_start_element_when_exist, null);
									}
									else if (current_block == m_transfer__start_block_address)
									{
										start_ok = load_to_stream.UpdateFromMemoryBlock(m_transfer__received_storage_block, current_block_location, storage_address_of_end_stream_table, null, true, skip_start_element_when_exist, null);
									}
									else if (current_block == m_transfer__end_block_address)
									{
										start_ok = load_to_stream.UpdateFromMemoryBlock(m_transfer__received_storage_block, current_block_location, null, storage_end_address, true, false, null);
									}
									else
									{
										start_ok = load_to_stream.UpdateFromMemoryBlock(m_transfer__received_storage_block, current_block_location, null, null, true, false, null);
									}

									// The block id the parser read must equal the location it was
									// fetched from. Otherwise the wrong block was returned, and
									// reading stops.
									if (current_block_location != load_to_stream.m_last_read_stream_block.m_block_id)
									{
										start_ok = false;
										break_transfer = true;
									}
									else
									{
										// Only after the id matches is the predecessor link
										// checked, using the same sign and location minus 1 rule.
										int on_read_next_local_addr = load_to_stream.m_last_read_stream_block.m_prev_block_addr_relative;
										int PLC_designated_next_local_addr = (int)current_block_location - 1;
										if ((on_read_next_local_addr < 0 && PLC_designated_next_local_addr >= 0)
											|| (on_read_next_local_addr >= 0 && PLC_designated_next_local_addr < 0)
											|| (on_read_next_local_addr >= 0 && PLC_designated_next_local_addr >= 0 && on_read_next_local_addr != PLC_designated_next_local_addr))
										{
											start_ok = false;
											break_transfer = true;
										}
									}
								}
								m_transfer__wait_for_receive_event = null;

								m_transfer__ok &= start_ok;
							}
							else
							{
								m_transfer__ok = false;
								break_transfer = true;
							}
						}
						else
						{
							m_transfer__ok = false;
							break_transfer = true;
						}

						if (break_transfer)
						{
							break;
						}
					}

					m_transfer__running = false;

					bret &= m_transfer__ok;

					CompleteProcess_SingleBlockWiseTransfer();
				}
				else
				{
					bret = false;

					AbortProcess_SingleBlockWiseTransfer();
				}
			}

			if (PROBIT_REQUESTS_SHOW_LOADING)
			{
				cLoadingHandler.SetPreloadComplete(loading_id);
			}
			time_measurement.Stop();
			if (show_duration_needed)
			{
				cMessageBox.Show(time_measurement.Elapsed.ToString(), "");
			}

			m_com_handler.SetMuteUpdateCommunication(false);
			if (PROBIT_REQUESTS_SHOW_LOADING)
			{
				cLoadingHandler.SetLoadingComplete(loading_id, loading_complete_duration);
			}

			Probit_SetConnectionModeOtherProcess(false);
			// A failed transfer marks the stream invalid; success keeps the validity the parser
			// set.
			load_to_stream.m_valid &= bret;

			return bret;
		}

		/// <summary>
		/// Reads a width x height screen image at 2 bytes per pixel from a fixed storage address
		/// upward into m_screenshot. Reading stops on the first session failure, and
		/// m_screenshot.m_valid is AND-ed with the result.
		/// </summary>
		public static bool Probit_RequestScreenshot(uint width = 320, uint height = 480, bool use_download_mode = false, bool show_duration_needed = false, uint loading_complete_duration = 250)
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
			if (cProbitDeviceInformation.m_fw_version <= 1)
			{
				use_download_mode = false;
			}

			// The screenshot buffer is sized and reset before any block arrives.
			m_screenshot.Init(width, height, true);

			uint MAGIC_BLOCK_ADDRESS_SCREENSHOTS = 0x80000000;
			uint storage_start_address = MAGIC_BLOCK_ADDRESS_SCREENSHOTS;
			uint storage_address_of_first_start_block = storage_start_address;
			// For the defaults, 320 * 480 * 2 = 307200 bytes, and / 512 gives 600, so the end
			// address is the base plus 600. The integer division drops any partial block.
			uint storage_end_address = MAGIC_BLOCK_ADDRESS_SCREENSHOTS + (width * height * 2) / 512;

			bool bret = true;

			Probit_SetConnectionModeOtherProcess(true);

			m_com_handler.SetMuteUpdateCommunication(true);

			int loading_id = -1;
			if (PROBIT_REQUESTS_SHOW_LOADING)
			{
				loading_id = cLoadingHandler.StartLoading("Retrieving screen data", "Loading screen data", "Loading screen data complete");
			}

			Stopwatch time_measurement = new Stopwatch();
			time_measurement.Start();

			if (bret)
			{
				if (StartProcess_SingleBlockWiseTransfer(storage_address_of_first_start_block, storage_end_address))
				{
					for (uint i = 0; i < m_transfer__num_blocks_to_read; i++)
					{
						bool break_transfer = false;

						// Blocks are read upward so the image data arrives in storage order.
						uint current_block = m_transfer__start_block_address + i;

						cSessionResult session_res_obj = null;
						if (m_com_handler.OpenNewFastApplicationSession(m_app_id, eSessionRetries.SINGLE_RETRY, ref session_res_obj))
						{
							bool init_ok = true;
							init_ok &= PBInterface.ReadStorageBlockToBuffer(m_app_id, current_block, ref session_res_obj);
							init_ok &= PBInterface.GetStorageBlockBuffer(m_app_id, 0, 512, ref session_res_obj);
							if (m_connection_mode__request_pending)
							{
								init_ok &= Probit_SetConnectionMode(ref session_res_obj, true, true);
							}
							if (init_ok)
							{
								m_transfer__wait_for_receive_event = new AutoResetEvent(false);
								m_transfer__received_storage_block.Init(0x00);
								bool start_ok = true;
								start_ok &= m_com_handler.StartApplicationSession(m_app_id, MEDIUM_SESSION_PRIO);
								start_ok &= session_res_obj.WaitOne();
								if (start_ok)
								{
									start_ok &= m_transfer__wait_for_receive_event.WaitOne(PROBIT_DEFAULT_SINGLE_BLOCK_TRANSFER_TIMEOUT);
								}
								if (start_ok)
								{
									// Each received block is passed to the screenshot in order;
									// there is no chain check, because these blocks carry no
									// links.
									start_ok = m_screenshot.UpdateFromMemoryBlock(m_transfer__received_storage_block);
								}
								m_transfer__wait_for_receive_event = null;

								m_transfer__ok &= start_ok;
							}
							else
							{
								m_transfer__ok = false;
								break_transfer = true;
							}
						}
						else
						{
							m_transfer__ok = false;
							break_transfer = true;
						}

						if (break_transfer)
						{
							break;
						}
					}

					m_transfer__running = false;

					bret &= m_transfer__ok;

					CompleteProcess_SingleBlockWiseTransfer();
				}
				else
				{
					bret = false;

					AbortProcess_SingleBlockWiseTransfer();
				}
			}

			if (PROBIT_REQUESTS_SHOW_LOADING)
			{
				cLoadingHandler.SetPreloadComplete(loading_id);
			}
			time_measurement.Stop();
			if (show_duration_needed)
			{
				cMessageBox.Show(time_measurement.Elapsed.ToString(), "");
			}

			m_com_handler.SetMuteUpdateCommunication(false);
			if (PROBIT_REQUESTS_SHOW_LOADING)
			{
				cLoadingHandler.SetLoadingComplete(loading_id, loading_complete_duration);
			}

			Probit_SetConnectionModeOtherProcess(false);
			// A failed transfer marks the screenshot invalid; success keeps the flag that Init and
			// the updates set.
			m_screenshot.m_valid &= bret;

			return bret;
		}
    }
}
