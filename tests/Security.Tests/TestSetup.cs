using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace App.Tests
{
    internal static class TestSetup
    {
        /// <summary>
        /// Points the application data folder at a fresh temporary folder before any test runs.
        /// </summary>
        [ModuleInitializer]
        internal static void UseTemporaryAppData()
        {
            string folder = Path.Combine(Path.GetTempPath(), "security-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
        }
    }
}
