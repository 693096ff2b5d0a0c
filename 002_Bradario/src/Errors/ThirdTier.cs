/*
 * Tier chain level three: inherits RankOne and RankTwo, and adds RankThree.
 */
namespace Errors
{
    public class ThirdTier : App.Engine.Model.SecondTier
    {
        public const int RankThree = 3;
    }
}
