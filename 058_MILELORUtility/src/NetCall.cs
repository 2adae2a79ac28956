using System;
using System.Threading;

namespace MILELOR.Utility
{
    /// <summary>
    /// Runs a web-service call with no SynchronizationContext, as .NET's synchronous calls do. Mono's HttpWebRequest
    /// awaits the reply on the caller's SynchronizationContext: on a UI thread, which waits in the call, that
    /// continuation would wait for the call, for ever.
    /// </summary>
    public static class NetCall
    {
        public static T Run<T>(Func<T> call)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                return call();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }
    }
}
