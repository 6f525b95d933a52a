/*
 * Holds string names for device operations, events and measurement values, each constant equal to
 * its own identifier. It also maps the header of a received answer frame back to one of those
 * names. TryGetNameFromProbitAnswerHeader covers four answer kinds and returns an empty string for
 * anything else, so callers can compare a frame's name with a constant directly.
 */
using ProbitAPI.Communication;



namespace ProbitBench.CommunicationHandler.ProbitInterface
{
    internal partial class cProbitInterface
    {
    /// <summary>
    /// Names stored in cAPIFunction.m_name to identify what a queued function does.
    /// </summary>
    internal static class cAPIDefines
    {
        /// <summary>
        /// GetDeviceInformation and GetDeviceDataValue are also returned by
        /// TryGetNameFromProbitAnswerHeader, so changing their text changes that method's results
        /// too.
        /// </summary>
        public const string GetDeviceInformation = "GetDeviceInformation";
        public const string GetDeviceDataValue = "GetDeviceDataValue";
        public const string SetDeviceDataValue = "SetDeviceDataValue";

        public const string SetCalibrationOutputMode = "SetCalibrationOutputMode";
        public const string SetConnectionMode = "SetConnectionMode";
        public const string SetSoftTriggerCondition = "SetSoftTriggerCondition";
        public const string SetupEdgeCountCompareAndTriggerPulse = "SetupEdgeCountCompareAndTriggerPulse";

        public const string SetupFrameDetectCompareAndTriggerTransmit = "SetupFrameDetectCompareAndTriggerTransmit";
        public const string SetupFrameDetectCompareAndTriggerBitFrame = "SetupFrameDetectCompareAndTriggerBitFrame";

        public const string StopAllFrameDetectCompares = "StopAllFrameDetectCompares";

        public const string SetupMacroMode = "SetupMacroMode";
        public const string AddWaitToMacro = "AddWaitToMacro";
        public const string AddDeviceDataToMacro = "AddDeviceDataToMacro";

        public const string SetupIOExtensionData = "SetupIOExtensionData";
        public const string TransmitIOExtensionData = "TransmitIOExtensionData";

        public const string FlushCommunicationPipe = "FlushCommunicationPipe";
        public const string ResetDevice = "ResetDevice";
        public const string RebootDevice = "RebootDevice";

        public const string BuildSessionBufferTiming = "BuildSessionBufferTiming";
        public const string BuildSessionBufferBitFrame = "BuildSessionBufferBitFrame";
        public const string AddSessionPipeBitFrame = "AddSessionPipeBitFrame";
        public const string StopCurrentSessionTransmission = "StopCurrentSessionTransmission";
        public const string ClearSessionBufferAndSessionPipe = "ClearSessionBufferAndSessionPipe";

        public const string SetGearDataMemory = "SetGearDataMemory";
        public const string SetGearDataValue = "SetGearDataValue";
        /// <summary>
        /// Returned by TryGetNameFromProbitAnswerHeader for GET_GEAR_DATA_VALUE answers, while its
        /// Set counterparts are never produced by that mapping.
        /// </summary>
        public const string GetGearDataValue = "GetGearDataValue";

        public const string SetupConditionalFrameGenerator = "SetupConditionalFrameGenerator";
        public const string StartConditionalFrameGenerator = "StartConditionalFrameGenerator";
        public const string StopConditionalFrameGenerator = "StopConditionalFrameGenerator";

        public const string ResetGear = "ResetGear";
        public const string LockGearsSimulation = "LockGearsSimulation";

        /// <summary>
        /// GetStorageInformation is the fourth name the header mapping can return; the other
        /// storage names here are not.
        /// </summary>
        public const string GetStorageInformation = "GetStorageInformation";
        public const string ReadStorageBlockToBuffer = "ReadStorageBlockToBuffer";
        public const string WriteBufferToStorageBlock = "WriteBufferToStorageBlock";
        public const string GetStorageBlockBuffer = "GetStorageBlockBuffer";
        public const string SetStorageBlockBuffer = "SetStorageBlockBuffer";
        public const string InitStorageBlockBuffer = "InitStorageBlockBuffer";
        public const string StartStorageBlockDownload = "StartStorageBlockDownload";
        public const string StopStorageBlockDownload = "StopStorageBlockDownload";

        public const string SetChallenge = "SetChallenge";

        /// <summary>
        /// BootComplete, FrameReceived and GearDataValueChange sit among the operation names, but
        /// the header mapping below never returns them.
        /// </summary>
        public const string BootComplete = "BootComplete";

        public const string FrameReceived = "FrameReceived";

        public const string GearDataValueChange = "GearDataValueChange";
        /// <summary>
        /// Looks up the answer header with a switch. A frame that carries a header outside the four
        /// listed cases gives the same empty string as a null frame.
        /// </summary>
        public static string TryGetNameFromProbitAnswerHeader(cProbitFrame frame)
        {
            // The && short-circuits, so IsAnswerOrUpdateHeader is never called on a null frame.
            if (frame != null && frame.IsAnswerOrUpdateHeader() == true)
            {
                // Example: a frame whose GetAnswerHeader gives GET_GEAR_DATA_VALUE yields
                // "GetGearDataValue".
                switch (frame.GetAnswerHeader())
                {
                    case cProbitFrame.eProbitAnswerAndUpdate.GET_DEVICE_INFORMATION:
                        return (GetDeviceInformation);

                    case cProbitFrame.eProbitAnswerAndUpdate.GET_DEVICE_DATA_VALUE:
                        return (GetDeviceDataValue);

                    case cProbitFrame.eProbitAnswerAndUpdate.GET_GEAR_DATA_VALUE:
                        return (GetGearDataValue);

                    case cProbitFrame.eProbitAnswerAndUpdate.GET_STORAGE_INFORMATION:
                        return (GetStorageInformation);

                    // Any other answer header falls through to the empty result, even one whose
                    // operation has a name constant here.
                    default:
                        break;
                }
            }

            return "";
        }

        /// <summary>
        /// Stream and measurement names; none of them comes back from the header mapping.
        /// </summary>
        public const string TimingData = "TimingData";

        public const string LightMeasureValue = "LightMeasureValue";

        /// <summary>
        /// The six colour names share one prefix with a suffix per value kind.
        /// </summary>
        public const string ColourMeasureValue_DoMeasurement = "ColourMeasureValue_DoMeasurement";
        public const string ColourMeasureValue_Photopic = "ColourMeasureValue_Photopic";
        public const string ColourMeasureValue_Tc = "ColourMeasureValue_Tc";
        public const string ColourMeasureValue_XY = "ColourMeasureValue_XY";
        public const string ColourMeasureValue_Flicker = "ColourMeasureValue_Flicker";
        public const string ColourMeasureValue_DoReferencing = "ColourMeasureValue_DoReferencing";

        /// <summary>
        /// Write and read pairs for group data, memory and property.
        /// </summary>
        public const string WriteKNXGroupData = "WriteKNXGroupData";
        public const string ReadKNXGroupData = "ReadKNXGroupData";
        public const string WriteKNXMemory = "WriteKNXMemory";
        public const string ReadKNXMemory = "ReadKNXMemory";
        public const string WriteKNXProperty = "WriteKNXProperty";
        public const string ReadKNXProperty = "ReadKNXProperty";
    }
    }
}
