using System.Globalization;
using Galvovia;

namespace Collections
{
    /// <summary>
    /// Tells the country the device is set to, where it matters for the language.
    /// </summary>
    public static class SystemCountryDetector
    {
        public static SystemCountry Detect()
        {
            string name = CultureInfo.CurrentCulture.Name;
            string region = name.Substring(name.LastIndexOf('-') + 1);
            switch (region)
            {
            case "CN":
                return SystemCountry.China;
            case "TW":
                return SystemCountry.Taiwan;
            case "HK":
                return SystemCountry.HongKong;
            default:
                return SystemCountry.Unknown;
            }
        }
    }
}
