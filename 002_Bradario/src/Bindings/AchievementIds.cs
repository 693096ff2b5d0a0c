/*
 * Holds 56 achievement id strings as public compile-time constants, numbered 01 through 56 and
 * zero-padded to two digits, so name order and numeric order agree. Because they are const, each
 * value is copied into calling code at compile time. A changed value reaches callers in another
 * assembly only after those callers are rebuilt.
 */
namespace Bindings
{
    /// <summary>
    /// Static, so it cannot be instantiated; members are read as AchievementIds.AchievementId01 and
    /// so on, and being const they can serve as switch case labels. Their string type matches the
    /// achievementId parameter of the native Reveal, Unlock, Increment, SetStepsAtLeast and Fetch
    /// calls in AchievementNative.
    /// </summary>
    public static class AchievementIds
    {
        /// <summary>
        /// Each value is distinct and ends in the same two digits as its constant name, so an id
        /// string maps back to exactly one constant. Nothing checks strings for duplicates at
        /// compile time, so keep them distinct when adding or editing entries.
        /// </summary>
        public const string AchievementId01 = "YOUR_ACHIEVEMENT_ID_01";
        public const string AchievementId02 = "YOUR_ACHIEVEMENT_ID_02";
        public const string AchievementId03 = "YOUR_ACHIEVEMENT_ID_03";
        public const string AchievementId04 = "YOUR_ACHIEVEMENT_ID_04";
        public const string AchievementId05 = "YOUR_ACHIEVEMENT_ID_05";
        public const string AchievementId06 = "YOUR_ACHIEVEMENT_ID_06";
        public const string AchievementId07 = "YOUR_ACHIEVEMENT_ID_07";
        public const string AchievementId08 = "YOUR_ACHIEVEMENT_ID_08";
        public const string AchievementId09 = "YOUR_ACHIEVEMENT_ID_09";
        public const string AchievementId10 = "YOUR_ACHIEVEMENT_ID_10";
        public const string AchievementId11 = "YOUR_ACHIEVEMENT_ID_11";
        public const string AchievementId12 = "YOUR_ACHIEVEMENT_ID_12";
        public const string AchievementId13 = "YOUR_ACHIEVEMENT_ID_13";
        public const string AchievementId14 = "YOUR_ACHIEVEMENT_ID_14";
        public const string AchievementId15 = "YOUR_ACHIEVEMENT_ID_15";
        public const string AchievementId16 = "YOUR_ACHIEVEMENT_ID_16";
        public const string AchievementId17 = "YOUR_ACHIEVEMENT_ID_17";
        public const string AchievementId18 = "YOUR_ACHIEVEMENT_ID_18";
        public const string AchievementId19 = "YOUR_ACHIEVEMENT_ID_19";
        public const string AchievementId20 = "YOUR_ACHIEVEMENT_ID_20";
        public const string AchievementId21 = "YOUR_ACHIEVEMENT_ID_21";
        public const string AchievementId22 = "YOUR_ACHIEVEMENT_ID_22";
        public const string AchievementId23 = "YOUR_ACHIEVEMENT_ID_23";
        public const string AchievementId24 = "YOUR_ACHIEVEMENT_ID_24";
        public const string AchievementId25 = "YOUR_ACHIEVEMENT_ID_25";
        public const string AchievementId26 = "YOUR_ACHIEVEMENT_ID_26";
        public const string AchievementId27 = "YOUR_ACHIEVEMENT_ID_27";
        public const string AchievementId28 = "YOUR_ACHIEVEMENT_ID_28";
        public const string AchievementId29 = "YOUR_ACHIEVEMENT_ID_29";
        public const string AchievementId30 = "YOUR_ACHIEVEMENT_ID_30";
        public const string AchievementId31 = "YOUR_ACHIEVEMENT_ID_31";
        public const string AchievementId32 = "YOUR_ACHIEVEMENT_ID_32";
        public const string AchievementId33 = "YOUR_ACHIEVEMENT_ID_33";
        public const string AchievementId34 = "YOUR_ACHIEVEMENT_ID_34";
        public const string AchievementId35 = "YOUR_ACHIEVEMENT_ID_35";
        public const string AchievementId36 = "YOUR_ACHIEVEMENT_ID_36";
        public const string AchievementId37 = "YOUR_ACHIEVEMENT_ID_37";
        public const string AchievementId38 = "YOUR_ACHIEVEMENT_ID_38";
        public const string AchievementId39 = "YOUR_ACHIEVEMENT_ID_39";
        public const string AchievementId40 = "YOUR_ACHIEVEMENT_ID_40";
        public const string AchievementId41 = "YOUR_ACHIEVEMENT_ID_41";
        public const string AchievementId42 = "YOUR_ACHIEVEMENT_ID_42";
        public const string AchievementId43 = "YOUR_ACHIEVEMENT_ID_43";
        public const string AchievementId44 = "YOUR_ACHIEVEMENT_ID_44";
        public const string AchievementId45 = "YOUR_ACHIEVEMENT_ID_45";
        public const string AchievementId46 = "YOUR_ACHIEVEMENT_ID_46";
        public const string AchievementId47 = "YOUR_ACHIEVEMENT_ID_47";
        public const string AchievementId48 = "YOUR_ACHIEVEMENT_ID_48";
        public const string AchievementId49 = "YOUR_ACHIEVEMENT_ID_49";
        public const string AchievementId50 = "YOUR_ACHIEVEMENT_ID_50";
        public const string AchievementId51 = "YOUR_ACHIEVEMENT_ID_51";
        public const string AchievementId52 = "YOUR_ACHIEVEMENT_ID_52";
        public const string AchievementId53 = "YOUR_ACHIEVEMENT_ID_53";
        public const string AchievementId54 = "YOUR_ACHIEVEMENT_ID_54";
        public const string AchievementId55 = "YOUR_ACHIEVEMENT_ID_55";
        /// <summary>
        /// Last entry; a new constant after it would be AchievementId57, following the same
        /// pattern.
        /// </summary>
        public const string AchievementId56 = "YOUR_ACHIEVEMENT_ID_56";
    }
}
