/*
 * Declares the same native entry point, marshall, five times, once for each platform library: 32-
 * and 64-bit Windows, 32- and 64-bit Linux shared objects, and a macOS dylib. Each binding takes a
 * native pointer and an int and returns an int using the C calling convention. Callers must pick
 * the variant that matches the running platform, because calling one whose library cannot be found
 * throws at call time.
 */
using System.Runtime.InteropServices;

namespace App.Licensing.Core {
    internal sealed class NativeMethods {
        private const string WindowsLibrary = "ElvavelCore";
        private const string Windows64Library = "ElvavelCore64";
        private const string LibraryVersion = ".2023.09";
        private const string LinuxLibrary = "libElvavelCore.so.2023.09";
        private const string Linux64Library = "libElvavelCore64.so.2023.09";
        private const string MacLibrary = "libElvavelCore.2023.09.dylib";
        private const string MarshallEntryPoint = "marshall";

        /// <summary>
        /// The Windows names give only a base name, which the loader completes with its usual
        /// extension. The Linux and macOS names spell out the full versioned file name.
        /// </summary>
        [DllImport(WindowsLibrary, EntryPoint = MarshallEntryPoint, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int Marshall(nint data, int value);

        [DllImport(Windows64Library, EntryPoint = MarshallEntryPoint, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int Marshall4(nint data, int value);

        [DllImport(LinuxLibrary, EntryPoint = MarshallEntryPoint, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int Marshall2(nint data, int value);

        [DllImport(Linux64Library, EntryPoint = MarshallEntryPoint, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int Marshall5(nint data, int value);

        [DllImport(MacLibrary, EntryPoint = MarshallEntryPoint, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        internal static extern int Marshall3(nint data, int value);
    }
}
