/*
 * Declares the native entry points used to read a multiplayer invitation held by the gpg library.
 * Every call takes the invitation as a HandleRef, which keeps the managed owner of the pointer
 * alive until the native call returns. Participants are read by index: get the count first, then
 * ask for each element with an index below that count. Calls that hand back other objects return a
 * raw IntPtr, which is tied to no managed owner. Dispose takes the same handle as the queries.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;


namespace GpgInterop
{
    internal static class MultiplayerInvitation
    {
        [DllImport("gpg", EntryPoint = "MultiplayerInvitation_AutomatchingSlotsAvailable")]
        internal static extern uint MultiplayerInvitation_AutomatchingSlotsAvailable(System.Runtime.InteropServices.HandleRef selfPointer);

        [DllImport("gpg", EntryPoint = "MultiplayerInvitation_InvitingParticipant")]
        internal static extern IntPtr MultiplayerInvitation_InvitingParticipant(System.Runtime.InteropServices.HandleRef selfPointer);

        [DllImport("gpg", EntryPoint = "MultiplayerInvitation_Variant")]
        internal static extern uint MultiplayerInvitation_Variant(System.Runtime.InteropServices.HandleRef selfPointer);

        [DllImport("gpg", EntryPoint = "MultiplayerInvitation_CreationTime")]
        internal static extern ulong MultiplayerInvitation_CreationTime(System.Runtime.InteropServices.HandleRef selfPointer);

        /// <summary>
        /// The count comes back pointer-sized and unsigned. GetElement takes its index in that same
        /// UIntPtr width, so the count can be used directly as the loop bound.
        /// </summary>
        [DllImport("gpg", EntryPoint = "MultiplayerInvitation_Participants_Length")]
        internal static extern UIntPtr MultiplayerInvitation_Participants_Length(System.Runtime.InteropServices.HandleRef selfPointer);

        [DllImport("gpg", EntryPoint = "MultiplayerInvitation_Participants_GetElement")]
        internal static extern System.IntPtr MultiplayerInvitation_Participants_GetElement(System.Runtime.InteropServices.HandleRef selfPointer, UIntPtr index);

        [DllImport("gpg", EntryPoint = "MultiplayerInvitation_Valid")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool MultiplayerInvitation_Valid(System.Runtime.InteropServices.HandleRef selfPointer);

        [DllImport("gpg", EntryPoint = "MultiplayerInvitation_Type")]
        internal static extern t.InvitationType MultiplayerInvitation_Type(System.Runtime.InteropServices.HandleRef selfPointer);

        [DllImport("gpg", EntryPoint = "MultiplayerInvitation_Id")]
        internal static extern System.UIntPtr MultiplayerInvitation_Id(System.Runtime.InteropServices.HandleRef selfPointer, StringBuilder out_value, System.UIntPtr out_size);

        [DllImport("gpg", EntryPoint = "MultiplayerInvitation_Dispose")]
        internal static extern void MultiplayerInvitation_Dispose(System.Runtime.InteropServices.HandleRef selfPointer);
    }

}
