namespace Bindings
{
    /// <summary>
    /// A kind of pushcat: what it is worth, what summoning it costs in tickets, and how long it
    /// stays, in milliseconds of game time.
    /// </summary>
    public sealed class a
    {
        public readonly int Id;

        public readonly string Label;

        public readonly A Kind;

        public readonly float Value;

        public readonly int Cost;

        public readonly int durationMs;

        public a(int id, string label, A kind, float value, int cost, int duration)
        {
            this.Id = id;
            this.Label = label;
            this.Kind = kind;
            this.Value = value;
            this.Cost = cost;
            this.durationMs = duration;
        }
    }
}
