/*
 * Plays the quest, expedition, fairy and achievement screens through their buttons, in a scene
 * built from a new game past the tutorial. Open shows the miscellaneous dialog and taps one of its
 * children by name. Tap clicks a button, then runs 0.2 seconds of frames. CloseAll closes dialogs
 * from the top down. Quest and some tests set the city's state directly, then check both the model
 * (funds, rubies, explorations, quest outcome) and the GUI objects found in the scene.
 */
using System;
using System.Linq;
using System.Reflection;
using App.Engine.Events;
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
        /// <summary>A new game past the tutorial, in the Player's scene.</summary>
        private static CityModel Start()
        {
            Fixtures.NewGamePastTutorial();
            Fixtures.BuildScene();
            return SessionManager.Instance().State();
        }

        /// <summary>Opens the miscellaneous dialog and taps one of its openers.</summary>
        private static void Open(string opener)
        {
            Dialogs.ShowMiscellaneousDialog();
            Engine.Step(Player.Program.Frame);
            // The opener is found by the name of a child object under the dialog now on top, so
            // renaming that child breaks these tests.
            Tap(Dialogs.GetTopDialog().transform.Find(opener).GetComponent<UnityEngine.UI.Button>());
        }

        private static void CloseAll()
        {
            // A frame is stepped after each close before checking again; the loop ends only once
            // no dialog is showing.
            while (Dialogs.IsShowing())
            {
                Dialogs.GetTopDialog().Close();
                Engine.Step(Player.Program.Frame);
            }
        }

        private static void Tap(UnityEngine.UI.Button button)
        {
            button.OnPointerClick(null);
            // The 0.2 seconds of frames after each click let what the click starts play out before
            // the next assertion.
            Engine.Run(0.2f, Player.Program.Frame);
        }

        /// <summary>A quest of the kind asked for, once the shop has the level its templates require.</summary>
        private static Contest Quest(CityModel city, EventKind kind)
        {
            city.AddFunds((CoinAmount)10000);
            // The loop stops once GetMaxRequirement reaches at least 7, replacing the agreement at
            // the Idle level on each pass.
            while (city.GetMaxRequirement() < 7)
            {
                city.ReplaceAgreement(StatusLevel.Idle);
            }
            // Reflection swaps the private rng field for a Random seeded with 0, so StartMission
            // draws the same run of missions every time; renaming that field breaks this helper.
            typeof(CityModel).GetField("rng", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(city, new System.Random(0));
            // Missions are started until the active one's prototype has the wanted Type; the fixed
            // seed makes the number of tries repeatable.
            while (city.ActiveMission == null || city.ActiveMission.Prototype().Type != kind)
            {
                city.StartMission();
            }
            return city.ActiveMission;
        }

        /// <summary>Sends an explorer to the first zone listed, from the zones dialog on screen.</summary>
        private static void SendToFirstZone()
        {
            // Taps the first zone in the zones list, then confirms on the ready screen.
            Tap(Object.FindObjectOfType<ExplorableZoneGUI>().button);
            Tap(Object.FindObjectOfType<ExplorationReadyGUI>().sendButton);
        }

        [Fact]
        public void AQuestClientSentExploringProgressesAndEndsDelivered()
        {
            Fixtures.FreshEngine();
            CityModel city = Start();
            // Created is the kind used here for an ordinary quest.
            Contest quest = Quest(city, EventKind.Created);

            Open("Quest");
            QuestInformationGUI information = Object.FindObjectOfType<QuestInformationGUI>();
            // An ordinary quest can be neither abandoned nor paid.
            Assert.False(information.abandonButton.gameObject.activeInHierarchy || information.payButton.gameObject.activeInHierarchy);
            Tap(information.sendExplorationButton);
            SendToFirstZone();
            // Sending the explorer puts the quest in Auto, which the quest opener then shows as in
            // progress.
            Assert.Equal(SwitchMode.Auto, quest.GetState());
            CloseAll();
            Open("Quest");
            Assert.NotNull(Object.FindObjectOfType<QuestProgressingGUI>());

            city.AddRubies(10);
            // The exploration is found through the quest's sender and boosted with rubies, so one
            // second of frames is enough for it to end, and the quest with it.
            city.Explorations.FindBySoil(quest.Sender()).Boost(new WaterRequest(1, 1));
            Engine.Run(1f, Player.Program.Frame);
            // An Ascending outcome is what the test takes as delivered; the active mission is
            // cleared and counted as completed.
            Assert.Equal(SortOrder.Ascending, quest.Outcome);
            Assert.Null(city.ActiveMission);
            Assert.Equal(1, city.Stats.QuestsCompleted);

            // The quest client shows the quest's end once, then has no quest.
            CloseAll();
            Open("Quest");
            Assert.NotNull(Object.FindObjectOfType<QuestCompleteGUI>());
            CloseAll();
            Open("Quest");
            // Once the end has been shown, the opener gives a blank dialog.
            Assert.IsType<Player.BlankDialog>(Dialogs.GetTopDialog());
        }

        [Fact]
        public void APaidQuestTakesItsCoinsOrGivesTheNotice()
        {
            Fixtures.FreshEngine();
            CityModel city = Start();
            // Updated is the kind used here for a quest paid in coins.
            Contest quest = Quest(city, EventKind.Updated);
            CoinAmount funds = city.Funds;
            // All funds are removed so the first payment attempt fails.
            city.RemoveFunds(funds);

            Open("Quest");
            QuestInformationGUI information = Object.FindObjectOfType<QuestInformationGUI>();
            Assert.True(information.payObject.activeSelf);
            Tap(information.payButton);
            // Without coins, paying shows the notice and leaves the quest active.
            Assert.NotNull(Object.FindObjectOfType<MessageBoxGUI>());
            Assert.Same(quest, city.ActiveMission);

            city.AddFunds(funds);
            // The expected balance takes the quest's coin price off the restored funds and adds
            // its adjusted reward.
            CoinAmount expected = funds - quest.Coin() + quest.AdjustedRewardCoin();
            Tap(information.payButton);
            Assert.Equal(SortOrder.Ascending, quest.Outcome);
            Assert.Equal(expected, city.Funds);
        }

        [Fact]
        public void AnExpeditionStartsIsBoostedAndPaysItsReward()
        {
            Fixtures.FreshEngine();
            CityModel city = Start();
            CoinAmount funds = city.Funds;
            city.AddRubies(10);

            Open("Explorations");
            ExplorationsGUI panel = Object.FindObjectOfType<ExplorationsGUI>();
            // Before any expedition starts, no boost button is visible.
            Assert.DoesNotContain(panel.explorationBoostings, boost => boost.boostButton.gameObject.activeInHierarchy);
            Tap(panel.sendExplorations[0].sendButton);
            // A new game past the tutorial lists only one zone.
            Assert.Single(Object.FindObjectOfType<ExplorableZonesGUI>().GetComponentsInChildren<ExplorableZoneGUI>());
            SendToFirstZone();
            Assert.Equal(1, city.Explorations.Count);
            // Sending costs 50 coins, taken before the start screen is confirmed.
            Assert.Equal(funds - (CoinAmount)50, city.Funds);
            Tap(Object.FindObjectOfType<ExplorationStartGUI>().confirmButton);
            // The started expedition shows ten minutes remaining.
            Assert.Equal("10:00", panel.timeRemainingsText.text);

            Tap(panel.explorationBoostings[0].boostButton);
            // The boost costs one of the 10 rubies added above, leaving 9.
            Assert.Equal(9, city.Rubies);
            // The receive button shows once the boost's animation has run.
            Engine.Run(1f, Player.Program.Frame);
            Tap(panel.receiveRewardButton);
            // Taking the reward ends the expedition and shows the gift box.
            Assert.Equal(0, city.Explorations.Count);
            Assert.NotNull(Object.FindObjectOfType<GiftBoxGUI>());

            // The next zone opens once the first is explored; without its price in coins, the
            // start is refused with the notice.
            CloseAll();
            city.RemoveFunds(city.Funds);
            Open("Explorations");
            Tap(Object.FindObjectOfType<ExplorationsGUI>().sendExplorations[0].sendButton);
            // The Cave zone is picked by its name text, which is listed once the first expedition
            // has finished.
            Tap(Object.FindObjectOfType<ExplorableZonesGUI>().GetComponentsInChildren<ExplorableZoneGUI>().Single(zone => zone.nameText.text == "Cave").button);
            Tap(Object.FindObjectOfType<ExplorationReadyGUI>().sendButton);
            // With no coins the send is refused: no expedition starts and the notice shows.
            Assert.Equal(0, city.Explorations.Count);
            Assert.NotNull(Object.FindObjectOfType<MessageBoxGUI>());
        }

        [Fact]
        public void AFairyFoundOnAnExpeditionJoinsTheBookAndTheCollection()
        {
            Fixtures.FreshEngine();
            CityModel city = Start();
            city.AddFunds((CoinAmount)1000);
            city.AddRubies(10);
            // The first two Meadow expeditions of a new game bring no fairy; the third does.
            for (int i = 0; i < 2; i++)
            {
                // Each pass plants, boosts and harvests directly in the model, without the GUI.
                Crop done = city.Explorations.Plant(city.Zones.GetOrCreate(ZoneCatalog.FindById(1)), city.Explorers[ExplorerCatalog.FindById(1)], ExplorationKind.Normal);
                done.Boost(new WaterRequest(1, 1));
                city.Explorations.Harvest(done);
            }
            // The third expedition is boosted but left for the GUI's receive button to harvest.
            city.Explorations.Plant(city.Zones.GetOrCreate(ZoneCatalog.FindById(1)), city.Explorers[ExplorerCatalog.FindById(1)], ExplorationKind.Normal).Boost(new WaterRequest(1, 1));

            Open("Explorations");
            Tap(Object.FindObjectOfType<ExplorationsGUI>().receiveRewardButton);
            // The coins come first; the fairy book opens when the gift box closes.
            Dialogs.GetTopDialog().Close();
            Engine.Step(Player.Program.Frame);
            Assert.NotNull(Object.FindObjectOfType<FairyBookGUI>());
            // Exactly one fairy has been added.
            Assert.Equal(1, city.Fairies.Count);
            CloseAll();
            Open("Ranking");
            // The ranking's fairy collection slider rises above zero once a fairy is owned.
            Assert.True(Object.FindObjectOfType<FairiesGUI>().achievementRateSlider.value > 0f);
        }

        [Fact]
        public void AReachedAchievementIsClaimedOnceWithItsReward()
        {
            Fixtures.FreshEngine();
            CityModel city = Start();
            // With StartedAt at 1000, Rich can be claimed here while First Sale cannot.
            city.Stats.StartedAt = (CoinAmount)1000;
            int rubies = city.Rubies;

            Open("Achievements");
            AchievementGUI[] rows = Object.FindObjectOfType<AchievementsGUI>().GetComponentsInChildren<AchievementGUI>();
            AchievementGUI rich = rows.Single(row => row.nameText.text == "Rich");
            Tap(rows.Single(row => row.nameText.text == "First Sale").receiveButton);
            // Tapping an unreached achievement gives no rubies and no gift box.
            Assert.Equal(rubies, city.Rubies);
            Assert.Null(Object.FindObjectOfType<GiftBoxGUI>());
            Tap(rich.receiveButton);
            Assert.False(rich.receiveButton.gameObject.activeInHierarchy);

            // Claiming Rich pays 10 rubies, shows the gift box, marks the row received and writes
            // the save.
            Assert.Equal(rubies + 10, city.Rubies);
            Assert.NotNull(Object.FindObjectOfType<GiftBoxGUI>());
            Assert.True(rich.receivedObject.activeSelf);
            Assert.NotEqual(string.Empty, PlayerPrefs.GetString(GameSystem.SaveDataKey, string.Empty));
        }

        [Fact]
        public void ThePlatformListSignsInFirstAndReportsTheAchievements()
        {
            Fixtures.FreshEngine();
            // Auto sign-in is turned off before the game starts, so the user is still signed out
            // when the list is opened.
            PlayerPrefs.SetInt(GameSystem.AutoSignInKey, 0);
            Start().Stats.StartedAt = (CoinAmount)1000;
            Assert.False(Social.localUser.authenticated);

            Open("Achievements");
            Tap(Object.FindObjectOfType<AchievementsGUI>().platformAchievementsButton);

            // Opening the platform list signs in first, then reports Rich at 100 percent; First
            // Sale, not reached, is not reported.
            Assert.True(Social.localUser.authenticated);
            Assert.Equal(100.0, CloudPlatform.Instance.Achievements["achievement.rich"]);
            Assert.False(CloudPlatform.Instance.Achievements.ContainsKey("achievement.first_sale"));
        }
    }
}
