// The achievements dialog's prefab with the row prefab it instantiates.
using Bradario.PotionMaker.GUI;
using UnityEngine;

namespace Player
{
    public static partial class Scene
    {
        private static void Achievements(GameObject dialog, Transform holder)
        {
            GameObject row = new GameObject("AchievementGUI");
            row.transform.SetParent(holder, false);
            row.AddComponent<AchievementGUI>();
            dialog.GetComponent<AchievementsGUI>().achievementPrefab = row;
        }
    }
}
