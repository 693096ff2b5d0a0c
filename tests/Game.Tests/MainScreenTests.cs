/*
 * Plays the main screen in the Player's scene. Start makes a fresh engine and a new game, can skip
 * the tutorial or move the start time a day ahead, then builds the scene. Tap runs a "tap" command
 * on a path under Canvas and expects no error text back. Tests set the model up directly, tap,
 * then step or run the engine before reading model and GUI state. ErrorsOf collects the errors and
 * exceptions Unity logs during a job, so a test can demand none.
 */
using System;
using System.Collections.Generic;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Bradario.PotionMaker;
using Bradario.PotionMaker.GUI;
using Collections;
using Model;
using StringTables;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>
    /// The main screen's jobs, run in the scene the Player builds and played by taps.
    /// </summary>
    public class MainScreenTests
    {
        /// <summary>A new game in the Player's scene; without the tutorial, as after its last step.</summary>
        private static CityModel Start(bool tutorial = false, bool clockSetBack = false)
        {
            // FreshEngine runs first so the preferences folder, scene and billing are reset before
            // NewGame makes the session.
            Fixtures.FreshEngine();
            CityModel city = Fixtures.NewGame();
            if (!tutorial)
            {
                // Setting the resume step before BuildScene makes the scene start past the
                // tutorial.
                city.Stats.TutorialStep = TutorialSystem.ResumeStepIndex;
            }
            if (clockSetBack)
            {
                // A start time a day ahead is how the model sees a clock set back; ModelTests
                // shows this makes IsStaffed true and locks enhancing and selling.
                city.Stats.SetStarted(DateTime.UtcNow.AddDays(1));
            }
            // Built after the model edits, so the scene's first frame reads them.
            Fixtures.BuildScene();
            return city;
        }

        private static void Tap(string path)
        {
            // Run gives null when the tap goes through; WithNoPotionEnhanceAndSellAreDisabled
            // relies on non-null text for a refused tap.
            Assert.Null(Player.Program.Run("tap Canvas/" + path));
        }

        private static GameObject Find(string path)
        {
            return Player.Program.FindPath("Canvas/" + path);
        }

        /// <summary>Runs the job and gives the exceptions and errors the engine logged on the way.</summary>
        private static List<string> ErrorsOf(Action job)
        {
            var errors = new List<string>();
            Application.LogCallback log = (message, trace, type) =>
            {
                // Only Exception and Error entries are kept; warnings and plain logs are ignored.
                if (type == LogType.Exception || type == LogType.Error)
                {
                    errors.Add(message);
                }
            };
            Application.logMessageReceived += log;
            try
            {
                job();
            }
            finally
            {
                // Unsubscribed in finally, so a job that throws does not leave the handler adding
                // later tests' errors to this list.
                Application.logMessageReceived -= log;
            }
            return errors;
        }

        [Fact]
        public void EnhanceRunsTheGaugeAndRaisesThePotion()
        {
            CityModel city = Start();
            // A level 1 potion with full extra chance; ModelTests shows the same setup enhancing
            // to level 2 every time.
            city.CurrentPotion = new Assignment(IdConverter.FindByKey(Equipment.ToPotionKey(1, 1)));
            city.CurrentPotion.ExtraChance(ChanceValue.Full);

            Tap(StringTable.StringAt750());
            // One frame brings up the gauge; three seconds of frames let it finish before the
            // level is read.
            Engine.Step(Player.Program.Frame);
            Assert.True(Object.FindObjectOfType<EnhancementGUI>().enhanceGauge.gameObject.activeSelf);
            Engine.Run(3f, Player.Program.Frame);
            Assert.Equal(2, city.CurrentPotion.Source().Level);
        }

        [Fact]
        public void UnderTheClockLockEnhancingFailsAndOnlyAProtectorKeepsThePotion()
        {
            CityModel city = Start(clockSetBack: true);
            Assert.True(city.IsStaffed);
            city.CurrentPotion = new Assignment(IdConverter.FindByKey(Equipment.ToPotionKey(1, 1)));
            city.CurrentPotion.ExtraChance(ChanceValue.Full);
            // One protector and two ExtraSellingPrice items, spent across the two failing attempts
            // below.
            city.FailureProtector.Add(1);
            city.ExtraSellingPrice.Add(2);

            Tap(StringTable.StringAt750());
            Engine.Run(4f, Player.Program.Frame);
            // Even with full chance the enhancement fails under the clock lock: level stays 1, the
            // one protector is used to keep the potion, and the GUI count shows "0".
            Assert.Equal(1, city.CurrentPotion.Source().Level);
            Assert.Equal(0, city.FailureProtector.Count());
            Assert.Equal("0", Find("FailureProtectorGUI").GetComponent<FailureProtectorGUI>().ownsText.text);

            Tap(StringTable.StringAt750());
            // With no protector left, the second failure loses the potion, and ExtraSellingPrice,
            // which held 2, is empty.
            Engine.Run(4f, Player.Program.Frame);
            Assert.Null(city.CurrentPotion);
            Assert.Equal(0, city.ExtraSellingPrice.Count());
        }

        [Fact]
        public void WithNoPotionEnhanceAndSellAreDisabled()
        {
            Start();
            // The raw Run result is checked here, since a refused tap returns error text that Tap
            // would assert against.
            Assert.NotNull(Player.Program.Run("tap Canvas/" + StringTable.StringAt750()));
            Assert.NotNull(Player.Program.Run("tap Canvas/" + StringTable.StringAt751()));
            Assert.True(Find("Enhancement/disabledEnhanceButton").activeSelf);
            Assert.True(Find("Enhancement/disabledSellButton").activeSelf);
        }

        [Fact]
        public void SellPaysThePriceWithTheGainedCoinEffect()
        {
            CityModel city = Start();
            CoinAmount funds = city.Funds;
            city.CurrentPotion = new Assignment(IdConverter.FindByKey(Equipment.ToPotionKey(1, 1)));

            Tap(StringTable.StringAt751());
            // A new level 1 potion sells for 10 coins, the same amount ModelTests reads from
            // Amount.
            Assert.Equal(funds + 10, city.Funds);
            Assert.Null(city.CurrentPotion);
            // The gained coin effect shows the same 10, formatted by BinaryIO.Format.
            Assert.Equal(BinaryIO.Format(10), Object.FindObjectOfType<GainedCoinGUI>().baseText.text);
            // Selling clears the potion, so the sell button returns to its disabled form.
            Assert.True(Find("Enhancement/disabledSellButton").activeSelf);
        }

        [Fact]
        public void DeliveringToTheQuestClientReleasesThePotionAndEndsTheQuest()
        {
            CityModel city = Start();
            // StartMission makes the quest at once, with no waiting on the timer; with no potion
            // the deliver button stays hidden.
            city.StartMission();
            Contest quest = city.ActiveMission;
            Assert.False(Find("Enhancement/sendToQuestClientButton").activeSelf);

            // A potion built from the quest's own equipment is what the delivery accepts.
            city.CurrentPotion = new Assignment(quest.GetEquipment());
            Tap("Enhancement/sendToQuestClientButton");
            Assert.Null(city.CurrentPotion);
            // The finished quest's Outcome is Ascending, the value ModelTests also reads after a
            // delivery.
            Assert.Equal(SortOrder.Ascending, quest.Outcome);
        }

        [Fact]
        public void UpgradesListTheirRowsAndBuyWithEnoughCoins()
        {
            CityModel city = Start();
            Tap(StringTable.StringAt752());
            // One UpgradeGUI row for each StatusLevel value.
            Assert.Equal(Enum.GetValues(typeof(StatusLevel)).Length, Object.FindObjectOfType<UpgradesGUI>().GetComponentsInChildren<UpgradeGUI>().Length);

            // The new game's 100 coins buy exactly one Idle upgrade, leaving 0.
            Tap("Dialogs/UpgradesGUI/Idle/upgradeButton");
            Assert.Equal(2, city.FindAgreement(StatusLevel.Idle).Level);
            Assert.Equal((CoinAmount)0, city.Funds);

            // With no coins left the Busy purchase fails: its level stays 1 and a message box is
            // shown.
            Tap("Dialogs/UpgradesGUI/Busy/upgradeButton");
            Assert.Equal(1, city.FindAgreement(StatusLevel.Busy).Level);
            Assert.NotNull(Object.FindObjectOfType<MessageBoxGUI>());

            // The close button the tutorial waits for closes the dialog.
            Tap(StringTable.StringAt753());
            // The close takes effect after a frame.
            Engine.Step(Player.Program.Frame);
            // Compared with == so that Unity's overloaded equality counts a destroyed dialog as
            // null, which Assert.Null would not.
            Assert.True(Object.FindObjectOfType<UpgradesGUI>() == null);
        }

        [Fact]
        public void ThePotionSlotOpensTheItemBook()
        {
            CityModel city = Start();
            city.CurrentPotion = new Assignment(IdConverter.FindByKey(Equipment.ToPotionKey(2, 1)));
            // The tap also plays the slot's jingle.
            Assert.Empty(ErrorsOf(() => Tap(StringTable.GetString1159())));
            // The item book's slot holds the very item that is the current potion's source.
            Assert.Same(city.CurrentPotion.Source(), Object.FindObjectOfType<ItemBookGUI>().itemSlot.GetItem());
        }

        [Fact]
        public void TheStatsDialogShowsTheCounters()
        {
            Start();
            Tap("Header/miscellaneousButton");
            Tap("Dialogs/BlankDialog/Stats");
            // A frame lets the text fill. Splitting on '\n' gives one more piece than there are
            // newlines, so Length - 1 counts the ended lines: 13 + 1 + 2 = 16.
            Engine.Step(Player.Program.Frame);
            // A line for each of the 13 counters, a blank line and the two rates.
            Assert.Equal(13 + 1 + 2, Object.FindObjectOfType<StatsGUI>().contentsText.text.Split('\n').Length - 1);
        }

        [Fact]
        public void TheHelpDialogOpensItsTopics()
        {
            Start();
            Tap("Header/miscellaneousButton");
            Tap("Dialogs/BlankDialog/Help");
            // Toggling Topic2 expands only that topic; Topic1 stays collapsed.
            Tap("Dialogs/HelpGUI/Topic2/toggleButton");
            Assert.True(Find("Dialogs/HelpGUI/Topic2").GetComponent<HelpTopicGUI>().IsExpanded());
            Assert.False(Find("Dialogs/HelpGUI/Topic1").GetComponent<HelpTopicGUI>().IsExpanded());
        }

        [Fact]
        public void TheTutorialAdvancesOnItsTapsAndSkipEndsIt()
        {
            CityModel city = Start(tutorial: true);
            // With the tutorial on, the first frame sits at step 0; each tap plus a frame moves it
            // one step, to 1 and then, through Card0, to 2.
            Engine.Step(Player.Program.Frame);
            Assert.Equal(0, city.Stats.TutorialStep);
            Tap(StringTable.StringAt748());
            Engine.Step(Player.Program.Frame);
            Assert.Equal(1, city.Stats.TutorialStep);
            Tap(StringTable.StringAt749() + "/Card0");
            Engine.Step(Player.Program.Frame);
            Assert.Equal(2, city.Stats.TutorialStep);

            // Skip jumps straight to ResumeStepIndex and hides the tutorial object.
            Tap(StringTable.StringAt748() + "/skipButton");
            Engine.Step(Player.Program.Frame);
            Assert.Equal(TutorialSystem.ResumeStepIndex, city.Stats.TutorialStep);
            Assert.False(Find(StringTable.StringAt748()).activeSelf);

            // The next start loads the save past the last step and makes no tutorial.
            Engine.Clear(false);
            // The session is kept, since NewGame is not called, and Find gives null: the tutorial
            // object is never built, not just hidden as after the skip.
            Fixtures.BuildScene();
            Assert.Null(Find(StringTable.StringAt748()));
        }

        [Fact]
        public void TheTutorialResumedAfterBuyingAnUpgradeOpensTheDialogItWaitsToClose()
        {
            Fixtures.FreshEngine();
            CityModel city = Fixtures.NewGame();
            // Step 11 is set before the scene is built, so the game resumes at it.
            city.Stats.TutorialStep = 11;
            Fixtures.BuildScene();
            // A frame lets the resumed step open UpgradesGUI; closing it and a second of frames
            // moves the step to 12.
            Engine.Step(Player.Program.Frame);
            Tap("Dialogs/UpgradesGUI/closeButton");
            Engine.Run(1f, Player.Program.Frame);
            Assert.Equal(12, city.Stats.TutorialStep);
        }

        [Fact]
        public void TheTapEffectAndTheSplashScreenRunWithoutError()
        {
            Assert.Empty(ErrorsOf(() =>
            {
                Start();
                // A canvas off the world origin: the effect sits where the touch falls on it.
                Transform canvas = Player.Program.FindPath("Canvas").transform;
                // Moving the canvas to (100, 50, 0) makes world and canvas-local coordinates
                // differ, so a position worked out in the wrong space fails the check below.
                canvas.position = new Vector3(100f, 50f, 0f);
                Tap("Splashscreen");
                Engine.Step(Player.Program.Frame);
                // Exactly one particle system under TapEffect is playing after the tap;
                // Assert.Single returns it.
                ParticleSystem effect = Assert.Single(Find("TapEffect").GetComponentsInChildren<ParticleSystem>(), particle => particle.isPlaying);
                // The screen origin, mapped to world space by the canvas camera and then into
                // canvas-local space; the effect must sit there with z set to 0.
                Vector3 touched = canvas.InverseTransformPoint(canvas.GetComponent<Canvas>().worldCamera.ScreenToWorldPoint(Vector3.zero));
                Assert.Equal(new Vector3(touched.x, touched.y, 0f), effect.transform.localPosition);
                // 1.5 seconds of frames remove the splash screen entirely, so Find gives null.
                Engine.Run(1.5f, Player.Program.Frame);
                Assert.Null(Find("Splashscreen"));
            }));
        }
    }
}
