/*
 * Queues light and colour measurement requests as application sessions on a communication handler
 * and decodes the answers that come back. Each public request method builds a one-entry list of
 * cAPIFunction that pairs an internal executor overload of the same name with an API name string
 * and boxed arguments. It hands the list to the handler with a light or colour queue type and gets
 * a cSessionResult back. The executors take a frame ID from the handler, store it on the device,
 * report retries and a timeout through ref parameters, and then start the device call. The
 * AndWaitForAnswer methods block on the session result and accept an answer only when its API
 * name, tag and data fields all match the request.
 */
using System.Collections.Generic;
using TimeElement = ProbitConstants.TimeElement;
using Tag = ProbitConstants.Tag;
using ProbitBench.CommunicationHandler.ApplicationSession;

namespace ProbitBench.CommunicationHandler.MeasureInterface
{
    class cMeasurementInterface
    {
        /// <summary>
        /// API name strings serve twice: as the name given to each cAPIFunction when queuing, and
        /// as the value expected in the answer's "APIName" field. The two uses must stay identical,
        /// or the wait methods reject every answer.
        /// </summary>
        internal static class cAPIDefines
        {
            public const string LightMeasureValue = "LightMeasureValue";

            public const string ColourMeasureValue_DoMeasurement = "ColourMeasureValue_DoMeasurement";
            public const string ColourMeasureValue_Photopic = "ColourMeasureValue_Photopic";
            public const string ColourMeasureValue_Tc = "ColourMeasureValue_Tc";
            public const string ColourMeasureValue_XY = "ColourMeasureValue_XY";
            public const string ColourMeasureValue_Flicker = "ColourMeasureValue_Flicker";

            public const string ColourMeasureValue_DoReferencing = "ColourMeasureValue_DoReferencing";
        }
        
        /// <summary>
        /// Selects which colour quantity ColourMeasureValue queues, and which fields of
        /// cColourMeasurementValue the wait method fills.
        /// </summary>
        public enum eColourMeasurementType
        {
            PHOTOPIC,
            TC,
            XY,
            FLICKER
        }

        /// <summary>
        /// Filled in place by ColourMeasureValueAndWaitForAnswer, which writes only the fields of
        /// the requested type: photopic, tc, x and y, or the five flicker fields. All other fields
        /// keep whatever values the caller's object already held.
        /// </summary>
        public class cColourMeasurementValue
        {
            public double photopic;
            public double tc;
            public double x;
            public double y;
            public double Emax;
            public double Emin;
            public double percent;
            public double index;
            public double frequency;
        }

        /// <summary>
        /// Supplies frame IDs and the session queues that every request goes through.
        /// </summary>
        private cCommunicationHandler m_handler;

        private MeasurementAPI.cMeasurementAPI m_light_measurement;
        private MeasurementAPI.cMeasurementAPI m_colour_measurement;

        /// <summary>
        /// Passed as the session retry setting to every queued request, light and colour alike.
        /// </summary>
        private eSessionRetries DEFAULT_SESSION_RETRIES;

        /// <summary>
        /// Base timeout of 3000 ms. Colour calls that trigger a measurement, or that do referencing
        /// or a full measurement, report ten times this value, 30000 ms.
        /// </summary>
        private int GetLightTimeout() { return 3000; } //ms
        private int GetColourTimeout() { return 3000; } //ms

        /// <summary>
        /// Retry counts reported by the executors come from the device objects, not from the
        /// session retry setting above.
        /// </summary>
        private int GetLightRetries() { return m_light_measurement.GetRetries(); }
        private int GetColourRetries() { return m_colour_measurement.GetRetries(); }

        /// <summary>
        /// Takes the next frame ID for this session id from the handler and stores it on the light
        /// device. It returns the ID so the executor can report it through frame_id. Executors call
        /// this before the device call starts.
        /// </summary>
        private ushort SetLightFrameID(byte id)
        {
            ushort framed_id = m_handler.GetNextFrameID(id);
            m_light_measurement.SetFrameID((ushort)framed_id);
            return framed_id;
        }

        /// <summary>
        /// Same as SetLightFrameID, but the ID is stored on the colour device.
        /// </summary>
        private ushort SetColourFrameID(byte id)
        {
            ushort framed_id = m_handler.GetNextFrameID(id);
            m_colour_measurement.SetFrameID((ushort)framed_id);
            return framed_id;
        }

        /// <summary>
        /// Light requests go to one queue. Every colour request, including referencing and the full
        /// measurement, goes to the other.
        /// </summary>
        private cCommunicationHandler.eSessionQueueType DEFAULT_LIGHT_SESSION_QUEUE_TYPE
            = cCommunicationHandler.eSessionQueueType.LIGHT_MEASUREMENT;
        private cCommunicationHandler.eSessionQueueType DEFAULT_COLOUR_SESSION_QUEUE_TYPE
            = cCommunicationHandler.eSessionQueueType.COLOUR_MEASUREMENT;
        /// <summary>
        /// Stores the references without checking them. The two device objects are the ones the
        /// executors call and read retries from.
        /// </summary>
        public cMeasurementInterface(cCommunicationHandler handler, MeasurementAPI.cMeasurementAPI light_measure, MeasurementAPI.cMeasurementAPI colour_measure)
        {
            m_handler = handler;
            m_light_measurement = light_measure;
            m_colour_measurement = colour_measure;
        }

        /// <summary>
        /// Queues a light reading and blocks until the session ends. It returns true only when the
        /// session finished OK and the last API result holds a TIME_ELEMENT answer with a
        /// non-negative return value, the LightMeasureValue name and the OK tag. The answer must
        /// also carry channel, value and unit fields, with the requested channel and unit "lx".
        /// Example: requesting channel 2, an answer of channel 2, 512.5, "lx" sets value to 512.5.
        /// An answer for channel 3 returns false and leaves value unchanged.
        /// </summary>
        public bool LightMeasureValueAndWaitForAnswer(byte id, int channel, ref double value)
        {
            bool ok = false;

            cSessionResult result = null;
            // If queuing fails, the method returns false without waiting, so WaitOne is only
            // reached on a result the handler accepted.
            if (LightMeasureValue(id, channel, ref result))
            {
                result.WaitOne();

                ok = false;
                if (result.GetResult() == eSessionResult.FINISHED_OK)
                {
                    var apiResult = result.GetLastAPIResult();
                    if (apiResult != null)
                    {
                        cCommunicationHandler.eCallbackParameterType pType = cCommunicationHandler.eCallbackParameterType.UNKOWN;
                        // The type check guards the cast. If element 0 is not the callback
                        // parameter enum, pType stays UNKOWN and the answer is rejected.
                        if (apiResult[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
                            pType = (cCommunicationHandler.eCallbackParameterType)apiResult[0];

                        if (pType == cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT)
                        {
                            // A TIME_ELEMENT answer is read as element 1 being the time element
                            // and element 2 being the boxed int return value of the API call.
                            TimeElement.cTimeElement element = (TimeElement.cTimeElement)apiResult[1];
                            int apiReturnValue = (int)(apiResult[2]);
                            // A negative return value from the API call rejects the answer before
                            // any field is read.
                            if(apiReturnValue >= 0)
                            {
                                //APIName
                                string name = "";
                                // A missing "APIName" field rejects the answer, just as a
                                // mismatched name does.
                                if (element.GetData<string>("APIName", ref name))
                                {
                                    if (name.Equals(cAPIDefines.LightMeasureValue))
                                    {
                                        // Only the API_CALL_RETURN_OK tag counts as success. Any
                                        // other tag on a correctly named answer still yields
                                        // false.
                                        if(element.GetTag().Equals(Tag.Defines.eTriggeredEventTag.API_CALL_RETURN_OK))
                                        {
                                            // successful test, name has already been checked
                                            int measured_channel = 0;
                                            double measured_value = 0;
                                            // Both the channel and the value must be present. The
                                            // && stops reading as soon as one is missing.
                                            if (element.GetData<int>("Measure channel", ref measured_channel)
                                                && element.GetData<double>("Measured value", ref measured_value))
                                            {
                                                string unit = "";
                                                if (element.GetData<string>("Measure unit", ref unit))
                                                {
                                                    // A reading in any unit other than "lx", or for
                                                    // another channel, is rejected rather than converted
                                                    // or accepted.
                                                    if (measured_channel == channel && unit == "lx")
                                                    {
                                                        value = measured_value;
                                                        ok = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return ok;
        }

        /// <summary>
        /// Queues one colour reading and blocks until the session ends, checking the answer through
        /// the same chain as the light path. value must reference an existing object, because the
        /// decoded fields are written into it rather than replacing it. Example: a TC request whose
        /// answer has name ColourMeasureValue_Tc and "Measured value" 6500 sets value.tc to 6500
        /// and returns true.
        /// </summary>
        public bool ColourMeasureValueAndWaitForAnswer(byte id, eColourMeasurementType type, bool trigger_measurement, ref cColourMeasurementValue value)
        {
            bool ok = false;

            cSessionResult result = null;
            // As with light, the method waits only when the handler accepted the request.
            if (ColourMeasureValue(id, type, trigger_measurement, ref result))
            {
                result.WaitOne();

                ok = false;
                if (result.GetResult() == eSessionResult.FINISHED_OK)
                {
                    var apiResult = result.GetLastAPIResult();
                    if(apiResult != null)
                    {
                        cCommunicationHandler.eCallbackParameterType pType = cCommunicationHandler.eCallbackParameterType.UNKOWN;
                        if (apiResult[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
                            pType = (cCommunicationHandler.eCallbackParameterType)apiResult[0];

                        if (pType == cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT)
                        {
                            TimeElement.cTimeElement element = (TimeElement.cTimeElement)apiResult[1];
                            int apiReturnValue = (int)(apiResult[2]);
                            if (apiReturnValue >= 0)
                            {
                                string name = "";
                                if (element.GetData<string>("APIName", ref name))
                                {
                                    // The name only has to be one of the four colour readings
                                    // here. The branches below then require it to match the
                                    // requested type. For example, a TC request answered with a
                                    // Photopic name passes this check but matches no branch, so ok
                                    // stays false.
                                    if (name.Equals(cAPIDefines.ColourMeasureValue_Photopic) ||
                                        name.Equals(cAPIDefines.ColourMeasureValue_Tc) ||
                                        name.Equals(cAPIDefines.ColourMeasureValue_XY) ||
                                        name.Equals(cAPIDefines.ColourMeasureValue_Flicker))
                                    {
                                        // The colour answers carry the same answer-OK tag as the
                                        // light path.
                                        if (element.GetTag().Equals(Tag.Defines.eTriggeredEventTag.API_CALL_RETURN_OK))
                                        {
                                            // successful test, name has already been checked
                                            if (type == eColourMeasurementType.PHOTOPIC
                                                && name.Equals(cAPIDefines.ColourMeasureValue_Photopic))
                                            {
                                                // Photopic and Tc values are read as int and widened
                                                // into the double fields.
                                                int measured_value = 0;
                                                if (element.GetData<int>("Measured value", ref measured_value))
                                                {
                                                    value.photopic = measured_value;
                                                    ok = true;
                                                }
                                            }
                                            else if (type == eColourMeasurementType.TC
                                                && name.Equals(cAPIDefines.ColourMeasureValue_Tc))
                                            {
                                                int measured_value = 0;
                                                if (element.GetData<int>("Measured value", ref measured_value))
                                                {
                                                    value.tc = measured_value;
                                                    ok = true;
                                                }
                                            }
                                            else if (type == eColourMeasurementType.XY
                                                && name.Equals(cAPIDefines.ColourMeasureValue_XY))
                                            {
                                                // x comes from "Measured value0" and y from
                                                // "Measured value1". Both must be present before
                                                // either field is written, so value is never half
                                                // updated.
                                                double measured_value_X = 0;
                                                if (element.GetData<double>("Measured value0", ref measured_value_X))
                                                {
                                                    double measured_value_Y = 0;
                                                    if (element.GetData<double>("Measured value1", ref measured_value_Y))
                                                    {
                                                        value.x = measured_value_X;
                                                        value.y = measured_value_Y;
                                                        ok = true;
                                                    }
                                                }
                                            }
                                            else if (type == eColourMeasurementType.FLICKER
                                                && name.Equals(cAPIDefines.ColourMeasureValue_Flicker))
                                            {
                                                // Locals keep the fields of value untouched unless
                                                // all five readings are found.
                                                double measured_value_Emax = 0;
                                                double measured_value_Emin = 0;
                                                double measured_value_percent = 0;
                                                double measured_value_index = 0;
                                                double measured_value_frequency = 0;

                                                // Value0 to value4 map in order to Emax, Emin,
                                                // percent, index and frequency. The && stops at the
                                                // first missing field, and then nothing is written.
                                                if (element.GetData<double>("Measured value0", ref measured_value_Emax)
                                                    && element.GetData<double>("Measured value1", ref measured_value_Emin)
                                                    && element.GetData<double>("Measured value2", ref measured_value_percent)
                                                    && element.GetData<double>("Measured value3", ref measured_value_index)
                                                    && element.GetData<double>("Measured value4", ref measured_value_frequency))
                                                {
                                                    value.Emax = measured_value_Emax;
                                                    value.Emin = measured_value_Emin;
                                                    value.percent = measured_value_percent;
                                                    value.index = measured_value_index;
                                                    value.frequency = measured_value_frequency;
                                                    ok = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return ok;
        }

        /// <summary>
        /// Queues a referencing run and waits, applying the same session, return value, name and
        /// tag checks as the other waits, but reads no data fields. referencing_ok is set to true
        /// only on success and never set to false, so on failure the caller's own value stands.
        /// </summary>
        public bool ColourDoReferencingAndWaitForAnswer(byte id, ref bool referencing_ok)
        {
            bool ok = false;

            cSessionResult result = null;
            // Calls the public request overload, which receives a session result, not the internal
            // executor.
            if (ColourMeasureValue_DoReferencing(id, ref result))
            {
                result.WaitOne();

                ok = false;
                if (result.GetResult() == eSessionResult.FINISHED_OK)
                {
                    var apiResult = result.GetLastAPIResult();
                    if(apiResult != null)
                    {
                        cCommunicationHandler.eCallbackParameterType pType = cCommunicationHandler.eCallbackParameterType.UNKOWN;
                        if (apiResult[0].GetType() == typeof(cCommunicationHandler.eCallbackParameterType))
                            pType = (cCommunicationHandler.eCallbackParameterType)apiResult[0];

                        if (pType == cCommunicationHandler.eCallbackParameterType.TIME_ELEMENT)
                        {
                            TimeElement.cTimeElement element = (TimeElement.cTimeElement)apiResult[1];
                            int apiReturnValue = (int)(apiResult[2]);
                            if (apiReturnValue >= 0)
                            {
                                string name = "";
                                if (element.GetData<string>("APIName", ref name))
                                {
                                    if (name.Equals(cAPIDefines.ColourMeasureValue_DoReferencing))
                                    {
                                        if (element.GetTag().Equals(Tag.Defines.eTriggeredEventTag.API_CALL_RETURN_OK))
                                        {
                                            // successful test, name has already been checked
                                            {
                                                // no worry if parameter is missing, if execution was fine
                                                referencing_ok = true;

                                                ok = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return ok;
        }

        /// <summary>
        /// Builds a one-entry list with the internal LightMeasureValue overload as the executor and
        /// the channel boxed as the only argument. It returns whether the handler accepted the
        /// request, and result receives the session result to wait on.
        /// </summary>
        public bool LightMeasureValue(byte id, int channel, ref cSessionResult result)
        {
            List<cAPIFunction> apiFunctions = new List<cAPIFunction>();
            apiFunctions.Add(new cAPIFunction(LightMeasureValue, cAPIDefines.LightMeasureValue, new object[] { channel }, false));
            
            return m_handler.AddAPIFunctionsToApplicationSession(id, apiFunctions, DEFAULT_SESSION_RETRIES, DEFAULT_LIGHT_SESSION_QUEUE_TYPE, ref result);
        }

        /// <summary>
        /// At most one of the checks below matches. A type outside the four values leaves the list
        /// empty, and the empty list is still handed to the handler.
        /// </summary>
        public bool ColourMeasureValue(byte id, eColourMeasurementType type, bool trigger_measurement, ref cSessionResult result)
        {
            List<cAPIFunction> apiFunctions = new List<cAPIFunction>();
            if (type == eColourMeasurementType.PHOTOPIC)
                apiFunctions.Add(new cAPIFunction(ColourMeasureValue_Photopic, cAPIDefines.ColourMeasureValue_Photopic, new object[] { trigger_measurement }, false));
            if (type == eColourMeasurementType.TC)
                apiFunctions.Add(new cAPIFunction(ColourMeasureValue_Tc, cAPIDefines.ColourMeasureValue_Tc, new object[] { trigger_measurement }, false));
            if (type == eColourMeasurementType.XY)
                apiFunctions.Add(new cAPIFunction(ColourMeasureValue_XY, cAPIDefines.ColourMeasureValue_XY, new object[] { trigger_measurement }, false));
            if (type == eColourMeasurementType.FLICKER)
                apiFunctions.Add(new cAPIFunction(ColourMeasureValue_Flicker, cAPIDefines.ColourMeasureValue_Flicker, new object[] { trigger_measurement }, false));

            return m_handler.AddAPIFunctionsToApplicationSession(id, apiFunctions, DEFAULT_SESSION_RETRIES, DEFAULT_COLOUR_SESSION_QUEUE_TYPE, ref result);
        }

        /// <summary>
        /// Queues a full colour measurement with no arguments. The empty object array satisfies the
        /// executor's length-zero check. No wait method here uses this request.
        /// </summary>
        public bool ColourMeasureValue_DoMeasurement(byte id, ref cSessionResult result)
        {
            List<cAPIFunction> apiFunctions = new List<cAPIFunction>();
            apiFunctions.Add(new cAPIFunction(ColourMeasureValue_DoMeasurement, cAPIDefines.ColourMeasureValue_DoMeasurement, new object[] { }, false));

            return m_handler.AddAPIFunctionsToApplicationSession(id, apiFunctions, DEFAULT_SESSION_RETRIES, DEFAULT_COLOUR_SESSION_QUEUE_TYPE, ref result);
        }

        /// <summary>
        /// Queues colour referencing with no arguments. ColourDoReferencingAndWaitForAnswer uses
        /// this.
        /// </summary>
        public bool ColourMeasureValue_DoReferencing(byte id, ref cSessionResult result)
        {
            List<cAPIFunction> apiFunctions = new List<cAPIFunction>();
            apiFunctions.Add(new cAPIFunction(ColourMeasureValue_DoReferencing, cAPIDefines.ColourMeasureValue_DoReferencing, new object[] { }, false));

            return m_handler.AddAPIFunctionsToApplicationSession(id, apiFunctions, DEFAULT_SESSION_RETRIES, DEFAULT_COLOUR_SESSION_QUEUE_TYPE, ref result);
        }
        
        /// <summary>
        /// Maps a device result to a call result. OK and ERROR map directly, and any other value
        /// becomes UNKNOWN_ERROR.
        /// </summary>
        internal eAPICallResult GetAPICallResult(MeasurementAPI.Global.Defines.eMeasurementResult result)
        {
            switch (result)
            {
                case MeasurementAPI.Global.Defines.eMeasurementResult.OK:
                    return eAPICallResult.OK;
                case MeasurementAPI.Global.Defines.eMeasurementResult.ERROR:
                    return eAPICallResult.ERROR;
                default:
                    return eAPICallResult.UNKNOWN_ERROR;
            }
        }

        /// <summary>
        /// Executor for a light reading. It needs exactly one argument, and the unboxing cast
        /// requires that argument to be a boxed int. With a wrong argument count it returns
        /// UNKNOWN_ERROR and leaves frame_id, retries and timeout untouched. Otherwise it sets the
        /// frame ID before starting MeasureValue, so the device holds it when the call begins.
        /// </summary>
        internal eAPICallResult LightMeasureValue(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 1)
            {
                int channel = (int)o[0];

                frame_id = SetLightFrameID(id);
                retries = GetLightRetries();
                timeout = GetLightTimeout();

                return GetAPICallResult(m_light_measurement.MeasureValue(channel));
            }

            return eAPICallResult.UNKNOWN_ERROR;
        }

        /// <summary>
        /// Executor for a full colour measurement. It needs an empty argument array and reports a
        /// 30000 ms timeout before starting MeasureValue with -1.
        /// </summary>
        internal eAPICallResult ColourMeasureValue_DoMeasurement(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 0)
            {
                frame_id = SetColourFrameID(id);
                retries = GetColourRetries();
                timeout = 10 * GetColourTimeout();

                return GetAPICallResult(m_colour_measurement.MeasureValue(-1));
            }

            return eAPICallResult.UNKNOWN_ERROR;
        }

        /// <summary>
        /// Executor for a photopic reading. It unboxes the trigger flag, which must be a bool, and
        /// sets the frame ID before calling the device. The timeout is 3000 ms, or 30000 ms when
        /// trigger_measurement is true.
        /// </summary>
        internal eAPICallResult ColourMeasureValue_Photopic(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 1)
            {
                bool trigger_measurement = (bool)o[0];

                frame_id = SetColourFrameID(id);
                retries = GetColourRetries();
                timeout = GetColourTimeout();
                if (trigger_measurement)
                    timeout = 10 * timeout;

                return GetAPICallResult(m_colour_measurement.MeasurePhotopic(trigger_measurement));
            }

            return eAPICallResult.UNKNOWN_ERROR;
        }
        /// <summary>
        /// Executor for a Tc reading. It follows the same argument, frame ID and timeout rules as
        /// the photopic executor and calls MeasureTc.
        /// </summary>
        internal eAPICallResult ColourMeasureValue_Tc(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 1)
            {
                bool trigger_measurement = (bool)o[0];

                frame_id = SetColourFrameID(id);
                retries = GetColourRetries();
                timeout = GetColourTimeout();
                if (trigger_measurement)
                    timeout = 10 * timeout;

                return GetAPICallResult(m_colour_measurement.MeasureTc(trigger_measurement));
            }

            return eAPICallResult.UNKNOWN_ERROR;
        }
        /// <summary>
        /// Executor for an XY reading. It follows the same rules as the photopic executor and calls
        /// MeasureXY.
        /// </summary>
        internal eAPICallResult ColourMeasureValue_XY(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 1)
            {
                bool trigger_measurement = (bool)o[0];

                frame_id = SetColourFrameID(id);
                retries = GetColourRetries();
                timeout = GetColourTimeout();
                if (trigger_measurement)
                    timeout = 10 * timeout;

                return GetAPICallResult(m_colour_measurement.MeasureXY(trigger_measurement));
            }

            return eAPICallResult.UNKNOWN_ERROR;
        }
        /// <summary>
        /// Executor for a flicker reading. It follows the same rules as the photopic executor and
        /// calls MeasureFlicker.
        /// </summary>
        internal eAPICallResult ColourMeasureValue_Flicker(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 1)
            {
                bool trigger_measurement = (bool)o[0];

                frame_id = SetColourFrameID(id);
                retries = GetColourRetries();
                timeout = GetColourTimeout();
                if (trigger_measurement)
                    timeout = 10 * timeout;

                return GetAPICallResult(m_colour_measurement.MeasureFlicker(trigger_measurement));
            }

            return eAPICallResult.UNKNOWN_ERROR;
        }

        /// <summary>
        /// Executor for colour referencing. It needs an empty argument array, reports a 30000 ms
        /// timeout, and starts DoReferencing with -1 after setting the frame ID.
        /// </summary>
        internal eAPICallResult ColourMeasureValue_DoReferencing(byte id, object[] o, ref ushort frame_id, ref int retries, ref int timeout)
        {
            if (o != null && o.Length == 0)
            {
                frame_id = SetColourFrameID(id);
                retries = GetColourRetries();
                timeout = 10 * GetColourTimeout();

                return GetAPICallResult(m_colour_measurement.DoReferencing(-1));
            }

            return eAPICallResult.UNKNOWN_ERROR;
        }
    }
}
