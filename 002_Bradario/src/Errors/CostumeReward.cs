using App.Engine.Events;
using App.Engine.Model;

namespace Errors
{
    /// <summary>
    /// A costume of one character, bought with tickets and rubies or free once enough potions are
    /// mastered.
    /// </summary>
    public sealed class CostumeReward : Costume
    {
        public readonly int buq;

        /// <summary>
        /// The id of the character that wears it.
        /// </summary>
        public readonly int bug;

        public readonly int buj;

        public readonly int C;

        /// <summary>
        /// The number of mastered potions that makes it free.
        /// </summary>
        public readonly int bui;

        /// <summary>
        /// The key of its thumbnail in the character's thumbnail sprites.
        /// </summary>
        public readonly string thumbnailKey;

        /// <summary>
        /// Its place in the costume list, lowest first.
        /// </summary>
        public readonly int sortOrder;

        private readonly string name;

        public CostumeReward(int id, int character, string name, int tickets, int rubies, int stars, string thumbnailKey, int sortOrder)
        {
            this.buq = id;
            this.bug = character;
            this.name = name;
            this.buj = tickets;
            this.C = rubies;
            this.bui = stars;
            this.thumbnailKey = thumbnailKey;
            this.sortOrder = sortOrder;
        }

        public t A()
        {
            return CharacterId.A(this.bug);
        }

        public string GetName()
        {
            return this.name;
        }
    }
}
