using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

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
            // An unload waits for the domain's thread-pool work to end (README, "Build and test"); one that can't end
            // fails the test instead of holding its host for good.
            Exception error = null;
            Thread unload = new Thread(() => { try { AppDomain.Unload(domain); } catch (Exception e) { error = e; } }) { IsBackground = true };
            unload.Start();
            if (!unload.Join(TimeSpan.FromSeconds(60))) throw new TimeoutException("the program's domain did not unload");
            if (error != null) throw error;
            // Under Mono each domain's Windows Forms sets Xlib's one error handler, which is the process's, to a delegate
            // of its own. Once the program's domain is unloaded the handler points into it, and the next X error of the
            // test domain's screens ends the test process; the test domain's own handler is set again.
            Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            Delegate handler = x11 == null ? null : (Delegate)x11.GetField("ErrorHandler", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            if (handler != null) XSetErrorHandler(handler);
        }

        [DllImport("libX11")]
        private static extern IntPtr XSetErrorHandler(Delegate handler);
    }
}
