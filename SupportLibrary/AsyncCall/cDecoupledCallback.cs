using System.Collections.Generic;
using System.Windows.Forms;
using SupportLibrary.Delegates;

namespace SupportLibrary.AsyncCall
{
    /// <summary>
    /// Decouples a callback from the thread that calls it: Callback queues the call and returns
    /// at once, and the method runs later on the thread of control, in call order. Calls made
    /// before Start or after StopAndClearDecoupling are dropped.
    /// </summary>
    public class cDecoupledCallback
    {
        /// <summary>Callback as either delegate type; each conversion gives the same delegate.</summary>
        public class cCallback
        {
            private dVoidMethod m_void_method;
            private dVoidMethodObjectArray m_object_array_method;

            internal cCallback(cDecoupledCallback owner)
            {
                m_void_method = () => owner.Add(null);
                m_object_array_method = parameters => owner.Add(parameters);
            }

            public static implicit operator dVoidMethod(cCallback callback)
            {
                return callback.m_void_method;
            }

            public static implicit operator dVoidMethodObjectArray(cCallback callback)
            {
                return callback.m_object_array_method;
            }
        }

        private dVoidMethod m_method;
        private dVoidMethodObjectArray m_method_object_array;
        private System.Windows.Forms.Control m_control;
        private Queue<object[]> m_queue = new Queue<object[]>();
        private bool m_running;
        private bool m_posted;

        public cCallback Callback { get; private set; }

        public cDecoupledCallback(dVoidMethod method, System.Windows.Forms.Control control)
        {
            m_method = method;
            m_control = control;
            Callback = new cCallback(this);
        }

        public cDecoupledCallback(dVoidMethodObjectArray method, System.Windows.Forms.Control control)
        {
            m_method_object_array = method;
            m_control = control;
            Callback = new cCallback(this);
        }

        public void Start()
        {
            lock (m_queue)
            {
                m_running = true;
            }
        }

        public void StopAndClearDecoupling()
        {
            lock (m_queue)
            {
                m_running = false;
                m_queue.Clear();
            }
        }

        private void Add(object[] parameters)
        {
            lock (m_queue)
            {
                if (!m_running)
                    return;
                m_queue.Enqueue(parameters);
                if (m_posted)
                    return;
                m_posted = true;
            }
            try
            {
                m_control.BeginInvoke(new MethodInvoker(Deliver));
            }
            catch
            {
                // The control has no window (yet or any more): the calls cannot be delivered.
                lock (m_queue)
                {
                    m_posted = false;
                    m_queue.Clear();
                }
            }
        }

        private void Deliver()
        {
            while (true)
            {
                object[] parameters;
                lock (m_queue)
                {
                    if (!m_running || m_queue.Count == 0)
                    {
                        m_posted = false;
                        return;
                    }
                    parameters = m_queue.Dequeue();
                }
                if (m_method != null)
                    m_method();
                else
                    m_method_object_array(parameters);
            }
        }
    }
}
