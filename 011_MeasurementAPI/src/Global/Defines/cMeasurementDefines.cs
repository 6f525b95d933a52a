/*
 * Holds the enums and callback delegates that the measurement API shares across its classes.
 * Several enums add alias members that reuse an existing value, so each alias compares equal to
 * the member it names. Implicit members count up from the previous value, so inserting a member
 * shifts every later value and any alias bound to it.
 */
using System;
using System.Collections.Generic;

namespace MeasurementAPI.Global.Defines
{
    // COMMON DATATYPES
    // ----------------
    public enum eHardwareDeviceType
    {
        /// <summary>
        /// UNKNOWN is 0, so a default-initialized eHardwareDeviceType field reads as UNKNOWN.
        /// </summary>
        UNKNOWN = 0,

        /// <summary>
        /// Values count up from here: FLUKE_8808A is 1, EXTECH_SDL400 is 3, KORAD_KA3005P is 5, and
        /// GIGAHERTZ_OPTIK_BTS256 ends at 10.
        /// </summary>
        FLUKE_8808A,
        FLUKE_8846A,
        EXTECH_SDL400,
        TEKTRONIX_TDS2014,
        KORAD_KA3005P,

        RS232,
        BGLIB, 
        TMCL,

        GIGAHERTZ_OPTIK_MSC15,
        GIGAHERTZ_OPTIK_BTS256,

        // names the bench gives to its light meter and colour meters
        LE21 = EXTECH_SDL400,
        /// <summary>
        /// LE21 above and these names are aliases, so a switch cannot list both an alias and its
        /// target as separate case labels.
        /// </summary>
        TOPAZ = GIGAHERTZ_OPTIK_BTS256,
        OPT_COLOR_PORTABLE = GIGAHERTZ_OPTIK_MSC15
    }

    // ===

    // Measurement API
    // ---------------
    public enum ePhysicalLayerType
    {
        /// <summary>
        /// UNKNOWN is -1 here, so a default-initialized field reads as COMPORT (0), not UNKNOWN.
        /// </summary>
        UNKNOWN = -1,

        COMPORT = 0,
        BLUETOOTH,
        DIRECT
    }

    // ===

    public enum eMeasurementAnswerResult
    {
        /// <summary>
        /// Failures are negative, so a default-initialized result reads as OK (0).
        /// </summary>
        UNKNOWN = -1,

        TIMEOUT = -2,
        CONNECTION_LOST = -3,

        OK = 0,
        EXECUTION_ERROR = 1,

        // names the bench gives to the results above, and one this API does not report
        ANSWERMSG_OK = OK,
        /// <summary>
        /// STATUS_EXECUTION_DENIED equals EXECUTION_ERROR (1) and FAILURE equals TIMEOUT (-2); only
        /// EXECUTION_DENIED_RECEIVED (2) is a new value.
        /// </summary>
        STATUS_EXECUTION_DENIED = EXECUTION_ERROR,
        FAILURE = TIMEOUT,
        EXECUTION_DENIED_RECEIVED = 2
    }

    // ===

    public enum eMeasurementResult
    {
        UNKNOWN = -1,

        OK = 0,
        EXECUTION_ERROR = 1,
        /// <summary>
        /// ERROR is an alias of EXECUTION_ERROR, both 1.
        /// </summary>
        ERROR = EXECUTION_ERROR
    }

    // ===

    public enum eMultimeterMode 
    {
        VDC = 0,
        VAC,
        ADC,
        AAC,
        FREQUENCY,
        IMPEDANCE,
        LIGHT,
    }

    // ===

    public enum eMultimeterRange
    {
        AUTO = 0,
        FIXED
    }

    // ===

    public enum eMultimeterRate
    {
        SLOW = 0,
        MEDIUM,
        FAST
    }

    // ===

    public enum eScopeTriggerMode
    {
        NORMAL = 0,
        AUTO
    }

    // ===

    public enum eAcquisitionMode
    {
        SINGLE_SEQUENCE = 0,                                                                                            // Single Sequence
        RUN,                                                                                                            // All acquisitions are attempted
        STOP,                                                                                                           // Acquisition stopped
    };

    // ===

    public enum eScopeMeasureType
    {
        POS_WIDTH = 0,
        NEG_WIDTH,
        RISE_TIME,
        FALL_TIME,
        MEAN,
        FREQUENCY
    }

    // ===

    public enum eScopeTriggerType
    {
        FALLING_EDGE = 0,
        RISING_EDGE,
        FALLING_AND_RISING_EDGE
    }

    // ===

    public enum eScopeTriggerCoupling
    {
        AC = 0,
        DC,
        NOISE_REJECT,
        HF_REJECT,
        LF_REJECT
    }

    // ===

    public enum eScopeVerticalCoupling
    {
        AC = 0,
        DC,
        GROUND
    }

    // ===

    public enum eLightMeterRange
    {
        AUTO = 0,                                                                                                       // Automatic Range
    }

    // ===
                                                                                            
    // measurement reception callbacks
    // -------------------------------
    public delegate void dMeasurementReceive(eMeasurementAnswerResult result, List<object> parameters);                // callback to received a measurement measurement with parameters

    public delegate void dMeasurementDirectReceive(byte new_byte, List<byte> frame_data);                               // callback to received a new byte, or frame as an array

    /// <summary>
    /// Internal, unlike the two public delegates; iMeasurementCommunication.InitTransceiver takes
    /// it as the frame callback.
    /// </summary>
    internal delegate Boolean dMeasurementFrameReceive(object frame);                                                   // callback to report current frame
}
