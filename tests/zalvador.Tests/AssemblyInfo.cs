using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Xunit;

// The tests share the launcher's static settings, the registry and the stand-ins.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [System.AttributeUsage(System.AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : System.Attribute { }
}

namespace zalvador.Tests
{
    internal static class TestSetup
    {
        // A control made on a test thread would install a WinForms context there that no message
        // loop runs, and the models' awaits would never resume; without it they resume on the pool.
        [ModuleInitializer]
        internal static void Init() => WindowsFormsSynchronizationContext.AutoInstall = false;
    }
}
