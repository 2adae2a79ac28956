using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace BackEnd.Tests
{
    /// <summary>
    /// A test host runs hundreds of the programs' screens in turn. Under Mono, a background task of a screen that has
    /// closed can stay blocked for good (an Invoke on a control whose thread has ended) and keep its pool thread; the
    /// pool adds threads slowly, and the work of the tests after it waits. So the pool gets its threads at once.
    /// </summary>
    internal static class TestHost
    {
        [ModuleInitializer]
        internal static void Start()
        {
            ThreadPool.SetMinThreads(100, 100);
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>The attribute that C# reads for a module initializer, which .NET Framework 4.8 does not hold.</summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
