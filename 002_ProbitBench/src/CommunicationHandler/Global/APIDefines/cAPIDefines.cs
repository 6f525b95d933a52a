/*
 * Holds the string names of device calls and device events as constants.
 * TryGetNameFromBravilixAnswerHeader turns a received answer or update frame into one of those
 * names. The names are plain strings, so any comparison against them must match the exact spelling
 * and case.
 */
using CommunicationHandler.Communication;
using BravilixAPI.Communication;

namespace CommunicationHandler.Global.APIDefines
{
    public static class cAPIDefines
    {
        public const string GetDeviceInformation = "GetDeviceInformation";
        public const string GetDeviceDataValue = "GetDeviceDataValue";
        public const string SetDeviceDataValue = "SetDeviceDataValue";
        public const string EnableTrigger = "EnableTrigger";
        public const string SetSoftTriggerCondition = "SetSoftTriggerCondition";
        public const string SetCalibrationOutputMode = "SetCalibrationOutputMode";
        public const string Wait = "Wait";
        public const string FlushCommunicationPipe = "FlushCommunicationPipe";
        public const string ResetDevice = "ResetDevice";
        public const string RebootDevice = "RebootDevice";
        public const string AddSessionBufferTiming = "AddSessionBufferTiming";
        public const string AddSessionBufferBitFrame = "AddSessionBufferBitFrame";
        public const string AddSessionPipeBitFrame = "AddSessionPipeBitFrame";
        public const string StopCurrentSessionTransmission = "StopCurrentSessionTransmission";
        public const string ClearSessionBufferAndSessionPipe = "ClearSessionBufferAndSessionPipe";
        public const string LockGearsSimulation = "LockGearsSimulation";
        public const string SetGearDataValue = "SetGearDataValue";
        public const string GetGearDataValue = "GetGearDataValue";
        public const string ResetGear = "ResetGear";
        public const string BootComplete = "BootComplete";
        public const string FrameReceived = "FrameReceived";
        public const string GearDataValueChange = "GearDataValueChange";
        public const string TimingData = "TimingData";
        public const string WriteKNXGroupData = "WriteKNXGroupData";
        public const string ReadKNXGroupData = "ReadKNXGroupData";
        public const string WriteKNXMemory = "WriteKNXMemory";
        public const string ReadKNXMemory = "ReadKNXMemory";
        public const string WriteKNXProperty = "WriteKNXProperty";
        public const string ReadKNXProperty = "ReadKNXProperty";

        /// <summary>
        /// Maps an answer or update frame to its call name. Only three answer headers have a name
        /// here: GetDeviceInformation, GetDeviceDataValue and GetGearDataValue.
        /// </summary>
        public static string TryGetNameFromBravilixAnswerHeader(cBravilixFrame frame)
        {
            // A null frame, or one whose header fails the answer-or-update check, skips the lookup
            // and falls through to the empty result.
            if ( frame != null && frame.IsAnswerOrUpdateHeader())
            {
                switch (frame.GetAnswerHeader())
                {
                    case cBravilixFrame.eBravilixAnswerAndUpdate.GetDeviceInformation: return GetDeviceInformation;
                    case cBravilixFrame.eBravilixAnswerAndUpdate.GetDeviceDataValue: return GetDeviceDataValue;
                    case cBravilixFrame.eBravilixAnswerAndUpdate.GetGearDataValue: return GetGearDataValue;
                }
            }
            // Also reached for every answer header the switch does not list, so an unmapped header
            // gives the same result as a null frame.
            return "";
        }
        
    }
}
