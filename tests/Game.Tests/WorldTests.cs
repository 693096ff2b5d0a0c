/*
 * Drives the world screen in the Player's scene through taps and drags. It checks switching
 * characters, where the second stays locked until the city's unlock condition holds, and touch
 * reactions that fall back to idle. It also covers buying and wearing costumes, replaying the
 * scenario, and placing and releasing fairies. Start builds a fresh game and runs 0.1 s of frames
 * so the character and her model exist. Tap and Drag step one frame after the input, so the
 * handlers' effects are visible when the test checks them.
 */
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Bradario.PotionMaker;
using Bradario.PotionMaker.GUI;
using Collections;
using Errors;
using StringTables;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>
    /// The world's jobs, run in the scene the Player builds: the character and her reactions, the
    /// character, costume and fairy screens.
    /// </summary>
    public class WorldTests
    {
        private static CityModel Start()
        {
            Fixtures.FreshEngine();
            Fixtures.NewGame();
            Player.Scene.Build(Fixtures.Resources);
            // The character spawns in the first frame and her model loads in the next.
            Engine.Run(0.1f, Player.Program.Frame);
            return SessionManager.Instance().State();
        }

        private static void Tap(string path)
        {
            GameObject target = Player.Program.FindPath(path);
            Assert.True(target != null && target.activeInHierarchy, path);
            EventSystem.Tap(target);
            Engine.Step(Player.Program.Frame);
        }

        private static void Drag(string path, int steps)
        {
            // The step count sets how long the drag lasts, and the reaction test uses 40 and 310
            // steps on different areas to get a stroke and a double stroke.
            EventSystem.Drag(Player.Program.FindPath(path), new Vector2(10f, 0f), steps);
            Engine.Step(Player.Program.Frame);
        }

        private static CharacterBehaviour Character()
        {
            return Object.FindObjectOfType<WorldBehaviour>().GetCurrentCharacter();
        }

        private static string TopDialog()
        {
            // Dialog objects carry their type's name, so the result is compared with nameof.
            return Dialogs.GetTopDialog().name;
        }

        [Fact]
        public void TheCharactersDialogReplacesTheCharacterUnlessSheIsLocked()
        {
            CityModel city = Start();
            // Instantiated objects get Unity's "(Clone)" suffix, which is why the character is
            // matched by prefab name plus that suffix.
            Assert.Equal(CharacterId.GetDefault().Name + "(Clone)", Character().name);

            Tap("Canvas/World/Characters");
            Tap("Canvas/Dialogs/CharactersGUI/Tia/tiaButton");
            // The locked character only brings up a message box, and closing it goes back to the
            // characters dialog with the character unchanged.
            Assert.Equal(nameof(MessageBoxGUI), TopDialog());
            Tap("Canvas/Dialogs/MessageBoxGUI/firstButton");
            Assert.Equal(nameof(CharactersGUI), TopDialog());
            Assert.Equal(CharacterId.GetDefault().Id, city.Character.Id);

            // Each potion the card board brings, made and enhanced to its last level, till enough are mastered.
            for (int draw = 0; !city.IsTiaUnlocked(); draw++)
            {
                // This caps the loop if the board never offers enough unmastered potions.
                Assert.True(draw < 10000, "too few potions on the board");
                // Only draws that are orders for a potion not yet maxed are played, and every
                // other draw is skipped.
                if (city.DrawCommand() is OrderCommand order && !city.Stats.IsMaxed(order.Unit.GetPotion()))
                {
                    order.Execute(city, Command.CommandKind.Primary);
                    // Each level is given full chance and committed until no next level is left,
                    // and then the potion is sold.
                    for (; city.CurrentPotion.Source().GetNextLevel() != null; city.CurrentPotion.Begin().Commit())
                    {
                        city.CurrentPotion.ExtraChance(ChanceValue.Full);
                    }
                    city.CurrentPotion.Sell();
                }
            }
            Tap("Canvas/Dialogs/CharactersGUI/Tia/tiaButton");
            // Once unlocked, the same button switches to the character with id 2.
            Assert.Equal(CharacterId.FindById(2).Name + "(Clone)", Character().name);
            Tap("Canvas/World/Characters");
            // This button closes the dialog and brings back the default character.
            Tap("Canvas/Dialogs/CharactersGUI/pioButton");
            Assert.False(Dialogs.IsShowing());
            Assert.Equal(CharacterId.GetDefault().Name + "(Clone)", Character().name);
        }

        [Fact]
        public void TapStrokeAndDoubleStrokePlayTheirReactions()
        {
            Start();
            Live2DModel model = Character().model;

            Tap("Canvas/World/Middle");
            // A tap in the middle plays the touch motion and shows its text in the speech bubble.
            Assert.Equal("touch", Player.Scene.Motion(model));
            Assert.Equal("touch", Character().speechBubble.text.text);

            Drag("Canvas/World/Top", 40);
            Assert.Equal("stroke", Player.Scene.Motion(model));
            Drag("Canvas/World/Middle", 310);
            Assert.Equal("doubleStroke", Player.Scene.Motion(model));
            Assert.Equal("doubleStroke", Character().speechBubble.text.text);

            // After three seconds the motion is back to idle and the bubble is hidden.
            Engine.Run(3f, Player.Program.Frame);
            Assert.Equal("idle", Player.Scene.Motion(model));
            Assert.False(Character().speechBubble.gameObject.activeSelf);
        }

        [Fact]
        public void TheCostumeShopBuysAndWearsOrOpensTheBattleDialog()
        {
            CityModel city = Start();
            CostumeReward dress = Goods.FindById(2);
            Tap("Canvas/World/Costumes");
            Engine.Run(0.2f, Player.Program.Frame);
            // Three costume entries are listed, and the "#2" in the path picks the one for costume
            // 2.
            Assert.Equal(3, Player.Program.FindPath("Canvas/Dialogs/CostumesGUI/Costumes").transform.childCount);
            Assert.Same(dress, Player.Program.FindPath("Canvas/Dialogs/CostumesGUI/Costumes/Costume(Clone)#2").GetComponent<CostumeGUI>().Costume);

            // Enough tickets, too few rubies.
            city.AddTickets(dress.TicketPrice);
            Tap("Canvas/Dialogs/CostumesGUI/Costumes/Costume(Clone)#2");
            Tap("Canvas/Dialogs/MessageBoxGUI/firstButton");
            // The expected dialog is the prefab registered under that cached key in dialogPrefabs.
            string battle = ((GameObject)Dialogs.Instance.dialogPrefabs[StringTable.GetCachedString512()]).name;
            Assert.Equal(battle, TopDialog());
            // Tapping the dialogs root closes the open dialog.
            Tap("Canvas/Dialogs");

            // With rubies added as well, the purchase goes through, and both balances end at zero,
            // so both prices were charged.
            city.AddRubies(dress.RubyPrice);
            Tap("Canvas/Dialogs/CostumesGUI/Costumes/Costume(Clone)#2");
            Tap("Canvas/Dialogs/MessageBoxGUI/firstButton");
            Assert.True(city.HasUnlockedCostume(dress));
            Assert.Equal(0, city.Tickets);
            Assert.Equal(0, city.Rubies);

            // Tapping a costume already owned wears it and closes the dialog.
            Tap("Canvas/Dialogs/CostumesGUI/Costumes/Costume(Clone)#2");
            Assert.Same(dress, city.CurrentCostume);
            Assert.False(Dialogs.IsShowing());
        }

        [Fact]
        public void TheScenarioReplayEndsInTheCharactersDialog()
        {
            CityModel city = Start();
            // This flag makes the replay button usable in the characters dialog.
            city.CanReplayScenario = true;
            Tap("Canvas/World/Characters");
            Tap("Canvas/Dialogs/CharactersGUI/replayScenarioButton");
            Assert.Equal(nameof(ScenarioGUI), TopDialog());
            // Tapping the scenario dialog ends the replay and returns to the characters dialog.
            Tap("Canvas/Dialogs/ScenarioGUI");
            Assert.Equal(nameof(CharactersGUI), TopDialog());
        }

        [Fact]
        public void SelectingAFairyPutsItInTheWorldAndReleasingTakesItAway()
        {
            CityModel city = Start();
            city.Fairies.AddItem(FairyCatalog.FindById(1));
            // The fairy's world object is found by its asset key plus the clone suffix.
            string fairy = "Canvas/World/Fairies/" + FairyCatalog.FindById(1).AssetKey + "(Clone)";

            Tap("Canvas/Header/miscellaneousButton");
            // The Ranking entry opens the fairies dialog, which lists two slots once the added
            // fairy is owned.
            Tap("Canvas/Dialogs/BlankDialog/Ranking");
            Engine.Run(0.2f, Player.Program.Frame);
            Assert.Equal(2, Player.Program.FindPath("Canvas/Dialogs/FairiesGUI/Fairies").transform.childCount);
            Tap("Canvas/Dialogs/FairiesGUI/Fairies/FairySlot(Clone)");
            Tap("Canvas/Dialogs/FairyBookGUI/activateButton");
            Assert.NotNull(Player.Program.FindPath(fairy));

            // The dialogs are closed first, so the menu can be opened again to reach the release
            // button.
            Tap("Canvas/Dialogs");
            Tap("Canvas/Header/miscellaneousButton");
            Tap("Canvas/Dialogs/BlankDialog/Ranking");
            Engine.Run(0.2f, Player.Program.Frame);
            Tap("Canvas/Dialogs/FairiesGUI/Fairies/FairySlot(Clone)");
            Tap("Canvas/Dialogs/FairyBookGUI/deactivateButton");
            Assert.Null(Player.Program.FindPath(fairy));
        }
    }
}
