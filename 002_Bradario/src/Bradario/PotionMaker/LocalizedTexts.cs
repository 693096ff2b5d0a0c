using System;

namespace Bradario.PotionMaker
{
    /// <summary>
    /// Tells the texts on screen to read their language again.
    /// </summary>
    public static class LocalizedTexts
    {
        public static event Action Refreshing;

        public static void RefreshAll()
        {
            if (Refreshing != null)
            {
                Refreshing();
            }
        }
    }
}
