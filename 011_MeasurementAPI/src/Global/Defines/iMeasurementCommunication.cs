using System;
using System.Collections.Generic;
using System.IO;

using MeasurementAPI.StreamTransceiver;

namespace MeasurementAPI.Global.Defines
{
    /// <summary>
    /// Contract for device drivers that run their protocol over a stream, such as the one returned
    /// by cCOMPort.ConnectTo.
    /// </summary>
    internal interface iMeasurementCommunication                                                                        // base interface to measurement communication device
    {
        /// <summary>
        /// The stream must already be open, and received frames, errors and raw bytes are reported
        /// through the given callbacks.
        /// </summary>
        Boolean InitTransceiver(Stream stream, dMeasurementFrameReceive api_frame_receive_callback, cStreamTransceiver.dErrorNotification error_callback, dMeasurementDirectReceive api_direct_receive_callback);
        Boolean UninitTransceiver();
        /// <summary>
        /// Counterpart of UninitTransceiver for use after a link failure, in the same way as
        /// cCOMPort.ExceptionDisconnect.
        /// </summary>
        Boolean ExceptionUninitTransceiver();
        Boolean FlushTransceiver();

        Int32? GetSerialNumber();                                                                                       // returns a serial number for this device, or null if operation fails
        
        Boolean SendData(List<Byte> data);                                                                              // send data onto comport, this one can take time as it wait if rx queue is congested
        Boolean SendData(Byte[] data);                                                                                  // send data onto comport, this one can take time as it wait if rx queue is congested

        Boolean MeasureStopNotificiation();                                                                             // Notification to stop current measurement
        void ClearCommunicationCounter();                                                                               // Clear the following counter
        /// <summary>
        /// Both counters are passed by reference so one call can return them together.
        /// </summary>
        void GetCommunicationCounter(ref Int32 checksum_errors, ref Int32 sync);                                        // Get the counter to figure out if there are some issue on the measurement communication link
    }
}
