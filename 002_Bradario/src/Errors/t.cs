using App.Engine.Events;
using App.Engine.Model;

namespace Errors
{
    /// <summary>
    /// A playable character.
    /// </summary>
    public sealed class t : Costume
    {
        public readonly int buq;

        /// <summary>
        /// The character's name key, also the name of its prefab.
        /// </summary>
        public readonly string bur;

        private readonly int defaultCostume;

        public t(int id, string name, int defaultCostume)
        {
            this.buq = id;
            this.bur = name;
            this.defaultCostume = defaultCostume;
        }

        public CostumeReward a()
        {
            return Goods.A(this.defaultCostume);
        }

        /// <summary>
        /// True for the character's own costumes.
        /// </summary>
        public bool A(CostumeReward costume)
        {
            return costume.bug == this.buq;
        }

        public string GetName()
        {
            return this.bur;
        }
    }
}
