/*
 * Holds nine player settings as static values that are loaded from PlayerPrefs when Settings is
 * first used. Each setter writes and saves its key only when the value actually changes, then
 * calls the matching ChangeHandler. ResetSettings deletes every key and reloads the defaults.
 * Several accessor names differ from the fields behind them: IsVibrationEnabled reads
 * visibleWarrior, IsNotificationsEnabled reads visibleWizard and IsAutoSaveEnabled reads
 * lowPolyWizard. LanguageExtensions maps a SupportedLanguage to a display name from the string
 * table.
 */
using UnityEngine;
using Collections;
using StringTables;

namespace Callbacks
{
    public static class LanguageExtensions
    {
        /// <summary>
        /// Each listed language maps to its own string-table entry; any value not listed, such as
        /// an out-of-range int cast to the enum, falls back to the English entry.
        /// </summary>
        public static string GetDisplayName(this Bradario.PotionMaker.SupportedLanguage language)
        {
            switch(language)
            {
                case Bradario.PotionMaker.SupportedLanguage.Korean: { return StringTable.StringAt740(); }
                case Bradario.PotionMaker.SupportedLanguage.English: { return StringTable.StringAt741(); }
                case Bradario.PotionMaker.SupportedLanguage.Japanese: { return StringTable.StringAt742(); }
                case Bradario.PotionMaker.SupportedLanguage.Chinese: { return StringTable.StringAt743(); }
                case Bradario.PotionMaker.SupportedLanguage.HongKong: { return StringTable.StringAt744(); }
                case Bradario.PotionMaker.SupportedLanguage.Taiwan: { return StringTable.StringAt745(); }
                case Bradario.PotionMaker.SupportedLanguage.Spanish: { return StringTable.StringAt746(); }
                case Bradario.PotionMaker.SupportedLanguage.German: { return StringTable.StringAt747(); }
            }
            return StringTable.StringAt741();
        }
    }
    public static class Settings
    {
        /// <summary>
        /// PlayerPrefs keys, decoded once in the static constructor, the only place these readonly
        /// fields can be assigned.
        /// </summary>
        private static readonly string musicKeyID;
        private static readonly string soundEffectKeyID;
        private static readonly string visibleWarriorKeyID;
        private static readonly string visibleWizardKeyID;
        private static readonly string lowQualityKeyID;
        private static readonly string lowPolyWizardKeyID;
        private static readonly string gameNotificationKeyID;
        private static readonly string fullscreenKeyID;
        private static readonly string languageKeyID;

        /// <summary>
        /// Cached current values; the setters and Load are the only code that writes them.
        /// </summary>
        private static bool music;
        private static bool soundEffect;
        private static bool visibleWarrior;
        private static bool visibleWizard;
        private static bool lowQuality;
        private static bool lowPolyWizard;
        private static bool gameNotification;
        private static bool fullscreen;
        private static Bradario.PotionMaker.SupportedLanguage language;

        /// <summary>
        /// One multicast ChangeHandler per setting, called with no arguments after the value is
        /// already stored and saved.
        /// </summary>
        private static ChangeHandler musicChanged;
        private static ChangeHandler soundEffectChanged;
        private static ChangeHandler visibleWarriorChanged;
        private static ChangeHandler visibleWizardChanged;
        private static ChangeHandler lowQualityChanged;
        private static ChangeHandler lowPolyWizardChanged;
        private static ChangeHandler gameNotificationChanged;
        private static ChangeHandler fullscreenChanged;
        private static ChangeHandler languageChanged;

        static Settings()
        {
            // The keys are decoded before Load because Load reads PlayerPrefs through them.
            musicKeyID = TextCodec.Decode(StringTable.StringAt731());
            soundEffectKeyID = TextCodec.Decode(StringTable.StringAt732());
            visibleWarriorKeyID = TextCodec.Decode(StringTable.StringAt733());
            visibleWizardKeyID = TextCodec.Decode(StringTable.StringAt734());
            lowQualityKeyID = TextCodec.Decode(StringTable.StringAt735());
            lowPolyWizardKeyID = TextCodec.Decode(StringTable.StringAt736());
            gameNotificationKeyID = TextCodec.Decode(StringTable.StringAt737());
            fullscreenKeyID = TextCodec.Decode(StringTable.StringAt738());
            languageKeyID = TextCodec.Decode(StringTable.StringAt739());
            // Load runs once here, so the first access to any member of Settings already sees the
            // stored values.
            Load();
        }

        /// <summary>
        /// Listeners receive neither the old nor the new value and must read it back through the
        /// matching getter.
        /// </summary>
        public delegate void ChangeHandler();
        public static void AddMusicChangedListener(ChangeHandler value) { musicChanged += value; }
        public static void RemoveMusicChangedListener(ChangeHandler value) { musicChanged -= value; }
        public static void AddSfxChangedListener(ChangeHandler value) { soundEffectChanged += value; }
        public static void RemoveSfxChangedListener(ChangeHandler value) { soundEffectChanged -= value; }
        /// <summary>
        /// The Vibration listener pair attaches to visibleWarriorChanged, which SetVibrationEnabled
        /// raises.
        /// </summary>
        public static void AddVibrationChangedListener(ChangeHandler value) { visibleWarriorChanged += value; }
        public static void RemoveVibrationChangedListener(ChangeHandler value) { visibleWarriorChanged -= value; }
        /// <summary>
        /// The Notifications pair uses visibleWizardChanged, separate from gameNotificationChanged,
        /// which the GameNotification pair uses.
        /// </summary>
        public static void AddNotificationsChangedListener(ChangeHandler value) { visibleWizardChanged += value; }
        public static void RemoveNotificationsChangedListener(ChangeHandler value) { visibleWizardChanged -= value; }
        public static void AddLowQualityChangedListener(ChangeHandler value) { lowQualityChanged += value; }
        public static void RemoveLowQualityChangedListener(ChangeHandler value) { lowQualityChanged -= value; }
        /// <summary>
        /// The AutoSave pair uses lowPolyWizardChanged.
        /// </summary>
        public static void AddAutoSaveChangedListener(ChangeHandler value) { lowPolyWizardChanged += value; }
        public static void RemoveAutoSaveChangedListener(ChangeHandler value) { lowPolyWizardChanged -= value; }
        public static void AddGameNotificationChangedListener(ChangeHandler value) { gameNotificationChanged += value; }
        public static void RemoveGameNotificationChangedListener(ChangeHandler value) { gameNotificationChanged -= value; }
        public static void AddFullscreenChangedListener(ChangeHandler value) { fullscreenChanged += value; }
        public static void RemoveFullscreenChangedListener(ChangeHandler value) { fullscreenChanged -= value; }
        public static void AddLanguageChangedListener(ChangeHandler value) { languageChanged += value; }
        public static void RemoveLanguageChangedListener(ChangeHandler value) { languageChanged -= value; }

        public static bool IsMusicEnabled() { return music; }
        public static void SetMusicEnabled(bool value)
        {
            // Setting the current value again writes nothing and calls no listener.
            if(music != value)
            {
                music = value;
                // Bools are stored as 1 or 0 and saved before listeners run, so a listener that
                // reads PlayerPrefs sees the new value.
                PlayerPrefs.SetInt(musicKeyID, music ? 1 : 0);
                PlayerPrefs.Save();
                // The delegate is null when there are no subscribers, which is why it is checked
                // before the call.
                if(musicChanged != null) { musicChanged(); }
            }
        }
        public static bool IsSfxEnabled() { return soundEffect; }
        /// <summary>
        /// Follows the same pattern as music: a changed value is written to soundEffectKeyID,
        /// saved, and then soundEffectChanged is called.
        /// </summary>
        public static void SetSfxEnabled(bool value)
        {
            if(soundEffect != value)
            {
                soundEffect = value;
                PlayerPrefs.SetInt(soundEffectKeyID, soundEffect ? 1 : 0);
                PlayerPrefs.Save();
                if(soundEffectChanged != null) { soundEffectChanged(); }
            }
        }
        /// <summary>
        /// Backed by visibleWarrior and its key.
        /// </summary>
        public static bool IsVibrationEnabled() { return visibleWarrior; }
        public static void SetVibrationEnabled(bool value)
        {
            if(visibleWarrior != value)
            {
                visibleWarrior = value;
                PlayerPrefs.SetInt(visibleWarriorKeyID, visibleWarrior ? 1 : 0);
                PlayerPrefs.Save();
                if(visibleWarriorChanged != null) { visibleWarriorChanged(); }
            }
        }
        /// <summary>
        /// Backed by visibleWizard; NotificationSystem.ScheduleNext checks gameNotification, not
        /// this flag.
        /// </summary>
        public static bool IsNotificationsEnabled() { return visibleWizard; }
        public static void SetNotificationsEnabled(bool value)
        {
            if(visibleWizard != value)
            {
                visibleWizard = value;
                PlayerPrefs.SetInt(visibleWizardKeyID, visibleWizard ? 1 : 0);
                PlayerPrefs.Save();
                if(visibleWizardChanged != null) { visibleWizardChanged(); }
            }
        }
        public static bool IsLowQualityEnabled() { return lowQuality; }
        public static void SetLowQualityEnabled(bool value)
        {
            if(lowQuality != value)
            {
                lowQuality = value;
                PlayerPrefs.SetInt(lowQualityKeyID, lowQuality ? 1 : 0);
                PlayerPrefs.Save();
                if(lowQualityChanged != null) { lowQualityChanged(); }
            }
        }
        /// <summary>
        /// Backed by lowPolyWizard and its key.
        /// </summary>
        public static bool IsAutoSaveEnabled() { return lowPolyWizard; }
        public static void SetAutoSaveEnabled(bool value)
        {
            if(lowPolyWizard != value)
            {
                lowPolyWizard = value;
                PlayerPrefs.SetInt(lowPolyWizardKeyID, lowPolyWizard ? 1 : 0);
                PlayerPrefs.Save();
                if(lowPolyWizardChanged != null) { lowPolyWizardChanged(); }
            }
        }
        /// <summary>
        /// NotificationSystem.ScheduleNext reads this before it schedules anything.
        /// </summary>
        public static bool IsGameNotificationEnabled() { return gameNotification; }
        public static void SetGameNotificationEnabled(bool value)
        {
            if(gameNotification != value)
            {
                gameNotification = value;
                PlayerPrefs.SetInt(gameNotificationKeyID, gameNotification ? 1 : 0);
                PlayerPrefs.Save();
                if(gameNotificationChanged != null) { gameNotificationChanged(); }
            }
        }
        public static bool IsFullscreenEnabled() { return fullscreen; }
        public static void SetFullscreenEnabled(bool value)
        {
            if(fullscreen != value)
            {
                fullscreen = value;
                PlayerPrefs.SetInt(fullscreenKeyID, fullscreen ? 1 : 0);
                PlayerPrefs.Save();
                if(fullscreenChanged != null) { fullscreenChanged(); }
            }
        }
        public static Bradario.PotionMaker.SupportedLanguage GetLanguage() { return language; }
        public static void SetLanguage(Bradario.PotionMaker.SupportedLanguage value)
        {
            if(language != value)
            {
                language = value;
                // The enum is stored as its int value, so reordering SupportedLanguage would
                // change what saved ints mean.
                PlayerPrefs.SetInt(languageKeyID, (int)language);
                PlayerPrefs.Save();
                // Listeners run after the new language is saved, so GetLanguage, and with it the
                // language in CreateClientHeader, already returns the new value.
                if(languageChanged != null) { languageChanged(); }
            }
        }

        /// <summary>
        /// A missing key gets its default. Music, effects, both visible flags, gameNotification and
        /// fullscreen default to on, and lowQuality and lowPolyWizard to off. Any nonzero stored int
        /// reads as true.
        /// </summary>
        private static void Load()
        {
            music = PlayerPrefs.GetInt(musicKeyID, 1) != 0;
            soundEffect = PlayerPrefs.GetInt(soundEffectKeyID, 1) != 0;
            visibleWarrior = PlayerPrefs.GetInt(visibleWarriorKeyID, 1) != 0;
            visibleWizard = PlayerPrefs.GetInt(visibleWizardKeyID, 1) != 0;
            lowQuality = PlayerPrefs.GetInt(lowQualityKeyID, 0) != 0;
            lowPolyWizard = PlayerPrefs.GetInt(lowPolyWizardKeyID, 0) != 0;
            gameNotification = PlayerPrefs.GetInt(gameNotificationKeyID, 1) != 0;
            fullscreen = PlayerPrefs.GetInt(fullscreenKeyID, 1) != 0;
            // Without a stored language, the system language picks the default; a stored int is
            // cast back with no range check.
            language = (Bradario.PotionMaker.SupportedLanguage)PlayerPrefs.GetInt(languageKeyID, (int)FromSystemLanguage());
        }
        private static Bradario.PotionMaker.SupportedLanguage FromSystemLanguage()
        {
            // Application.systemLanguage reports the device language and is read fresh on every
            // call.
            var systemLanguage = Application.systemLanguage;
            if(systemLanguage == SystemLanguage.Korean) { return Bradario.PotionMaker.SupportedLanguage.Korean; }
            if(systemLanguage == SystemLanguage.Japanese) { return Bradario.PotionMaker.SupportedLanguage.Japanese; }
            // Only SystemLanguage.Chinese enters here, and it is split by detected country: for
            // example, Taiwan gives Taiwan and any unlisted country gives Chinese.
            // ChineseSimplified, ChineseTraditional and other unmatched languages fall through to
            // English.
            if(systemLanguage == SystemLanguage.Chinese)
            {
                switch(SystemCountryDetector.Detect())
                {
                    default: { return Bradario.PotionMaker.SupportedLanguage.Chinese; }
                    case Galvovia.SystemCountry.Taiwan: { return Bradario.PotionMaker.SupportedLanguage.Taiwan; }
                    case Galvovia.SystemCountry.HongKong: { return Bradario.PotionMaker.SupportedLanguage.HongKong; }
                }
            }
            if(systemLanguage == SystemLanguage.Spanish) { return Bradario.PotionMaker.SupportedLanguage.Spanish; }
            if(systemLanguage == SystemLanguage.German) { return Bradario.PotionMaker.SupportedLanguage.German; }
            return Bradario.PotionMaker.SupportedLanguage.English;
        }
        /// <summary>
        /// Deleting every key and calling Load restores the defaults and derives the language from
        /// the system again. No ChangeHandler is called, so listeners keep whatever values they
        /// last read.
        /// </summary>
        public static void ResetSettings()
        {
            // All nine keys the setters write are deleted.
            PlayerPrefs.DeleteKey(musicKeyID);
            PlayerPrefs.DeleteKey(soundEffectKeyID);
            PlayerPrefs.DeleteKey(visibleWarriorKeyID);
            PlayerPrefs.DeleteKey(visibleWizardKeyID);
            PlayerPrefs.DeleteKey(lowQualityKeyID);
            PlayerPrefs.DeleteKey(lowPolyWizardKeyID);
            PlayerPrefs.DeleteKey(gameNotificationKeyID);
            PlayerPrefs.DeleteKey(fullscreenKeyID);
            PlayerPrefs.DeleteKey(languageKeyID);
            Load();
        }
    }
}
