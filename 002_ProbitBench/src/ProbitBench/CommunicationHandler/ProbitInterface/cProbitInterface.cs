using System.Collections.Generic;
using ProbitAPI;
using ProbitAPI.Global;
using ProbitConstants.Probit.Defines;
using ProbitConstants.Probit.GearsDefines;
using SupportLibrary.List;
using ProbitBench.CommunicationHandler.ApplicationSession;
using ProbitBench.ProbitFramework;

namespace ProbitBench.CommunicationHandler.ProbitInterface
{
    /// <summary>
    /// Bridges the bench to the Probit API. Each public method only queues a session function for
    /// the application id; the internal method of the same name is the callback the session runner
    /// invokes later and unpacks the parameter array built here. The bool returned by a public
    /// method reports only whether the queuing succeeded.
    /// </summary>
    internal partial class cProbitInterface
    {
        private cCommunicationHandler m_handler;
        private cProbitAPI m_probit;
        private eSessionRetries DEFAULT_SESSION_RETRIES;
        private cCommunicationHandler.eSessionQueueType DEFAULT_SESSION_QUEUE_TYPE;

        /// <summary>
        /// The handler window for an answer is (retries + 10) x timeout, so a tenth of the API's
        /// transmit timeout gives the window of the API itself.
        /// </summary>
        private int GetTimeout()
        {
            return cProbitAPI.DEFAULT_TRANSMIT_TIMEOUT / 10;
        }

        private int GetRetries()
        {
            return m_probit.GetRetries();
        }

        private ushort SetFrameID(byte id)
        {
            ushort frame_id = m_handler.GetNextFrameID(id);
            m_probit.SetFrameID(frame_id);
            return frame_id;
        }

        internal cProbitInterface(cCommunicationHandler handler, cProbitAPI probit, eSessionRetries? session_retries = null, cCommunicationHandler.eSessionQueueType? session_queue_type = null)
        {
            m_handler = handler;
            m_probit = probit;
            DEFAULT_SESSION_RETRIES = session_retries ?? eSessionRetries.NO_RETRY;
            DEFAULT_SESSION_QUEUE_TYPE = session_queue_type ?? cCommunicationHandler.eSessionQueueType.PROBIT_LOW;
        }

        private bool AddFunction(byte id, dAPIFunction function, string name, object[] parameters, ref cSessionResult result)
        {
            List<cAPIFunction> functions = new List<cAPIFunction>();
            functions.Add(new cAPIFunction(function, name, parameters));
            return m_handler.AddAPIFunctionsToApplicationSession(id, functions, DEFAULT_SESSION_RETRIES, DEFAULT_SESSION_QUEUE_TYPE, ref result);
        }

        /// <summary>
        /// One read-write device data entry with its index (or none) and its values.
        /// </summary>
        private bool SetReadWriteValue(byte id, cDeviceDataEnums.eDeviceDataID_ReadWrite data_id, ushort? index, ref cSessionResult result, params object[] values)
        {
            cDeviceData device_data = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.ReadWrite, data_id, index, new List<object>(values));
            return SetDeviceDataValue(id, cList<cDeviceData>.CreateList(device_data), ref result);
        }

        #region PUBLIC

        public bool GetDeviceInformation(byte id, cInformationDataEnums.eInformationType information_type, ref cSessionResult result)
        {
            return AddFunction(id, GetDeviceInformation, cAPIDefines.GetDeviceInformation, new object[] { information_type }, ref result);
        }

        public bool SetDeviceDataValue(byte id, List<cDeviceData> device_data_list, ref cSessionResult result)
        {
            return AddFunction(id, SetDeviceDataValue, cAPIDefines.SetDeviceDataValue, new object[] { device_data_list.ToArray() }, ref result);
        }

        public bool GetDeviceDataValue(byte id, List<cDeviceDataType> device_data_type_list, ref cSessionResult result)
        {
            return AddFunction(id, GetDeviceDataValue, cAPIDefines.GetDeviceDataValue, new object[] { device_data_type_list.ToArray() }, ref result);
        }

        public bool SetConnectionMode(byte id, bool enable, ref cSessionResult result)
        {
            return AddFunction(id, SetConnectionMode, cAPIDefines.SetConnectionMode, new object[] { enable }, ref result);
        }

        public bool SetSoftTriggerCondition(byte id, ushort soft_trigger_id, ref cSessionResult result)
        {
            return AddFunction(id, SetSoftTriggerCondition, cAPIDefines.SetSoftTriggerCondition, new object[] { soft_trigger_id }, ref result);
        }

        public bool SetupEdgeCountCompareAndTriggerPulse(byte id, ushort compare_number_of_edges, ushort pulse_delay_duration, ushort pulse_duration, double pulse_voltage, ref cSessionResult result)
        {
            return AddFunction(id, SetupEdgeCountCompareAndTriggerPulse, cAPIDefines.SetupEdgeCountCompareAndTriggerPulse, new object[] { compare_number_of_edges, pulse_delay_duration, pulse_duration, pulse_voltage }, ref result);
        }

        public bool SetupFrameDetectCompareAndTriggerTransmit(byte id, byte compare_number_of_frames, byte compare_number_of_bits, ulong compare_bit_frame, bool pipe_start, cSessionControl session_control, ref cSessionResult result)
        {
            return AddFunction(id, SetupFrameDetectCompareAndTriggerTransmit, cAPIDefines.SetupFrameDetectCompareAndTriggerTransmit, new object[] { compare_number_of_frames, compare_number_of_bits, compare_bit_frame, pipe_start, session_control }, ref result);
        }

        public bool SetupFrameDetectCompareAndTriggerBitFrame(byte id, byte compare_slot, byte compare_number_of_frames, byte compare_number_of_bits, ulong compare_bit_frame, cSessionControl session_control, cBitFrameData bit_frame, ref cSessionResult result)
        {
            return AddFunction(id, SetupFrameDetectCompareAndTriggerBitFrame, cAPIDefines.SetupFrameDetectCompareAndTriggerBitFrame, new object[] { compare_slot, compare_number_of_frames, compare_number_of_bits, compare_bit_frame, session_control, bit_frame }, ref result);
        }

        public bool StopAllFrameDetectCompares(byte id, ref cSessionResult result)
        {
            return AddFunction(id, StopAllFrameDetectCompares, cAPIDefines.StopAllFrameDetectCompares, new object[] { }, ref result);
        }

        public bool SetupMacroMode(byte id, cMacroModeEnums.eMacroMode macro_mode, ref cSessionResult result)
        {
            return AddFunction(id, SetupMacroMode, cAPIDefines.SetupMacroMode, new object[] { macro_mode }, ref result);
        }

        public bool AddWaitToMacro(byte id, uint wait_duration, ref cSessionResult result)
        {
            return AddFunction(id, AddWaitToMacro, cAPIDefines.AddWaitToMacro, new object[] { wait_duration }, ref result);
        }

        public bool AddDeviceDataToMacro(byte id, cDeviceData device_data, uint setup_duration, ref cSessionResult result)
        {
            return AddFunction(id, AddDeviceDataToMacro, cAPIDefines.AddDeviceDataToMacro, new object[] { device_data, setup_duration }, ref result);
        }

        public bool ResetDevice(byte id, ref cSessionResult result)
        {
            return AddFunction(id, ResetDevice, cAPIDefines.ResetDevice, new object[] { }, ref result);
        }

        public bool BuildSessionBufferTiming(byte id, bool buffer_clear, cSessionControl session_control, List<cTimingData> timings, ref cSessionResult result)
        {
            return AddFunction(id, BuildSessionBufferTiming, cAPIDefines.BuildSessionBufferTiming, new object[] { buffer_clear, session_control, timings.ToArray() }, ref result);
        }

        /// <summary>
        /// frame holds the start bit and frame_size counts it; the frame is built into the session
        /// buffer.
        /// </summary>
        public bool BuildBitFrame2(byte id, ulong frame, byte frame_size, ushort te_high, ushort te_low, byte rise_time, byte fall_time, bool clear_buffer, cSessionControl session_control, ref cSessionResult result)
        {
            cBitFrameData bit_frame = new cBitFrameData(te_high, te_low, rise_time, fall_time, true, frame_size, frame, 0, false);
            return AddFunction(id, BuildSessionBufferBitFrame, cAPIDefines.BuildSessionBufferBitFrame, new object[] { clear_buffer, session_control, bit_frame }, ref result);
        }

        /// <summary>
        /// The frame is added to the session pipe; the last frame of a session starts the pipe.
        /// </summary>
        public bool AddBitFrame2(byte id, ulong frame, byte frame_size, ushort te_high, ushort te_low, byte rise_time, byte fall_time, cSessionControl session_control, bool clear_buffer, bool last_frame, ref cSessionResult result)
        {
            cBitFrameData bit_frame = new cBitFrameData(te_high, te_low, rise_time, fall_time, true, frame_size, frame, 0, false);
            return AddFunction(id, AddSessionPipeBitFrame, cAPIDefines.AddSessionPipeBitFrame, new object[] { clear_buffer, last_frame, session_control, bit_frame }, ref result);
        }

        /// <summary>
        /// A 16 bit DALI forward frame: the start bit is put in front of the two bytes (17 bits).
        /// </summary>
        public bool AddDALIForwardFrame(byte id, bool clear_buffer, bool last_frame, byte ff1, byte ff0, ushort te_high, ushort te_low, byte rise_time, byte fall_time, cSessionControl session_control, ref cSessionResult result)
        {
            ulong frame = 0x10000UL | ((ulong)ff1 << 8) | ff0;
            return AddBitFrame2(id, frame, 17, te_high, te_low, rise_time, fall_time, session_control, clear_buffer, last_frame, ref result);
        }

        public bool StopCurrentSessionTransmission(byte id, ref cSessionResult result)
        {
            return AddFunction(id, StopCurrentSessionTransmission, cAPIDefines.StopCurrentSessionTransmission, new object[] { }, ref result);
        }

        public bool ClearSessionBufferAndSessionPipe(byte id, ref cSessionResult result)
        {
            return AddFunction(id, ClearSessionBufferAndSessionPipe, cAPIDefines.ClearSessionBufferAndSessionPipe, new object[] { }, ref result);
        }

        public bool SetGearDataValue(byte id, cGearsAddressMask gears, List<cGearData> gear_data_list, ref cSessionResult result)
        {
            return AddFunction(id, SetGearDataValue, cAPIDefines.SetGearDataValue, new object[] { gears, gear_data_list.ToArray() }, ref result);
        }

        public bool GetGearDataValue(byte id, byte gear, List<cGearDataType> gear_data_type_list, ref cSessionResult result)
        {
            return AddFunction(id, GetGearDataValue, cAPIDefines.GetGearDataValue, new object[] { gear, gear_data_type_list.ToArray() }, ref result);
        }

        public bool ResetGear(byte id, cGearsAddressMask gears, ref cSessionResult result)
        {
            return AddFunction(id, ResetGear, cAPIDefines.ResetGear, new object[] { gears }, ref result);
        }

        public bool LockGearsSimulation(byte id, bool _lock, ref cSessionResult result)
        {
            return AddFunction(id, LockGearsSimulation, cAPIDefines.LockGearsSimulation, new object[] { _lock }, ref result);
        }

        public bool ReadStorageBlockToBuffer(byte id, uint block_address, ref cSessionResult result)
        {
            return AddFunction(id, ReadStorageBlockToBuffer, cAPIDefines.ReadStorageBlockToBuffer, new object[] { block_address }, ref result);
        }

        public bool WriteBufferToStorageBlock(byte id, uint block_address, ref cSessionResult result)
        {
            return AddFunction(id, WriteBufferToStorageBlock, cAPIDefines.WriteBufferToStorageBlock, new object[] { block_address }, ref result);
        }

        public bool GetStorageBlockBuffer(byte id, int in_block_address, int number_of_bytes, ref cSessionResult result)
        {
            return AddFunction(id, GetStorageBlockBuffer, cAPIDefines.GetStorageBlockBuffer, new object[] { (uint)in_block_address, (uint)number_of_bytes }, ref result);
        }

        public bool SetStorageBlockBuffer(byte id, int in_block_address, List<byte> buffer_data, ref cSessionResult result)
        {
            return AddFunction(id, SetStorageBlockBuffer, cAPIDefines.SetStorageBlockBuffer, new object[] { (uint)in_block_address, buffer_data.ToArray() }, ref result);
        }

        public bool StartStorageBlockDownload(byte id, uint start_block_address, ushort number_of_blocks, byte read_delay_every_N_blocks, byte read_delay_in_ms, ref cSessionResult result)
        {
            return AddFunction(id, StartStorageBlockDownload, cAPIDefines.StartStorageBlockDownload, new object[] { start_block_address, number_of_blocks, read_delay_every_N_blocks, read_delay_in_ms }, ref result);
        }

        public bool StopStorageBlockDownload(byte id, ref cSessionResult result)
        {
            return AddFunction(id, StopStorageBlockDownload, cAPIDefines.StopStorageBlockDownload, new object[] { }, ref result);
        }

        public bool SetChallenge(byte id, byte challenge_operation, List<byte> challenge_input, int challenge_timeout_in_ms, ref cSessionResult result)
        {
            return AddFunction(id, SetChallenge, cAPIDefines.SetChallenge, new object[] { challenge_operation, challenge_input, challenge_timeout_in_ms }, ref result);
        }

        // Device data setters: each builds the read-write device data the device reports back in
        // its updates (cProbitDeviceData.UpdateDeviceValues reads the same ids and value types).

        public bool SetTestRunningLED(byte id, bool on, ref cSessionResult result)
        {
            return SetReadWriteValue(id, cDeviceDataEnums.eDeviceDataID_ReadWrite.TEST_RUNNING_LED, null, ref result, on);
        }

        public bool SetExternalTriggerPort(byte id, bool on, cDeviceDataEnums.eExternalTriggerCouplingMode coupling_mode, int coupling_mode_parameter, ref cSessionResult result)
        {
            return SetReadWriteValue(id, cDeviceDataEnums.eDeviceDataID_ReadWrite.EXTERNAL_TRIGGER_PORT, null, ref result, on, (byte)coupling_mode, (ushort)coupling_mode_parameter);
        }

        public bool SetDigitalOut(byte id, byte out_number, bool on, ref cSessionResult result)
        {
            return SetReadWriteValue(id, cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_OUT, out_number, ref result, on);
        }

        public bool SetDigitalSwitch(byte id, byte switch_number, bool on, bool ignore_delay, ref cSessionResult result)
        {
            return SetReadWriteValue(id, cDeviceDataEnums.eDeviceDataID_ReadWrite.DIGITAL_SWITCH, switch_number, ref result, on, ignore_delay);
        }

        public bool SetMainsStageSelect(byte id, cDeviceDataEnums.eMainsStageSelect stage_select, ref cSessionResult result)
        {
            return SetReadWriteValue(id, cDeviceDataEnums.eDeviceDataID_ReadWrite.MAINS_STAGE, null, ref result, (byte)stage_select);
        }

        public bool SetSupplyOnDUT(byte id, bool on, ref cSessionResult result)
        {
            return SetReadWriteValue(id, cDeviceDataEnums.eDeviceDataID_ReadWrite.SUPPLY_ON_DUT, null, ref result, on);
        }

        public bool SetSupplyOnDALI(byte id, bool on, ref cSessionResult result)
        {
            return SetReadWriteValue(id, cDeviceDataEnums.eDeviceDataID_ReadWrite.SUPPLY_ON_DALI, null, ref result, on);
        }

        public bool SetDALITerminalDUTConnect(byte id, bool connect, ref cSessionResult result)
        {
            return SetReadWriteValue(id, cDeviceDataEnums.eDeviceDataID_ReadWrite.DALI_TERMINAL_DUT_CONNECTED, null, ref result, connect);
        }

        public bool SetDALITerminalPolarityInvert(byte id, bool invert, ref cSessionResult result)
        {
            return SetReadWriteValue(id, cDeviceDataEnums.eDeviceDataID_ReadWrite.DALI_TERMINAL_POLARITY_INVERTED, null, ref result, invert);
        }

        public bool SetSnubberSelect(byte id, cDeviceDataEnums.eSnubberSelect snubber_select, ref cSessionResult result)
        {
            return SetReadWriteValue(id, cDeviceDataEnums.eDeviceDataID_ReadWrite.SNUBBER, null, ref result, (byte)snubber_select);
        }

        public bool SetBPSStageSelect(byte id, cDeviceDataEnums.eBPSStageSelect stage_select, bool ignore_delay, ref cSessionResult result)
        {
            return SetReadWriteValue(id, cDeviceDataEnums.eDeviceDataID_ReadWrite.BPS_STAGE, null, ref result, (byte)stage_select, ignore_delay);
        }

        /// <summary>
        /// Stage and snubber go out in one device data list, so in a single queued call.
        /// </summary>
        public bool SetSnubberAndBPSStageSelect(byte id, cDeviceDataEnums.eBPSStageSelect stage_select, cDeviceDataEnums.eSnubberSelect snubber_select, bool ignore_delay, ref cSessionResult result)
        {
            cDeviceData snubber = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.ReadWrite, cDeviceDataEnums.eDeviceDataID_ReadWrite.SNUBBER, null, cList<object>.CreateList((byte)snubber_select));
            cDeviceData stage = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.ReadWrite, cDeviceDataEnums.eDeviceDataID_ReadWrite.BPS_STAGE, null, cList<object>.CreateList((byte)stage_select, ignore_delay));
            return SetDeviceDataValue(id, cList<cDeviceData>.CreateList(snubber, stage), ref result);
        }

        /// <summary>
        /// change_duration (ms) goes in the index slot; null changes at once.
        /// </summary>
        public bool SetBPSVoltageLevel(byte id, double voltage, ushort? change_duration, ref cSessionResult result)
        {
            return SetReadWriteValue(id, cDeviceDataEnums.eDeviceDataID_ReadWrite.BPS, change_duration, ref result, new cVoltage(voltage));
        }

        public bool SetBPSCurrentLimit(byte id, double current_limit, ref cSessionResult result)
        {
            return SetReadWriteValue(id, cDeviceDataEnums.eDeviceDataID_ReadWrite.BPS_LIMIT, null, ref result, new cCurrent(current_limit));
        }

        public bool SetTransmitterStageSelect(byte id, cDeviceDataEnums.eTransmitterStageSelect stage_select, ref cSessionResult result)
        {
            return SetReadWriteValue(id, cDeviceDataEnums.eDeviceDataID_ReadWrite.TRANSMITTER_STAGE, null, ref result, (byte)stage_select);
        }

        public bool SetTransmitterHighLevel(byte id, double voltage, ref cSessionResult result)
        {
            return SetReadWriteValue(id, cDeviceDataEnums.eDeviceDataID_ReadWrite.TRANSMITTER_HIGH_LEVEL, null, ref result, new cVoltage(voltage));
        }

        public bool SetTransmitterLowLevel(byte id, double voltage, ref cSessionResult result)
        {
            return SetReadWriteValue(id, cDeviceDataEnums.eDeviceDataID_ReadWrite.TRANSMITTER_LOW_LEVEL, null, ref result, new cVoltage(voltage));
        }

        public bool SetActualTransmitterVoltageLevel(byte id, double voltage, byte transition_time_in_us, ushort? change_duration_in_ms, ref cSessionResult result)
        {
            return SetReadWriteValue(id, cDeviceDataEnums.eDeviceDataID_ReadWrite.ACTUAL_TRANSMITTER_VOLTAGE, change_duration_in_ms, ref result, new cVoltage(voltage), transition_time_in_us);
        }

        public bool SetClampinModeEnable(byte id, bool enable, ref cSessionResult result)
        {
            return SetReadWriteValue(id, cDeviceDataEnums.eDeviceDataID_ReadWrite.CLAMPING_MODE_ENABLE, null, ref result, enable);
        }

        public bool SetClampingTransmitterVoltageLevel(byte id, double voltage, ref cSessionResult result)
        {
            return SetReadWriteValue(id, cDeviceDataEnums.eDeviceDataID_ReadWrite.CLAMPING_TRANSMITTER_VOLTAGE, null, ref result, new cVoltage(voltage));
        }

        public bool SetCurrentMeasureTerminalForceBridge(byte id, bool enable, ref cSessionResult result)
        {
            return SetReadWriteValue(id, cDeviceDataEnums.eDeviceDataID_ReadWrite.CURRENT_MEASURE_TERMINAL_FORCE_BRIDGE, null, ref result, enable);
        }

        // Device data readers: the value is requested from the device; the answer updates
        // cProbitDeviceData. With wait the call blocks until the session is finished, otherwise
        // the last known value is returned.

        private bool RequestReadOnlyValue(byte id, cDeviceDataEnums.eDeviceDataID_ReadOnly data_id, int index, bool wait)
        {
            cSessionResult result = null;
            if (GetDeviceDataValue(id, cList<cDeviceDataType>.CreateList(new cDeviceDataType(cDeviceDataEnums.eDeviceDataCategory.ReadOnly, (int)data_id, index)), ref result))
            {
                return !wait || (result.WaitOne() && result.GetResult() == eSessionResult.FINISHED_OK);
            }
            return false;
        }

        public bool GetAnalogIn(byte id, int index, out ushort? value, bool wait)
        {
            value = null;
            if (RequestReadOnlyValue(id, cDeviceDataEnums.eDeviceDataID_ReadOnly.ANALOG_IN, index, wait))
            {
                lock (cProbitFramework.cProbitDeviceData.m_device_data_change_lock)
                {
                    if (index == cProbitFramework.cProbitDeviceData.ANA_IN_DALI_BUS_INDEX)
                    {
                        value = cProbitFramework.cProbitDeviceData.analog_in_value_dali_bus;
                    }
                    else if (index >= 0 && index < cProbitFramework.cProbitDeviceData.NUM_ANA_IN)
                    {
                        value = cProbitFramework.cProbitDeviceData.analog_in_value[index];
                    }
                }
            }
            return value.HasValue;
        }

        public bool GetDigitalIn(byte id, int index, out bool? value, bool wait)
        {
            value = null;
            if (RequestReadOnlyValue(id, cDeviceDataEnums.eDeviceDataID_ReadOnly.DIGITAL_IN, index, wait) && index >= 0 && index < cProbitFramework.cProbitDeviceData.NUM_DIG_IN)
            {
                lock (cProbitFramework.cProbitDeviceData.m_device_data_change_lock)
                {
                    value = cProbitFramework.cProbitDeviceData.digital_in_value[index];
                }
            }
            return value.HasValue;
        }

        /// <summary>
        /// Always waits for the answer; SCOPE_CURRENT_VALUE_INDEX reads the current value.
        /// </summary>
        public bool GetScopeData(byte id, int index, out byte? value)
        {
            value = null;
            if (RequestReadOnlyValue(id, cDeviceDataEnums.eDeviceDataID_ReadOnly.SCOPE, index, true))
            {
                lock (cProbitFramework.cProbitDeviceData.m_device_data_change_lock)
                {
                    if (index == cProbitFramework.cProbitDeviceData.SCOPE_CURRENT_VALUE_INDEX)
                    {
                        value = cProbitFramework.cProbitDeviceData.scope_current_value;
                    }
                    else if (index >= 0 && index < cProbitFramework.cProbitDeviceData.NUM_SCOPE_DATA)
                    {
                        value = cProbitFramework.cProbitDeviceData.scope_value[index];
                    }
                }
            }
            return value.HasValue;
        }
        #endregion

        #region PRIVATE
        internal eAPICallResult GetAPICallResult(Defines.eProbitResult result)
        {
            switch (result)
            {
                case Defines.eProbitResult.OK:
                    return eAPICallResult.OK;
                case Defines.eProbitResult.EXECUTION_ERROR:
                    return eAPICallResult.ERROR;
                default:
                    return eAPICallResult.UNKNOWN_ERROR;
            }
        }

        /// <summary>
        /// Called by every callback once its count check passed: every run draws a fresh frame id,
        /// so a retried session gets new ids.
        /// </summary>
        private void SetCallInfo(byte id, ref ushort frame_id, ref int retries, ref int timeout)
        {
            frame_id = SetFrameID(id);
            retries = GetRetries();
            timeout = GetTimeout();
        }

        /// <summary>
        /// The session id of a queued control is drawn when the call runs (the application id).
        /// </summary>
        private cSessionControl GetSessionControl(byte id, object o)
        {
            cSessionControl session_control = (cSessionControl)o;
            session_control.m_session_id = id;
            return session_control;
        }

        internal eAPICallResult GetDeviceInformation(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 1)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.GetDeviceInformation((cInformationDataEnums.eInformationType)o[0]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult SetDeviceDataValue(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 1)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.SetDeviceDataValue((cDeviceData[])o[0]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult GetDeviceDataValue(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 1)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.GetDeviceDataValue((cDeviceDataType[])o[0]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult SetConnectionMode(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 1)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.SetConnectionMode((bool)o[0]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult SetSoftTriggerCondition(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 1)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.SetSoftTriggerCondition((ushort)o[0]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult SetupEdgeCountCompareAndTriggerPulse(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 4)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.SetupEdgeCountCompareAndTriggerPulse((ushort)o[0], (ushort)o[1], (ushort)o[2], (double)o[3]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult SetupFrameDetectCompareAndTriggerTransmit(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 5)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.SetupFrameDetectCompareAndTriggerTransmit((byte)o[0], (byte)o[1], (ulong)o[2], (bool)o[3], GetSessionControl(id, o[4])));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult SetupFrameDetectCompareAndTriggerBitFrame(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 6)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.SetupFrameDetectCompareAndTriggerForBitFrame((byte)o[0], (byte)o[1], (byte)o[2], (ulong)o[3], GetSessionControl(id, o[4]), (cBitFrameData)o[5]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult StopAllFrameDetectCompares(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 0)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.StopAllFrameDetectCompares());
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult SetupMacroMode(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 1)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.SetupMacroMode((cMacroModeEnums.eMacroMode)o[0]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult AddWaitToMacro(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 1)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.AddWaitToMacro((uint)o[0]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult AddDeviceDataToMacro(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 2)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.AddDeviceDataToMacro((cDeviceData)o[0], (uint)o[1]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult ResetDevice(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 0)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.ResetDevice());
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult BuildSessionBufferTiming(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 3)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.BuildSessionBufferTiming((bool)o[0], GetSessionControl(id, o[1]), (cTimingData[])o[2]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult BuildSessionBufferBitFrame(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 3)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.BuildSessionBufferBitFrame((bool)o[0], GetSessionControl(id, o[1]), (cBitFrameData)o[2]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult AddSessionPipeBitFrame(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 4)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.AddSessionPipeBitFrame((bool)o[0], (bool)o[1], GetSessionControl(id, o[2]), (cBitFrameData)o[3]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult StopCurrentSessionTransmission(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 0)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.StopCurrentSessionTransmission());
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult ClearSessionBufferAndSessionPipe(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 0)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.ClearSessionBufferAndSessionPipe());
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult SetGearDataValue(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 2)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.SetGearDataValue(id, (cGearsAddressMask)o[0], (cGearData[])o[1]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult GetGearDataValue(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 2)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.GetGearDataValue((byte)o[0], (cGearDataType[])o[1]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult ResetGear(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 1)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.ResetGear((cGearsAddressMask)o[0]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult LockGearsSimulation(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 1)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.LockGearsSimulation((bool)o[0]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult ReadStorageBlockToBuffer(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 1)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.ReadStorageBlockToBuffer((uint)o[0]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult WriteBufferToStorageBlock(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 1)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.WriteBufferToStorageBlock((uint)o[0]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult GetStorageBlockBuffer(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 2)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.GetStorageBlockBuffer((uint)o[0], (uint)o[1]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult SetStorageBlockBuffer(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 2)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.SetStorageBlockBuffer((uint)o[0], (byte[])o[1]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult StartStorageBlockDownload(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 4)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.StartStorageBlockDownload((uint)o[0], (ushort)o[1], (byte)o[2], (byte)o[3]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        internal eAPICallResult StopStorageBlockDownload(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 0)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                return GetAPICallResult(m_probit.StopStorageBlockDownload());
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }

        /// <summary>
        /// The challenge answer may take long: the handler waits for the challenge timeout.
        /// </summary>
        internal eAPICallResult SetChallenge(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 3)
            {
                SetCallInfo(id, ref frame_id, ref retries, ref timeout);
                timeout = (int)o[2] / 10;
                return GetAPICallResult(m_probit.SetChallenge((byte)o[0], (List<byte>)o[1], (int)o[2]));
            }
            return eAPICallResult.UNKNOWN_ERROR;
        }
        #endregion
    }
}
