using System;

namespace BackEnd.Tests
{
    /// <summary>
    /// A process of its own, as far as the test process can give one, for a Cloud program run from its loading screen:
    /// an application domain on the test folder and its settings, unloaded when the program's screens have closed.
    /// The program's process ends when its sale screen closes, and that is what ends the threads its screens start:
    /// the sale screens' network checks loop for good (they set SysPara.Net, log in again with SysPara.operId/Pwd and
    /// upload whenever a central service answers). Unloading the domain ends them the same way, and the program's
    /// statics (SysPara, PosProxy's client) and settings go with it, so no later test meets them.
    /// </summary>
    internal sealed class ProgramDomain : IDisposable
    {
        private readonly AppDomain domain = AppDomain.CreateDomain("program", null, AppDomain.CurrentDomain.SetupInformation);

        /// <summary>An object of the test assembly made in the program's domain, used from the test through a proxy.</summary>
        public T Create<T>() where T : MarshalByRefObject
        {
            return (T)domain.CreateInstanceAndUnwrap(typeof(T).Assembly.FullName, typeof(T).FullName);
        }

        public void Dispose()
        {
            AppDomain.Unload(domain);
        }
    }
}
