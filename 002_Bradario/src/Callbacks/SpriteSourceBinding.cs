/*
 * Registers Sprite for Lua with no members, so scripts can hold and pass sprites, but every member
 * lookup on one returns nil.
 */
namespace Callbacks
{
    using UnityEngine;

    using Achievements;
    using StringTables;

    /// <summary>Sprite 데이터를 반환합니다.</summary>
    public static class SpriteSourceBinding
    {
        /// <summary>핸들을 반환합니다.</summary>
        public static BindingRegistry CreateBinding()
        {
            return new UserDataBuilder<Sprite>(StringTable.GetCachedString649());
        }
    }
}
