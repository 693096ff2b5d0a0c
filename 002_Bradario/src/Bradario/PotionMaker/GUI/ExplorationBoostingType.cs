namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// The boost a panel of the expedition page offers: finishing one, three or eight hours
    /// sooner.
    /// </summary>
    public enum ExplorationBoostingType
    {
        OneHour,
        ThreeHours,
        EightHours,
    }
}
