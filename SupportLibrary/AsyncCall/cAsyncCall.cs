using System.Threading;
using SupportLibrary.Delegates;

namespace SupportLibrary.AsyncCall
{
    /// <summary>Runs a method on a pool thread; the returned handle is set when it has finished.</summary>
    public static class cAsyncCall
    {
        public static WaitHandle BeginInvoke(dVoidMethod method)
        {
            ManualResetEvent done = new ManualResetEvent(false);
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    if (method != null)
                        method();
                }
                catch
                {
                }
                finally
                {
                    done.Set();
                }
            });
            return done;
        }

        public static WaitHandle BeginInvoke(dVoidMethodObjectArray method, object[] parameters)
        {
            return BeginInvoke(() => method(parameters));
        }

        /// <summary>Waits until the call started by BeginInvoke has finished.</summary>
        public static void EndInvoke(WaitHandle handle)
        {
            handle.WaitOne();
            handle.Close();
        }
    }
}
