namespace Bindings
{
    /// <summary>
    /// The pushcat kinds, built in code by DataLoader.ConfigureLimits, with the weights a summon
    /// draws a whole-amount kind (Amount) or a rate kind (Rate) by.
    /// </summary>
    public static class PushcatCatalog
    {
        private static PushcatKind[] stages = new PushcatKind[0];

        private static int amountWeight;

        private static int rateWeight;

        public static void SetStages(PushcatKind[] value, int amountKindWeight, int rateKindWeight)
        {
            stages = value;
            amountWeight = amountKindWeight;
            rateWeight = rateKindWeight;
        }

        public static PushcatKind[] GetStages()
        {
            return stages;
        }

        /// <summary>
        /// The weight of the kind in a draw: its share of its group's weight.
        /// </summary>
        public static int Weight(PushcatKind stage)
        {
            int count = 0;
            foreach (PushcatKind other in stages)
            {
                if (other.Kind == stage.Kind)
                {
                    count++;
                }
            }
            return (stage.Kind == PushcatValueKind.Amount ? amountWeight : rateWeight) * 100 / count;
        }
    }
}
