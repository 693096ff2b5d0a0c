/*
 * Acts as the game's root component, reachable through a static instance that Awake sets and
 * OnDestroy clears. Awake runs startup in a fixed order: data loaders and localized strings, the
 * CloudPlatform social layer, the saved session, sign-in, then audio, framerate and fullscreen
 * settings with their change listeners. It ends by creating the tutorial overlay or clearing the
 * tutorial flags. Update ticks the session with unscaled time and handles the escape key. A save
 * is the session written by a BinaryWriter, deflated and stored as Base64 under one PlayerPrefs
 * key, and loading reverses each step.
 */
using System;
using System.IO;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Callbacks;
using Collections;
using Galvovia;
using Galvovia.GUI;
using Native;
using Bradario.PotionMaker.GUI;
using StringTables;
using UnityEngine;

namespace Bradario.PotionMaker
{
    public class GameSystem : MonoBehaviour
    {
        public AssetDictionary strings;
        public AssetDictionary datasheets;
        public AudioSource backgroundMusic;
        public AudioClip defaultButtonClickAudio;
        public Canvas mainCanvas;
        public GameObject tutorialPrefab;
        /// <summary>
        /// The PlayerPrefs keys are encoded from string table entries, and every read and write
        /// must use these same values.
        /// </summary>
        public static readonly string AutoSignInKey = TextCodec.Encode(StringTable.GetCachedString596());
        public static readonly string FirstSignInKey = TextCodec.Encode(StringTable.GetCachedString597());
        public static readonly string SaveDataKey = TextCodec.Encode(StringTable.GetCachedString598());
        public event EventHandler SignedIn;
        public event EventHandler Saved;

        /// <summary>
        /// Because Awake sets it and OnDestroy clears it, GetInstance returns null before the first
        /// Awake and after destruction.
        /// </summary>
        private static GameSystem instance;

        public static GameSystem GetInstance()
        {
            return instance;
        }

        private static void SetInstance(GameSystem value)
        {
            instance = value;
        }

        [Lifecycle]
        private void Awake()
        {
            SetInstance(this);

            QuitHandlers.Register(UnityEngine.Application.Quit);
            // Loaders are registered before InitializeStrings, which reads catalog data to fill
            // localizer variables.
            this.RegisterAssetLoader();
            this.InitializeStrings();
            var config = new CloudPlatformConfig.Builder().Configure().Build();
            CloudPlatform.Initialize(config);
            CloudPlatform.SetLogging(false);
            CloudPlatform.Activate();
            this.LoadSave();
            // Auto sign-in defaults to on when the key is missing. SignIn itself writes 0 until
            // authentication reports success.
            if (PlayerPrefs.GetInt(AutoSignInKey, 1) != 0) { this.SignIn(); }

            StandardButton.SetClickAudio(this.defaultButtonClickAudio);
            FlatButton.SetClickAudio(this.defaultButtonClickAudio);
            this.ApplyBackgroundMusicSettings();
            this.UpdateTargetFramerate();
            this.ApplyFullScreenSettings();
            Settings.AddMusicChangedListener(this.ApplyBackgroundMusicSettings);
            // The SFX listener reuses ApplyBackgroundMusicSettings because that method sets both
            // music and sound-effect muting.
            Settings.AddSfxChangedListener(this.ApplyBackgroundMusicSettings);
            Settings.AddLowQualityChangedListener(this.UpdateTargetFramerate);
            Settings.AddLanguageChangedListener(this.ChangeLanguage);
            Settings.AddFullscreenChangedListener(this.ApplyFullScreenSettings);
            var city = SessionManager.Instance().State();
            // The tutorial object is created only while TutorialStep is below the resume step. Otherwise
            // the tutorial flags are switched off.
            if (city.Stats.TutorialStep < TutorialSystem.ResumeStepIndex)
            {
                if (this.tutorialPrefab != null)
                {
                    var tutorialObject = Instantiate(this.tutorialPrefab);
                    var tutorialRectTransform = (RectTransform) tutorialObject.transform;
                    tutorialObject.name = this.tutorialPrefab.name;
                    // Passing false keeps the prefab's local values under the canvas. Zeroing
                    // position and size delta then makes its rect exactly the one its anchors
                    // define.
                    tutorialRectTransform.SetParent(this.mainCanvas.transform, false);
                    tutorialRectTransform.anchoredPosition = Vector2.zero;
                    tutorialRectTransform.sizeDelta = Vector2.zero;
                }
            }
            else {
                city.IsUniformDraw = false;
                city.AreMissionsPaused = false;
            }

            // Both subscriptions are removed again in OnDestroy.
            city.Superseded += this.OnPlayerDataOnGameCenterFailure;
            city.Staffed += this.OnPlayerDataOnGameCenterSignedIn;
        }

        [Lifecycle]
        private void Update()
        {
            var city = SessionManager.Instance().State();
            // Unscaled delta time keeps the session advancing when Time.timeScale changes.
            city.Tick(Time.unscaledDeltaTime);

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                this.DoEscapeKeyReaction();
            }
        }

        [Lifecycle]
        private void OnDestroy()
        {
            Settings.RemoveMusicChangedListener(this.ApplyBackgroundMusicSettings);
            Settings.RemoveSfxChangedListener(this.ApplyBackgroundMusicSettings);
            Settings.RemoveLowQualityChangedListener(this.UpdateTargetFramerate);
            Settings.RemoveFullscreenChangedListener(this.ApplyFullScreenSettings);
            Settings.RemoveLanguageChangedListener(this.ChangeLanguage);
            var city = SessionManager.Instance().State();
            city.Superseded -= this.OnPlayerDataOnGameCenterFailure;
            city.Staffed -= this.OnPlayerDataOnGameCenterSignedIn;
            SetInstance(null);
        }

        [Lifecycle]
        private void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                this.OnApplicationGoesToBackground();
            }
            else
            {
                this.OnApplicationComesFromBackground();
            }
        }

        private void OnApplicationGoesToBackground()
        {
            this.SaveGame();
        }

        private void OnApplicationComesFromBackground()
        {
        }

        private void DoEscapeKeyReaction()
        {
            if (Dialogs.IsShowing())
            {
                // With a dialog open, Escape closes only the top one, and only if it does not
                // block escape. Either way no quit prompt appears.
                if (!Dialogs.GetTopDialog().escapeBlocked)
                {
                    Dialogs.GetTopDialog().Close();
                }

                return;
            }

            // With no dialog open, Escape asks whether to quit, and QuitOptionFinished acts only
            // on choice 0.
            Dialogs.ShowMessageBoxWithButtons(
                Localizer.Get(StringTable.GetCachedString599()),
                Localizer.Get(StringTable.GetCachedString600()),
                Localizer.Get(StringTable.GetCachedString601()),
                Localizer.Get(StringTable.GetString271()),
                Direction.Up,
                Direction.Down,
                this.QuitOptionFinished);
        }

        public void SignIn()
        {
            PlayerPrefs.SetInt(AutoSignInKey, 0);
            PlayerPrefs.Save();
            Social.localUser.Authenticate(this.ProcessAuthentication);
        }

        public void RaiseSaved()
        {
            var social = Social.Active;
            // Only a CloudPlatform social instance is told that loading finished.
            if (social is CloudPlatform)
            {
                ((CloudPlatform) social).DidFinishLoading();
            }

            if (this.Saved != null)
            {
                this.Saved(this, EventArgs.Empty);
            }

            PlayerPrefs.GetInt(AutoSignInKey, 0);
            PlayerPrefs.Save();
        }

        public void LoadSave()
        {
            var saveB64 = PlayerPrefs.GetString(SaveDataKey, string.Empty);
            // A missing or empty entry leaves the session untouched.
            if (!string.IsNullOrEmpty(saveB64))
            {
                // Reverses WriteSave: Base64 decode, inflate, then read the session with a
                // BinaryReader.
                var bytes = Compression.Inflate(Convert.FromBase64String(saveB64));
                using (var byteStream = new MemoryStream(bytes, false))
                {
                    using (var reader = new BinaryReader(byteStream))
                    {
                        SessionManager.Instance().Load(reader);
                    }
                }
            }
        }

        public void SaveGame()
        {
            this.WriteSave();
        }

        public void SaveNow()
        {
            this.WriteSave();
        }

        private void WriteSave()
        {
            // The full state is always written, never the backup form.
            PlayerPrefs.SetString(SaveDataKey, Convert.ToBase64String(this.SerializeState(true)));
            PlayerPrefs.Save();
        }

        public byte[] SerializeState(bool full = true)
        {
            // 8192 is only the starting capacity, and the stream grows as needed.
            using (var memory = new MemoryStream(8192))
            {
                using (var writer = new BinaryWriter(memory))
                {
                    if (full)
                    {
                        SessionManager.Instance().Save(writer);
                    }
                    else
                    {
                        SessionManager.Instance().SaveBackup(writer);
                    }

                    // GetBuffer returns the whole internal buffer, which can be longer than the
                    // data, so only memory.Length bytes are copied.
                    var bytes = new byte[(int) memory.Length];
                    Array.Copy(memory.GetBuffer(), bytes, bytes.Length);
                    return Compression.Deflate(bytes);
                }
            }
        }

        public void InitializeStrings()
        {
            // The strings asset is chosen by the current language's name, so each language needs
            // its own entry.
            using (var stream = GetAsset(this.strings, Settings.GetLanguage().ToString()))
            {
                Localizer.Load(stream);
            }

            {
                // Integer division truncates, for example 150000 ms gives 2 minutes.
                var minutes = global::Bindings.PushcatCatalog.GetStages()[0].durationMs / 1000 / 60;
                Localizer.Variables[StringTable.GetCachedString602()] = GameLimits.MaxPushcats.ToString();
                Localizer.Variables[StringTable.GetCachedString436()] = minutes.ToString();
                // Takes the amount of the first potion whose tier is Tier.Maximum.
                Localizer.Variables[StringTable.GetCachedString603()] = BinaryIO.Format(Array.Find(IdConverter.GetPotions(), potion => potion.Tier == Tier.Maximum).Amount);
                Localizer.Variables[StringTable.GetCachedString604()] = CityModel.MaxSlots.ToString();
            }
        }

        public void RegisterAssetLoader()
        {
            DataLoader.LoadAll(this.GetStream);
        }

        private static Stream GetAsset(AssetDictionary assetDictionary, string keyName)
        {
            // The entry must be a TextAsset. Its bytes are stored compressed and are inflated here
            // into a read-only stream.
            var asset = (TextAsset) assetDictionary[keyName];
            var bytes = Compression.Inflate(asset.bytes);
            return new MemoryStream(bytes, false);
        }

        private void ApplyBackgroundMusicSettings()
        {
            if (this.backgroundMusic != null) { this.backgroundMusic.mute = !Settings.IsMusicEnabled(); }
            Sound2D.Muted = !Settings.IsSfxEnabled();
        }

        private void UpdateTargetFramerate()
        {
            if (Settings.IsLowQualityEnabled())
            {
                // Low quality caps the frame rate at 30, otherwise at 60.
                UnityEngine.Application.targetFrameRate = 30;
            }
            else
            {
                UnityEngine.Application.targetFrameRate = 60;
            }
        }

        private void ApplyFullScreenSettings()
        {
            UnityEngine.Screen.fullScreen = Settings.IsFullscreenEnabled();
        }

        private void ChangeLanguage()
        {
            this.InitializeStrings();
            // Strings are reloaded first, so the refreshed texts pick up the new language.
            LocalizedTexts.RefreshAll();
        }

        private void OnPlayerDataOnGameCenterSignedIn(object sender, EventArgs eventArgs)
        {
            // The game is saved before the dialog is shown.
            GetInstance().SaveNow();
            var city = (CityModel) sender;
            var started = city.Stats.GetStarted();
            // Adds the current UTC offset to the start time: Now + (started − UtcNow) = started +
            // (Now − UtcNow). For example, 10:00 UTC with a +2 hour offset gives 12:00 local.
            var startedLocalTime = DateTime.Now.Add(started - DateTime.UtcNow);
            var year = startedLocalTime.Year;
            var month = startedLocalTime.Month;
            var day = startedLocalTime.Day;
            var hour = startedLocalTime.Hour;
            var minute = startedLocalTime.Minute;
            var second = startedLocalTime.Second;
            Dialogs.ShowMessageBox(
                Localizer.Get(StringTable.GetString346()),
                string.Format(StringTable.GetCachedString605(), year, month, day, hour, minute, second),
                null,
                Dialogs.ShowPotionDialog);
        }

        private void OnPlayerDataOnGameCenterFailure(object sender, EventArgs eventArgs)
        {
            GetInstance().SaveNow();
            Dialogs.ShowMessageBox(
                Localizer.Get(StringTable.GetString346()),
                string.Format(StringTable.GetCachedString606()),
                Localizer.Get(StringTable.GetCachedString530()),
                Dialogs.ShowArchiveDialog);
        }

        private void QuitOptionFinished(int selected)
        {
            // Choice 0 is the only one acted on. The next notification is scheduled, then the game
            // is saved before quitting.
            if (selected == 0)
            {
                if (NotificationSystem.Instance() != null)
                {
                    NotificationSystem.Instance().ScheduleNext();
                }

                this.SaveNow();
                UnityEngine.Application.Quit();
            }
        }

        private void ProcessAuthentication(bool success)
        {
            // Success turns auto sign-in back on and failure leaves it off.
            PlayerPrefs.SetInt(AutoSignInKey, success ? 1 : 0);
            PlayerPrefs.Save();
            if (success)
            {
                var isFirstSignIn = PlayerPrefs.GetInt(FirstSignInKey, 1) != 0;
                // The first-sign-in flag defaults to 1 and is cleared the first time sign-in
                // succeeds.
                if (isFirstSignIn)
                {
                    PlayerPrefs.SetInt(FirstSignInKey, 0);
                    PlayerPrefs.Save();
                }

                if (this.SignedIn != null)
                {
                    this.SignedIn(this, EventArgs.Empty);
                }
            }
        }

        private Stream GetStream(string resourceName)
        {
            return GetAsset(this.datasheets, resourceName);
        }
    }
}
