namespace Bradario.PotionMaker.GUI
{
    public enum ExplorationBoostingType
    {
        TimeReduce,
        SuccessRate,
        Coin,
    }
}
