namespace App.Engine.Events
{
    /// <summary>
    /// How an exploration is paid for: Normal with coins, TICKET with rubies. Only Normal
    /// explorations raise the zone's level.
    /// </summary>
    public enum ExplorationKind
    {
        Normal,
        TICKET,
    }
}
