/*
 * Exercises the game's server-backed features end to end: member id registration and its save,
 * claiming and removing mail, coupons, the archive backup, loading another account by gamer id,
 * linking an account, the daily save entry, and play carrying on once the server stops. The
 * constructor starts a server for each test and points GAME_SERVER at it, and Dispose stops it and
 * clears the variable again. Start builds a fresh game and waits for its member id. Until, Tap and
 * TopMessage step frames so that replies arriving later are handled before anything is asserted.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Bradario.PotionMaker;
using Bradario.PotionMaker.GUI;
using Callbacks;
using Collections;
using StringTables;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>
    /// The jobs that talk to the game server, run in the Player's scene against the server
    /// stand-in, which each test starts on a free port of this machine.
    /// </summary>
    public class ServerTests : IDisposable
    {
        private readonly GameServer.Server server;

        public ServerTests()
        {
            // Port 0 lets the system choose a free port, and the port actually bound is then read
            // back from server.Port.
            this.server = new GameServer.Server(0, Path.Combine(Fixtures.Resources, "..", "..", "stubs", "GameServer", "mail.json"));
            // This is set in the constructor, before any test calls Start, so the address is
            // already in place when the scene is built.
            Environment.SetEnvironmentVariable("GAME_SERVER", "127.0.0.1:" + this.server.Port);
        }

        public void Dispose()
        {
            this.server.Stop();
            // Setting null removes the variable, so later tests don't pick up the port of a
            // stopped server.
            Environment.SetEnvironmentVariable("GAME_SERVER", null);
        }

        /// <summary>A new game on a device of its own, registered with the server.</summary>
        internal static CityModel Start()
        {
            Fixtures.FreshEngine();
            Fixtures.NewGame();
            Player.Scene.Build(Fixtures.Resources);
            // The id stays 0 until the registration reply has been handled, so every test begins
            // with a registered member.
            Until(() => SessionManager.Instance().State().Id != 0);
            return SessionManager.Instance().State();
        }

        /// <summary>Runs frames until the condition holds, as the replies come in on their own time.</summary>
        internal static void Until(Func<bool> condition)
        {
            // This is a ten-second wall-clock budget, and with a 5 ms sleep per pass the loop
            // can't run much beyond about 2000 frames.
            DateTime end = DateTime.UtcNow.AddSeconds(10);
            while (!condition())
            {
                // A condition that never comes true fails the test here instead of looping
                // forever.
                Assert.True(DateTime.UtcNow < end, "timed out");
                Thread.Sleep(5);
                // Stepping one frame per pass lets pending replies and their callbacks run before
                // the condition is checked again.
                Engine.Step(Player.Program.Frame);
            }
        }

        internal static void Tap(string path)
        {
            GameObject target = Player.Program.FindPath(path);
            // The path is the failure message, so it names the control that was missing or hidden.
            Assert.True(target != null && target.activeInHierarchy, path);
            EventSystem.Tap(target);
            Engine.Step(Player.Program.Frame);
        }

        private static string TopMessage()
        {
            // This waits until a box exists and the loading overlay is gone, so the text read is
            // the final result and not one shown mid-request.
            Until(() => Object.FindObjectOfType<MessageBoxGUI>() != null && !Object.FindObjectOfType<LoadingGUI>());
            var messages = new System.Collections.Generic.List<string>();
            // Boxes are read and closed one at a time, with a frame stepped after each close,
            // until none is left, so no box leaks into the next step.
            for (MessageBoxGUI box; (box = Object.FindObjectOfType<MessageBoxGUI>()) != null; Engine.Step(Player.Program.Frame))
            {
                messages.Add(box.messageText.text);
                box.Close();
            }
            // A text shown twice fails here, because a list such as ["A","A"] doesn't equal its
            // distinct form ["A"].
            Assert.Equal(messages.Distinct(), messages);
            return messages[0];
        }

        private static ArchiveGUI OpenArchive()
        {
            Tap("Canvas/Header/miscellaneousButton");
            Tap("Canvas/Dialogs/BlankDialog/DailySave");
            // The extra frame after the overlay goes lets the archive dialog finish building; the
            // lookup returns null if the dialog never opened.
            Until(() => !Object.FindObjectOfType<LoadingGUI>());
            Engine.Step(Player.Program.Frame);
            return Object.FindObjectOfType<ArchiveGUI>();
        }

        private static void Upload(ArchiveGUI archive)
        {
            EventSystem.Tap(archive.saveButton.gameObject);
            // An upload passes only if that string table text is the first message shown.
            Assert.Equal(Localizer.Get(StringTable.GetString1235()), TopMessage());
        }

        [Fact]
        public void NewGameGetsItsMemberIdAndSavesIt()
        {
            CityModel city = Start();

            // Member ids handed out by the server are checked to be above 100000.
            Assert.True(city.Id > 100000);
            int id = city.Id;
            // A fresh game followed by loading the save must bring back the same id, so the id was
            // written into the save.
            Fixtures.NewGame();
            GameSystem.GetInstance().LoadSave();
            Assert.Equal(id, SessionManager.Instance().State().Id);
        }

        [Fact]
        public void MailLoadsAndALetterIsClaimedOnceAndRemovedForGood()
        {
            CityModel city = Start();
            MailboxSystem mailbox = MailboxSystem.Instance;
            Until(() => mailbox.MailItems != null);
            // The mail file gives three letters, with ids 1, 2 and 3, in that order.
            Assert.Equal(new[] { 1, 2, 3 }, mailbox.MailItems.Select(item => item.Id));
            Assert.True(mailbox.HasClaimable);

            MailItem letter = mailbox.MailItems[0];
            CoinAmount funds = city.Funds;
            MailItem claimed = null;
            // The callback runs when the claim reply arrives, and Until waits for that.
            mailbox.ClaimItem(city, letter, item => claimed = item);
            Until(() => claimed != null);
            Assert.True(claimed.IsClaimed);
            Assert.Equal(funds + 500, city.Funds);
            Assert.NotNull(Object.FindObjectOfType<GiftBoxGUI>());
            // A successful claim also leaves saved data under the save key.
            Assert.False(string.IsNullOrEmpty(PlayerPrefs.GetString(GameSystem.SaveDataKey)));

            claimed = null;
            // Claiming the same letter again returns it unclaimed and leaves the funds at +500, so
            // the reward is paid only once.
            mailbox.ClaimItem(city, letter, item => claimed = item);
            Until(() => claimed != null);
            Assert.False(claimed.IsClaimed);
            Assert.Equal(funds + 500, city.Funds);

            // After the second letter is removed, a refresh from the server must list only 1 and
            // 3, so the removal holds on the server and letter 1 stays claimed.
            mailbox.RemoveItem(mailbox.MailItems[1]);
            mailbox.Refresh();
            Until(() => !mailbox.IsLoading && mailbox.MailItems.Count == 2);
            Assert.Equal(new[] { 1, 3 }, mailbox.MailItems.Select(item => item.Id));
            Assert.True(mailbox.MailItems[0].IsClaimed);
        }

        [Fact]
        public void CouponGivesItsRewardOnceAndRefusesOtherCodes()
        {
            CityModel city = Start();
            Tap("Canvas/Header/miscellaneousButton");
            Tap("Canvas/Dialogs/BlankDialog/Coupon");
            CouponGUI coupon = Object.FindObjectOfType<CouponGUI>();
            CoinAmount funds = city.Funds;

            // "POTION" is the accepted code, and it pays 300 coins and clears the input field.
            coupon.couponCodeInput.text = "POTION";
            EventSystem.Tap(coupon.confirmButton.gameObject);
            Until(() => Object.FindObjectOfType<GiftBoxGUI>() != null);
            Assert.Equal(funds + 300, city.Funds);
            Assert.Equal(string.Empty, coupon.couponCodeInput.text);
            Object.FindObjectOfType<GiftBoxGUI>().Close();

            // The input is empty at this point, and an empty code gets the same unknown-code reply
            // as "NOSUCHCODE".
            EventSystem.Tap(coupon.confirmButton.gameObject);
            Assert.Equal(Localizer.Get("Unknown coupon code."), TopMessage());
            coupon.couponCodeInput.text = "NOSUCHCODE";
            EventSystem.Tap(coupon.confirmButton.gameObject);
            Assert.Equal(Localizer.Get("Unknown coupon code."), TopMessage());
            coupon.couponCodeInput.text = "POTION";
            EventSystem.Tap(coupon.confirmButton.gameObject);
            // Using the code a second time is refused, and the funds stay at +300.
            Assert.Equal(Localizer.Get("This coupon code has been used."), TopMessage());
            Assert.Equal(funds + 300, city.Funds);
        }

        [Fact]
        public void ArchiveShowsTheGamerAndUploadsTheBackup()
        {
            CityModel city = Start();
            ArchiveGUI archive = OpenArchive();
            // The cast to uint matches FormatGamerId's parameter.
            Assert.Equal(ArchiveGUI.FormatGamerId((uint)city.Id), archive.gamerIdText.text);
            // The comment text stays empty until a backup has been uploaded.
            Assert.Equal(string.Empty, archive.commentText.text);

            Upload(archive);
            Engine.Step(Player.Program.Frame);
            Assert.NotEqual(string.Empty, archive.commentText.text);
            Assert.False(ArchiveGUI.NotSavedToday);
        }

        [Fact]
        public void AnotherAccountIsLoadedByItsGamerIdAndTheGameRestarts()
        {
            CityModel first = Start();
            int firstId = first.Id;
            // The first account gets funds and a backup, so there is an archive to load under its
            // id.
            first.AddFunds(1234);
            Upload(OpenArchive());

            // A second Start creates a new game that registers a different id.
            CityModel second = Start();
            Assert.NotEqual(firstId, second.Id);
            Dialogs.ShowArchiveLoaderDialog();
            Engine.Step(Player.Program.Frame);
            ArchiveLoaderGUI loader = Object.FindObjectOfType<ArchiveLoaderGUI>();
            // Assigning text doesn't fire onEndEdit, so the test invokes it by hand to pass the id
            // to the loader.
            loader.gamerIdInput.text = "999";
            loader.gamerIdInput.onEndEdit.Invoke(loader.gamerIdInput.text);
            EventSystem.Tap(loader.loadButton.gameObject);
            Engine.Step(Player.Program.Frame);
            // This taps the confirming box's first button to go ahead with the load.
            EventSystem.Tap(Object.FindObjectOfType<MessageBoxGUI>().firstButton.gameObject);
            // No archive exists for 999, so the message names that gamer id.
            Assert.Equal(Localizer.Format(StringTable.GetString1244(), ArchiveGUI.FormatGamerId(999)), TopMessage());

            loader.gamerIdInput.text = firstId.ToString();
            loader.gamerIdInput.onEndEdit.Invoke(loader.gamerIdInput.text);
            EventSystem.Tap(loader.loadButton.gameObject);
            Engine.Step(Player.Program.Frame);
            EventSystem.Tap(Object.FindObjectOfType<MessageBoxGUI>().firstButton.gameObject);
            // A successful load asks for a level reload, which the test carries out by clearing
            // the engine and rebuilding the scene.
            Until(() => Engine.LevelRequested != null);
            Engine.Clear(true);
            Fixtures.BuildScene();
            Assert.Equal(firstId, SessionManager.Instance().State().Id);
        }

        [Fact]
        public void GoogleSignInLinksTheAccount()
        {
            Start();
            ArchiveGUI archive = OpenArchive();
            // Only the connect control shows before linking, and after a successful link the
            // connected control takes its place.
            Assert.True(archive.connectWithGoogleObject.activeSelf);

            EventSystem.Tap(archive.connectWithGoogleButton.gameObject);
            Assert.Equal(Localizer.Get(StringTable.GetString1240()), TopMessage());
            Engine.Step(Player.Program.Frame);
            Assert.True(archive.connectedWithGoogleObject.activeSelf);
            Assert.False(archive.connectWithGoogleObject.activeSelf);
        }

        [Fact]
        public void DailySaveButtonOpensTheSaveAndGoesAwayOnceSaved()
        {
            Start();
            Upload(OpenArchive());
            // Once today's backup is uploaded, the daily save entry is gone from the menu, and
            // reopening the menu shows no daily save dialog.
            Assert.Null(Player.Program.FindPath("Canvas/Dialogs/BlankDialog/DailySave"));

            Dialogs.ShowMiscellaneousDialog();
            Engine.Step(Player.Program.Frame);
            Assert.Null(Object.FindObjectOfType<DailySaveGUI>());
        }

        [Fact]
        public void ServerDownShowsTheFailureAndTheGameGoesOn()
        {
            CityModel city = Start();
            // With the server stopped, every request after this point fails with the same message.
            this.server.Stop();
            string failure = Localizer.Get(StringTable.GetString1158());

            ArchiveGUI archive = OpenArchive();
            Assert.Equal(failure, TopMessage());
            // A failed archive request leaves no archive dialog open.
            Assert.Null(Object.FindObjectOfType<ArchiveGUI>());

            Tap("Canvas/Header/miscellaneousButton");
            Tap("Canvas/Dialogs/BlankDialog/Coupon");
            EventSystem.Tap(Object.FindObjectOfType<CouponGUI>().confirmButton.gameObject);
            Assert.Equal(failure, TopMessage());

            // A full second of frames must still advance the game clock after the failures.
            float elapsed = city.Stats.ElapsedMs;
            Engine.Run(1f, Player.Program.Frame);
            Assert.True(city.Stats.ElapsedMs > elapsed);
        }
    }
}
