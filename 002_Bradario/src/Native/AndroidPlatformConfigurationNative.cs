/*
 * P/Invoke bindings to the native gpg library's Android platform configuration object. Construct
 * returns a raw pointer, which every other call takes wrapped in a HandleRef; Valid checks it and
 * Dispose frees it. The Set methods register delegates that native code calls later with a
 * response or intent pointer plus the callbackArg given at registration.
 */
using System;
using System.Runtime.InteropServices;

namespace Native
{
    internal static class AndroidPlatformConfigurationNative
    {
        [DllImport("gpg", EntryPoint = "AndroidPlatformConfiguration_SetActivity")]
        internal static extern void SetActivity(HandleRef handleRef, IntPtr jActivity);

        [DllImport("gpg", EntryPoint = "AndroidPlatformConfiguration_Dispose")]
        internal static extern void Dispose(HandleRef handleRef);

        [DllImport("gpg", EntryPoint = "AndroidPlatformConfiguration_Construct")]
        internal static extern IntPtr Construct();

        [DllImport("gpg", EntryPoint = "AndroidPlatformConfiguration_Valid")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool Valid(HandleRef handleRef);

        [DllImport("gpg", EntryPoint = "AndroidPlatformConfiguration_SetOnLaunchedWithQuest")]
        internal static extern void SetOnLaunchedWithQuest(HandleRef handleRef, QuestLaunchCallback action, IntPtr callbackArg);

        [DllImport("gpg", EntryPoint = "AndroidPlatformConfiguration_SetOnLaunchedWithSnapshot")]
        internal static extern void SetOnLaunchedWithSnapshot(HandleRef handleRef, SnapshotLaunchCallback action, IntPtr callbackArg);

        [DllImport("gpg", EntryPoint = "AndroidPlatformConfiguration_SetOptionalIntentHandlerForUI")]
        internal static extern void SetOptionalIntentHandlerForUI(HandleRef handleRef, IntentHandlerCallback action, IntPtr callbackArg);

        internal delegate void QuestLaunchCallback(IntPtr response, IntPtr callbackArg);

        internal delegate void IntentHandlerCallback(IntPtr intent, IntPtr callbackArg);

        internal delegate void SnapshotLaunchCallback(IntPtr response, IntPtr callbackArg);
    }
}
