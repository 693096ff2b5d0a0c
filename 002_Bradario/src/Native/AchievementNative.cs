/*
 * Declares P/Invoke entry points into the native gpg library for achievements: fetching one or
 * all, revealing, unlocking, step updates and the all-achievements UI. Fetch calls return nothing
 * directly; results arrive through the supplied callback as a native response pointer alongside
 * userData. That response is read through the FetchResponse or FetchAllResponse accessors and
 * released with the matching Dispose. HandleRef parameters keep the managed owner of each native
 * pointer alive until the call returns.
 */
using System;
using System.Runtime.InteropServices;

namespace Native
{
    internal static class AchievementNative
    {
        /// <summary>
        /// The delegate passed here is marshaled to a function pointer that stays valid only while
        /// the managed delegate is reachable, so the caller must hold a reference to it until the
        /// callback has run.
        /// </summary>
        [DllImport("gpg", EntryPoint = "AchievementManager_FetchAll")]
        internal static extern void AchievementManagerFetchAll(HandleRef manager, GpgInterop.Types.DataSource dataSource, FetchAllCallback callback, IntPtr userData);

        [DllImport("gpg", EntryPoint = "AchievementManager_Reveal")]
        internal static extern void AchievementManagerReveal(HandleRef manager, string achievementId);

        [DllImport("gpg", EntryPoint = "AchievementManager_Unlock")]
        internal static extern void AchievementManagerUnlock(HandleRef manager, string achievementId);

        [DllImport("gpg", EntryPoint = "AchievementManager_ShowAllUI")]
        internal static extern void AchievementManagerShowAllUI(HandleRef manager, ShowAllUICallback callback, IntPtr userData);

        [DllImport("gpg", EntryPoint = "AchievementManager_SetStepsAtLeast")]
        internal static extern void AchievementManagerSetStepsAtLeast(HandleRef manager, string achievementId, uint steps);

        [DllImport("gpg", EntryPoint = "AchievementManager_Increment")]
        internal static extern void AchievementManagerIncrement(HandleRef manager, string achievementId, uint steps);

        [DllImport("gpg", EntryPoint = "AchievementManager_Fetch")]
        internal static extern void AchievementManagerFetch(HandleRef manager, GpgInterop.Types.DataSource dataSource, string achievementId, FetchCallback callback, IntPtr userData);

        /// <summary>
        /// Frees the response; read its status and data before this call, not after.
        /// </summary>
        [DllImport("gpg", EntryPoint = "AchievementManager_FetchAllResponse_Dispose")]
        internal static extern void AchievementManagerFetchAllResponseDispose(HandleRef response);

        [DllImport("gpg", EntryPoint = "AchievementManager_FetchAllResponse_GetStatus")]
        internal static extern StatusCodes.ResponseStatus AchievementManagerFetchAllResponseGetStatus(HandleRef response);

        /// <summary>
        /// Element count as UIntPtr; valid GetElement indexes run from 0 to count − 1, so a length
        /// of 3 allows 0, 1 and 2.
        /// </summary>
        [DllImport("gpg", EntryPoint = "AchievementManager_FetchAllResponse_GetData_Length")]
        internal static extern UIntPtr AchievementManagerFetchAllResponseGetDataLength(HandleRef response);

        [DllImport("gpg", EntryPoint = "AchievementManager_FetchAllResponse_GetData_GetElement")]
        internal static extern IntPtr AchievementManagerFetchAllResponseGetDataGetElement(HandleRef response, UIntPtr index);

        [DllImport("gpg", EntryPoint = "AchievementManager_FetchResponse_Dispose")]
        internal static extern void AchievementManagerFetchResponseDispose(HandleRef response);

        [DllImport("gpg", EntryPoint = "AchievementManager_FetchResponse_GetStatus")]
        internal static extern StatusCodes.ResponseStatus AchievementManagerFetchResponseGetStatus(HandleRef response);

        [DllImport("gpg", EntryPoint = "AchievementManager_FetchResponse_GetData")]
        internal static extern IntPtr AchievementManagerFetchResponseGetData(HandleRef response);

        internal delegate void FetchAllCallback(IntPtr response, IntPtr userData);

        internal delegate void ShowAllUICallback(StatusCodes.UIStatus status, IntPtr userData);

        internal delegate void FetchCallback(IntPtr response, IntPtr userData);
    }
}
