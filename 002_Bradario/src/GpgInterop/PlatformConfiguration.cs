/*
 * Declares the native calls for an iOS platform configuration in the gpg library. Construct is the
 * only call that takes no handle, so it has to come first. Its IntPtr must be wrapped in a
 * HandleRef before Valid, SetClientID or Dispose can be called.
 */
using System.Runtime.InteropServices;

namespace GpgInterop
{
    internal static class PlatformConfiguration
    {
        [DllImport("gpg", EntryPoint = "IosPlatformConfiguration_Construct")]
        internal static extern System.IntPtr IosPlatformConfiguration_Construct();

        [DllImport("gpg", EntryPoint = "IosPlatformConfiguration_Dispose")]
        internal static extern void IosPlatformConfiguration_Dispose(System.Runtime.InteropServices.HandleRef selfPointer);

        [DllImport("gpg", EntryPoint = "IosPlatformConfiguration_Valid")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool IosPlatformConfiguration_Valid(System.Runtime.InteropServices.HandleRef selfPointer);

        [DllImport("gpg", EntryPoint = "IosPlatformConfiguration_SetClientID")]
        internal static extern void IosPlatformConfiguration_SetClientID(System.Runtime.InteropServices.HandleRef selfPointer, [MarshalAs(UnmanagedType.LPStr)] string value);
    }

}
