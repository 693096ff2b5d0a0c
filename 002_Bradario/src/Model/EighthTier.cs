/*
 * Continues the tier chain from ThirdTier, declared here top-down from EighthTier to FourthTier.
 * Each class adds one rank constant and inherits the rest.
 */
namespace Model
{
    public class EighthTier : SeventhTier
    {
        public const int RankEight = 8;
    }

    public class SeventhTier : SixthTier
    {
        public const int RankSeven = 7;
    }

    public class SixthTier : FifthTier
    {
        public const int RankSix = 6;
    }

    public class FifthTier : FourthTier
    {
        public const int RankFive = 5;
    }

    public class FourthTier : Errors.ThirdTier
    {
        public const int RankFour = 4;
    }
}
