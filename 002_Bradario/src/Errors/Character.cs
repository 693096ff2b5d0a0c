using App.Engine.Events;
using App.Engine.Model;

namespace Errors
{
    /// <summary>
    /// A playable character.
    /// </summary>
    public sealed class Character : Costume
    {
        public readonly int Id;

        /// <summary>
        /// The character's name key, also the name of its prefab.
        /// </summary>
        public readonly string Name;

        private readonly int defaultCostume;

        public Character(int id, string name, int defaultCostume)
        {
            this.Id = id;
            this.Name = name;
            this.defaultCostume = defaultCostume;
        }

        public CostumeReward GetDefaultCostume()
        {
            return Goods.FindById(this.defaultCostume);
        }

        /// <summary>
        /// True for the character's own costumes.
        /// </summary>
        public bool Owns(CostumeReward costume)
        {
            return costume.WearerId == this.Id;
        }

        public string GetName()
        {
            return this.Name;
        }
    }
}
