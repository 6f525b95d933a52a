/*
 * Runs a byte-stream link on three worker threads that share two queues. Callers queue outgoing
 * packets with TransmitData, and a transmit thread writes them to the transmit stream. A receive
 * thread reads one byte at a time and asks the proof delegate whether the bytes gathered so far
 * form a complete packet. Complete packets go onto a receive queue, and an invocation thread
 * passes them to the receive notification. StartTransceive must run before any data moves, and
 * StopTransceive clears the flags that every loop polls.
 */
using SupportLibrary.AsyncCall;
using SupportLibrary.Delegates;
using SupportLibrary.Threading;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace ProbitAPI.StreamTransceiver
{
    internal class cStreamTransceiver
    {
        /// <summary>
        /// Called after the receive thread stops on an access error; its return value is ignored.
        /// </summary>
        public delegate bool dErrorNotification();

        /// <summary>
        /// Judges the bytes gathered so far. Null discards both buffers, true marks a complete
        /// packet, and false keeps gathering. Bytes the delegate leaves in tail_data become the
        /// start of the next packet.
        /// </summary>
        public delegate bool? dProofReceivedData(List<byte> data, List<byte> tail_data);

        /// <summary>
        /// Receives each complete packet on the invocation thread; its return value is ignored.
        /// </summary>
        public delegate bool? dReceiveNotification(List<byte> data);

        /// <summary>
        /// Sleep in milliseconds between loop passes. A value of 0 only yields the rest of the time
        /// slice, so the receive loop polls as fast as the scheduler allows.
        /// </summary>
        private const int DEFAULT_TRANSMIT_WAIT = 1;
        private const int DEFAULT_RECEIVE_WAIT = 0;
        private const int DEFAULT_INVOKATION_WAIT = 1;

        /// <summary>
        /// A read timeout of 100 ms makes a blocked ReadByte give up, so the receive loop can see a
        /// cleared active flag. A thread that does not end within the 2000 ms join timeout is left
        /// running.
        /// </summary>
        private const int DEFAULT_READ_TIMEOUT = 100;
        private const int DEFAULT_WRITE_TIMEOUT = 1000;
        private const int DEFAULT_THREAD_JOIN_TIMEOUT = 2000;

        private const ThreadPriority TRANSMISSION_PRIORITY = ThreadPriority.Normal;
        private const ThreadPriority RECEIVE_PRIORITY = ThreadPriority.Highest;
        private const ThreadPriority INVOKATION_PRIORITY = ThreadPriority.AboveNormal;

        /// <summary>
        /// Each queue is shared by two threads and is only touched inside a lock on the queue
        /// itself.
        /// </summary>
        private Queue<List<byte>> m_transmit_queue;
        private Queue<List<byte>> m_receive_queue;

        private Stream m_transmit_stream;
        private Stream m_receive_stream;

        /// <summary>
        /// Signalled when data is queued, and also on stop so the transmit thread can leave
        /// WaitOne.
        /// </summary>
        private AutoResetEvent m_transmit_event;

        /// <summary>
        /// Kept as a delegate so it can be passed to cAsyncCall.BeginInvoke once the receive loop
        /// has ended.
        /// </summary>
        private dVoidMethod m_error_data_invokation;

        private readonly object m_receive_data_invokation_lock;
        private dReceiveNotification m_receive_notification;
        private dProofReceivedData m_proof_received_data;
        private dErrorNotification m_error_notification;

        private Thread m_transmit_thread;
        private Thread m_receive_thread;
        private Thread m_invokation_thread;

        /// <summary>
        /// Each loop polls its own flag. Volatile makes a change made on another thread visible
        /// without a lock.
        /// </summary>
        private volatile bool m_transmit_thread_active;
        private volatile bool m_receive_thread_active;
        private volatile bool m_invokation_thread_active;

        /// <summary>
        /// Only stores its arguments; no thread runs until StartTransceive is called.
        /// </summary>
        public cStreamTransceiver(
            Stream transmit_stream,
            Stream receive_stream,
            dReceiveNotification receive_notification,
            dProofReceivedData proof_received_data,
            dErrorNotification error_notification
        )
        {
            m_receive_queue = new Queue<List<byte>>();
            m_transmit_queue = new Queue<List<byte>>();

            m_transmit_stream = transmit_stream;
            m_receive_stream = receive_stream;

            m_transmit_event = new AutoResetEvent(false);

            this.m_error_data_invokation = this.ErrorDataInvokation;

            this.m_receive_data_invokation_lock = new object();
            this.m_receive_notification = receive_notification;
            this.m_proof_received_data = proof_received_data;
            this.m_error_notification = error_notification;

            this.m_transmit_thread = null;
            this.m_receive_thread = null;
            this.m_invokation_thread = null;

            this.m_transmit_thread_active = false;
            this.m_receive_thread_active = false;
            this.m_invokation_thread_active = false;
        }

        /// <summary>
        /// A thread is only created if its field is null, so calling this again while running does
        /// nothing. Threads are started only after every stream and queue has been prepared, so no
        /// thread sees stale queue contents.
        /// </summary>
        public void StartTransceive()
        {
            bool run_transmit_thread = false;
            if (m_transmit_stream != null && this.m_transmit_thread == null)
            {
                this.m_transmit_thread = cThread.Create_InvariantCulture(
                    this.TransmitThread,
                    true,
                    TRANSMISSION_PRIORITY
                );
                this.m_transmit_thread_active = true;

                // The event is cleared along with the queue, so the new thread does not wake for
                // data left from an earlier run.
                this.m_transmit_event.Reset();
                this.m_transmit_queue.Clear();
                this.m_transmit_queue.TrimExcess();

                if (this.m_transmit_stream.CanTimeout)
                {
                    this.m_transmit_stream.WriteTimeout = DEFAULT_WRITE_TIMEOUT;
                }

                this.m_transmit_stream.Flush();

                run_transmit_thread = true;
            }

            bool run_receive_thread = false;
            // No receive thread is made without a proof delegate, because every byte it reads is
            // passed to that delegate.
            if (
                m_receive_stream != null
                && this.m_receive_thread == null
                && this.m_proof_received_data != null
            )
            {
                this.m_receive_thread = cThread.Create_InvariantCulture(
                    this.ReceiveThread,
                    true,
                    RECEIVE_PRIORITY
                );
                this.m_receive_thread_active = true;

                this.m_receive_queue.Clear();
                this.m_receive_queue.TrimExcess();

                if (this.m_receive_stream.CanTimeout)
                {
                    this.m_receive_stream.ReadTimeout = DEFAULT_READ_TIMEOUT;
                }

                this.m_receive_stream.Flush();

                run_receive_thread = true;
            }

            bool run_invokation_thread = false;
            // The invocation thread is started even without a receive stream; it then only finds
            // an empty queue.
            if (this.m_invokation_thread == null)
            {
                this.m_invokation_thread = cThread.Create_InvariantCulture(
                    this.InvokationThread,
                    true,
                    INVOKATION_PRIORITY
                );
                this.m_invokation_thread_active = true;

                run_invokation_thread = true;
            }

            if (run_transmit_thread)
            {
                this.m_transmit_thread.Start();
            }

            if (run_receive_thread)
            {
                this.m_receive_thread.Start();
            }

            if (run_invokation_thread)
            {
                this.m_invokation_thread.Start();
            }
        }

        /// <summary>
        /// The flags are cleared before any join, so each loop sees the request to stop at its next
        /// check.
        /// </summary>
        public void StopTransceive()
        {
            m_transmit_thread_active = false;
            m_receive_thread_active = false;
            m_invokation_thread_active = false;

            if (this.m_transmit_thread != null)
            {
                try
                {
                    // Without this Set, the transmit thread could stay blocked in WaitOne and the
                    // join would time out.
                    this.m_transmit_event.Set();

                    this.m_transmit_thread.Join(DEFAULT_THREAD_JOIN_TIMEOUT);
                }
                catch { }
            }

            if (this.m_receive_thread != null)
            {
                try
                {
                    // If the stream supports timeouts, ReadByte returns within the 100 ms read
                    // timeout, which lets the loop check its flag.
                    this.m_receive_thread.Join(DEFAULT_THREAD_JOIN_TIMEOUT);
                }
                catch { }
            }

            if (this.m_invokation_thread != null)
            {
                try
                {
                    this.m_invokation_thread.Join(DEFAULT_THREAD_JOIN_TIMEOUT);
                }
                catch { }
            }

            // The fields are cleared whether or not the join finished, so a later StartTransceive
            // creates new threads.
            m_transmit_thread = null;
            m_receive_thread = null;
            m_invokation_thread = null;
        }

        public void FlushStreams()
        {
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
        /// Returns false and queues nothing when data is null or empty, or when the transmit thread
        /// is not active. The list is queued as given, not copied.
        /// </summary>
        public bool TransmitData(List<byte> data)
        {
            if (data != null && m_transmit_thread_active && data.Count > 0)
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

        private void TransmitThread()
        {
            Thread.CurrentThread.Name = "API Transmit Thread";

            while (m_transmit_thread_active)
            {
                //Wait until something in Queue
                this.m_transmit_event.WaitOne();

                bool empty = false;
                List<byte> data = null;
                // Drains the whole queue before waiting again, so several packets queued behind
                // one Set are all sent.
                while (!empty && m_transmit_thread_active)
                {
                    lock (m_transmit_queue)
                    {
                        if (m_transmit_queue.Count == 0)
                        {
                            empty = true;
                            // The reset happens under the same lock as the empty check, so any
                            // item queued afterwards is followed by a fresh Set and is not missed.
                            this.m_transmit_event.Reset();
                        }
                        else
                        {
                            empty = false;
                            data = m_transmit_queue.Dequeue();
                        }
                    }

                    if (!empty && data != null && data.Count > 0)
                    {
                        try
                        {
                            // Write failures are swallowed; the packet is dropped and the loop
                            // goes on to the next one.
                            this.m_transmit_stream.Write(data.ToArray(), 0, data.Count);
                        }
                        catch (UnauthorizedAccessException)
                        {
                            GC.SuppressFinalize(m_transmit_stream);
                        }
                        catch { }
                    }

                    if (m_transmit_thread_active)
                    {
                        Thread.Sleep(DEFAULT_TRANSMIT_WAIT);
                    }
                }
            }
        }

        /// <summary>
        /// Gathers bytes into compare_data until the proof delegate says a packet is complete, then
        /// hands that list over and starts a new one. Example: bytes 01, 02, 03 arrive and the
        /// delegate returns false, false, then true; the list {01,02,03} is queued and compare_data
        /// takes over tail_data.
        /// </summary>
        private void ReceiveThread()
        {
            Thread.CurrentThread.Name = "API Receive Thread";

            int received_data = -1;
            bool notify_error_when_permissions_change = false;
            List<byte> compare_data = new List<byte>();
            List<byte> tail_data = new List<byte>();

            while (m_receive_thread_active)
            {
                try
                {
                    // ReadByte returns -1 at the end of the stream. This also counts as no data,
                    // so the loop keeps polling.
                    received_data = this.m_receive_stream.ReadByte();
                }
                catch (UnauthorizedAccessException)
                {
                    GC.SuppressFinalize(m_receive_stream);
                    // Access errors end the loop for good, and the error delegate runs after the
                    // loop.
                    this.m_receive_thread_active = false;
                    notify_error_when_permissions_change = true;
                    received_data = -1;
                }
                catch
                {
                    // Any other failure, such as a read timeout, is treated as no data for this
                    // pass.
                    received_data = -1;
                }

                if (received_data >= 0)
                {
                    compare_data.Add(Convert.ToByte(received_data));
                    bool? processing_result = null;
                    try
                    {
                        // An exception thrown by the delegate is handled like a null result, so
                        // the buffered bytes are discarded.
                        processing_result = this.m_proof_received_data.Invoke(compare_data, tail_data);
                    }
                    catch
                    {
                        processing_result = null;
                    }
                    if (processing_result == null)
                    {
                        compare_data.Clear();
                        compare_data.TrimExcess();
                        tail_data.Clear();
                        tail_data.TrimExcess();
                    }
                    else if (processing_result == true)
                    {
                        // The list object itself is queued and compare_data is then pointed
                        // elsewhere, so the invocation thread owns the queued list from here on.
                        lock (this.m_receive_queue)
                        {
                            this.m_receive_queue.Enqueue(compare_data);
                        }
                        compare_data = tail_data;
                        tail_data = new List<byte>();
                    }
                }

                if (m_receive_thread_active)
                {
                    Thread.Sleep(DEFAULT_RECEIVE_WAIT);
                }
            }

            // Runs after the loop ends, so the error handler is called only once, when this thread
            // exits.
            if (notify_error_when_permissions_change)
            {
                SupportLibrary.AsyncCall.cAsyncCall.EndInvoke(
                    cAsyncCall.BeginInvoke(this.m_error_data_invokation)
                );
            }
        }

        /// <summary>
        /// Empties the receive queue and then sleeps 1 ms before checking it again.
        /// </summary>
        private void InvokationThread()
        {
            Thread.CurrentThread.Name = "RDI Thread";

            bool empty;
            List<byte> data;

            while (m_invokation_thread_active)
            {
                empty = false;
                data = null;
                while (!empty && m_invokation_thread_active)
                {
                    lock (m_receive_queue)
                    {
                        if (m_receive_queue.Count == 0)
                        {
                            empty = true;
                        }
                        else
                        {
                            empty = false;
                            data = this.m_receive_queue.Dequeue();
                        }
                    }

                    // Packets taken off the queue after the receive thread has stopped are thrown
                    // away and not delivered.
                    if (
                        !empty
                        && data != null
                        && this.m_receive_notification != null
                        && this.m_receive_thread_active
                        && data.Count > 0
                    )
                    {
                        try
                        {
                            // Exceptions from the handler are swallowed so that one bad packet
                            // does not stop later deliveries.
                            this.m_receive_notification.Invoke(data);
                        }
                        catch { }
                    }
                }

                if (m_invokation_thread_active)
                {
                    Thread.Sleep(DEFAULT_INVOKATION_WAIT);
                }
            }
        }

        /// <summary>
        /// With an error delegate set, only that delegate runs and the threads keep their state.
        /// Without one, every active flag is cleared.
        /// </summary>
        private void ErrorDataInvokation()
        {
            Thread.CurrentThread.Name = "EDI Thread";
            if (this.m_error_notification != null)
            {
                this.m_error_notification.Invoke();
            }
            else
            {
                m_transmit_thread_active = false;
                // Wakes the transmit thread so it can see the cleared flag and exit.
                this.m_transmit_event.Set();

                m_receive_thread_active = false;
                m_invokation_thread_active = false;
            }
        }
    }
}
