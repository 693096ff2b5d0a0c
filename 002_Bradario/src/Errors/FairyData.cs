using App.Engine.Model;

namespace Errors
{
    /// <summary>
    /// A fairy. Each copy found adds to its count, and the count sets its level and so its traits.
    /// </summary>
    public sealed class FairyData : Costume
    {
        public readonly int Id;

        /// <summary>
        /// The grade shown in the book, from 1 up to 5.
        /// </summary>
        public readonly int Rarity;

        /// <summary>
        /// A hidden fairy is listed only while a current offer's zone can bring it.
        /// </summary>
        public readonly bool IsHidden;

        /// <summary>
        /// The key of its icon, sprite and prefab.
        /// </summary>
        public readonly string AssetKey;

        private readonly string name;

        private readonly StockLevel[] levels;

        public FairyData(int id, string name, int rarity, bool hidden, string assetKey, StockLevel[] levels)
        {
            this.Id = id;
            this.name = name;
            this.Rarity = rarity;
            this.IsHidden = hidden;
            this.AssetKey = assetKey;
            this.levels = levels;
        }

        /// <summary>
        /// The highest count: the top of the last level.
        /// </summary>
        public int MaxCount()
        {
            return this.levels[this.levels.Length - 1].Upper;
        }

        /// <summary>
        /// The number of levels.
        /// </summary>
        public int LevelCount()
        {
            return this.levels.Length;
        }

        /// <summary>
        /// The level a count falls in; the highest count stays in the last level.
        /// </summary>
        public StockLevel GetLevel(int count)
        {
            foreach (StockLevel level in this.levels)
            {
                if (count < level.Upper)
                {
                    return level;
                }
            }
            return this.levels[this.levels.Length - 1];
        }

        public string GetName()
        {
            return this.name;
        }
    }
}
