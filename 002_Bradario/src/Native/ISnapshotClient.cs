/*
 * Asynchronous saved-game operations keyed by name or SavedGameMetadata, most reporting a status
 * and then a payload through their callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Native;
#pragma warning disable 618

namespace Native
{
    public interface ISnapshotClient
    {
        void OpenSavedGame(string name, Messaging.SwitchState state, ConflictStrategy strategy, Action<ResponseStatus, SavedGameMetadata> callback);
        /// <summary>
        /// Takes a handler instead of a ConflictStrategy; conflicts reach conflictCallback with
        /// both versions' metadata and data.
        /// </summary>
        void OpenSavedGameWithConflict(string name, Messaging.SwitchState state, bool flag, Callbacks.ConflictCallback conflictCallback, Action<ResponseStatus, SavedGameMetadata> callback);
        void CommitSnapshotData(SavedGameMetadata metadata, Action<ResponseStatus, byte[]> callback);
        void CreateSnapshot(string title, uint count, bool firstFlag, bool secondFlag, Action<CreateStatus, SavedGameMetadata> callback);
        void ResolveConflictData(SavedGameMetadata metadata, SavedGameMetadataChange change, byte[] data, Action<ResponseStatus, SavedGameMetadata> callback);
        void FetchSnapshotList(Messaging.SwitchState state, Action<ResponseStatus, List<SavedGameMetadata>> callback);
        /// <summary>
        /// Shows a snapshot and takes no callback.
        /// </summary>
        void DisplaySnapshot(SavedGameMetadata metadata);
    }
}
