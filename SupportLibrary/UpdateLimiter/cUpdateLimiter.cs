using System.Threading;
using SupportLibrary.Delegates;

namespace SupportLibrary.UpdateLimiter
{
    /// <summary>
    /// Calls UpdateCallback at most once per UpdateLimiterDuration (ms). An update asked for
    /// within that time is made once when it ends. If delayed, every update waits for the end of
    /// the time. The callback runs on the thread that created the limiter (or first asked for an
    /// update) when that thread has a synchronization context (a UI thread).
    /// </summary>
    public class cUpdateLimiter
    {
        public event dVoidMethod UpdateCallback;

        private int m_duration;
        private bool m_delayed;
        private bool m_blocked;
        private bool m_pending;
        private Timer m_timer;
        private SynchronizationContext m_context;
        private object m_lock = new object();

        public int UpdateLimiterDuration
        {
            get { return m_duration; }
            set { m_duration = value; }
        }

        public cUpdateLimiter(int duration, bool delayed)
        {
            m_duration = duration;
            m_delayed = delayed;
            m_context = SynchronizationContext.Current;
            m_timer = new Timer(BlockEnd);
        }

        public void Update()
        {
            lock (m_lock)
            {
                if (m_blocked || m_delayed)
                {
                    m_pending = true;
                    if (!m_blocked)
                        Block();
                    return;
                }
                Block();
            }
            Call();
        }

        /// <summary>Updates at once and starts a new limiting time.</summary>
        public void ForceUpdate()
        {
            lock (m_lock)
            {
                m_pending = false;
                Block();
            }
            Call();
        }

        /// <summary>Starts a new limiting time at whose end the update is made.</summary>
        public void ForceBlock()
        {
            lock (m_lock)
            {
                m_pending = true;
                Block();
            }
        }

        private void Block()
        {
            // A limiter made before its thread had a UI context takes the context of the first
            // thread that asks for an update with one.
            if (m_context == null)
                m_context = SynchronizationContext.Current;
            m_blocked = true;
            m_timer.Change(m_duration, Timeout.Infinite);
        }

        private void BlockEnd(object state)
        {
            lock (m_lock)
            {
                m_blocked = false;
                if (!m_pending)
                    return;
                m_pending = false;
                Block();
            }
            Call();
        }

        private void Call()
        {
            dVoidMethod callback = UpdateCallback;
            if (callback == null)
                return;
            if (m_context != null && SynchronizationContext.Current != m_context)
                m_context.Post(state => callback(), null);
            else
                callback();
        }
    }
}
