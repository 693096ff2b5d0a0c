/*
 * Delegate types that carry results, change notices and save conflicts back to callers.
 */
using UnityEngine;
using System;
using Native;
using Collections;
#pragma warning disable 618

namespace Callbacks
{
    public delegate void VoidCallback();
    public delegate void BoolCallback(bool value);
    public delegate void ItemCallback(Native.SnapshotRecord record, bool flag);
    /// <summary>
    /// Receives a resolver with the original and the unmerged metadata, each paired with its byte
    /// payload.
    /// </summary>
    public delegate void ConflictCallback(Native.ConflictResolver resolver, Native.SavedGameMetadata original, byte[] originalData, Native.SavedGameMetadata unmerged, byte[] unmergedData);
    public delegate void ChangeCallback(Native.SnapshotSummary summary, bool flag);
    /// <summary>
    /// Follows the sender-plus-args shape of standard .NET event handlers.
    /// </summary>
    public delegate void DataCallback<T>(System.Object sender, EventArgsBox<T> args);
    /// <summary>
    /// T must derive from Messaging.Response, so only response types can be delivered.
    /// </summary>
    public delegate void ResultHandler<T>(T result) where T : Messaging.Response;
    internal delegate void StringCallback(string key, double value, Action<bool> callback);
}
