/*
 * Kinds of progress an achievement tracks; IngredientEntry compares fourteen of them with a city
 * or SaveData total and never treats Tutorial, Special or Event as reached by count.
 */
namespace App.Engine.Model
{
    /// <summary>
    /// What an achievement counts.
    /// </summary>
    public enum AchievementType
    {
        CoinsEarned,
        PotionsCrafted,
        PotionsSold,
        Tutorial,
        CustomersServed,
        QuestsCompleted,
        ExplorationsCompleted,
        ItemsGathered,
        FairiesSummoned,
        MaxLevel,
        BattlesWon,
        PendingAlarms,
        TotalStock,
        DaysPlayed,
        Special,
        Event,
        PolicyCount,
    }
}
