using System.Linq;
using App.Engine.Model;
using Bindings;
using Bradario.PotionMaker;
using Bradario.PotionMaker.GUI;
using Collections;
using Native;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>
    /// The quest, expedition, fairy and achievement screens, opened and played in the Player's scene.
    /// </summary>
    public class QuestAndAchievementTests
    {
        private static CityModel Start()
        {
            Fixtures.NewGame();
            Player.Scene.Build(Fixtures.Resources);
            Engine.Step(Player.Program.Frame);
            return SessionManager.Instance().State();
        }

        /// <summary>Opens the miscellaneous dialog and taps one of its openers.</summary>
        private static void Open(string opener)
        {
            Dialogs.ShowMiscellaneousDialog();
            Engine.Step(Player.Program.Frame);
            Tap(Dialogs.GetTopDialog().transform.Find(opener).GetComponent<UnityEngine.UI.Button>());
        }

        private static void Tap(UnityEngine.UI.Button button)
        {
            button.OnPointerClick(null);
            Engine.Run(0.2f, Player.Program.Frame);
        }

        [Fact]
        public void AReachedAchievementIsClaimedOnceWithItsReward()
        {
            Fixtures.FreshEngine();
            CityModel city = Start();
            city.Clock.StartedAt = (CoinAmount)1000;
            int rubies = city.StorageCapacity;

            Open("Achievements");
            AchievementGUI[] rows = Object.FindObjectOfType<AchievementsGUI>().GetComponentsInChildren<AchievementGUI>();
            AchievementGUI rich = rows.Single(row => row.nameText.text == "Rich");
            Tap(rows.Single(row => row.nameText.text == "First Sale").receiveButton);
            Assert.Equal(rubies, city.StorageCapacity);
            Assert.Null(Object.FindObjectOfType<GiftBoxGUI>());
            Tap(rich.receiveButton);

            Assert.Equal(rubies + 10, city.StorageCapacity);
            Assert.NotNull(Object.FindObjectOfType<GiftBoxGUI>());
            Assert.True(rich.receivedObject.activeSelf);
            Assert.NotEqual(string.Empty, PlayerPrefs.GetString(GameSystem.SaveDataKey, string.Empty));
        }

        [Fact]
        public void ThePlatformListSignsInFirstAndReportsTheAchievements()
        {
            Fixtures.FreshEngine();
            PlayerPrefs.SetInt(GameSystem.AutoSignInKey, 0);
            Start();
            Assert.False(Social.localUser.authenticated);

            Open("Achievements");
            Tap(Object.FindObjectOfType<AchievementsGUI>().platformAchievementsButton);

            Assert.True(Social.localUser.authenticated);
            Assert.Equal(100.0, CloudPlatform.Instance.Achievements["achievement.rich"]);
        }
    }
}
