/*
 * Supplies the session base with a platform-specific native callback, the native library name and
 * a fixed session byte array.
 */
using System;
using System.Runtime.InteropServices;
using App.Licensing;
using VelriVia;
using App.Licensing.Core;

namespace LicenseSources {
    internal sealed class NativeLibraryResolver : SessionClientBase {
        private static readonly byte[] sessionData = new byte[] { 70, 78, 69, 49 };

        /// <summary>
        /// Checks macOS first, then Linux, then every other platform; on Linux and the others, a
        /// pointer size of 4 bytes selects the 32-bit callback.
        /// </summary>
        override internal NativeSession.NativeCallback GetInvoker() { return RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? new NativeSession.NativeCallback(NativeMethods.Marshall3) : RuntimeInformation.IsOSPlatform(OSPlatform.Linux) ? (IntPtr.Size == 4) ? new NativeSession.NativeCallback(NativeMethods.Marshall2) : new NativeSession.NativeCallback(NativeMethods.Marshall5) : IntPtr.Size == 4 ? new NativeSession.NativeCallback(NativeMethods.Marshall) : new NativeSession.NativeCallback(NativeMethods.Marshall4); }
        override internal string GetLibraryName() { return "ElvavelCore"; }
        /// <summary>
        /// Returns the same static array on every call.
        /// </summary>
        override internal byte[] GetSessionData()
            => sessionData;
    }
}
