using App.Engine.Model;

namespace Errors
{
    /// <summary>
    /// A fairy. Each copy found adds to its count, and the count sets its level and so its traits.
    /// </summary>
    public sealed class FairyData : Costume
    {
        public readonly int Id;

        private readonly string name;

        private readonly StockLevel[] levels;

        public FairyData(int id, string name, StockLevel[] levels)
        {
            this.Id = id;
            this.name = name;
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
        public int A()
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
