/*
 * Internal update channel whose single save call reports its outcome later through a SaveResult
 * handler.
 */
using UnityEngine;
using Messaging;
using Platform;
using Native;

#pragma warning disable 618
namespace Callbacks
{
    internal interface ISnapshotUpdater : IUpdateChannel
    {
        /// <summary>
        /// Either optional integer may be null; nothing is returned directly.
        /// </summary>
        void SaveSnapshot(string name, string description, int value, int? firstOptional, int? secondOptional, string firstText, string secondText, string thirdText, ResultHandler<SaveResult> callback);
    }
}
