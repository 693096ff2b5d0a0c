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
        public readonly int Id;

        /// <summary>
        /// The id of the character that wears it.
        /// </summary>
        public readonly int WearerId;

        public readonly int TicketPrice;

        public readonly int RubyPrice;

        /// <summary>
        /// The number of mastered potions that makes it free.
        /// </summary>
        public readonly int RequiredStars;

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
            this.Id = id;
            this.WearerId = character;
            this.name = name;
            this.TicketPrice = tickets;
            this.RubyPrice = rubies;
            this.RequiredStars = stars;
            this.thumbnailKey = thumbnailKey;
            this.sortOrder = sortOrder;
        }

        public Character GetCharacter()
        {
            return CharacterId.FindById(this.WearerId);
        }

        public string GetName()
        {
            return this.name;
        }
    }
}
