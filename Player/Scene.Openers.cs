// The screens no code opens are wired in the game's scene and prefabs; here each gets one button on
// the miscellaneous dialog's prefab (the options screen itself is not part of the source).
using App.Engine.Model;
using Bindings;
using Bradario.PotionMaker;
using Bradario.PotionMaker.GUI;
using UnityEngine;

namespace Player
{
    public static partial class Scene
    {
        /// <summary>The miscellaneous dialog's prefab: a plain dialog holding one opener a screen.</summary>
        private static GameObject Miscellaneous(Transform holder)
        {
            GameObject prefab = Prefab(typeof(BlankDialog), holder);
            Opener(prefab.transform, "Achievements", Dialogs.ShowAchievementDialog);
            Opener(prefab.transform, "Stats", Dialogs.ShowStatsDialog);
            Opener(prefab.transform, "Help", Dialogs.ShowHelpDialog);
            Opener(prefab.transform, "Credits", Dialogs.ShowCreditsDialog);
            Opener(prefab.transform, "News", Dialogs.ShowNewsDialog);
            Opener(prefab.transform, "Friend", Dialogs.ShowFriendDialog);
            Opener(prefab.transform, "Skill", Dialogs.ShowSkillDialog);
            Opener(prefab.transform, "Ranking", Dialogs.ShowFairiesDialog);
            Opener(prefab.transform, "Tutorial", Dialogs.ShowTutorialDialog);
            Opener(prefab.transform, "Explorations", Dialogs.ShowExplorationsPanel);
            // The quest client shows only while a quest is active, and keeps the quest it was given
            // until a tap has shown that quest's end.
            Contest quest = null;
            Opener(prefab.transform, "Quest", () =>
            {
                quest = quest ?? SessionManager.Instance().State().ActiveMission;
                if (quest != null)
                {
                    Dialogs.ShowQuestDialog(quest);
                    if (quest.GetState() == SwitchMode.Forced)
                    {
                        quest = null;
                    }
                }
            });
            NetworkOpeners(prefab.transform, holder);
            return prefab;
        }
    }
}
