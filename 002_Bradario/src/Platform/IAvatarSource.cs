/*
 * Entity contract giving an untyped member list and a Unity Texture2D icon.
 */
using Messaging;
using System.Collections.Generic;
using UnityEngine;

namespace Platform
{
    public interface IAvatarSource : IEntity
    {
        IList<object> Members { get; }

        Texture2D Icon { get; }
    }
}
