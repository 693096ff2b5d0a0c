namespace App.Engine.Events
{
    /// <summary>
    /// A request to finish an exploration sooner: Hours earlier, for Cost rubies.
    /// </summary>
    public sealed class WaterRequest
    {
        public readonly int Cost;

        public readonly int Hours;

        /// <summary>
        /// Hours in seconds: how much sooner the exploration completes.
        /// </summary>
        public int TotalSeconds
        {
            get { return this.Hours * 3600; }
        }

        public WaterRequest(int cost, int hours)
        {
            this.Cost = cost;
            this.Hours = hours;
        }
    }
}
