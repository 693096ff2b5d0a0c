using System;
using System.Globalization;
using Collections;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// Short texts for amounts and times.
    /// </summary>
    public static class CoinFormatter
    {
        private static readonly string[] Suffixes = { string.Empty, "K", "M", "B", "T" };

        /// <summary>
        /// The amount in at most four digits with a thousands suffix: 1234 gives "1.23K", and
        /// 5678901 gives "5.67M". Amounts past the last suffix keep all their digits.
        /// </summary>
        public static string ToAbbrString(CoinAmount amount)
        {
            decimal value = (decimal)(double)amount;
            int suffix = 0;
            while (Math.Abs(value) >= 1000m && suffix < Suffixes.Length - 1)
            {
                value /= 1000m;
                suffix++;
            }
            if (suffix == 0)
            {
                return amount.ToString();
            }
            return (Math.Truncate(value * 100m) / 100m).ToString("0.##", CultureInfo.InvariantCulture) + Suffixes[suffix];
        }

        /// <summary>
        /// Seconds as hours, minutes and seconds: 3725 gives "1:02:05", and 125 gives "2:05".
        /// </summary>
        public static string ToTimeSpanString(int seconds)
        {
            TimeSpan time = TimeSpan.FromSeconds(Math.Max(seconds, 0));
            if (time.TotalHours >= 1)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
            }
            return string.Format(CultureInfo.InvariantCulture, "{0}:{1:00}", time.Minutes, time.Seconds);
        }

        /// <summary>
        /// A date in local time with its minutes: "2024/05/06 07:08".
        /// </summary>
        public static string FormatDate(DateTime date)
        {
            return date.ToLocalTime().ToString("yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A multiplier in at most two decimals: 2 gives "2", and 1.5 gives "1.5".
        /// </summary>
        public static string FormatMultiplier(double multiplier)
        {
            return multiplier.ToString("0.##", CultureInfo.InvariantCulture);
        }
    }
}
