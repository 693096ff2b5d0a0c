namespace App.Engine.Events
{
    /// <summary>
    /// A request to finish an exploration sooner: Hours earlier, for Cost rubies.
    /// </summary>
    public sealed class WaterRequest
    {
        public readonly int Cost;

        public readonly int Hours;

        public WaterRequest(int cost, int hours)
        {
            this.Cost = cost;
            this.Hours = hours;
        }
    }
}
