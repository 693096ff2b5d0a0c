using System;
using System.IO;
using System.Reflection;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// What every test starts from: the shipped datasheets loaded, a fresh session, an empty
    /// engine scene and preferences in a folder of their own.
    /// </summary>
    public static class Fixtures
    {
        public static readonly string Resources = Player.Scene.FindResources();

        public static void LoadData()
        {
            DataLoader.LoadAll(key => File.OpenRead(Path.Combine(Resources, Player.Scene.DatasheetFiles()[key] + ".json")));
        }

        /// <summary>A new game, as a first start makes it.</summary>
        public static CityModel NewGame()
        {
            LoadData();
            // The session is made once per process; a test starts its own.
            typeof(SessionManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return SessionManager.Instance().State();
        }

        /// <summary>A new game past the tutorial, as after its last step.</summary>
        public static CityModel NewGamePastTutorial()
        {
            CityModel city = NewGame();
            city.Stats.TutorialStep = Bradario.PotionMaker.TutorialSystem.ResumeStepIndex;
            return city;
        }

        /// <summary>The Player's scene for the session, after its first frame.</summary>
        public static void BuildScene()
        {
            Player.Scene.Build(Resources);
            Engine.Step(Player.Program.Frame);
        }

        /// <summary>An empty scene and an empty preferences folder of its own; billing starts anew, as in a new process.</summary>
        public static string FreshEngine()
        {
            string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("PLAYER_DATA", folder);
            Engine.Clear(false);
            typeof(App.Billing.BillingFacade).GetField("flow", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return folder;
        }

        /// <summary>Saves the session and reads it back as a new state.</summary>
        public static CityModel SaveAndLoad(bool backup = false)
        {
            using (var stream = new MemoryStream())
            {
                var writer = new BinaryWriter(stream);
                if (backup)
                {
                    SessionManager.Instance().SaveBackup(writer);
                }
                else
                {
                    SessionManager.Instance().Save(writer);
                }
                stream.Position = 0;
                SessionManager.Instance().Load(new BinaryReader(stream));
                return SessionManager.Instance().State();
            }
        }
    }
}
