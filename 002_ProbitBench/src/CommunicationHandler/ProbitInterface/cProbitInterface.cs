/*
 * Queues Probit device calls onto application sessions held by cCommunicationHandler and runs them
 * later against cProbitAPI. Each public method packs its arguments into a cAPIFunction along with
 * a delegate to the matching internal wrapper and a name, then passes a one-item list to
 * AddAPIFunctionsToApplicationSession using the handler's default retries and priority. When the
 * session runs that call, the wrapper checks the argument count and casts the elements back. It
 * then gets a frame id, a retry count and, where needed, a change id from the handler, calls
 * cProbitAPI, and maps the outcome through GetAPICallResult. The device-data setters are
 * shorthands that build cDeviceData entries and route them through SetDeviceDataValue.
 */
using System.Collections.Generic;
using System.Linq;
using CommunicationHandler.ApplicationSession.Classes;
using CommunicationHandler.Global;
using ProbitAPI;
using ProbitConstants.Probit.GearsDefines;
using SupportLibrary.List;
using ProbitConstants.Probit.Defines;

namespace CommunicationHandler.ProbitInterface
{
    /// <summary>
    /// Holds no state of its own beyond the two references, so frame ids, change ids, retries and
    /// result mapping all come from the handler each time a wrapper runs.
    /// </summary>
    public class cProbitInterface
    {
        /// <summary>
        /// Queue owner and the source of frame ids, change ids, retry counts, default retries and
        /// priority, and result mapping; every public method reaches a session only through it.
        /// </summary>
        private cCommunicationHandler m_handler;
        /// <summary>
        /// Public methods never call this object; device traffic happens only when a session
        /// invokes one of the internal wrappers below.
        /// </summary>
        private cProbitAPI m_probit;

        /// <summary>
        /// Internal, so only code in the same assembly can create the interface; both references
        /// are stored as given with no null check, and a null handler fails on the first public
        /// call when it reads the default retries.
        /// </summary>
        internal cProbitInterface(cCommunicationHandler handler, cProbitAPI probit)
        {
            m_handler = handler;
            m_probit = probit; 
        }

        #region PUBLIC

        /// <summary>
        /// Builds one BASIC_STAGE entry with no index (the null third argument) and the byte value
        /// boxed in a one-element list, then returns whatever SetDeviceDataValue returns, which is
        /// the queueing result from the handler.
        /// </summary>
        public bool SetStageSelect(byte id, byte stage_select, ref cSessionResult result)
        {
            // The enum member is cast to ushort because that is how the name is passed to
            // CreateFromList; the category stays an enum value.
            cDeviceData devicedata_to_set = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.BASIC_STAGE, (ushort)cDeviceDataEnums.eDeviceDataName.BASIC_STAGE.STAGE_SELECT, null, cList<object>.CreateList(stage_select));
            return this.SetDeviceDataValue(id, cList<cDeviceData>.CreateList(devicedata_to_set), ref result);
        }

        public bool SetActualLevel(byte id, double actual_level, ref cSessionResult result)
        {
            // Unlike most setters here, the entry goes under the MASTER_LOOP category, and the
            // value is a double.
            cDeviceData devicedata_to_set = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.MASTER_LOOP, (ushort)cDeviceDataEnums.eDeviceDataName.MASTER_LOOP.ACTUAL_LEVEL, null, cList<object>.CreateList(actual_level));
            return this.SetDeviceDataValue(id,cList<cDeviceData>.CreateList(devicedata_to_set), ref result);           
        }

        public bool SetHighAndLowLevel(byte id, double high_level, double low_level, ref cSessionResult result)
        {
            // Both entries are built here and sent in a single list, so one cAPIFunction and one
            // device call carry the high and low levels together, in that order.
            cDeviceData devicedata_high = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.BASIC_STAGE, (ushort)cDeviceDataEnums.eDeviceDataName.BASIC_STAGE.HIGH_LEVEL, null, cList<object>.CreateList(high_level));
            cDeviceData devicedata_low = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.BASIC_STAGE, (ushort)cDeviceDataEnums.eDeviceDataName.BASIC_STAGE.LOW_LEVEL, null, cList<object>.CreateList(low_level));
            // The list order (high, then low) is the order of the array the wrapper hands to
            // SetDeviceDataValue.
            List<cDeviceData> device_data_list = cList<cDeviceData>.CreateList(devicedata_high, devicedata_low);
            return this.SetDeviceDataValue(id, device_data_list, ref result);
        }

        public bool SetThresholdLevel(byte id, double threshold_level, ref cSessionResult result)
        {
            // Same single-entry pattern as SetStageSelect, with the threshold boxed as a double.
            cDeviceData devicedata_to_set = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.BASIC_STAGE, (ushort)cDeviceDataEnums.eDeviceDataName.BASIC_STAGE.THRESHOLD_LEVEL, null, cList<object>.CreateList(threshold_level));
            return this.SetDeviceDataValue(id, cList<cDeviceData>.CreateList(devicedata_to_set), ref result);           
        }

        public bool SetCurrentLimit(byte id, double current_limit, ref cSessionResult result)
        {
            // Same single-entry pattern, with the limit boxed as a double.
            cDeviceData devicedata_to_set = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.BASIC_STAGE, (ushort)cDeviceDataEnums.eDeviceDataName.BASIC_STAGE.CURRENT_LIMIT, null, cList<object>.CreateList(current_limit));
            return this.SetDeviceDataValue(id, cList<cDeviceData>.CreateList(devicedata_to_set), ref result);           
        }

        public bool SetBasicStageRiseAndFallTime(byte id, byte rise_time_select, byte fall_time_select, ref cSessionResult result)
        {
            // Rise and fall selectors are bytes and, as with the levels above, travel in one list
            // and so in one queued device call.
            cDeviceData devicedata_rise = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.BASIC_STAGE, (ushort)cDeviceDataEnums.eDeviceDataName.BASIC_STAGE.RISE_TIME_SELECT, null, cList<object>.CreateList(rise_time_select));
            cDeviceData devicedata_fall = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.BASIC_STAGE, (ushort)cDeviceDataEnums.eDeviceDataName.BASIC_STAGE.FALL_TIME_SELECT, null, cList<object>.CreateList(fall_time_select));
            List<cDeviceData> device_data_list = cList<cDeviceData>.CreateList(devicedata_rise, devicedata_fall);
            return this.SetDeviceDataValue(id, device_data_list, ref result);
        }

        public bool SetDigitalSwitch(byte id, byte switch_number, bool on, ref cSessionResult result)
        {
            // The name argument here is the literal 1, not an enum member, and switch_number fills
            // the third argument that every other setter leaves null; the switch state is the
            // boxed bool.
            cDeviceData devicedata_to_set = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.BASIC_STAGE, 1, switch_number, cList<object>.CreateList(on));
            return this.SetDeviceDataValue(id, cList<cDeviceData>.CreateList(devicedata_to_set), ref result);           
        }

        public bool SetSnubberSelect(byte id, byte snubber_select, ref cSessionResult result)
        {
            // Snubber choice is passed as a byte selector, not a bool.
            cDeviceData devicedata_to_set = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.BASIC_STAGE, (ushort)cDeviceDataEnums.eDeviceDataName.BASIC_STAGE.SNUBBER_SELECT, null, cList<object>.CreateList(snubber_select));
            return this.SetDeviceDataValue(id, cList<cDeviceData>.CreateList(devicedata_to_set), ref result);           
        }

        public bool SetPolaritySelect(byte id, bool invert_polarity, ref cSessionResult result)
        {
            // The bool is stored as given, so true requests inverted polarity.
            cDeviceData devicedata_to_set = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.BASIC_STAGE, (ushort)cDeviceDataEnums.eDeviceDataName.BASIC_STAGE.POLARITY_SELECT, null, cList<object>.CreateList(invert_polarity));
            return this.SetDeviceDataValue(id, cList<cDeviceData>.CreateList(devicedata_to_set), ref result);           
        }

        public bool SetCurrentSinkSelect(byte id, bool current_sink, ref cSessionResult result)
        {
            // Single BASIC_STAGE entry carrying a boxed bool.
            cDeviceData devicedata_to_set = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.BASIC_STAGE, (ushort)cDeviceDataEnums.eDeviceDataName.BASIC_STAGE.CURRENT_SINK_SELECT, null, cList<object>.CreateList(current_sink));
            return this.SetDeviceDataValue(id, cList<cDeviceData>.CreateList(devicedata_to_set), ref result);           
        }

        public bool SetSupplyOnDALISelect(byte id, bool on, ref cSessionResult result)
        {
            // Single BASIC_STAGE entry carrying a boxed bool.
            cDeviceData devicedata_to_set = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.BASIC_STAGE, (ushort)cDeviceDataEnums.eDeviceDataName.BASIC_STAGE.SUPPLY_DALI_SELECT, null, cList<object>.CreateList(on));
            return this.SetDeviceDataValue(id, cList<cDeviceData>.CreateList(devicedata_to_set), ref result);           
        }

        public bool SetSupplyOnDUTSelect(byte id, bool on, ref cSessionResult result)
        {
            // Single BASIC_STAGE entry carrying a boxed bool.
            cDeviceData devicedata_to_set = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.BASIC_STAGE, (ushort)cDeviceDataEnums.eDeviceDataName.BASIC_STAGE.SUPPLY_DUT_SELECT, null, cList<object>.CreateList(on));
            return this.SetDeviceDataValue(id, cList<cDeviceData>.CreateList(devicedata_to_set), ref result);           
        }

        public bool SetTestRunning(byte id, bool on, ref cSessionResult result)
        {
            // Single BASIC_STAGE entry carrying a boxed bool.
            cDeviceData devicedata_to_set = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.BASIC_STAGE, (ushort)cDeviceDataEnums.eDeviceDataName.BASIC_STAGE.TEST_RUNNING, null, cList<object>.CreateList(on));
            return this.SetDeviceDataValue(id, cList<cDeviceData>.CreateList(devicedata_to_set), ref result); 
        }

        public bool SetExternalTrigger(byte id, bool on, ref cSessionResult result)
        {
            // MASTER_LOOP entry, like SetActualLevel, carrying a boxed bool.
            cDeviceData devicedata_to_set = cDeviceData.CreateFromList(cDeviceDataEnums.eDeviceDataCategory.MASTER_LOOP, (ushort)cDeviceDataEnums.eDeviceDataName.MASTER_LOOP.EXTERNAL_TRIGGER, null, cList<object>.CreateList(on));
            return this.SetDeviceDataValue(id, cList<cDeviceData>.CreateList(devicedata_to_set), ref result); 
        }

        /// <summary>
        /// Turns the int gear into a cGearsAddressMask and wraps the single cGearData in a list;
        /// all three int overloads end in the mask overload further down.
        /// </summary>
        public bool SetGearDataValue(byte id, int gear, cGearData gear_data, ref cSessionResult result)
        {
            return SetGearDataValue(id, new cGearsAddressMask(gear), cList<cGearData>.CreateList(gear_data), ref result);
        }

        /// <summary>
        /// Same conversion of the int gear to a mask, passing the caller's list through unchanged.
        /// </summary>
        public bool SetGearDataValue(byte id, int gear, List<cGearData> gear_data_list, ref cSessionResult result)
        {
            return SetGearDataValue(id, new cGearsAddressMask(gear), gear_data_list, ref result);
        }

        /// <summary>
        /// CreateFromVariables turns the one variable into the gear-data list the mask overload
        /// needs.
        /// </summary>
        public bool SetGearDataValue(byte id, int gear, aGearDataValue single_gear_data_variable, ref cSessionResult result)
        {
            return SetGearDataValue(id, new cGearsAddressMask(gear), cGearData.CreateFromVariables(single_gear_data_variable), ref result);
        }

        /// <summary>
        /// Only the variable's m_data_type is read, so its current value plays no part in the
        /// request.
        /// </summary>
        public bool GetGearDataValue(byte id, byte gear, aGearDataValue single_gear_data_variable, ref cSessionResult result)
        {
            return GetGearDataValue(id, gear, cList<cGearDataType>.CreateList(single_gear_data_variable.m_data_type), ref result);
        }

        /// <summary>
        /// The parameters map onto the queued argument order that the wrapper reads back:
        /// buffer_clear, then a cSessionControl, then the timing array.
        /// </summary>
        public bool AddSessionBufferTiming(byte id, bool buffer_clear, ushort minimum_idle_time, ushort session_loops, List<cTimingData> timings, ref cSessionResult result)
        {
            // A fresh one-item list, because AddAPIFunctionsToApplicationSession takes a list of
            // calls.
            List<cAPIFunction> api_functions = new List<cAPIFunction>();
            // The method group resolves to the internal overload with the (byte, object[], ref
            // ushort, ref int) shape, and the string is the name stored with the call.
            api_functions.Add(new cAPIFunction
                                  (
                                          AddSessionBufferTiming,
                                          "AddSessionBufferTiming", 
                                          buffer_clear, new cSessionControl((ushort)0, session_loops, minimum_idle_time), timings.ToArray()
                                  )
                              );
            // timings.ToArray earlier copies the list when the call is queued, so later changes to
            // the caller's list do not reach the device; a null list throws a
            // NullReferenceException before anything is queued.
            return m_handler.AddAPIFunctionsToApplicationSession(id, api_functions, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// Same pattern as AddSessionBufferTiming, with bit frames in place of timings; the wrapper
        /// sets the session id when the call runs.
        /// </summary>
        public bool AddSessionBufferBitFrame(byte id, bool buffer_clear, ushort minimum_idle_time, ushort session_loops, List<cBitFrameData> bit_frames, ref cSessionResult result)
        {
            List<cAPIFunction> api_functions = new List<cAPIFunction>();
            api_functions.Add(new cAPIFunction
                                  (
                                          AddSessionBufferBitFrame,
                                          "AddSessionBufferBitFrame",
                                          buffer_clear, new cSessionControl((ushort)0, session_loops, minimum_idle_time), bit_frames.ToArray()
                                  )
                              );
            return m_handler.AddAPIFunctionsToApplicationSession(id, api_functions, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// Carries four arguments in the order pipe_clear, pipe_start, control, frames, which is
        /// exactly the order the wrapper casts them back.
        /// </summary>
        public bool AddSessionPipeBitFrame(byte id, bool pipe_clear, bool pipe_start, ushort minimum_idle_time, ushort session_loops, List<cBitFrameData> bit_frames, ref cSessionResult result)
        {
            List<cAPIFunction> api_functions = new List<cAPIFunction>();
            api_functions.Add(new cAPIFunction
                                  (
                                          AddSessionPipeBitFrame,
                                          "AddSessionPipeBitFrame",
                                          pipe_clear, pipe_start, new cSessionControl((ushort)0, session_loops, minimum_idle_time), bit_frames.ToArray()
                                  )
                              );
            return m_handler.AddAPIFunctionsToApplicationSession(id, api_functions, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// No extra arguments are given, and the wrapper requires its argument array to be non-null
        /// and empty.
        /// </summary>
        public bool StopCurrentSessionTransmission(byte id, ref cSessionResult result)
        {
            List<cAPIFunction> api_functions = new List<cAPIFunction>();
            api_functions.Add(new cAPIFunction
                                  (
                                          StopCurrentSessionTransmission,
                                          "StopCurrentSessionTransmission"
                                  )
                              );
            return m_handler.AddAPIFunctionsToApplicationSession(id, api_functions, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// Argument-free like StopCurrentSessionTransmission, so the wrapper accepts only an empty
        /// argument array.
        /// </summary>
        public bool ClearSessionBufferAndSessionPipe(byte id, ref cSessionResult result)
        {
            List<cAPIFunction> api_functions = new List<cAPIFunction>();
            api_functions.Add(new cAPIFunction
                                  (
                                          ClearSessionBufferAndSessionPipe,
                                          "ClearSessionBufferAndSessionPipe"
                                  )
                              );
            return m_handler.AddAPIFunctionsToApplicationSession(id, api_functions, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// The enum is placed in an explicit object[], and the wrapper reads it back as o[0] with a
        /// length check of 1.
        /// </summary>
        public bool GetDeviceInformation(byte id, cInformationDataEnums.eInformationType information_type, ref cSessionResult result)
        {
            List<cAPIFunction> api_functions = new List<cAPIFunction>();
            api_functions.Add(new cAPIFunction
                                  (
                                          GetDeviceInformation,
                                          "GetDeviceInformation", new object[] { information_type }
                                  )
                              );
            return m_handler.AddAPIFunctionsToApplicationSession(id, api_functions, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// Any number of entries go out as one device call; the list is copied to an array when
        /// queued.
        /// </summary>
        public bool SetDeviceDataValue(byte id, List<cDeviceData> device_data_list, ref cSessionResult result)
        {
            List<cAPIFunction> api_functions = new List<cAPIFunction>();
            api_functions.Add(new cAPIFunction
                                  (
                                          SetDeviceDataValue,
                                          "SetDeviceDataValue", new object[] { device_data_list.ToArray() }
                                  )
                              );
            return m_handler.AddAPIFunctionsToApplicationSession(id, api_functions, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// Mirrors SetDeviceDataValue for reads: the type list becomes an array wrapped as o[0].
        /// </summary>
        public bool GetDeviceDataValue(byte id, List<cDeviceDataType> device_data_type_list, ref cSessionResult result)
        {
            List<cAPIFunction> api_functions = new List<cAPIFunction>();
            api_functions.Add(new cAPIFunction
                                  (
                                          GetDeviceDataValue,
                                          "GetDeviceDataValue", new object[] { device_data_type_list.ToArray() }
                                  )
                              );
            return m_handler.AddAPIFunctionsToApplicationSession(id, api_functions, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// Source and condition become o[0] and o[1] in that order, matching the casts in the
        /// wrapper.
        /// </summary>
        public bool EnableTrigger(byte id, cTriggerSource trigger_source, cTriggerCondition trigger_condition, ref cSessionResult result)
        {
            List<cAPIFunction> api_functions = new List<cAPIFunction>();
            api_functions.Add(new cAPIFunction
                                  (
                                          EnableTrigger,
                                          "EnableTrigger", trigger_source, trigger_condition
                                  )
                              );
            return m_handler.AddAPIFunctionsToApplicationSession(id, api_functions, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// The single condition becomes o[0].
        /// </summary>
        public bool SetSoftTriggerCondition(byte id, cTriggerCondition trigger_condition, ref cSessionResult result)
        {
            List<cAPIFunction> api_functions = new List<cAPIFunction>();
            api_functions.Add(new cAPIFunction
                                  (
                                          SetSoftTriggerCondition,
                                          "SetSoftTriggerCondition", trigger_condition
                                  )
                              );
            return m_handler.AddAPIFunctionsToApplicationSession(id, api_functions, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// The bool is boxed and read back with a bool cast.
        /// </summary>
        public bool SetCalibrationOutputMode(byte id, bool enable, ref cSessionResult result)
        {
            List<cAPIFunction> api_functions = new List<cAPIFunction>();
            api_functions.Add(new cAPIFunction
                                  (
                                          SetCalibrationOutputMode,
                                          "SetCalibrationOutputMode", enable
                                  )
                              );
            return m_handler.AddAPIFunctionsToApplicationSession(id, api_functions, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// wait_duration is a uint, so the wrapper's (uint) unboxing succeeds; a boxed int would
        /// make that cast throw InvalidCastException when the session runs.
        /// </summary>
        public bool Wait(byte id, cProbitUCharEnums.eWaitMode wait_mode, uint wait_duration, ref cSessionResult result)
        {
            List<cAPIFunction> api_functions = new List<cAPIFunction>();
            api_functions.Add(new cAPIFunction
                                  (
                                          Wait,
                                          "Wait", wait_mode, wait_duration
                                  )
                              );
            return m_handler.AddAPIFunctionsToApplicationSession(id, api_functions, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// Argument-free; the wrapper checks for an empty argument array.
        /// </summary>
        public bool FlushCommunicationPipe(byte id, ref cSessionResult result)
        {
            List<cAPIFunction> api_functions = new List<cAPIFunction>();
            api_functions.Add(new cAPIFunction
                                  (
                                          FlushCommunicationPipe,
                                          "FlushCommunicationPipe"
                                  )
                              );
            return m_handler.AddAPIFunctionsToApplicationSession(id, api_functions, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// Argument-free; the wrapper checks for an empty argument array.
        /// </summary>
        public bool ResetDevice(byte id, ref cSessionResult result)
        {
            List<cAPIFunction> api_functions = new List<cAPIFunction>();
            api_functions.Add(new cAPIFunction
                                  (
                                          ResetDevice,
                                          "ResetDevice"
                                  )
                              );
            return m_handler.AddAPIFunctionsToApplicationSession(id, api_functions, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// Argument-free; the wrapper checks for an empty argument array.
        /// </summary>
        public bool RebootDevice(byte id, ref cSessionResult result)
        {
            List<cAPIFunction> api_functions = new List<cAPIFunction>();
            api_functions.Add(new cAPIFunction
                                  (
                                          RebootDevice,
                                          "RebootDevice"
                                  )
                              );
            return m_handler.AddAPIFunctionsToApplicationSession(id, api_functions, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// The flag is boxed as a bool and becomes o[0].
        /// </summary>
        public bool LockGearsSimulation(byte id, bool _lock, ref cSessionResult result)
        {
            List<cAPIFunction> api_functions = new List<cAPIFunction>();
            api_functions.Add(new cAPIFunction
                                  (
                                          LockGearsSimulation,
                                          "LockGearsSimulation", _lock
                                  )
                              );
            return m_handler.AddAPIFunctionsToApplicationSession(id, api_functions, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// Target of the three int-gear overloads; it queues the mask and a copy of the data list
        /// as o[0] and o[1], and the wrapper adds a change id when it runs.
        /// </summary>
        public bool SetGearDataValue(byte id, cGearsAddressMask gears, List<cGearData> gear_data_list, ref cSessionResult result)
        {
            List<cAPIFunction> api_functions = new List<cAPIFunction>();
            api_functions.Add(new cAPIFunction
                                  (
                                          SetGearDataValue,
                                          "SetGearDataValue", gears, gear_data_list.ToArray()
                                  )
                              );
            return m_handler.AddAPIFunctionsToApplicationSession(id, api_functions, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// gear is a byte here, which matters because the wrapper unboxes o[0] with a (byte) cast
        /// and would throw for a boxed int.
        /// </summary>
        public bool GetGearDataValue(byte id, byte gear, List<cGearDataType> gear_data_type_list, ref cSessionResult result)
        {
            List<cAPIFunction> api_functions = new List<cAPIFunction>();
            api_functions.Add(new cAPIFunction
                                  (
                                          GetGearDataValue,
                                          "GetGearDataValue",  gear, gear_data_type_list.ToArray()
                                  )
                              );
            return m_handler.AddAPIFunctionsToApplicationSession(id, api_functions, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }

        /// <summary>
        /// Only the mask is queued; it becomes o[0].
        /// </summary>
        public bool ResetGear(byte id, cGearsAddressMask gears, ref cSessionResult result)
        {
            List<cAPIFunction> api_functions = new List<cAPIFunction>();
            api_functions.Add(new cAPIFunction
                                  (
                                          ResetGear,
                                          "ResetGear", gears
                                  )
                              );
            return m_handler.AddAPIFunctionsToApplicationSession(id, api_functions, m_handler.m_default_session_retries, m_handler.m_default_session_priority, ref result);
        }
        #endregion
        #region PRIVATE
        // API Call wrappers:
        internal Defines.eAPICallResult GetDeviceInformation(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            // Shared shape of every wrapper: id selects the device entry in the handler and o is
            // the array stored in the cAPIFunction. A wrong count returns UNKNOWN_ERROR without
            // calling the device or touching frame_id and retries. A wrong element type throws
            // InvalidCastException, since the casts are direct.
            if (o != null && o.Length == 1)
            {
                cInformationDataEnums.eInformationType infotype = (cInformationDataEnums.eInformationType)o[0];
                // frame_id and retries are written before the device call, so the caller gets them
                // even when the call's result is an error.
                frame_id = m_handler.SetFrameID(id);
                retries = m_handler.GetRetries();
                // The raw return of the API call is converted by the handler into eAPICallResult.
                return m_handler.GetAPICallResult(m_probit.GetDeviceInformation(infotype));
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }

        internal Defines.eAPICallResult SetDeviceDataValue(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            if (o != null && o.Length == 1)
            {
                // A reference cast, so it works only because the public method stored a
                // cDeviceData[]; a List stored there would make the cast throw.
                cDeviceData[] device_data_list = (cDeviceData[])o[0];
                frame_id = m_handler.SetFrameID(id);
                retries = m_handler.GetRetries();
                return m_handler.GetAPICallResult(m_probit.SetDeviceDataValue(device_data_list));
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }

        internal Defines.eAPICallResult GetDeviceDataValue(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            if (o != null && o.Length == 1)
            {
                // Same array cast as SetDeviceDataValue, here for the requested data types.
                cDeviceDataType[] device_data_type_list = (cDeviceDataType[])o[0];
                frame_id = m_handler.SetFrameID(id);
                retries = m_handler.GetRetries();
                return m_handler.GetAPICallResult(m_probit.GetDeviceDataValue(device_data_type_list));
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }

        internal Defines.eAPICallResult EnableTrigger(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            // Needs exactly two arguments; with one or three it returns UNKNOWN_ERROR.
            if (o != null && o.Length == 2)
            {
                cTriggerSource source = (cTriggerSource)o[0];
                cTriggerCondition condition = (cTriggerCondition)o[1];
                frame_id = m_handler.SetFrameID(id);
                retries = m_handler.GetRetries();
                // Source and condition are passed in the same order they were queued.
                return m_handler.GetAPICallResult(m_probit.EnableTrigger(source, condition));
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }

        internal Defines.eAPICallResult SetSoftTriggerCondition(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            // One argument: the condition queued by SetSoftTriggerCondition.
            if (o != null && o.Length == 1)
            {
                cTriggerCondition condition = (cTriggerCondition)o[0];
                frame_id = m_handler.SetFrameID(id);
                retries = m_handler.GetRetries();
                return m_handler.GetAPICallResult(m_probit.SetSoftTriggerCondition(condition));
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }

        internal Defines.eAPICallResult SetCalibrationOutputMode(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            // One argument: the calibration flag.
            if (o != null && o.Length == 1)
            {
                bool enable = (bool)o[0];
                frame_id = m_handler.SetFrameID(id);
                retries = m_handler.GetRetries();
                return m_handler.GetAPICallResult(m_probit.SetCalibrationOutputMode(enable));
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }

        internal Defines.eAPICallResult Wait(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            // Two arguments: o[0] must unbox to eWaitMode and o[1] to uint.
            if (o != null && o.Length == 2)
            {
                cProbitUCharEnums.eWaitMode mode = (cProbitUCharEnums.eWaitMode)o[0];
                uint duration = (uint)o[1];
                frame_id = m_handler.SetFrameID(id);
                retries = m_handler.GetRetries();
                return m_handler.GetAPICallResult(m_probit.Wait(mode, duration));
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }

        internal Defines.eAPICallResult FlushCommunicationPipe(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            // Length 0 is required, so any extra argument in the stored call turns it into
            // UNKNOWN_ERROR.
            if (o != null && o.Length == 0)
            {
                frame_id = m_handler.SetFrameID(id);
                retries = m_handler.GetRetries();
                return m_handler.GetAPICallResult(m_probit.FlushCommunicationPipe());
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }

        internal Defines.eAPICallResult ResetDevice(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            // Same empty-argument check as the other argument-free wrappers.
            if (o != null && o.Length == 0)
            {
                frame_id = m_handler.SetFrameID(id);
                retries = m_handler.GetRetries();
                return m_handler.GetAPICallResult(m_probit.ResetDevice());
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }

        internal Defines.eAPICallResult RebootDevice(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            // Same empty-argument check as the other argument-free wrappers.
            if (o != null && o.Length == 0)
            {
                frame_id = m_handler.SetFrameID(id);
                retries = m_handler.GetRetries();
                return m_handler.GetAPICallResult(m_probit.RebootDevice());
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }

        internal Defines.eAPICallResult AddSessionBufferTiming(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            // Three arguments, cast in the order the public method queued them: flag, session
            // control, timing array.
            if (o != null && o.Length == 3)
            {
                bool buffer_clear = (bool)o[0];
                cSessionControl control = (cSessionControl)o[1];
                cTimingData[] timings = (cTimingData[])o[2];
                frame_id = m_handler.SetFrameID(id);
                retries = m_handler.GetRetries();
                // The change id is obtained at send time, after the frame id, and the control
                // passed to the API carries it whatever session id was given when queued.
                control.m_session_id = m_handler.GetChangeID(id);
                return m_handler.GetAPICallResult(m_probit.AddSessionBufferTiming(buffer_clear, control, timings));
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }

        internal Defines.eAPICallResult AddSessionBufferBitFrame(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            // Same three-argument layout as the timing variant, with a bit-frame array in o[2].
            if (o != null && o.Length == 3)
            {
                bool buffer_clear = (bool)o[0];
                cSessionControl control = (cSessionControl)o[1];
                cBitFrameData[] bit_frames = (cBitFrameData[])o[2];
                frame_id = m_handler.SetFrameID(id);
                retries = m_handler.GetRetries();
                // As with timings, the session id sent is the change id obtained now.
                control.m_session_id = m_handler.GetChangeID(id);
                return m_handler.GetAPICallResult(m_probit.AddSessionBufferBitFrame(buffer_clear, control, bit_frames));
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }

        internal Defines.eAPICallResult AddSessionPipeBitFrame(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            // Four arguments; the two flags come first, so swapping them in the public method
            // would silently swap clear and start.
            if (o != null && o.Length == 4)
            {
                bool pipe_clear = (bool)o[0];
                bool pipe_start = (bool)o[1];
                cSessionControl control = (cSessionControl)o[2];
                cBitFrameData[] bit_frames = (cBitFrameData[])o[3];
                frame_id = m_handler.SetFrameID(id);
                retries = m_handler.GetRetries();
                // The change id is taken at send time, the same as in the two buffer variants.
                control.m_session_id = m_handler.GetChangeID(id);
                return m_handler.GetAPICallResult(m_probit.AddSessionPipeBitFrame(pipe_clear, pipe_start, control, bit_frames));
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }

        internal Defines.eAPICallResult StopCurrentSessionTransmission(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            // Requires an empty argument array; no session id is fetched for this call.
            if (o != null && o.Length == 0)
            {
                frame_id = m_handler.SetFrameID(id);
                retries = m_handler.GetRetries();
                return m_handler.GetAPICallResult(m_probit.StopCurrentSessionTransmission());
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }

        internal Defines.eAPICallResult ClearSessionBufferAndSessionPipe(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            // Requires an empty argument array; no change id is fetched for this call.
            if (o != null && o.Length == 0)
            {
                frame_id = m_handler.SetFrameID(id);
                retries = m_handler.GetRetries();
                return m_handler.GetAPICallResult(m_probit.ClearSessionBufferAndSessionPipe());
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }

        internal Defines.eAPICallResult LockGearsSimulation(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            // One bool argument, passed straight through.
            if (o != null && o.Length == 1)
            {
                bool _lock = (bool)o[0];
                frame_id = m_handler.SetFrameID(id);
                retries = m_handler.GetRetries();
                return m_handler.GetAPICallResult(m_probit.LockGearsSimulation(_lock));
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }

        internal Defines.eAPICallResult SetGearDataValue(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            // Two arguments: the gears mask and the gear-data array.
            if (o != null && o.Length == 2)
            {
                cGearsAddressMask gears = (cGearsAddressMask)o[0];
                cGearData[] gear_data = (cGearData[])o[1];
                frame_id = m_handler.SetFrameID(id);
                retries = m_handler.GetRetries();
                // Unlike the session calls, the change id goes to the API as a separate first
                // argument rather than into a control object.
                ushort change_id = m_handler.GetChangeID(id);
                return m_handler.GetAPICallResult(m_probit.SetGearDataValue(change_id, gears, gear_data));
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }

        internal Defines.eAPICallResult GetGearDataValue(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            if (o != null && o.Length == 2)
            {
                // Unboxing to byte; this works because the public overload takes the gear as a
                // byte.
                byte gear = (byte)o[0];
                cGearDataType[] gear_data_type = (cGearDataType[])o[1];
                frame_id = m_handler.SetFrameID(id);
                retries = m_handler.GetRetries();
                return m_handler.GetAPICallResult(m_probit.GetGearDataValue(gear, gear_data_type));
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }

        internal Defines.eAPICallResult ResetGear(byte id, object[] o, ref ushort frame_id, ref int retries)
        {
            // One argument: the gears mask queued by ResetGear.
            if (o != null && o.Length == 1)
            {
                cGearsAddressMask gears = (cGearsAddressMask)o[0];
                frame_id = m_handler.SetFrameID(id);
                retries = m_handler.GetRetries();
                m_handler.GetChangeID(id);
                return m_handler.GetAPICallResult(m_probit.ResetGear(gears));
            }
            return Defines.eAPICallResult.UNKNOWN_ERROR;
        }
        #endregion
    }
}
