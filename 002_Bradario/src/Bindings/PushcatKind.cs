namespace Bindings
{
    /// <summary>
    /// A kind of pushcat: what it is worth, what summoning it costs in tickets, and how long it
    /// stays, in milliseconds of game time.
    /// </summary>
    public sealed class PushcatKind
    {
        public readonly int Id;

        public readonly string Label;

        public readonly PushcatValueKind Kind;

        public readonly float Value;

        public readonly int Cost;

        public readonly int durationMs;

        public PushcatKind(int id, string label, PushcatValueKind kind, float value, int cost, int duration)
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
