/*
 * Tests of the game's top-level behaviour, run frame by frame in the scene the Player builds:
 * startup loading and sign-in, the Escape key's close-or-quit handling, saving on pause and
 * loading on the next start, the clock check, and the language and sound settings. Each test calls
 * Fixtures.FreshEngine before building anything. Start then creates a new game, builds the scene
 * and returns the GameSystem instance. Time moves only through Engine.Step for one frame or
 * Engine.Run for a span of seconds, so assertions read state after explicit frames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Bradario.PotionMaker;
using Bradario.PotionMaker.GUI;
using Callbacks;
using Collections;
using Galvovia;
using Native;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>
    /// GameSystem's jobs, run in the scene the Player builds.
    /// </summary>
    public class PlayerTests
    {
        /// <summary>
        /// Order matters: NewGame comes before BuildScene, and the GameSystem instance is read only
        /// once the scene exists.
        /// </summary>
        private static GameSystem Start()
        {
            Fixtures.NewGame();
            Fixtures.BuildScene();
            return GameSystem.GetInstance();
        }

        /// <summary>
        /// Unity returns null here when no message box is in the scene.
        /// </summary>
        private static MessageBoxGUI MessageBox()
        {
            return Object.FindObjectOfType<MessageBoxGUI>();
        }

        [Fact]
        public void NewGameLoadsDataSignsInAndTicks()
        {
            Fixtures.FreshEngine();
            GameSystem game = Start();

            CityModel city = SessionManager.Instance().State();
            // A new game starts with 100 coins; the pause test builds on this figure.
            Assert.Equal((CoinAmount)100, city.Funds);
            // Startup signs in once, stores auto sign-in as 1 and the first-sign-in flag as 0; the
            // -1 defaults show whether each key was written at all.
            Assert.Equal(1, ((PlatformUser)Social.localUser).SignIns);
            Assert.Equal(1, PlayerPrefs.GetInt(GameSystem.AutoSignInKey, -1));
            Assert.Equal(0, PlayerPrefs.GetInt(GameSystem.FirstSignInKey, -1));
            Engine.Run(1f, Player.Program.Frame);
            // One second of frames should add about 1000 ms of play time; the range allows for
            // frame-step rounding.
            Assert.InRange(city.Stats.ElapsedMs, 900L, 1100L);
            Assert.False(Dialogs.IsShowing());
        }

        [Fact]
        public void EscapeClosesADialogOrAsksToQuit()
        {
            Fixtures.FreshEngine();
            Start();
            // An exploration in zone 1 with explorer 1 is planted before the key presses, so the
            // quit below saves a city with one under way.
            SessionManager.Instance().State().Explorations.Plant(SessionManager.Instance().State().Zones.GetOrCreate(ZoneCatalog.FindById(1)),
                                                             SessionManager.Instance().State().Explorers[ExplorerCatalog.FindById(1)], ExplorationKind.Normal);

            Dialogs.ShowMessageBox("header", "message");
            // With a dialog showing, Escape closes it instead of opening the quit prompt.
            Input.PressKey(KeyCode.Escape);
            Engine.Step(Player.Program.Frame);
            Assert.False(Dialogs.IsShowing());

            // With nothing showing, Escape opens the quit prompt; its second button declines and
            // leaves the game running.
            Input.PressKey(KeyCode.Escape);
            Engine.Step(Player.Program.Frame);
            MessageBoxGUI prompt = MessageBox();
            prompt.secondButton.OnPointerClick(null);
            Engine.Step(Player.Program.Frame);
            Assert.False(Dialogs.IsShowing());
            Assert.False(Engine.QuitRequested);

            // Recorded native calls are cleared so the check below sees only the calls this quit
            // makes.
            AndroidJavaObject.Calls.Clear();
            Input.PressKey(KeyCode.Escape);
            Engine.Step(Player.Program.Frame);
            // The first button confirms: quitting requests engine exit, makes a native call whose
            // text contains ".UAD(" and writes the save data.
            MessageBox().firstButton.OnPointerClick(null);
            Assert.True(Engine.QuitRequested);
            Assert.Contains(AndroidJavaObject.Calls, call => call.Contains(".UAD("));
            Assert.NotEmpty(PlayerPrefs.GetString(GameSystem.SaveDataKey));
        }

        [Fact]
        public void PausingSavesAndTheNextStartLoads()
        {
            Fixtures.FreshEngine();
            Start();
            SessionManager.Instance().State().AddFunds(23);
            SessionManager.Instance().State().AddTickets(4);
            // Pausing writes the save, and nothing else in this test saves, so the loaded figures
            // come from the pause.
            Engine.Pause(true);

            // The next run: a new process would start with the same folder.
            Engine.Clear(false);
            // The old state is kept to show that Start loads a new CityModel rather than reusing
            // it.
            CityModel city = SessionManager.Instance().State();
            Start();
            Assert.NotSame(city, SessionManager.Instance().State());
            // The 100 starting coins plus the 23 added give 123.
            Assert.Equal((CoinAmount)123, SessionManager.Instance().State().Funds);
            Assert.Equal(4, SessionManager.Instance().State().Tickets);
        }

        [Fact]
        public void ClockSetBackOpensTheLockDialog()
        {
            Fixtures.FreshEngine();
            // The recorded start is set one day ahead of now, so the clock looks set back when the
            // scene loads.
            Fixtures.NewGame().Stats.SetStarted(DateTime.UtcNow.AddDays(1));
            Fixtures.BuildScene();
            // That check sets IsStaffed and shows the lock dialog as a message box.
            Assert.True(SessionManager.Instance().State().IsStaffed);
            Assert.NotNull(MessageBox());
        }

        [Fact]
        public void SettingsReloadStringsAndMute()
        {
            Fixtures.FreshEngine();
            GameSystem game = Start();
            var languages = new Dictionary<string, string> { { "English", "{\"greeting\": \"hello\"}" }, { "Japanese", "{\"greeting\": \"konnichiwa\"}" } };
            AssetDictionary strings = ScriptableObject.CreateInstance<AssetDictionary>();
            // Keys and assets are both sorted ordinally, so entry i of keys lines up with entry i
            // of assets; each text is stored deflated.
            Engine.SetSerialized(strings, "keys", languages.Keys.OrderBy(k => k, StringComparer.Ordinal).ToArray());
            Engine.SetSerialized(strings, "assets", languages.OrderBy(p => p.Key, StringComparer.Ordinal)
                .Select(p => (Object)new TextAsset(Compression.Deflate(Encoding.UTF8.GetBytes(p.Value)))).ToArray());
            game.strings = strings;
            int refreshed = 0;
            Action refresh = () => refreshed++;
            // A counter on Refreshing shows how often a language change asks texts to refresh; the
            // handler is removed in finally so it does not outlive the test.
            LocalizedTexts.Refreshing += refresh;
            try
            {
                Settings.SetLanguage(SupportedLanguage.Japanese);
                Assert.Equal("konnichiwa", Localizer.Get("greeting"));
                // After the first language change, exactly one refresh has run.
                Assert.Equal(1, refreshed);
                Settings.SetLanguage(SupportedLanguage.English);
                Assert.Equal("hello", Localizer.Get("greeting"));

                // Music and effects mute separately: music off mutes only the background music
                // source, and Sound2D mutes only once effects are off.
                Settings.SetMusicEnabled(false);
                Assert.True(game.backgroundMusic.mute);
                Assert.False(Sound2D.Muted);
                Settings.SetSfxEnabled(false);
                Assert.True(Sound2D.Muted);
            }
            finally
            {
                LocalizedTexts.Refreshing -= refresh;
                // Both settings are turned back on even if an assertion fails, so the checks after
                // this block and later tests start unmuted.
                Settings.SetMusicEnabled(true);
                Settings.SetSfxEnabled(true);
            }
            Assert.False(game.backgroundMusic.mute);
            Assert.False(Sound2D.Muted);
        }
    }
}
