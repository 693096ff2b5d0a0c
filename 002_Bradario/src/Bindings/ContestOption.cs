namespace Bindings
{
    /// <summary>
    /// A contest option: how long the contest runs, the experience it gives, and whether it can
    /// be abandoned. Options 101 to 104 belong to timed offers, named by SenderItemID.
    /// </summary>
    public sealed class ContestOption
    {
        public readonly int Id;

        public readonly string Label;

        public readonly EventKind Type;

        /// <summary>
        /// Seconds the contest stays open; 0 for no limit.
        /// </summary>
        public readonly int TimeLimit;

        /// <summary>
        /// The experience the client's explorer gains on delivery.
        /// </summary>
        public readonly int Experience;

        public readonly bool CanAbandon;

        public readonly int SenderItemID;

        public ContestOption(int id, string label, EventKind type, int timeLimit, int experience, bool canAbandon, int senderItemId)
        {
            this.Id = id;
            this.Label = label;
            this.Type = type;
            this.TimeLimit = timeLimit;
            this.Experience = experience;
            this.CanAbandon = canAbandon;
            this.SenderItemID = senderItemId;
        }
    }
}
