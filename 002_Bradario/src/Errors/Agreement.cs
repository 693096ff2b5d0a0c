using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Collections;

namespace Errors
{
    /// <summary>
    /// One level of an upgrade. Which of GetMorale, GetChance, GetValue and GetGrowth applies
    /// depends on the upgrade's status level; each reads the same value.
    /// </summary>
    public sealed class Agreement
    {
        public readonly int Id;

        public readonly StatusLevel Status;

        public readonly int Level;

        /// <summary>
        /// The price of reaching this level.
        /// </summary>
        public readonly CoinAmount Price;

        private readonly double value;

        private readonly string name;

        public Agreement(int id, StatusLevel status, int level, CoinAmount price, double value, string name)
        {
            this.Id = id;
            this.Status = status;
            this.Level = level;
            this.Price = price;
            this.value = value;
            this.name = name;
        }

        /// <summary>
        /// The next level, or null at the highest.
        /// </summary>
        public Agreement GetNextLevel()
        {
            return AgreementFactory.FindByLevel(this.Status, this.Level + 1);
        }

        public string GetName()
        {
            return this.name;
        }

        public float GetMorale()
        {
            return (float)this.value;
        }

        /// <summary>
        /// The value as a chance, where 1 is certain.
        /// </summary>
        public ChanceValue GetChance()
        {
            return new ChanceValue(this.value);
        }

        public double GetValue()
        {
            return this.value;
        }

        public float GetGrowth()
        {
            return (float)this.value;
        }
    }
}
