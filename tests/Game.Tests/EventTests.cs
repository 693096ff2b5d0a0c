/*
 * Drives the remote event flow in the Player's scene against a GameServer.Server created with port
 * argument 0. The constructor starts it and sets GAME_SERVER to its reported Port and
 * EVENT_BUNDLES to the bundle folder; Dispose stops it and removes both variables. Arrived starts
 * the game and waits until the slot 0 button is active, and Open taps that button and confirms the
 * message box, returning the offer the button loaded. The tests then check the button's sprites,
 * the event's return after a restart, progress thresholds from harvests and the mini game, and
 * hiding outside the event's window.
 */
using System;
using System.IO;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Bradario.PotionMaker;
using Bradario.PotionMaker.GUI;
using Collections;
using Errors;
using Model;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>
    /// The remote events, run in the Player's scene: the server stand-in's notice names the
    /// harvest festival's bundle (stubs/GameServer/bundles) for slot 0.
    /// </summary>
    public class EventTests : IDisposable
    {
        /// <summary>
        /// The default bundle folder, reached from Fixtures.Resources two folders up; the window
        /// test also copies its harvest bundle from here.
        /// </summary>
        private static readonly string Bundles = Path.Combine(Fixtures.Resources, "..", "..", "stubs", "GameServer", "bundles");
        private readonly GameServer.Server server;

        public EventTests()
        {
            // xUnit makes a new class instance for each test, so every test gets its own server,
            // and Dispose stops it afterwards.
            this.server = new GameServer.Server(0, Path.Combine(Fixtures.Resources, "..", "..", "stubs", "GameServer", "mail.json"));
            // The port is read from the server after it is constructed, so the variable carries
            // whatever port it ended up on.
            Environment.SetEnvironmentVariable("GAME_SERVER", "127.0.0.1:" + this.server.Port);
            Environment.SetEnvironmentVariable("EVENT_BUNDLES", Bundles);
        }

        public void Dispose()
        {
            this.server.Stop();
            // Setting null removes the variables, so a later test does not see this stopped server
            // or the temporary folder the window test points EVENT_BUNDLES at.
            Environment.SetEnvironmentVariable("GAME_SERVER", null);
            Environment.SetEnvironmentVariable("EVENT_BUNDLES", null);
        }

        /// <summary>A new game whose slot 0 button shows the new event once the mail is in.</summary>
        private static RemoteEventButtonGUI Arrived()
        {
            ServerTests.Start();
            RemoteEventButtonGUI button = Player.Program.FindPath("Canvas/Events/Event0").GetComponent<RemoteEventButtonGUI>();
            // Returns only once the button has turned active, which is the sign the event has
            // arrived.
            ServerTests.Until(() => button.gameObject.activeSelf);
            return button;
        }

        /// <summary>The new event, opened as the player opens it: the button, then yes.</summary>
        private static TimedOffer Open(RemoteEventButtonGUI button)
        {
            ServerTests.Tap("Canvas/Events/Event0");
            ServerTests.Tap("Canvas/Dialogs/MessageBoxGUI/firstButton");
            // One frame after the confirm tap, before LoadedEvent is read.
            Engine.Step(Player.Program.Frame);
            return button.LoadedEvent;
        }

        private static void CloseDialogs()
        {
            // Closes whichever DialogBase it finds, steps a frame and searches again, so the
            // closed dialog is gone before the next search; it ends when none is left.
            for (DialogBase dialog; (dialog = Object.FindObjectOfType<DialogBase>()) != null; Engine.Step(Player.Program.Frame))
            {
                dialog.Close();
            }
        }

        [Fact]
        public void MailNamesTheBundleAndItsButtonOpensTheEventScreen()
        {
            RemoteEventButtonGUI button = Arrived();
            Assert.Same(button.newEventSprite, button.image.sprite);
            // Before it is opened, the button shows the new-event sprite and holds no loaded
            // event.
            Assert.Null(button.LoadedEvent);

            TimedOffer offer = Open(button);
            Assert.Equal(Category.General, offer.Kind);
            // The opened offer is registered under its own id, and the button swaps to the sprite
            // named "button".
            Assert.Same(offer, OfferRegistry.FindById(offer.OfferId));
            Assert.Equal("button", button.image.sprite.name);
            Assert.Equal("Harvest festival", Object.FindObjectOfType<RemoteEventInformationGUI>().titleText.text);

            CloseDialogs();
            // With every dialog closed, tapping the button again opens the information screen with
            // no confirm step.
            ServerTests.Tap("Canvas/Events/Event0");
            Assert.NotNull(Object.FindObjectOfType<RemoteEventInformationGUI>());
        }

        [Fact]
        public void AnOpenedEventShowsAtTheNextStartWithoutAsking()
        {
            Open(Arrived());
            // After Open, the scene and session are thrown away and rebuilt; the new button
            // already holds the event and its sprite without any tap.
            Engine.Clear(false);
            Fixtures.NewGame();
            Fixtures.BuildScene();
            RemoteEventButtonGUI button = Player.Program.FindPath("Canvas/Events/Event0").GetComponent<RemoteEventButtonGUI>();
            Assert.NotNull(button.LoadedEvent);
            Assert.Equal("button", button.image.sprite.name);
        }

        [Fact]
        public void MatchingCropsAdvanceTheEventAndEachThresholdGrantsItsCostumeOnce()
        {
            TimedOffer offer = Open(Arrived());
            CityModel city = SessionManager.Instance().State();
            // Each round plants for coins and boosts with WaterRequest(1, 1); 1000 coins and 3
            // rubies cover three rounds (ModelTests shows a plant costing 50 coins and Boost(new
            // WaterRequest(5, 1)) spending 5 rubies).
            city.AddFunds(1000);
            city.AddRubies(3);
            SlotState meadow = city.Zones.GetOrCreate(ZoneCatalog.FindById(1));
            for (int round = 1; round <= 3; round++)
            {
                CloseDialogs();
                // Removing the save key each round lets the assertion below tell whether this
                // round's harvest saved the game.
                PlayerPrefs.DeleteKey(GameSystem.SaveDataKey);
                Crop crop = city.Explorations.Plant(meadow, city.Explorers[ExplorerCatalog.FindById(1)], ExplorationKind.Normal);
                crop.Boost(new WaterRequest(1, 1));
                // The boost and short real-time wait follow the same pattern ModelTests uses
                // before a harvest pays out.
                System.Threading.Thread.Sleep(20);
                city.Explorations.Harvest(crop);
                Engine.Step(Player.Program.Frame);

                // Progress stops at 2: rounds 1 and 2 each cross a threshold, show a message box
                // and save, while round 3 stays at 2 with no box and no save.
                Assert.Equal(Math.Min(round, 2), offer.GetProgress(city));
                Assert.Equal(round <= 2, Object.FindObjectOfType<MessageBoxGUI>() != null);
                Assert.Equal(round <= 2, PlayerPrefs.HasKey(GameSystem.SaveDataKey));
            }
            // Both costumes are unlocked; round 3, with no save and no box, granted nothing more.
            Assert.True(city.HasUnlockedCostumeId(offer.FirstRewardId));
            Assert.True(city.HasUnlockedCostumeId(offer.FinalRewardId));
        }

        [Fact]
        public void AnEventOutsideItsWindowHidesItsButton()
        {
            // A private copy of the harvest bundle in a uniquely named temporary folder, so
            // editing its event.json leaves the shared bundles as they are.
            string folder = Path.Combine(Path.GetTempPath(), "event-bundles-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "harvest"));
            foreach (string file in Directory.GetFiles(Path.Combine(Bundles, "harvest")))
            {
                File.Copy(file, Path.Combine(folder, "harvest", Path.GetFileName(file)));
            }
            string json = Path.Combine(folder, "harvest", "event.json");
            // Swaps one date in the copy for an earlier one, which puts the event outside its
            // window.
            File.WriteAllText(json, File.ReadAllText(json).Replace("2099-12-31", "2021-12-31"));
            // Set before Arrived so the game reads bundles from the copy; Dispose removes the
            // variable afterwards.
            Environment.SetEnvironmentVariable("EVENT_BUNDLES", folder);

            RemoteEventButtonGUI button = Arrived();
            // The button still appears when the event arrives; opening it hides the button, and no
            // information screen is shown.
            Open(button);
            Assert.False(button.gameObject.activeSelf);
            Assert.Null(Object.FindObjectOfType<RemoteEventInformationGUI>());
        }

        [Fact]
        public void TheMiniGamePlaysForItsPrizeAndRefillsForRubies()
        {
            TimedOffer offer = Open(Arrived());
            CityModel city = SessionManager.Instance().State();
            ServerTests.Tap("Canvas/Dialogs/RemoteEventInformationGUI/playButton");
            Text status = Player.Program.FindPath("Canvas/Dialogs/MiniGame/Status").GetComponent<Text>();
            CoinAmount funds = city.Funds;
            // The status line shows coins, rubies, plays left out of 2, and festival progress out
            // of 2; a new game starts with both plays.
            Assert.Equal("coins " + funds + " | rubies 0 | plays 2/2 | festival 0/2", status.text);

            // Removes the save key so the check after the play shows that the prize saved the
            // game.
            PlayerPrefs.DeleteKey(GameSystem.SaveDataKey);
            ServerTests.Tap("Canvas/Dialogs/MiniGame");
            // The play is counted at once; after a second of frames the 200-coin prize is paid,
            // progress is 1 and a gift box is shown.
            Assert.Contains("plays 1/2 | festival 0/2", status.text);
            Engine.Run(1f, Player.Program.Frame);
            Assert.Equal(funds + 200, city.Funds);
            Assert.Equal(1, offer.GetProgress(city));
            Assert.NotNull(Object.FindObjectOfType<GiftBoxGUI>());
            Assert.True(PlayerPrefs.HasKey(GameSystem.SaveDataKey));

            CloseDialogs();
            // Uses the second and last play.
            ServerTests.Tap("Canvas/Dialogs/MiniGame");
            Engine.Run(1f, Player.Program.Frame);
            CloseDialogs();
            // With no plays left the tap brings a message box; confirming it with 0 rubies leaves
            // plays at 0, and confirming the next box opens InAppProductsGUI.
            ServerTests.Tap("Canvas/Dialogs/MiniGame");
            ServerTests.Tap("Canvas/Dialogs/MessageBoxGUI/firstButton");
            Assert.Contains("rubies 0 | plays 0/2", status.text);
            ServerTests.Tap("Canvas/Dialogs/MessageBoxGUI/firstButton");
            Assert.NotNull(Object.FindObjectOfType<InAppProductsGUI>());

            CloseDialogs();
            // With 5 rubies the refill goes through: 3 are spent (5 - 3 = 2) and plays are back to
            // 2/2.
            city.AddRubies(5);
            ServerTests.Tap("Canvas/Dialogs/MiniGame");
            ServerTests.Tap("Canvas/Dialogs/MessageBoxGUI/firstButton");
            Assert.Contains("rubies 2 | plays 2/2", status.text);
        }
    }
}
