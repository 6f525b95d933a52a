/*
 * Moves report data between the application and a connected goniometer's block storage, and also
 * reads the report and stream tables, resets the report table on the device and sets the device
 * clock. Each device request opens an application session on m_com_handler, queues PBInterface
 * commands into it and starts it. It then blocks, first on the session result and then, for block
 * data, on m_transfer__wait_for_receive_event, which the receive path or a Complete method sets. A
 * report can be fetched in three modes: one block per session, bursts of blocks per session
 * stepped by RunProcess_MultiBlockWiseTransfer, or a device-side download of the whole range. All
 * modes share the static m_transfer__* fields, so each Start must be paired with its Complete or
 * Abort, which reset that state and wake any waiter. The public requests mute update communication
 * and switch the connection mode for their whole duration and restore both before returning.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitConstants.Probit.Defines;
using SupportLibrary.List;
using SupportLibrary.MessageBox;
using SupportLibrary.Numbers;
using SupportLibrary.Time;

namespace ProbitBench.ProbitFramework
{
    internal static partial class cProbitFramework
    {
        #region Multi Block Wise Transfer
        /// <summary>
        /// PROCESS_MULTI_BLOCK_WISE
        ///
        /// This process assumes a successful ready-state for multiple transfers
        /// (e.g. via InitiateMultiTransfer).
        /// </summary>
        /// <param name="update_memory"></param>
        /// <returns>
        /// true: when no error occurred
        /// false: when an error occurred
        /// </returns>
        private static bool RunProcess_MultiBlockWiseTransfer(bool update_memory)
        {
            // Acts only while a burst transfer (mode 1) is running. The return value says whether
            // this call handled a step, not whether the transfer succeeded; failures are recorded
            // in m_transfer__ok and m_transfer__running instead.
            if (m_transfer__running && m_transfer__mode == 1)
            {
                // update_memory is true when a block has just been received into
                // m_transfer__received_storage_block and must be stored before the next burst is
                // considered; false only tries to queue the next burst.
                if (update_memory)
                {
                    // m_multi_block_wise_transfer__current_block is the zero-based index within
                    // the range, so it is also the block offset in the loaded report, while the
                    // device address is that index plus m_transfer__start_block_address.
                    m_current_report_file_table.m_loaded_report.UpdateFromMemoryBlock(m_multi_block_wise_transfer__current_block,
                        m_transfer__received_storage_block);
                    // The buffer is cleared right after its content is stored, so no bytes of this
                    // block remain when the next one arrives.
                    m_transfer__received_storage_block.Init(0x00);


                    // pending counts the blocks requested in the current burst that have not yet
                    // been stored. A new burst is queued only once it returns to zero, so bursts
                    // never overlap.
                    m_multi_block_wise_transfer__current_block_pending--;
                    m_multi_block_wise_transfer__current_block++;
                }

                // Once the index reaches the block count, nothing more is queued and running is
                // cleared. The waiter in Probit_RequestReport treats a cleared running flag as a
                // finished transfer.
                if (m_multi_block_wise_transfer__current_block < m_transfer__num_blocks_to_read)
                {
                    // Handle I/O reads/writes from iterative initials to enable for next storage read in this session:
                    if (m_multi_block_wise_transfer__current_block_pending == 0)
                    {
                        cSessionResult session_result = null;
                        // One fast session with a single retry carries a whole burst: a
                        // read-to-buffer and a 512-byte buffer fetch for each block.
                        if (m_com_handler.OpenNewFastApplicationSession(m_app_id, eSessionRetries.SINGLE_RETRY, ref session_result))
                        {
                            bool b_success = true;
                            for (uint i = 0; i < m_multi_block_wise_transfer__num_blocks_to_read_in_a_burst; i++)
                            {
                                // The range check trims the last burst. Example: 10 blocks, burst
                                // size 4, current block 8: i = 0 and 1 queue blocks 8 and 9, i = 2
                                // and 3 are skipped, and pending ends at 2.
                                if (m_multi_block_wise_transfer__current_block + i < m_transfer__num_blocks_to_read)
                                {
                                    // The &= chain keeps going after a failed queue step, so every
                                    // command is still attempted, but a single failure makes the
                                    // whole burst count as failed below.
                                    b_success &= PBInterface.ReadStorageBlockToBuffer(m_app_id,
                                        m_transfer__start_block_address + m_multi_block_wise_transfer__current_block + i,
                                        ref session_result);
                                    b_success &= PBInterface.GetStorageBlockBuffer(m_app_id, 0, 512, ref session_result);

                                    // pending is raised once per queued read and fetch pair and
                                    // lowered again as each block is stored at the top of this
                                    // method.
                                    m_multi_block_wise_transfer__current_block_pending++;
                                }
                            }
                            // A pending connection-mode change is added to the same session, as in
                            // every request in this file.
                            if (m_connection_mode__request_pending)
                            {
                                b_success &= Probit_SetConnectionMode(ref session_result, true, true);
                            }

                            if (b_success)
                            {
                                // The receive buffer is cleared just before the burst session
                                // starts, so the first block of the burst lands in an empty
                                // buffer.
                                m_transfer__received_storage_block.Init(0x00);

                                // The &= keeps any earlier failure. A failed start clears
                                // m_transfer__ok but leaves m_transfer__running set.
                                m_transfer__ok &= m_com_handler.StartApplicationSession(m_app_id, cProbitFramework.MEDIUM_SESSION_PRIO);
                                // Session configured, progress runs after return
                            }
                            else
                            {
                                // A failed queue step ends the transfer at once. Clearing running
                                // tells the waiting caller the transfer is over, and clearing ok
                                // marks it as failed.
                                m_transfer__ok = false;
                                m_transfer__running = false;
                            }
                        }
                        else
                        {
                            // Failing to open the session ends the transfer the same way as a
                            // failed queue step.
                            m_transfer__ok = false;
                            m_transfer__running = false;
                        }
                    }
                }
                else
                {
                    // All blocks are stored. Running is cleared without touching m_transfer__ok,
                    // so success is whatever ok has accumulated over the bursts.
                    m_transfer__running = false;
                }

                return true;
            }

            // false tells the caller that no burst transfer was active.
            return false;
        }

        /// <summary>
        /// PROCESS_MULTI_BLOCK_WISE
        /// </summary>
        /// <returns>true</returns>
        private static bool AbortProcess_MultiBlockWiseTransfer()
        {
            // Aborting a burst transfer sends no stop command to the device; it only runs the same
            // local reset as completion.
            cProbitFramework.CompleteProcess_MultiBlockWiseTransfer();
            return true;
        }

        /// <summary>
        /// PROCESS_MULTI_BLOCK_WISE
        /// </summary>
        /// <returns>true</returns>
        private static bool CompleteProcess_MultiBlockWiseTransfer()
        {
            // With mode set to -1, any late call to RunProcess_MultiBlockWiseTransfer does
            // nothing, because that method requires mode 1 and a running transfer.
            m_transfer__running = false;
            m_transfer__ok = false;
            m_transfer__mode = -1;

            m_transfer__received_storage_block.Init(0x00);

            // The received data is dropped, and the event is set before the field is cleared, so a
            // thread still blocked in WaitOne on it is woken rather than left waiting.
            m_transfer__received_storage_data = null;
            if (m_transfer__wait_for_receive_event != null)
                m_transfer__wait_for_receive_event.Set();   // Setting return state when class/program shuts down
            m_transfer__wait_for_receive_event = null;
            return true;
        }
        #endregion
        #region Download Transfer
        /// <summary>
        /// Starts a device-side download of an inclusive block range and blocks until the device
        /// answers the start request. The data itself arrives later in
        /// m_transfer__received_storage_data, and the caller waits for it on
        /// m_transfer__wait_for_receive_event.
        /// </summary>
        private static bool StartProcess_DownloadTransfer(uint block_address_start,
            uint block_address_end)
        {
            // Refusing while a transfer runs keeps this one from overwriting the shared
            // m_transfer__* state of the transfer in progress. This return leaves that state
            // untouched.
            if (m_transfer__running)
            {
                // Transfer still running:
                return false;
            }

            if (block_address_end < block_address_start)
            {
                // Invalid address range:
                return false;
            }
            else
            {
                // The range is inclusive: start 100 and end 163 give 64 blocks. The zero check
                // catches the unsigned wrap of start 0 and end UInt32.MaxValue, where adding 1
                // turns the count into 0.
                uint num_blocks =
                    ((block_address_end - block_address_start) + 1);
                if (num_blocks == 0)
                {
                    // Invalid address range:
                    return false;
                }
                else if (num_blocks > UInt16.MaxValue)
                {
                    // The block count is sent to the device as a ushort, so any count above 65535
                    // is refused rather than truncated.
                    return false;
                }
                else
                {
                    // Blocks in wboject ranges available.

                    m_transfer__start_block_address = block_address_start;
                    m_transfer__end_block_address = block_address_end;
                    m_transfer__num_blocks_to_read = num_blocks;

                    // The event and transfer state are set up before the session is opened, so
                    // everything a reply touches exists before the request can be sent.
                    m_transfer__wait_for_receive_event = new AutoResetEvent(false);
                    m_transfer__received_storage_data = null;   

                    m_transfer__received_storage_block.Init(0x00);
                    // Mode 2 marks the download path. ok starts true and is only cleared by later
                    // failures.
                    m_transfer__mode = 2;
                    m_transfer__ok = true;
                    m_transfer__running = true;

                    cSessionResult session_result = null;

                    // No retry is allowed here. A failure falls through to the local abort below,
                    // and the caller's retry loop decides whether to try again.
                    if (m_com_handler.OpenNewApplicationSession(m_app_id, eSessionRetries.NO_RETRY, ref session_result))
                    {
                        bool session_config_ok = true;
                        // The two delay settings go to the device with the start command. The
                        // ushort cast is exact because of the 65535 check above.
                        session_config_ok &= PBInterface.StartStorageBlockDownload(m_app_id,
                            m_transfer__start_block_address,
                            (ushort)m_transfer__num_blocks_to_read,
                            m_download_transfer__read_delay_every_N_blocks,
                            m_download_transfer__read_delay_in_ms,
                            ref session_result);

                        if (m_connection_mode__request_pending)
                        {
                            session_config_ok &= Probit_SetConnectionMode(ref session_result, true, true);
                            
                        }

                        if (session_config_ok)
                        {
                            

                            // Unlike the burst path, this start is awaited before the method
                            // returns.
                            session_config_ok = m_com_handler.StartApplicationSession(m_app_id,
                                cProbitFramework.MEDIUM_SESSION_PRIO);

                            if (session_config_ok)
                            {
                                session_result.WaitOne();       // Blocking till session answer arrives
                                // Only FINISHED_OK counts as the device having accepted the
                                // download. A timeout or any other session result takes the abort
                                // path.
                                session_config_ok = (session_result.GetResult() ==
                                                     eSessionResult.FINISHED_OK);
                            }

                            // When the session finished ok, reports m_transfer__ok, which the
                            // receive path may already have cleared.
                            if (session_config_ok)
                                return m_transfer__ok;
                        }
                    }
                    
                    // full_abort is false because the device never accepted the request, so no stop
                    // command is queued.
                    AbortProcess_DownloadTransfer(full_abort: false);
                    // Failures after the transfer state was set up reach this return only after
                    // the local reset, so running is cleared whenever false is returned here.
                    return false;
                }
            }
        }

        /// <summary>
        /// PROCESS_DOWNLOAD
        /// </summary>
        /// <param name="full_abort">To actually abort upon (sometimes the process knows already the device is unavailable,
        /// so queueing another request may cause false positives (AKA wrong error source identifications).</param>
        /// <returns></returns>
        private static bool AbortProcess_DownloadTransfer(bool full_abort = true)
        {
            bool session_config_ok = true;
            // The local reset runs first in both modes, so the shared transfer fields and any
            // waiter are released even if the stop command below cannot be delivered.
            CompleteProcess_DownloadTransfer();

            // Required to stop internal signalisation:
            if (full_abort)
            {
                cSessionResult session_result = null;
                // A full abort sends StopStorageBlockDownload in a session of its own; opening
                // that session is allowed one retry.
                if (m_com_handler.OpenNewApplicationSession(m_app_id, eSessionRetries.SINGLE_RETRY, ref session_result))
                {
                    // The && chain stops at the first failure, so the session is started only if
                    // the stop command was queued. The result is true only when the device answers
                    // FINISHED_OK.
                    if (session_config_ok &
                        PBInterface.StopStorageBlockDownload(m_app_id, ref session_result) &&
                        m_com_handler.StartApplicationSession(m_app_id, cProbitFramework.MEDIUM_SESSION_PRIO))
                    {
                        session_result.WaitOne();       // Blocking till session answer arrives
                        return (session_result.GetResult() ==
                                eSessionResult.FINISHED_OK);
                    }
                }
                // Failing to open or start the stop session returns false, although the local
                // state has already been reset.
                return false;
            }
            // Without a full abort there is no device answer to wait for, so the local reset alone
            // counts as success.
            return true;
        }

        /// <summary>
        /// PROCESS_DOWNLOAD
        /// </summary>
        /// <returns>Always true.</returns>
        private static bool CompleteProcess_DownloadTransfer()
        {
            // This is the same reset as the burst completion: mode -1, a cleared buffer, dropped
            // download data and an event that is set, then discarded. Callers that need the
            // downloaded bytes must copy them out before calling this.
            m_transfer__running = false;
            m_transfer__ok = false;
            m_transfer__mode = -1;

            m_transfer__received_storage_block.Init(0x00);

            m_transfer__received_storage_data = null;
            if (m_transfer__wait_for_receive_event != null)
                m_transfer__wait_for_receive_event.Set();   // Setting return state when class/program shuts down
            m_transfer__wait_for_receive_event = null;
            return true;
        }
        #endregion
        #region *** PROBIT TRANSFER CONTROL ***
        /// <summary>
        /// A null or empty file name reads the table from the device in two phases. Any other value
        /// imports a single report from an XML file and marks the table as loaded from file.
        /// </summary>
        public static bool Probit_RequestReportFileTable(string file_name)
        {
            if (String.IsNullOrEmpty(file_name))
            {
                // Transfers via communication
                #region Transfers via communication
                if (!m_probit_connected)
                {
                    // No device connected
                    return false;
                }
                // All three guards return before the table is reset, so a refused request leaves
                // the previous table content as it was.
                if (m_com_handler == null || PBInterface == null)
                {
                    return false;
                }
                if (!cProbitFramework.cProbitDeviceInformation.IsProbitSite())
                {
                    // No goniometer site
                    return false;
                }

                // From here on the previous table content is gone. Later failures end with the
                // table marked invalid, except a missing TOC range, which returns at once.
                m_current_report_file_table.Init();

                uint block_address_start = 0;
                uint block_address_end = 0;
                // The base address turns absolute device block addresses into offsets within the
                // table. With a base of 0x100, block 0x102 is stored at offset 2.
                uint data_base_address = m_current_report_file_table.GetBaseBlockAddress();


                // Without a TOC range there is nothing to request. The method returns before the
                // connection mode or the mute has been changed, so nothing needs to be undone.
                if (!m_current_report_file_table.GetTOCBlockAddress(
                    ref block_address_start, ref block_address_end))
                {
                    return false;
                }

                ////////////////////////////////////////////
                // Request part ////////////////////////////
                ////////////////////////////////////////////
                #region Request part
                bool request_ok = true;

                // The connection mode for other processes and the muted update communication stay
                // switched for the whole request. No return lies between here and the calls that
                // reset them.
                Probit_SetConnectionModeOtherProcess(true);
                m_com_handler.SetMuteUpdateCommunication(true);

                int loading_id = -1;
                if (PROBIT_REQUESTS_SHOW_LOADING)
                    loading_id = cLoadingHandler.StartLoading("Retrieving scan overview", "Loading scan overview",
                        "Loading scan overview complete");
                // Request report file table meta information in overview
                // (block wise)
                if (request_ok)
                {
                    // First phase: every TOC block is read into the table, one session per block.
                    if (StartProcess_SingleBlockWiseTransfer(
                        block_address_start,
                        block_address_end))
                    {
                        // A failed block does not stop the loop. The remaining blocks are still
                        // read, and the failure survives only in m_transfer__ok.
                        for (uint i = 0; i < m_transfer__num_blocks_to_read; i++)
                        {
                            uint block_address = m_transfer__start_block_address + i;
                            uint data_block_address = block_address - data_base_address;


                            cSessionResult session_result = null;
                            // Each block gets its own fast session with a single retry: the block
                            // is read into the device buffer, then all 512 bytes of that buffer
                            // are fetched.
                            if (m_com_handler.OpenNewFastApplicationSession(m_app_id,
                                eSessionRetries.SINGLE_RETRY,
                                ref session_result))
                            {
                                bool session_config_ok = true;
                                session_config_ok &= PBInterface.ReadStorageBlockToBuffer(
                                    m_app_id,
                                    block_address,
                                    ref session_result);
                                session_config_ok &= PBInterface.GetStorageBlockBuffer(
                                    m_app_id,
                                    0,
                                    512,
                                    ref session_result);
                                if (m_connection_mode__request_pending)
                                {
                                    session_config_ok &= Probit_SetConnectionMode(ref session_result, true, true);
                                }

                                if (session_config_ok)
                                {
                                    // A fresh event is created for each block before its session
                                    // starts, so the receive path can signal this block's arrival.
                                    // The buffer is cleared so that no bytes of the previous block
                                    // remain.
                                    m_transfer__wait_for_receive_event = new AutoResetEvent(false);
                                    m_transfer__received_storage_block.Init(0x00);

                                    bool operation_ok = m_com_handler.StartApplicationSession(m_app_id,
                                        cProbitFramework.MEDIUM_SESSION_PRIO);
                                    // Two waits are needed. The session result covers the queued
                                    // commands, and the event, bounded by
                                    // PROBIT_DEFAULT_SINGLE_BLOCK_TRANSFER_TIMEOUT, covers the
                                    // arrival of the block data.
                                    operation_ok &= session_result.WaitOne();
                                    if (operation_ok)
                                    {
                                        operation_ok &=
                                            m_transfer__wait_for_receive_event.WaitOne(PROBIT_DEFAULT_SINGLE_BLOCK_TRANSFER_TIMEOUT);
                                    }

                                    // Only a block that arrived within the timeout is written into
                                    // the table.
                                    if (operation_ok)
                                    {
                                        // Setting block into data table
                                        m_current_report_file_table.
                                            UpdateFromMemoryBlock(data_block_address,
                                            m_transfer__received_storage_block);
                                    }

                                    // The field is cleared after each block, so every iteration
                                    // waits on an event of its own.
                                    m_transfer__wait_for_receive_event = null;

                                    m_transfer__ok &= operation_ok;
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
                        // The loop drives the transfer itself, so it ends the transfer before
                        // reading the accumulated result and completing.
                        m_transfer__running = false;

                        request_ok &= m_transfer__ok;
                        CompleteProcess_SingleBlockWiseTransfer();
                    }
                    else
                    {
                        request_ok = false;
                        AbortProcess_SingleBlockWiseTransfer();
                    }
                }
                
                // The loading indicator is marked as preloaded after the TOC phase, whether that
                // phase succeeded or not.
                if (PROBIT_REQUESTS_SHOW_LOADING)
                    cLoadingHandler.SetPreloadComplete(loading_id);
                // Request information object meta information in overview
                // (block wise)
                if (request_ok)
                {
                    // Second phase: the transfer is started on the fixed range 0 to 1 to set up
                    // the shared state. The loop below uses neither that range nor its block
                    // count; it reads meta block addresses taken from the table.
                    if (StartProcess_SingleBlockWiseTransfer(
                        0,
                        1))
                    {
                        // The report count is read after the first phase has written the TOC
                        // blocks into the table. request_ok keeps this phase from running when
                        // that first phase failed.
                        uint num_reports = m_current_report_file_table.GetNumberOfAvailableReports();
                        List<uint> requested_meta_blocks = new List<uint>();
                        for (uint i = 0; i < num_reports; i++)
                        {
                            uint meta_index = 0;
                            uint meta_block_address = 0;
                            
                            // A report whose meta index and block address cannot be resolved is
                            // skipped, and the request is not marked as failed.
                            if (!m_current_report_file_table.GetReportFileMetaIndexAndBlockAddress(i,
                                ref meta_index,
                                ref meta_block_address))
                            {
                                continue;
                            }

                            // Several reports can share a meta block, and the list ensures each
                            // block is read only once. Example: reports 0 and 1 on meta block 40
                            // and report 2 on block 41 give two reads, 40 and 41.
                            if (requested_meta_blocks.Contains(meta_block_address))
                            {
                                continue;
                            }

                            requested_meta_blocks.Add(meta_block_address);

                            uint block_address = meta_block_address;
                            // The meta block is stored at its offset from the table base, the same
                            // way as the TOC blocks.
                            uint data_block_address = block_address - data_base_address;


                            cSessionResult session_result = null;
                            if (m_com_handler.OpenNewFastApplicationSession(m_app_id,
                                eSessionRetries.SINGLE_RETRY,
                                ref session_result))
                            {
                                bool session_config_ok = true;
                                session_config_ok &= PBInterface.ReadStorageBlockToBuffer(
                                    m_app_id,
                                    block_address,
                                    ref session_result);
                                session_config_ok &= PBInterface.GetStorageBlockBuffer(
                                    m_app_id,
                                    0,
                                    512,
                                    ref session_result);
                                if (m_connection_mode__request_pending)
                                {
                                    session_config_ok &= Probit_SetConnectionMode(ref session_result, true, true);
                                }

                                if (session_config_ok)
                                {
                                    // Each meta block goes through the same per-block sequence as
                                    // in the first phase: new event, cleared buffer, session wait,
                                    // timed event wait, then storage.
                                    m_transfer__wait_for_receive_event = new AutoResetEvent(false);
                                    m_transfer__received_storage_block.Init(0x00);

                                    bool operation_ok = m_com_handler.StartApplicationSession(m_app_id,
                                        cProbitFramework.MEDIUM_SESSION_PRIO);
                                    operation_ok &= session_result.WaitOne();
                                    if (operation_ok)
                                    {
                                        operation_ok &=
                                            m_transfer__wait_for_receive_event.WaitOne(PROBIT_DEFAULT_SINGLE_BLOCK_TRANSFER_TIMEOUT);
                                    }

                                    if (operation_ok)
                                    {
                                        // Setting block into data table
                                        m_current_report_file_table.
                                            UpdateFromMemoryBlock(data_block_address,
                                            m_transfer__received_storage_block);
                                    }

                                    m_transfer__wait_for_receive_event = null;

                                    m_transfer__ok &= operation_ok;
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

                        request_ok &= m_transfer__ok;
                        CompleteProcess_SingleBlockWiseTransfer();
                    }
                    else
                    {
                        request_ok = false;
                        AbortProcess_SingleBlockWiseTransfer();
                    }
                }
                #endregion

                // No return lies between the switch and these resets, so the mute and the
                // connection mode are restored even when one of the phases failed.
                m_com_handler.SetMuteUpdateCommunication(false);

                if (PROBIT_REQUESTS_SHOW_LOADING)
                    cLoadingHandler.SetLoadingComplete(loading_id, 500);

                Probit_SetConnectionModeOtherProcess(false);

                // Transfer finished:
                m_current_report_file_table.SetValid(request_ok);
                // The table's validity, set just above, follows the combined result of both
                // phases.
                return request_ok;
                #endregion
            }
            else
            {
                // Transfer from file
                #region Transfer from file
                m_current_report_file_table.Init(loaded_from_file: true);
                // The file import needs no device, no connection-mode change and no mute.
                bool operation_ok = true;
                int loading_id = -1;
                if (PROBIT_REQUESTS_SHOW_LOADING)
                    loading_id = cLoadingHandler.StartLoading("Loading scan", "Loading scan",
                        "Loading scan complete");
                StreamReader reader = null;

                try
                {
                    // Any exception from opening the file, such as a missing path, is swallowed
                    // and turns into a false result.
                    reader = new StreamReader(file_name, cGlobalApplication.UsedEncoder);
                }
                catch
                {
                    reader = null;
                }

                if (reader != null)
                {
                    // The import fills the first meta entry and the loaded report directly.
                    // Probit_RequestReport later sees the loaded-from-file flag and returns this
                    // report's validity without asking the device.
                    operation_ok = cProbitFramework.cExportImportHandler.Report_ImportFromXML
                        (ref m_current_report_file_table.m_meta[0],
                        ref m_current_report_file_table.m_loaded_report,
                        reader);
                    reader.Close();
                }
                else
                {
                    operation_ok = false;
                }
                if (PROBIT_REQUESTS_SHOW_LOADING)
                    cLoadingHandler.SetLoadingComplete(loading_id, 500);

                // Transfer finished:
                m_current_report_file_table.SetValid(operation_ok);
                return operation_ok;
                #endregion
            }
        }
        /// <summary>
        /// Deletes the report file table.
        /// </summary>
        /// <returns>
        /// true: when no error occurred
        /// false: when an error occurred
        /// </returns>
        public static bool Probit_RequestReportFileTableDelete()
        {
            // Transfers via communication
            #region Transfers via communication
            if (!m_probit_connected)
            {
                // No device connected
                return false;
            }
            // These are the same three guards as for the table request; all of them return before
            // the table is reset.
            if (m_com_handler == null || PBInterface == null)
            {
                return false;
            }
            if (!cProbitFramework.cProbitDeviceInformation.IsProbitSite())
            {
                // No goniometer site
                return false;
            }

            // The table is re-initialised to get the TOC range and base. The second phase reloads
            // its TOC blocks from the device.
            m_current_report_file_table.Init();

            uint block_address_start = 0;
            uint block_address_end = 0;
            uint data_base_address = m_current_report_file_table.GetBaseBlockAddress();


            if (!m_current_report_file_table.GetTOCBlockAddress(
                ref block_address_start, ref block_address_end))
            {
                return false;
            }

            ////////////////////////////////////////////
            // Request part ////////////////////////////
            ////////////////////////////////////////////
            #region Request part
            bool overall_delete_ok = true;

            Probit_SetConnectionModeOtherProcess(true);
            m_com_handler.SetMuteUpdateCommunication(true);

            int loading_id = -1;
            if (PROBIT_REQUESTS_SHOW_LOADING)
                loading_id = cLoadingHandler.StartLoading("Deleting report overview", "Deleting report overview",
                    "Deleting report overview complete");

            /* PB delete part 1 */
            #region PB Delete part 1
            if (overall_delete_ok)
            {
                // First phase: each TOC block is overwritten with the initial TOC data and then
                // fetched back, one session per block.
                if (StartProcess_SingleBlockWiseTransfer(
                    block_address_start,
                    block_address_end))
                {
                    for (uint i = 0; i < m_transfer__num_blocks_to_read; i++)
                    {
                        uint block_address = m_transfer__start_block_address + i;


                        cSessionResult session_result = null;
                        if (m_com_handler.OpenNewFastApplicationSession(m_app_id,
                            eSessionRetries.SINGLE_RETRY,
                            ref session_result))
                        {
                            bool session_config_ok = true;
                            // The initial TOC bytes are fetched anew for each block and placed at
                            // offset 0 of the device buffer.
                            List<byte> toc_data = cReportFileTOC.GetInitialData();
                            // The block is read into the buffer first, so the write-back starts
                            // from the block's current content, with the initial TOC bytes placed
                            // over its start.
                            session_config_ok &= PBInterface.ReadStorageBlockToBuffer(
                                m_app_id,
                                block_address,
                                ref session_result);
                            session_config_ok &= PBInterface.SetStorageBlockBuffer(
                                m_app_id,
                                0,
                                toc_data,
                                ref session_result);
                            // The order read, set, write, fetch matters: the buffer is written
                            // back to the same block address before the 512-byte fetch returns its
                            // content.
                            session_config_ok &= PBInterface.WriteBufferToStorageBlock(
                                m_app_id,
                                block_address,
                                ref session_result);
                            session_config_ok &= PBInterface.GetStorageBlockBuffer(
                                m_app_id,
                                0,
                                512,
                                ref session_result);
                            if (m_connection_mode__request_pending)
                            {
                                session_config_ok &= Probit_SetConnectionMode(ref session_result, true, true);
                            }

                            if (session_config_ok)
                            {
                                // In this phase the received block is neither cleared nor stored.
                                // Only the reply is awaited; the content is checked in the second
                                // phase.
                                m_transfer__wait_for_receive_event = new AutoResetEvent(false);

                                bool operation_ok = m_com_handler.StartApplicationSession(m_app_id,
                                    cProbitFramework.MEDIUM_SESSION_PRIO);
                                operation_ok &= session_result.WaitOne();
                                if (operation_ok)
                                {
                                    operation_ok &=
                                        m_transfer__wait_for_receive_event.WaitOne(PROBIT_DEFAULT_SINGLE_BLOCK_TRANSFER_TIMEOUT);
                                }

                                m_transfer__wait_for_receive_event = null;

                                m_transfer__ok &= operation_ok;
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

                    overall_delete_ok &= m_transfer__ok;
                    CompleteProcess_SingleBlockWiseTransfer();
                }
                else
                {
                    overall_delete_ok = false;
                    AbortProcess_SingleBlockWiseTransfer();
                }
            }
            #endregion

            if (PROBIT_REQUESTS_SHOW_LOADING)
                cLoadingHandler.SetPreloadComplete(loading_id);
            /* PB delete part 2 */
            #region PB Delete part 2
            if (overall_delete_ok)
            {
                // Second phase: the same TOC range is read back into the table, and each block
                // must now hold the initial data.
                if (StartProcess_SingleBlockWiseTransfer(
                    block_address_start,
                    block_address_end))
                {
                    for (uint i = 0; i < m_transfer__num_blocks_to_read; i++)
                    {
                        uint block_address = m_transfer__start_block_address + i;
                        uint data_block_address = block_address - data_base_address;


                        cSessionResult session_result = null;
                        if (m_com_handler.OpenNewFastApplicationSession(m_app_id,
                            eSessionRetries.SINGLE_RETRY,
                            ref session_result))
                        {
                            bool buffer_config_ok = true;
                            buffer_config_ok &= PBInterface.ReadStorageBlockToBuffer(
                                m_app_id,
                                block_address,
                                ref session_result);
                            buffer_config_ok &= PBInterface.GetStorageBlockBuffer(
                                m_app_id,
                                0,
                                512,
                                ref session_result);
                            if (m_connection_mode__request_pending)
                            {
                                buffer_config_ok &= Probit_SetConnectionMode(ref session_result, true, true);
                            }

                            if (buffer_config_ok)
                            {
                                m_transfer__wait_for_receive_event = new AutoResetEvent(false);
                                m_transfer__received_storage_block.Init(0x00);

                                bool operation_ok = m_com_handler.StartApplicationSession(m_app_id,
                                    cProbitFramework.MEDIUM_SESSION_PRIO);
                                operation_ok &= session_result.WaitOne();
                                if (operation_ok)
                                {
                                    operation_ok &=
                                        m_transfer__wait_for_receive_event.WaitOne(PROBIT_DEFAULT_SINGLE_BLOCK_TRANSFER_TIMEOUT);
                                }

                                if (operation_ok)
                                {
                                    // Setting block into data table
                                    m_current_report_file_table.
                                        UpdateFromMemoryBlock(data_block_address,
                                        m_transfer__received_storage_block);

                                    // m_table_info is indexed by i, the block's position within
                                    // the TOC range. A block that does not hold the initial data
                                    // fails the whole delete.
                                    operation_ok &= m_current_report_file_table.m_table_info[(int)i].IsInitialData();
                                }

                                m_transfer__wait_for_receive_event = null;

                                m_transfer__ok &= operation_ok;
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

                    overall_delete_ok &= m_transfer__ok;
                    CompleteProcess_SingleBlockWiseTransfer();
                }
                else
                {
                    overall_delete_ok = false;
                    AbortProcess_SingleBlockWiseTransfer();
                }
            }
            #endregion
            // The mute and the connection mode are restored after both phases, whatever their
            // result.
            m_com_handler.SetMuteUpdateCommunication(false);

            if (PROBIT_REQUESTS_SHOW_LOADING)
                cLoadingHandler.SetLoadingComplete(loading_id, 500);

            Probit_SetConnectionModeOtherProcess(false);

            // Transfer finished:
            m_current_report_file_table.SetValid(overall_delete_ok);
            // The table counts as valid only if the reset TOC was both written and verified.
            return overall_delete_ok;
            #endregion
            #endregion
        }
        /// <summary>
        /// Requests a report from the goniometer.
        /// </summary>
        /// <param name="relative_report_index">the index of the report in an available report list</param>
        /// <returns>
        /// true: when no error occurred
        /// false: when an error occurred
        /// </returns>
        public static bool Probit_RequestReport(uint relative_report_index, bool check_for_signature_after_load = true)
        {
            // The short overload discards the retry count and the signature result and takes every
            // transfer setting from the PROBIT_* constants.
            int required_retries = -1;
            int invalid_signature = -1;
            return Probit_RequestReport(
                relative_report_index,
                check_for_signature_after_load,
                ref required_retries,
                ref invalid_signature,
                PROBIT_TRANSFER_MODE,
                PROBIT_DOWNLOAD_TIMEOUT,
                PROBIT_DOWNLOAD_MAX_RETRIES,
                PROBIT_SHOW_DURATION_NEEDED,
                PROBIT_LOADING_COMPLETE_MSG_DURATION);
        }
        /// <summary>
        /// Requests a report from the goniometer.
        /// </summary>
        /// <param name="relative_report_index">the index of the report in an available report list</param>
        /// <param name="required_retries">the number of retries needed to load the report</param>
        /// <returns>
        /// true: when no error occurred
        /// false: when an error occurred
        /// </returns>
        public static bool Probit_RequestReport(uint relative_report_index, bool check_for_signature_after_load, ref int required_retries, ref int invalid_signature, int transfer_mode, int retry_timeout, int max_retries, bool show_duration_needed, uint loading_complete_duration)
        {
            // A table imported from file already holds its report, so the device is not contacted
            // and the out values keep whatever the caller passed in.
            if (
                m_current_report_file_table.m_loaded_from_file
                )
                return m_current_report_file_table.m_loaded_report.m_valid;

            // -1 in both out values means not determined. Only the retry loop and the signature
            // check below set them.
            required_retries = -1;
            invalid_signature = -1;
            if (!m_probit_connected)
            {
                // No device connected
                return false;
            }
            if (m_com_handler == null || PBInterface == null)
            {
                return false;
            }
            if (!cProbitFramework.cProbitDeviceInformation.IsProbitSite())
            {
                // No goniometer site
                return false;
            }
            // Firmware at version 1 or below is forced to block-by-block transfer (mode 0), so
            // neither burst nor download mode is used with it.
            if (cProbitFramework.cProbitDeviceInformation.m_fw_version <= 1)
            {
                // Firmware version is not capable for download mode:
                transfer_mode = 0;
            }

            // Report addresses come from the table, so without a valid table there is nothing to
            // look up.
            if (!m_current_report_file_table.IsValid())
            {
                // We request a report and we currently have no report file table?
                return false;
            }

            // The loaded report is re-initialised before any transfer, so after a failed request
            // it does not keep the previous report's content.
            m_current_report_file_table.m_loaded_report.Init();

            uint report_index = 0;
            uint block_address_start = 0;
            uint block_address_end = 0;

            uint data_free_block_address = 0;
            ushort data_neccessary_blocks = 0;
            // The relative index is resolved to the report's block range through its meta data.
            // data_neccessary_blocks is kept for unpacking after the transfer.
            if (!m_current_report_file_table.GetReportFileIndexAndBlockAddress(
                relative_report_index,
                ref report_index,
                ref block_address_start,
                ref block_address_end,
                ref data_free_block_address,
                ref data_neccessary_blocks,
                get_address_from_meta: true,
                get_minimum_size_only: false))
            {
                return false;
            }

            ////////////////////////////////////////////
            // Request part ////////////////////////////
            ////////////////////////////////////////////

            #region Request part
            bool request_ok = true;

            Probit_SetConnectionModeOtherProcess(true);
            m_com_handler.SetMuteUpdateCommunication(true);

            // Request information object data in overview
            // Thread:
            int loading_id = -1;
            if (PROBIT_REQUESTS_SHOW_LOADING)
                loading_id = cLoadingHandler.StartLoading("Retrieving scan", "Loading scan",
                    "Loading scan complete");


            // The stopwatch covers all attempts, including the pauses between retries.
            Stopwatch duration_stopwatch = new Stopwatch();
            duration_stopwatch.Start();
            // retries counts down from max_retries, and each failed attempt costs one.
            int retries = max_retries;
            while (retries > 0)
            {
                request_ok = true;
                // Mode 1, burst transfer: the caller blocks on the shared event, with no time
                // limit if retry_timeout is zero or negative, otherwise for that many
                // milliseconds.
                if (transfer_mode == 1)
                {
                    if (StartProcess_MultiBlockWiseTransfer(
                    block_address_start,
                    block_address_end))
                    {
                        bool operation_ok = false;
                        if (retry_timeout <= 0)
                        {
                            operation_ok = m_transfer__wait_for_receive_event.WaitOne();
                        }
                        else
                        {
                            operation_ok = m_transfer__wait_for_receive_event.WaitOne(retry_timeout);
                        }

                        // If running is still set after the wait, the transfer did not finish in
                        // time and is aborted. Otherwise success needs both a signalled event and
                        // an unbroken m_transfer__ok.
                        if (m_transfer__running)
                        {
                            request_ok = false;
                            AbortProcess_MultiBlockWiseTransfer();
                        }
                        else
                        {
                            request_ok &= (operation_ok && m_transfer__ok);

                            CompleteProcess_MultiBlockWiseTransfer();
                        }
                    }
                    else
                    {
                        request_ok = false;
                        AbortProcess_MultiBlockWiseTransfer();
                    }
                }
                else if (transfer_mode == 2)
                {
                    // Mode 2, device-side download: it is started and awaited the same way as the
                    // burst transfer.
                    if (StartProcess_DownloadTransfer(
                        block_address_start,
                        block_address_end))
                    {
                        bool operation_ok = false;
                        if (retry_timeout <= 0)
                        {
                            operation_ok = m_transfer__wait_for_receive_event.WaitOne();
                        }
                        else
                        {
                            operation_ok = m_transfer__wait_for_receive_event.WaitOne(retry_timeout);
                        }

                        if (m_transfer__running)
                        {
                            request_ok = false;
                            // Aborting a download that is still running uses the full abort, which
                            // also sends the stop command to the device.
                            AbortProcess_DownloadTransfer();
                        }
                        else
                        {
                            request_ok &= (operation_ok && m_transfer__ok);

                            // The downloaded bytes must be copied into the report before
                            // CompleteProcess_DownloadTransfer runs, because it drops
                            // m_transfer__received_storage_data.
                            if (request_ok)
                            {
                                m_current_report_file_table.m_loaded_report.UpdateFromBytes(0, m_transfer__received_storage_data);
                            }

                            CompleteProcess_DownloadTransfer();
                        }
                    }
                    else
                    {
                        request_ok = false;
                        AbortProcess_DownloadTransfer();
                    }
                }
                else
                {
                    // Any other mode, including 0, reads block by block.
                    // RunProcess_SingleBlockWiseTransfer is called directly, and its outcome is
                    // read from running and ok afterwards, without an event wait here.
                    if (StartProcess_SingleBlockWiseTransfer(
                    block_address_start,
                    block_address_end))
                    {
                        RunProcess_SingleBlockWiseTransfer();

                        if (m_transfer__running)
                        {
                            request_ok = false;
                            AbortProcess_SingleBlockWiseTransfer();
                        }
                        else
                        {
                            request_ok &= m_transfer__ok;

                            CompleteProcess_SingleBlockWiseTransfer();
                        }
                    }
                    else
                    {
                        request_ok = false;
                        AbortProcess_SingleBlockWiseTransfer();
                    }
                }
                // Request was ok?
                if (request_ok)
                {
                    // All ok. Leave the retry loop.
                    break;
                }
                else
                {
                    // Decrement retries and tray again after 5 seconds:
                    retries -= 1;
                    // Before the next attempt the connection mode is switched off for a fixed
                    // five-second pause, then switched on again. The pause also happens after the
                    // last failed attempt.
                    Probit_SetConnectionModeOtherProcess(false);
                    Thread.Sleep(5000);
                    Probit_SetConnectionModeOtherProcess(true);
                }
            }
            // Example: with max_retries 3, success on the second attempt leaves retries at 2, so
            // required_retries is 1. Success on the first attempt gives 0, and three failures give
            // 3.
            required_retries = max_retries - retries;
            // Request finished:
            if (PROBIT_REQUESTS_SHOW_LOADING)
                cLoadingHandler.SetPreloadComplete(loading_id);
            #endregion
            if (request_ok)
            {
                // Unpacking uses the block count from the meta data and runs only after a
                // successful transfer.
                m_current_report_file_table.m_loaded_report.UnpackReportFile(data_neccessary_blocks);
                if (check_for_signature_after_load)
                {
                    // Check that everything is in place for the new report file

                    if (!m_current_report_file_table.m_loaded_report.ProofSignature())
                    {
                        // invalid_signature becomes 1 when the check fails and 0 when it passes.
                        // It stays -1 when the transfer failed or no check was requested.
                        invalid_signature = 1;
                        request_ok = false;
                    }
                    else
                    {
                        invalid_signature = 0;
                    }
                }
            }

            duration_stopwatch.Stop();

            // The elapsed time of all attempts is shown in a message box only when
            // show_duration_needed is set.
            if (show_duration_needed)
                cMessageBox.Show(duration_stopwatch.Elapsed.ToString(), "");

            // The mute, the loading indicator and the connection mode are restored after all
            // attempts, on success and failure alike.
            m_com_handler.SetMuteUpdateCommunication(false);


            if (PROBIT_REQUESTS_SHOW_LOADING)
                cLoadingHandler.SetLoadingComplete(loading_id, loading_complete_duration);

            Probit_SetConnectionModeOtherProcess(false);

            // The &= can only clear the report's validity. A failed request or a bad signature
            // marks it invalid, while success keeps whatever the report already holds.
            m_current_report_file_table.m_loaded_report.m_valid &= request_ok;
            return request_ok;
        }
        /// <summary>
        /// Updates the goniometer's system date time information.
        /// </summary>
        /// <param name="no_internet_connection_available">gets set to true if there is no internet connection available</param>
        /// <returns>
        /// true: when no error occurred
        /// false: when an error occurred
        /// </returns>
        public static bool Probit_UpdateSystemDateTime(ref bool no_internet_connection_available)
        {
            // The flag is reset first, so a failed guard is not reported as a missing internet
            // connection.
            no_internet_connection_available = false;

            if (!m_probit_connected)
            {
                return false;
            }
            if (m_com_handler == null || PBInterface == null)
            {
                return false;
            }
            if (!cProbitFramework.cProbitDeviceInformation.IsProbitSite())
            {
                return false;
            }

            DateTime time_utc = DateTime.UtcNow;
            // The time comes from an NTP query, not from the local clock. A failed query is the
            // only case that sets no_internet_connection_available.
            if (!cTime.GetUTCTimeFromNTP(ref time_utc, (string)null, 2000))
            {
                no_internet_connection_available = true;
                return false;
            }

            // UXBased => 00:00:00 01.01.1970:
            UInt32 uxt_base_date = 0;
            // Formatting to a whole-second string and parsing it back as UTC keeps the instant but
            // drops the sub-second part before the conversion to Unix seconds.
            DateTimeOffset utc_date = new DateTimeOffset(DateTime.Parse(time_utc.ToString("yyyy-MM-dd HH:mm:ss"), (IFormatProvider)null, DateTimeStyles.AssumeUniversal));
            // The Unix seconds are clipped between the two constants so that the value fits the
            // UInt32 sent to the device.
            uxt_base_date = (uint)(cNumbers.Clip(utc_date.ToUnixTimeSeconds(), 4102444799, 946684800));

            UInt32 time_zone_offset = 0;

            // The standard offset, without daylight saving, is expressed in quarter hours and
            // clamped to -48..56. Example: UTC+1 gives 60 / 15 = 4, and UTC-5:30 gives -330 / 15 =
            // -22.
            sbyte tz_offset = (sbyte)(TimeZoneInfo.Local.BaseUtcOffset.TotalMinutes / 15);
            if (tz_offset < -48)
                tz_offset = -48;
            if (tz_offset > 56)
                tz_offset = 56;
            // The mask keeps the two's-complement byte: -22 becomes 0xEA (234), which is the value
            // sent.
            time_zone_offset = (UInt32)(tz_offset & 0xFF);

            UInt32 dst_activated = 0;

            // Daylight saving is sent as a separate flag, evaluated for the current local time,
            // because the offset above excludes it.
            bool daylight_saving = TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now);

            dst_activated = (UInt32)(0);
            if (daylight_saving)
                dst_activated = (UInt32)(1);

            List<cDeviceData> goniometer_datas = new List<cDeviceData>();
            // The three values are sent as DATETIME device data entries that share 0x3FFF and use
            // sub-indices 0, 1 and 2: Unix time, zone offset and daylight-saving flag.
            goniometer_datas.Add(cDeviceData.CreateFromList(
                    cDeviceDataEnums.eDeviceDataCategory.DATETIME,
                    (ushort)0x3FFF,
                    (ushort?)0,
                    cList<object>.CreateList(uxt_base_date)
                    ));
            goniometer_datas.Add(cDeviceData.CreateFromList(
                    cDeviceDataEnums.eDeviceDataCategory.DATETIME,
                    (ushort)0x3FFF,
                    (ushort?)1,
                    cList<object>.CreateList(time_zone_offset)
                    ));
            goniometer_datas.Add(cDeviceData.CreateFromList(
                    cDeviceDataEnums.eDeviceDataCategory.DATETIME,
                    (ushort)0x3FFF,
                    (ushort?)2,
                    cList<object>.CreateList(dst_activated)
                    ));

            cSessionResult session_result = null;

            // True means only that the session was opened, filled and started. Unlike the download
            // start, no answer from the device is awaited.
            if (m_com_handler.OpenNewApplicationSession(m_app_id, eSessionRetries.NO_RETRY, ref session_result)
                && PBInterface.SetDeviceDataValue(m_app_id, goniometer_datas, ref session_result)
                && m_com_handler.StartApplicationSession(m_app_id, cProbitFramework.MEDIUM_SESSION_PRIO))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the stream table's TOC blocks from the device the same way the first phase of
        /// Probit_RequestReportFileTable reads the report table, one session and one timed wait per
        /// block. The stream table's validity is then set from the result.
        /// </summary>
        public static bool Probit_RequestStreamTable()
        {
            // All guard failures return before the stream table is re-initialised, so a refused
            // request leaves it untouched.
            if (!m_probit_connected)
            {
                // No device connected
                return false;
            }
            if (m_com_handler == null || PBInterface == null)
            {
                return false;
            }
            if (!cProbitFramework.cProbitDeviceInformation.IsProbitSite())
            {
                // No goniometer site
                return false;
            }

            m_current_stream_table.Init();

            uint block_address_start = 0;
            uint block_address_end = 0;
            // Block data is stored at its offset from the stream table's own base address.
            uint data_base_address = m_current_stream_table.GetBaseBlockAddress();


            if (!m_current_stream_table.GetTOCBlockAddress(
                ref block_address_start, ref block_address_end))
            {
                return false;
            }

            ////////////////////////////////////////////
            // Request part ////////////////////////////
            ////////////////////////////////////////////
            #region Request part
            bool request_ok = true;

            Probit_SetConnectionModeOtherProcess(true);
            m_com_handler.SetMuteUpdateCommunication(true);

            int loading_id = -1;
            if (PROBIT_REQUESTS_SHOW_LOADING)
                loading_id = cLoadingHandler.StartLoading("Retrieving stream overview", "Loading stream overview",
                    "Loading stream overview complete");
            // Request stream information:
            if (request_ok)
            {
                if (StartProcess_SingleBlockWiseTransfer(
                    block_address_start,
                    block_address_end))
                {
                    // Blocks are read in order. A failed block is recorded in m_transfer__ok, and
                    // the loop still goes on to the remaining blocks.
                    for (uint i = 0; i < m_transfer__num_blocks_to_read; i++)
                    {
                        uint block_address = m_transfer__start_block_address + i;
                        uint data_block_address = block_address - data_base_address;


                        cSessionResult session_result = null;
                        if (m_com_handler.OpenNewFastApplicationSession(m_app_id,
                            eSessionRetries.SINGLE_RETRY,
                            ref session_result))
                        {
                            bool session_config_ok = true;
                            session_config_ok &= PBInterface.ReadStorageBlockToBuffer(
                                m_app_id,
                                block_address,
                                ref session_result);
                            session_config_ok &= PBInterface.GetStorageBlockBuffer(
                                m_app_id,
                                0,
                                512,
                                ref session_result);
                            if (m_connection_mode__request_pending)
                            {
                                session_config_ok &= Probit_SetConnectionMode(ref session_result, true, true);
                            }

                            if (session_config_ok)
                            {
                                // As with the report table, the event is created for each block
                                // before its session starts and is cleared once the block has been
                                // handled.
                                m_transfer__wait_for_receive_event = new AutoResetEvent(false);
                                m_transfer__received_storage_block.Init(0x00);

                                bool operation_ok = m_com_handler.StartApplicationSession(m_app_id,
                                    cProbitFramework.MEDIUM_SESSION_PRIO);
                                operation_ok &= session_result.WaitOne();
                                if (operation_ok)
                                {
                                    operation_ok &=
                                        m_transfer__wait_for_receive_event.WaitOne(PROBIT_DEFAULT_SINGLE_BLOCK_TRANSFER_TIMEOUT);
                                }

                                if (operation_ok)
                                {
                                    // Setting block into data table
                                    m_current_stream_table.
                                        UpdateFromMemoryBlock(data_block_address,
                                        m_transfer__received_storage_block);
                                }

                                m_transfer__wait_for_receive_event = null;

                                m_transfer__ok &= operation_ok;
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

                    // The loop ends the transfer itself before the accumulated ok is read and the
                    // transfer is completed.
                    m_transfer__running = false;

                    request_ok &= m_transfer__ok;
                    CompleteProcess_SingleBlockWiseTransfer();
                }
                else
                {
                    request_ok = false;
                    AbortProcess_SingleBlockWiseTransfer();
                }
            }


            // Request finished:
            if (PROBIT_REQUESTS_SHOW_LOADING)
                cLoadingHandler.SetPreloadComplete(loading_id);
            #endregion

            // The mute and the connection mode are restored before the result is returned, whether
            // the transfer succeeded or not.
            m_com_handler.SetMuteUpdateCommunication(false);

            if (PROBIT_REQUESTS_SHOW_LOADING)
                cLoadingHandler.SetLoadingComplete(loading_id, 500);

            Probit_SetConnectionModeOtherProcess(false);

            // Transfer finished:
            m_current_stream_table.SetValid(request_ok);
            return request_ok;
        }
        #endregion
    }
}
