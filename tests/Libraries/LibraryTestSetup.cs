using System;
using System.IO;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Tests.Libraries
{
    static class LibraryTestSetup
    {
        /// <summary>
        /// Mono keeps HKEY_LOCAL_MACHINE in MONO_REGISTRY_PATH when set; it is read on the first
        /// registry use, so the tests point it at a scratch folder before anything runs.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void UseScratchMachineRegistry()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT && Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") == null)
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "Tests.registry." + Environment.UserName));
        }
    }
}
