namespace Bindings
{
    /// <summary>
    /// The pushcat kinds, built in code by DataLoader.ConfigureLimits, with the weights a summon
    /// draws a whole-amount kind (A) or a rate kind (a) by.
    /// </summary>
    public static class b
    {
        private static a[] stages = new a[0];

        private static int amountWeight;

        private static int rateWeight;

        public static void A(a[] value, int amountKindWeight, int rateKindWeight)
        {
            stages = value;
            amountWeight = amountKindWeight;
            rateWeight = rateKindWeight;
        }

        public static a[] GetStages()
        {
            return stages;
        }

        /// <summary>
        /// The weight of the kind in a draw: its share of its group's weight.
        /// </summary>
        public static int Weight(a stage)
        {
            int count = 0;
            foreach (a other in stages)
            {
                if (other.Kind == stage.Kind)
                {
                    count++;
                }
            }
            return (stage.Kind == global::Bindings.A.A ? amountWeight : rateWeight) * 100 / count;
        }
    }
}
