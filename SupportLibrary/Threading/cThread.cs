using System.Globalization;
using System.Threading;

namespace SupportLibrary.Threading
{
    public static class cThread
    {
        /// <summary>A new (not started) thread; a null priority keeps the default.</summary>
        public static Thread Create(ThreadStart start, bool is_background, ThreadPriority? priority, string name, bool invariant_culture = false)
        {
            Thread thread = new Thread(start);
            thread.IsBackground = is_background;
            if (priority.HasValue)
                thread.Priority = priority.Value;
            if (name != null)
                thread.Name = name;
            if (invariant_culture)
            {
                thread.CurrentCulture = CultureInfo.InvariantCulture;
                thread.CurrentUICulture = CultureInfo.InvariantCulture;
            }
            return thread;
        }

        /// <summary>A new (not started) thread running with the invariant culture.</summary>
        public static Thread Create_InvariantCulture(ThreadStart start, bool is_background = true, ThreadPriority? priority = null, string name = null)
        {
            return Create(start, is_background, priority, name, true);
        }

        public static void SetCurrentThreadToInvarianteCulture()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
        }
    }
}
