namespace Bindings
{
    /// <summary>
    /// A client who brings contests: how often they come, the upgrade level they need, what they
    /// pay, and, for explorers, the experience bands of their levels.
    /// </summary>
    public sealed class MissionTemplate
    {
        public readonly int Id;

        /// <summary>
        /// The weight of the client in the draw of the next contest.
        /// </summary>
        public readonly int Weight;

        /// <summary>
        /// The upgrade level the client needs before they come.
        /// </summary>
        public readonly int RequiredLevel;

        public readonly int RewardCoin;

        public readonly int RewardPowerStone;

        public readonly int RewardMagicStone;

        public readonly int RewardMysteryStone;

        public readonly int RewardMoney1;

        public readonly int RewardMoney2;

        public readonly global::Errors.LevelBand[] LevelBands;

        /// <summary>
        /// The kind of contest options the client draws from.
        /// </summary>
        public readonly EventKind Kind;

        /// <summary>
        /// True for explorers, who can be sent to zones.
        /// </summary>
        public readonly bool CanExplore;

        private readonly string name;

        public MissionTemplate(int id, string name, int weight, int requirement, int rewardCoin, int rewardPowerStone, int rewardMagicStone, int rewardMysteryStone, int rewardMoney1, int rewardMoney2, global::Errors.LevelBand[] bands, EventKind kind, bool canExplore)
        {
            this.Id = id;
            this.name = name;
            this.Weight = weight;
            this.RequiredLevel = requirement;
            this.RewardCoin = rewardCoin;
            this.RewardPowerStone = rewardPowerStone;
            this.RewardMagicStone = rewardMagicStone;
            this.RewardMysteryStone = rewardMysteryStone;
            this.RewardMoney1 = rewardMoney1;
            this.RewardMoney2 = rewardMoney2;
            this.LevelBands = bands;
            this.Kind = kind;
            this.CanExplore = canExplore;
        }

        public string GetName()
        {
            return this.name;
        }

        /// <summary>
        /// The client's speech for a contest: the option's line in the current language, filled
        /// with the goal text, the hint and the names of the character served and of the client.
        /// </summary>
        public string FormatSpeech(global::Errors.Character character, string line, string goal, string hint)
        {
            return global::Callbacks.Localizer.Format(line, goal, hint, character.GetName(), this.name);
        }

        /// <summary>
        /// The band a stage falls in; stages past the last band stay in it.
        /// </summary>
        public global::Errors.LevelBand GetBand(int stage)
        {
            foreach (global::Errors.LevelBand band in this.LevelBands)
            {
                if (stage < band.Upper)
                {
                    return band;
                }
            }
            return this.LevelBands[this.LevelBands.Length - 1];
        }
    }
}
