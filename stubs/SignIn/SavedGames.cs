// Stand-in for the sign-in platform's saved-game types, which the game names in its callback
// delegates only; there is no cloud behind them.
namespace Native
{
    public sealed class SnapshotRecord
    {
    }

    public sealed class SnapshotSummary
    {
    }

    public sealed class SavedGameMetadata
    {
    }

    public sealed class ConflictResolver
    {
    }
}
