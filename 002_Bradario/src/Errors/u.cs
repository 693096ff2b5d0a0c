using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Collections;

namespace Errors
{
    /// <summary>
    /// One level of an upgrade. Which of B, b, c and D applies depends on the upgrade's status
    /// level; each reads the same value.
    /// </summary>
    public sealed class u
    {
        public readonly int buq;

        public readonly StatusLevel buu;

        public readonly int buv;

        /// <summary>
        /// The price of reaching this level.
        /// </summary>
        public readonly CoinAmount buw;

        private readonly double value;

        private readonly string name;

        public u(int id, StatusLevel status, int level, CoinAmount price, double value, string name)
        {
            this.buq = id;
            this.buu = status;
            this.buv = level;
            this.buw = price;
            this.value = value;
            this.name = name;
        }

        /// <summary>
        /// The next level, or null at the highest.
        /// </summary>
        public u a()
        {
            return AgreementFactory.A(this.buu, this.buv + 1);
        }

        public string GetName()
        {
            return this.name;
        }

        public float B()
        {
            return (float)this.value;
        }

        /// <summary>
        /// The value as a chance, where 1 is certain.
        /// </summary>
        public ChanceValue b()
        {
            return new ChanceValue(this.value);
        }

        public double c()
        {
            return this.value;
        }

        public float D()
        {
            return (float)this.value;
        }
    }
}
