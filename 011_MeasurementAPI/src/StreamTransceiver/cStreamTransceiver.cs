/*
 * Runs a byte link over two streams on up to three background threads that share two locked
 * queues. TransmitData queues outgoing byte lists and signals an event; the transmit thread drains
 * the queue and writes each list to the transmit stream. The receive thread reads one byte at a
 * time into a buffer and asks the proof delegate whether the buffer now holds a complete frame.
 * Complete frames go into the receive queue, which the invokation thread polls and hands one by
 * one to the receive notification. TransmitData is accepted only between StartTransceive and
 * StopTransceive.
 */
using SupportLibrary.AsyncCall;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace MeasurementAPI.StreamTransceiver
{
    internal class cStreamTransceiver
    {
        /// <summary>
        /// Milliseconds each loop sleeps between passes. A receive wait of 0 only gives up the rest
        /// of the time slice.
        /// </summary>
        private const int DEFAULT_TRANSMIT_WAIT = 1;
        private const int DEFAULT_RECEIVE_WAIT = 0;
        private const int DEFAULT_INVOKATION_WAIT = 1;

        /// <summary>
        /// A short read timeout, in milliseconds, keeps ReadByte from blocking long, so the receive
        /// loop soon notices its active flag being cleared. Errors thrown by the read are treated
        /// as no byte.
        /// </summary>
        private const int DEFAULT_READ_TIMEOUT = 10;
        private const int DEFAULT_WRITE_TIMEOUT = 1000;

        /// <summary>
        /// StopTransceive waits at most this many milliseconds per thread, so a thread stuck in a
        /// stream call can outlive the stop.
        /// </summary>
        private const int DEFAULT_THREAD_JOIN_TIMEOUT = 2000;

        private const ThreadPriority TRANSMISSION_PRIORITY = ThreadPriority.Normal;
        private const ThreadPriority RECEIVE_PRIORITY = ThreadPriority.Highest;
        private const ThreadPriority INVOKATION_PRIORITY = ThreadPriority.AboveNormal;

        /// <summary>
        /// Each queue is guarded by locking the queue object itself. TransmitData fills the
        /// transmit queue and the transmit thread drains it. The receive thread fills the receive
        /// queue and the invokation thread drains it.
        /// </summary>
        private Queue<List<byte>> m_transmit_queue;
        private Queue<List<byte>> m_receive_queue;

        private Stream m_transmit_stream;
        private Stream m_receive_stream;

        /// <summary>
        /// Wakes the transmit thread after TransmitData queues data and when StopTransceive runs.
        /// It is reset once the queue has been drained.
        /// </summary>
        private AutoResetEvent m_transmit_event;

        private SupportLibrary.Delegates.dVoidMethod m_error_data_invokation;
        private object m_receive_data_invokation_lock;

        /// <summary>
        /// Called on the invokation thread with each complete frame. Its return value is ignored.
        /// </summary>
        public delegate Nullable<bool> dReceiveNotification(List<byte> data);
        private readonly cStreamTransceiver.dReceiveNotification m_receive_notification;

        /// <summary>
        /// Called on the receive thread after every byte, with the growing buffer and an empty tail
        /// list. Returning true marks data as one complete frame, with any bytes that belong to the
        /// next frame moved into tail_data. Returning false means keep reading. Returning null, or
        /// throwing, discards both lists.
        /// </summary>
        public delegate Nullable<bool> dProofReceivedData(List<byte> data, List<byte> tail_data);
        private readonly cStreamTransceiver.dProofReceivedData m_proof_received_data;

        /// <summary>
        /// Called after the receive stream is lost. If it is absent, ErrorDataInvokation clears all
        /// three active flags itself.
        /// </summary>
        public delegate bool dErrorNotification();
        private readonly dErrorNotification m_error_notification;

        private Thread m_transmit_thread;
        private Thread m_receive_thread;
        private Thread m_invokation_thread;

        /// <summary>
        /// Volatile, so each loop sees a flag cleared by another thread without locking. A thread
        /// exits at its next check after its flag turns false.
        /// </summary>
        private volatile bool m_transmit_thread_active;
        private volatile bool m_receive_thread_active;
        private volatile bool m_invokation_thread_active;

        /// <summary>
        /// Only stores references. No thread runs and no stream is touched until StartTransceive.
        /// </summary>
        public cStreamTransceiver(
            Stream transmit_stream,
            Stream receive_stream,
            cStreamTransceiver.dReceiveNotification receive_notification,
            cStreamTransceiver.dProofReceivedData proof_received_data,
            cStreamTransceiver.dErrorNotification error_notification)
        {
            m_receive_queue = new Queue<List<byte>>();
            m_transmit_queue = new Queue<List<byte>>();

            m_transmit_stream = transmit_stream;
            m_receive_stream = receive_stream;

            m_transmit_event = new AutoResetEvent(false);

            m_error_data_invokation = new SupportLibrary.Delegates.dVoidMethod(ErrorDataInvokation);
            m_receive_data_invokation_lock = new object();

            m_receive_notification = receive_notification;
            m_proof_received_data = proof_received_data;
            m_error_notification = error_notification;

            m_transmit_thread = null;
            m_receive_thread = null;
            m_invokation_thread = null;

            m_transmit_thread_active = false;
            m_receive_thread_active = false;
            m_invokation_thread_active = false;
        }





        /// <summary>
        /// Creates each missing thread and resets its queue and stream settings, and starts the
        /// threads only after all are prepared. A null transmit stream skips the transmit thread,
        /// and a null receive stream or proof delegate skips the receive thread. Calling again
        /// while threads exist leaves those threads alone.
        /// </summary>
        public void StartTransceive()
        {
            bool start_transmit_thread = false;
            if (m_transmit_stream != null && m_transmit_thread == null)
            {
                m_transmit_thread =
                    SupportLibrary.Threading.cThread.Create_InvariantCulture(
                        new ThreadStart(TransmitThread),
                        true,
                        TRANSMISSION_PRIORITY,
                        null);

                // The flag must be true before Start, or the thread's loop would exit at once.
                m_transmit_thread_active = true;

                m_transmit_event.Reset();
                m_transmit_queue.Clear();

                m_transmit_queue.TrimExcess();

                if (m_transmit_stream.CanTimeout == true)
                {
                    m_transmit_stream.WriteTimeout = DEFAULT_WRITE_TIMEOUT;
                }
                m_transmit_stream.Flush();

                start_transmit_thread = true;
            }

            bool start_receive_thread = false;
            if (m_receive_stream != null && m_receive_thread == null && m_proof_received_data != null)
            {
                m_receive_thread =
                    SupportLibrary.Threading.cThread.Create_InvariantCulture(
                        new ThreadStart(ReceiveThread),
                        true,
                        RECEIVE_PRIORITY,
                        null);

                m_receive_thread_active = true;

                m_receive_queue.Clear();

                m_receive_queue.TrimExcess();

                if (m_receive_stream.CanTimeout == true)
                {
                    m_receive_stream.ReadTimeout = DEFAULT_READ_TIMEOUT;
                }
                m_receive_stream.Flush();

                start_receive_thread = true;
            }

            bool start_invokation_thread = false;
            if (m_invokation_thread == null)
            {
                m_invokation_thread =
                    SupportLibrary.Threading.cThread.Create_InvariantCulture(
                        new ThreadStart(InvokationThread),
                        true,
                        INVOKATION_PRIORITY,
                        null);

                m_invokation_thread_active = true;

                start_invokation_thread = true;
            }


            if (start_transmit_thread == true)
            {
                m_transmit_thread.Start();
            }
            if (start_receive_thread == true)
            {
                m_receive_thread.Start();
            }
            if (start_invokation_thread == true)
            {
                m_invokation_thread.Start();
            }
        }

        /// <summary>
        /// Clears all flags first, then sets the transmit event so that a thread blocked in WaitOne
        /// wakes, sees its flag false and exits. The other two threads exit at their next loop
        /// check. The thread references are dropped even if a join timed out, so a later
        /// StartTransceive creates new threads.
        /// </summary>
        public void StopTransceive()
        {
            m_transmit_thread_active = false;
            m_receive_thread_active = false;
            m_invokation_thread_active = false;

            if (m_transmit_thread != null)
            {
                try
                {
                    m_transmit_event.Set();
                    m_transmit_thread.Join(DEFAULT_THREAD_JOIN_TIMEOUT);
                }
                catch
                {

                }
            }

            if (m_receive_thread != null)
            {
                try
                {
                    m_receive_thread.Join(DEFAULT_THREAD_JOIN_TIMEOUT);
                }
                catch
                {

                }
            }

            if (m_invokation_thread != null)
            {
                try
                {
                    m_invokation_thread.Join(DEFAULT_THREAD_JOIN_TIMEOUT);
                }
                catch
                {

                }
            }

            m_transmit_thread = null;
            m_receive_thread = null;
            m_invokation_thread = null;
        }

        public void FlushStreams()
        {
            // Either stream may be null, and only the ones present are flushed.
            if (m_transmit_stream != null)
            {
                lock (m_transmit_stream)
                {
                    m_transmit_stream.Flush();
                }
            }
            if (m_receive_stream != null)
            {
                lock (m_receive_stream)
                {
                    m_receive_stream.Flush();
                }
            }
        }





        /// <summary>
        /// Returns false and drops data when it is null or empty, or when the transmit thread is
        /// not active, for example before StartTransceive or after StopTransceive. Otherwise the
        /// list object itself is queued, so the caller must not change it afterwards.
        /// </summary>
        public bool TransmitData(List<byte> data)
        {
            if (data != null && m_transmit_thread_active == true && data.Count > 0)
            {
                lock (m_transmit_queue)
                {
                    m_transmit_queue.Enqueue(data);
                }
                m_transmit_event.Set();
                return true;
            }
            return false;
        }





        /// <summary>
        /// Waits on the event, then drains the queue one list at a time, writing each and pausing
        /// DEFAULT_TRANSMIT_WAIT between writes. When the queue is empty it resets the event and
        /// waits again. Write errors are swallowed and the list is lost, so the caller gets no sign
        /// of a failed send.
        /// </summary>
        private void TransmitThread()
        {
            Thread.CurrentThread.Name = "API Transmit Thread";
            while (m_transmit_thread_active == true)
            {
                m_transmit_event.WaitOne();
                bool do_loop = false;
                List<byte> data = null;
                while (do_loop == false && m_transmit_thread_active == true)
                {
                    lock (m_transmit_queue)
                    {
                        if (m_transmit_queue.Count == 0)
                        {
                            do_loop = true;
                            // Resetting under the queue lock means a TransmitData call that
                            // enqueues after this check sets the event again and is not missed.
                            m_transmit_event.Reset();
                        }
                        else
                        {
                            do_loop = false;
                            data = m_transmit_queue.Dequeue();
                        }
                    }

                    if (do_loop == false && data != null && data.Count > 0)
                    {
                        try
                        {
                            m_transmit_stream.Write(data.ToArray(), 0, data.Count);
                        }
                        catch (System.UnauthorizedAccessException)
                        {
                            GC.SuppressFinalize(m_transmit_stream);
                        }
                        catch
                        {

                        }
                    }

                    if (m_transmit_thread_active == true)
                    {
                        Thread.Sleep(DEFAULT_TRANSMIT_WAIT);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the partial frame in receive_data and hands it to the proof delegate after every
        /// byte. On true, the finished list is queued and the tail list becomes the start of the
        /// next frame, so bytes past the frame boundary are kept. An UnauthorizedAccessException is
        /// taken as the stream being lost. It ends the loop, after which ErrorDataInvokation runs
        /// through cAsyncCall and the thread waits for it to finish.
        /// </summary>
        private void ReceiveThread()
        {
            Thread.CurrentThread.Name = "API Receive Thread";
            int receive_byte = -1;
            bool send_error = false;
            List<byte> receive_data = new List<byte>();
            List<byte> tail_data = new List<byte>();
            while (m_receive_thread_active == true)
            {
                try
                {
                    receive_byte = m_receive_stream.ReadByte();
                }
                catch (System.UnauthorizedAccessException)
                {
                    GC.SuppressFinalize(m_receive_stream);
                    m_receive_thread_active = false;
                    send_error = true; //system lost
                    receive_byte = -1; //no receive
                }
                catch
                {
                    receive_byte = -1;
                }
                // A value of -1 means no byte: a timeout, any caught error, or the end of the
                // stream.
                if (receive_byte >= 0)
                {
                    receive_data.Add(System.Convert.ToByte(receive_byte));
                    Nullable<bool> proof_result = null;
                    try
                    {
                        proof_result = m_proof_received_data.Invoke(receive_data, tail_data);
                    }
                    catch
                    {
                        proof_result = null;
                    }
                    if (proof_result == null)
                    {
                        receive_data.Clear();
                        receive_data.TrimExcess();
                        tail_data.Clear();
                        tail_data.TrimExcess();
                    }
                    else
                    {
                        if (proof_result == true)
                        {
                            lock (m_receive_queue)
                            {
                                m_receive_queue.Enqueue(receive_data);
                            }
                            // The queued list now belongs to the receive queue, so the next frame
                            // must use a different list. Reusing the tail list does that.
                            receive_data = tail_data;
                            tail_data = new List<byte>();
                        }
                    }
                }
                if (m_receive_thread_active == true)
                {
                    Thread.Sleep(DEFAULT_RECEIVE_WAIT);
                }
            }
            if (send_error == true)
            {
                cAsyncCall.EndInvoke(cAsyncCall.BeginInvoke(m_error_data_invokation));
            }
        }

        /// <summary>
        /// Polls the receive queue every DEFAULT_INVOKATION_WAIT milliseconds and delivers the
        /// queued frames in order to the receive notification. Frames dequeued while the receive
        /// thread is inactive, or when no notification is set, are dropped. Exceptions from the
        /// notification are swallowed.
        /// </summary>
        private void InvokationThread()
        {
            Thread.CurrentThread.Name = "RDI Thread";
            bool do_loop = false;
            List<byte> data = null;
            while (m_invokation_thread_active == true)
            {
                do_loop = false;
                data = null;
                while (do_loop == false && m_invokation_thread_active == true)
                {
                    lock (m_receive_queue)
                    {
                        if (m_receive_queue.Count == 0)
                        {
                            do_loop = true;
                            break;
                        }
                        else
                        {
                            do_loop = false;
                            data = m_receive_queue.Dequeue();
                        }
                    }

                    if (do_loop == false && data != null && m_receive_notification != null && m_receive_thread_active == true && data.Count > 0)
                    {
                        try
                        {
                            m_receive_notification.Invoke(data);
                        }
                        catch { }
                    }
                }

                if (m_invokation_thread_active == true)
                {
                    Thread.Sleep(DEFAULT_INVOKATION_WAIT);
                }
            }
        }

        /// <summary>
        /// Runs through cAsyncCall after the receive stream is lost. If an error handler exists, it
        /// only calls that handler and leaves stopping to it. Otherwise it clears all active flags
        /// and wakes the transmit thread so every loop ends.
        /// </summary>
        private void ErrorDataInvokation()
        {
            Thread.CurrentThread.Name = "EDI Thread";
            {
                if (m_error_notification != null)
                {
                    m_error_notification.Invoke();
                }
                else
                {
                    m_transmit_thread_active = false;
                    m_transmit_event.Set();
                    m_receive_thread_active = false;
                    m_invokation_thread_active = false;
                }
            }
        }
    }
}
