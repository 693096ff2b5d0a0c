/*
 * Tier chain level two: inherits RankOne and adds RankTwo.
 */
namespace App.Engine.Model
{
    public class SecondTier : Bindings.RootTier
    {
        public const int RankTwo = 2;
    }
}
