/*
 * Base of the tier chain, holding only the RankOne constant.
 */
namespace Bindings
{
    public class RootTier
    {
        public const int RankOne = 1;
    }
}
