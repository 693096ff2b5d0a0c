/*
 * Declares the native entry points for a participant-results object in the gpg library. Each
 * lookup takes the results handle plus a participant id, which is marshaled as a null-terminated
 * single-byte string. So the same id text has to be used in WithResult and in the later queries
 * for that participant. WithResult works from an existing handle and returns a raw IntPtr. It does
 * not change any managed object.
 */
using System;
using System.Runtime.InteropServices;

namespace GpgInterop
{
    internal static class ParticipantResults
    {
        [DllImport("gpg", EntryPoint = "ParticipantResults_WithResult")]
        internal static extern System.IntPtr ParticipantResults_WithResult(System.Runtime.InteropServices.HandleRef selfPointer, [MarshalAs(UnmanagedType.LPStr)] string participant_id, uint placing, t.MatchResult result);

        [DllImport("gpg", EntryPoint = "ParticipantResults_Valid")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ParticipantResults_Valid(System.Runtime.InteropServices.HandleRef selfPointer);

        [DllImport("gpg", EntryPoint = "ParticipantResults_MatchResultForParticipant")]
        internal static extern t.MatchResult ParticipantResults_MatchResultForParticipant(System.Runtime.InteropServices.HandleRef selfPointer, [MarshalAs(UnmanagedType.LPStr)] string participant_id);

        [DllImport("gpg", EntryPoint = "ParticipantResults_PlaceForParticipant")]
        internal static extern uint ParticipantResults_PlaceForParticipant(System.Runtime.InteropServices.HandleRef selfPointer, [MarshalAs(UnmanagedType.LPStr)] string participant_id);

        [DllImport("gpg", EntryPoint = "ParticipantResults_HasResultsForParticipant")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ParticipantResults_HasResultsForParticipant(System.Runtime.InteropServices.HandleRef selfPointer, [MarshalAs(UnmanagedType.LPStr)] string participant_id);

        [DllImport("gpg", EntryPoint = "ParticipantResults_Dispose")]
        internal static extern void ParticipantResults_Dispose(System.Runtime.InteropServices.HandleRef selfPointer);
    }

}
