/*
 * Binds the native gpg game-services builder: Construct returns a raw builder pointer, and the
 * Set, Add and Enable calls configure it through a HandleRef. Create takes the builder plus a
 * platform pointer and returns a new pointer, and Dispose frees the builder. Every configuration
 * call needs a builder that Construct produced and Dispose has not yet freed. Each callback setter
 * pairs a delegate with a userData pointer, which the delegate signatures also receive.
 */
using System;
using System.Runtime.InteropServices;

namespace Native
{
    internal static class GameServicesBuilderNative
    {
        [DllImport("gpg", EntryPoint = "GameServices_Builder_SetOnAuthActionStarted")]
        internal static extern void GameServicesBuilderSetOnAuthActionStarted(HandleRef builder, AuthActionStartedCallback callback, IntPtr userData);

        [DllImport("gpg", EntryPoint = "GameServices_Builder_AddOauthScope")]
        internal static extern void GameServicesBuilderAddOauthScope(HandleRef builder, string scope);

        /// <summary>
        /// SetLogging and SetOnLog both take a LogCallback plus a LogLevel; SetDefaultOnLog takes
        /// only the level and no callback.
        /// </summary>
        [DllImport("gpg", EntryPoint = "GameServices_Builder_SetLogging")]
        internal static extern void GameServicesBuilderSetLogging(HandleRef builder, LogCallback callback, IntPtr userData, GpgInterop.Types.LogLevel level);

        [DllImport("gpg", EntryPoint = "GameServices_Builder_Construct")]
        internal static extern IntPtr GameServicesBuilderConstruct();

        [DllImport("gpg", EntryPoint = "GameServices_Builder_EnableSnapshots")]
        internal static extern void GameServicesBuilderEnableSnapshots(HandleRef builder);

        [DllImport("gpg", EntryPoint = "GameServices_Builder_SetOnLog")]
        internal static extern void GameServicesBuilderSetOnLog(HandleRef builder, LogCallback callback, IntPtr userData, GpgInterop.Types.LogLevel level);

        [DllImport("gpg", EntryPoint = "GameServices_Builder_SetDefaultOnLog")]
        internal static extern void GameServicesBuilderSetDefaultOnLog(HandleRef builder, GpgInterop.Types.LogLevel level);

        [DllImport("gpg", EntryPoint = "GameServices_Builder_SetOnAuthActionFinished")]
        internal static extern void GameServicesBuilderSetOnAuthActionFinished(HandleRef builder, AuthActionFinishedCallback callback, IntPtr userData);

        [DllImport("gpg", EntryPoint = "GameServices_Builder_SetOnTurnBasedMatchEvent")]
        internal static extern void GameServicesBuilderSetOnTurnBasedMatchEvent(HandleRef builder, TurnBasedMatchEventCallback callback, IntPtr userData);

        [DllImport("gpg", EntryPoint = "GameServices_Builder_SetOnQuestCompleted")]
        internal static extern void GameServicesBuilderSetOnQuestCompleted(HandleRef builder, QuestCompletedCallback callback, IntPtr userData);

        [DllImport("gpg", EntryPoint = "GameServices_Builder_SetOnMultiplayerInvitationEvent")]
        internal static extern void GameServicesBuilderSetOnMultiplayerInvitationEvent(HandleRef builder, MultiplayerInvitationCallback callback, IntPtr userData);

        /// <summary>
        /// The result is a new IntPtr, not the builder; freeing the builder remains the job of
        /// GameServicesBuilderDispose.
        /// </summary>
        [DllImport("gpg", EntryPoint = "GameServices_Builder_Create")]
        internal static extern IntPtr GameServicesBuilderCreate(HandleRef builder, IntPtr platform);

        [DllImport("gpg", EntryPoint = "GameServices_Builder_Dispose")]
        internal static extern void GameServicesBuilderDispose(HandleRef builder);

        /// <summary>
        /// Each delegate here is marshaled to a native function pointer that is valid only while
        /// the managed delegate stays reachable. The owner must keep a reference for as long as the
        /// builder or services object may call it.
        /// </summary>
        internal delegate void LogCallback(GpgInterop.Types.LogLevel level, string message, IntPtr userData);

        internal delegate void AuthActionFinishedCallback(GpgInterop.Types.AuthOperation operation, StatusCodes.AuthStatus status, IntPtr userData);

        internal delegate void TurnBasedMatchEventCallback(GpgInterop.Types.MultiplayerEvent eventType, string matchId, IntPtr match, IntPtr userData);

        internal delegate void AuthActionStartedCallback(GpgInterop.Types.AuthOperation operation, IntPtr userData);

        internal delegate void MultiplayerInvitationCallback(GpgInterop.Types.MultiplayerEvent eventType, string invitationId, IntPtr invitation, IntPtr userData);

        internal delegate void QuestCompletedCallback(IntPtr quest, IntPtr userData);
    }
}
