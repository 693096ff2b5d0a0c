/*
 * SystemCountryDetector sets these from the region code; any other region gives Unknown.
 */
namespace Galvovia
{
    public enum SystemCountry
    {
        Unknown,
        China,
        Taiwan,
        HongKong,
    }
}
