/*
 * Callback-based contract for reading, committing, writing, renaming and deleting saved snapshots.
 * Most members return void and deliver their outcome later through a delegate, so the callback's
 * type chooses which overload binds.
 */
using System;
using UnityEngine;
#pragma warning disable 618
namespace Native
{
    public interface ISavedGameClient
    {
        void ReadSnapshot(uint first, uint second, uint third, Action<bool, SnapshotRecord> callback);
        void ReadSnapshotAt(uint first, uint second, uint third, ulong offset, Action<bool, SnapshotRecord> callback);
        void ReadSnapshotCached(uint first, uint second, uint third, Action<bool, SnapshotRecord> callback);
        /// <summary>
        /// Takes the same arguments as the bool overload, but the callback gets a
        /// Messaging.ErrorCode instead of a success flag.
        /// </summary>
        void ReadSnapshot(uint first, uint second, uint third, Action<Messaging.ErrorCode, SnapshotRecord> callback);

        /// <summary>
        /// These three overloads differ only in what the callback receives: summaries, records, or
        /// a success flag with one record.
        /// </summary>
        void CommitSnapshot(Action<SnapshotSummary[]> callback);
        void CommitSnapshot(Action<SnapshotRecord[]> callback);
        void CommitSnapshot(Action<bool, SnapshotRecord> callback);
        void OpenSnapshotByName(string name, Action<bool, SnapshotRecord> callback);

        void RegisterChangeListener(Callbacks.ItemCallback listener);

        void WriteSnapshot(SnapshotRecord snapshot, byte[] data, string description, Action<bool> callback);
        /// <summary>
        /// Returns a count directly, unlike the callback-based members.
        /// </summary>
        int GetPendingCount();
        void WriteSnapshotWithMetadata(SnapshotRecord snapshot, byte[] data, SnapshotMetadataUpdate metadata, Action<bool> callback);

        void DeleteSnapshot(SnapshotRecord snapshot, Action<bool> callback);
        void DiscardSnapshot(SnapshotRecord snapshot, Action<bool> callback);
        void RenameSnapshot(SnapshotRecord snapshot, string name, Action<bool> callback);
        void ReloadSnapshot(SnapshotRecord snapshot, Action<bool> callback);
        void DeleteSnapshot(SnapshotRecord snapshot, Action<bool, SnapshotRecord> callback);
        /// <summary>
        /// Takes no callback, so the caller gets no completion or failure report.
        /// </summary>
        void DeleteSnapshotByName(string name);
    }
}
