/*
 * Holds running game statistics and saves and loads them in a fixed binary order: play time, coin
 * amounts, counters, two timestamps, and per-companion and per-equipment stat dictionaries. Two
 * reader constructors handle an older and a newer layout, and WriteTo always writes the newer one.
 * The timestamps are XORed with constants on write, and the FifthTier reader XORs them back.
 * Totals are summed into long values across the dictionaries and combined into rates. The file
 * also holds a regenerating energy counter, a lazily created session holder for the CityModel, and
 * small event argument types.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Collections;
using Model;

namespace App.Engine.Model
{
    public sealed class SaveData : IBinaryWritable
    {
        /// <summary>
        /// These are XOR keys for the two timestamps. WriteTo and the FifthTier constructor apply
        /// the same key, so a value comes back unchanged. Changing either constant makes existing
        /// saves load different timestamps.
        /// </summary>
        const long StartMask = 789794080399553L;
        const long LastMask = 998894621694605L;

        /// <summary>
        /// Milliseconds. The Elapsed helpers truncate this down to whole seconds, minutes and
        /// hours.
        /// </summary>
        public long ElapsedMs;
        public CoinAmount StartedAt;
        public CoinAmount EndedAt;

        public int CountA;
        public int CountB;
        public int CountC;
        public int CountD;

        public int QuestsCompleted;
        public int QuestsFailed;
        public int TutorialStep;
        public int ExplorationsStarted;
        public int ExplorationsCompleted;

        public int CountJ;
        public int CountK;
        public int CountL;

        public BinaryDateTime StartBinary;
        public BinaryDateTime LastBinary;
        public long Quota;
        public long Usage;

        public CoinAmount BaseTime;

        public CoinAmount BonusTime;

        /// <summary>
        /// Keyed by companion.Id. The lookup methods hand back the stored objects themselves, so
        /// changes made through them end up in WriteTo.
        /// </summary>
        private Dictionary<int, CompanionStats> companionStats;
        /// <summary>
        /// Keyed by equipment.PotionId. HasReachedKey reaches the same key through
        /// Equipment.PotionIdOf.
        /// </summary>
        private Dictionary<int, EquipmentStats> equipmentStats;

        /// <summary>
        /// Older layout with only CountA to CountD, QuestsCompleted, QuestsFailed and TutorialStep.
        /// ExplorationsStarted, ExplorationsCompleted, CountJ to CountL, Quota, Usage, BaseTime and
        /// BonusTime keep their default values. Both timestamps start at zero, so HasValidLast
        /// reports false until SetLast is called.
        /// </summary>
        public SaveData(BinaryReader reader, RootTier tier)
        {
            ElapsedMs = reader.ReadInt64();
            StartedAt = BinaryIO.ReadAmount(reader);
            EndedAt = BinaryIO.ReadAmount(reader);

            CountA = reader.ReadInt32();
            CountB = reader.ReadInt32();
            CountC = reader.ReadInt32();
            CountD = reader.ReadInt32();
            QuestsCompleted = reader.ReadInt32();
            QuestsFailed = reader.ReadInt32();
            TutorialStep = reader.ReadInt32();

            StartBinary = (BinaryDateTime)0L;
            LastBinary = (BinaryDateTime)0L;

            // The data is a count-prefixed run of Int32 key and stats pairs. Dictionary.Add throws
            // on a repeated key, so a save with duplicate keys fails to load.
            int companionCount = CollectionIO.ReadCount(reader);
            companionStats = new Dictionary<int, CompanionStats>(companionCount);
            for (int index = 0; index < companionCount; index++)
            {
                int key = reader.ReadInt32();
                CompanionStats value = new CompanionStats(reader, tier);
                companionStats.Add(key, value);
            }

            int equipmentCount = CollectionIO.ReadCount(reader);
            equipmentStats = new Dictionary<int, EquipmentStats>(equipmentCount);
            for (int index = 0; index < equipmentCount; index++)
            {
                int key = reader.ReadInt32();
                EquipmentStats value = new EquipmentStats(reader, tier);
                equipmentStats.Add(key, value);
            }
        }

        /// <summary>
        /// Every field starts at zero, so GetStarted and GetLast return DateTime.MinValue until
        /// they are set.
        /// </summary>
        public SaveData()
        {
            companionStats = new Dictionary<int, CompanionStats>();
            equipmentStats = new Dictionary<int, EquipmentStats>();
        }

        /// <summary>
        /// Reads exactly what WriteTo writes, in the same order, so any change on one side must be
        /// matched on the other.
        /// </summary>
        public SaveData(BinaryReader reader, FifthTier tier)
        {
            ElapsedMs = reader.ReadInt64();
            StartedAt = BinaryIO.ReadAmount(reader);
            EndedAt = BinaryIO.ReadAmount(reader);

            CountA = reader.ReadInt32();
            CountB = reader.ReadInt32();
            CountC = reader.ReadInt32();
            CountD = reader.ReadInt32();
            QuestsCompleted = reader.ReadInt32();
            QuestsFailed = reader.ReadInt32();
            TutorialStep = reader.ReadInt32();

            ExplorationsStarted = reader.ReadInt32();
            ExplorationsCompleted = reader.ReadInt32();
            CountJ = reader.ReadInt32();
            CountK = reader.ReadInt32();
            CountL = reader.ReadInt32();

            // Undoes the XOR that WriteTo applied, giving back the raw DateTime.ToBinary value.
            StartBinary = (BinaryDateTime)(reader.ReadInt64() ^ StartMask);
            LastBinary = (BinaryDateTime)(reader.ReadInt64() ^ LastMask);
            Quota = reader.ReadInt64();
            Usage = reader.ReadInt64();
            BaseTime = BinaryIO.ReadAmount(reader);
            BonusTime = BinaryIO.ReadAmount(reader);

            // The ReadDictionary result is copied into a new Dictionary, so the field has the same
            // type here as in the other constructors.
            companionStats = new Dictionary<int, CompanionStats>(CollectionIO.ReadDictionary<int, CompanionStats>(reader, x => x.ReadInt32(), x => new CompanionStats(x, tier)));
            equipmentStats = new Dictionary<int, EquipmentStats>(CollectionIO.ReadDictionary<int, EquipmentStats>(reader, x => x.ReadInt32(), x => new EquipmentStats(x, tier)));
        }

        public int TotalCountAB()
        {
            return CountA + CountB;
        }

        public int TotalCountCD()
        {
            return CountC + CountD;
        }

        public long TotalOrders()
        {
            // Adds two long totals, each summed from int fields across the companion entries.
            return TotalAccepted() + TotalRejected();
        }

        public long TotalAccepted()
        {
            return SumCompanionStats(x => x.Accepted);
        }

        public long TotalRejected()
        {
            return SumCompanionStats(x => x.Rejected);
        }

        public long TotalMade()
        {
            return SumEquipmentStats(x => x.Made);
        }

        public long TotalSold()
        {
            return SumEquipmentStats(x => x.Sold);
        }

        public long TotalEnhanceSuccesses()
        {
            return SumEquipmentStats(x => x.EnhanceSuccesses);
        }

        public long TotalEnhanceFailures()
        {
            return SumEquipmentStats(x => x.EnhanceFailures);
        }

        public long TotalCrafted()
        {
            return SumEquipmentStats(x => x.Crafted);
        }

        public long TotalSoldAtLevelOne()
        {
            return SumEquipmentStats(x => x.SoldAtLevelOne);
        }

        public long TotalMaxed()
        {
            return SumEquipmentStats(x => x.Maxed);
        }

        /// <summary>
        /// Built from ElapsedSeconds, so the millisecond part is dropped. For example, an ElapsedMs
        /// of 90,500 gives 90 seconds.
        /// </summary>
        public TimeSpan Elapsed()
        {
            return TimeSpan.FromSeconds(ElapsedSeconds());
        }

        public long ElapsedSeconds()
        {
            return ElapsedMs / 1000;
        }

        public long ElapsedMinutes()
        {
            return ElapsedSeconds() / 60;
        }

        /// <summary>
        /// Each step rounds down. For example, 7,199,999 ms is 7,199 s, then 119 min, then 1 h, and
        /// ComputeRate then divides by 1 + 1 = 2.
        /// </summary>
        public long ElapsedHours()
        {
            return ElapsedMinutes() / 60;
        }

        public DateTime GetStarted()
        {
            // DateTime.FromBinary keeps the Kind that ToBinary stored, so a UTC time given to
            // SetStarted reads back as UTC.
            return DateTime.FromBinary((long)StartBinary);
        }

        public void SetStarted(DateTime value)
        {
            StartBinary = (BinaryDateTime)value.ToBinary();
        }

        public bool HasValidLast()
        {
            // Zero means the value was never set. The date test also rejects any stored time that
            // is not later than the fixed cutoff in the code.
            return LastBinary != (BinaryDateTime)0L && GetLast() > new DateTime(2000, 1, 1);
        }

        public DateTime GetLast()
        {
            return DateTime.FromBinary((long)LastBinary);
        }

        public void SetLast(DateTime value)
        {
            LastBinary = (BinaryDateTime)value.ToBinary();
        }

        /// <summary>
        /// Accepted total per started hour, scaled by the ratio of two potion totals. Example:
        /// TotalAccepted 1200 after 2 h gives 1200 / 3 = 400, and with TotalCrafted 30 and
        /// TotalSold 60 the result is 400 × 0.5 = 200. The +1 keeps the first hour from
        /// dividing by zero. A non-positive divisor gives 0.
        /// </summary>
        public long ComputeRate()
        {
            long divisor = TotalSold();
            if (divisor > 0L)
            {
                return (long)(TotalAccepted() / (double)(ElapsedHours() + 1L) * (TotalCrafted() / (double)divisor));
            }
            return 0;
        }

        /// <summary>
        /// Example: TotalEnhanceSuccesses 50, TotalCrafted 20 and TotalMaxed 4 give 50 / 20 × 4 = 10.
        /// The math runs in double and the cast truncates toward zero.
        /// </summary>
        public long ComputeYield()
        {
            long divisor = TotalCrafted();
            if (divisor > 0L)
            {
                return (long)(TotalEnhanceSuccesses() / (double)divisor * TotalMaxed());
            }
            return 0;
        }

        /// <summary>
        /// Returns the live dictionary, not a copy. Entries added or removed through it change what
        /// WriteTo saves.
        /// </summary>
        public IDictionary<int, CompanionStats> GetCompanionStats()
        {
            return companionStats;
        }

        public IDictionary<int, EquipmentStats> GetEquipmentStats()
        {
            return equipmentStats;
        }

        public int StatsCount()
        {
            return equipmentStats.Count + companionStats.Count;
        }

        /// <summary>
        /// Counts the entries of both kinds whose catalog item is found and is in a regular tier.
        /// Keys with no matching item are skipped.
        /// </summary>
        public int CountActive()
        {
            int count = 0;
            foreach (var key in equipmentStats.Keys)
            {
                // Each equipment key is combined with 1 by Equipment.ToPotionKey before the
                // IdConverter lookup.
                var equipment = IdConverter.FindByKey(Equipment.ToPotionKey(key, 1));
                if (equipment != null && ItemRules.IsRegularTier(equipment.Tier))
                {
                    count++;
                }
            }

            foreach (var key in companionStats.Keys)
            {
                var companion = Catalog.FindById(key);
                if (companion != null && ItemRules.IsRegularTier(companion.Tier))
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Runs IsMaxed on every potion IdConverter lists, so a potion with no stats entry counts
        /// as not maxed.
        /// </summary>
        public int CountMaxedPotions()
        {
            return IdConverter.GetPotions().Count(IsMaxed);
        }

        public int CountPotions()
        {
            return IdConverter.GetPotions().Length;
        }

        /// <summary>
        /// Always writes the full newer layout, including fields the RootTier constructor never
        /// reads, so a save loaded from the older layout comes out in the newer layout on its next
        /// write.
        /// </summary>
        public void WriteTo(BinaryWriter writer)
        {
            writer.Write(ElapsedMs);
            BinaryIO.WriteAmount(writer, StartedAt);
            BinaryIO.WriteAmount(writer, EndedAt);
            writer.Write(CountA);
            writer.Write(CountB);
            writer.Write(CountC);
            writer.Write(CountD);
            writer.Write(QuestsCompleted);
            writer.Write(QuestsFailed);
            writer.Write(TutorialStep);

            writer.Write(ExplorationsStarted);
            writer.Write(ExplorationsCompleted);
            writer.Write(CountJ);
            writer.Write(CountK);
            writer.Write(CountL);

            // Uses the same XOR constants as the FifthTier constructor. A zero timestamp is
            // therefore written as the constant itself.
            writer.Write((long)(StartBinary ^ (BinaryDateTime)StartMask));
            writer.Write((long)(LastBinary ^ (BinaryDateTime)LastMask));
            writer.Write(Quota);
            writer.Write(Usage);
            BinaryIO.WriteAmount(writer, BaseTime);
            BinaryIO.WriteAmount(writer, BonusTime);

            CollectionIO.WriteDictionary<int, CompanionStats>(writer, companionStats, (w, key) => w.Write(key), (w, value) => CollectionIO.Write(w, value));
            CollectionIO.WriteDictionary<int, EquipmentStats>(writer, equipmentStats, (w, key) => w.Write(key), (w, value) => CollectionIO.Write(w, value));
        }

        public EquipmentStats FindEquipmentStats(Equipment equipment)
        {
            // Returns null when the potion has no entry yet.
            return Dictionaries.GetOrDefault(equipmentStats, equipment.PotionId, null);
        }

        public CompanionStats FindCompanionStats(Companion companion)
        {
            return Dictionaries.GetOrDefault(companionStats, companion.Id, null);
        }

        /// <summary>
        /// Keyed by equipment.PotionId, the same key FindEquipmentStats uses. A missing entry is created empty and
        /// stored before it is returned.
        /// </summary>
        public EquipmentStats GetOrAddEquipmentStats(Equipment equipment)
        {
            EquipmentStats stats = null;
            if (equipmentStats.TryGetValue(equipment.PotionId, out stats) == false)
            {
                stats = new EquipmentStats();
                equipmentStats.Add(equipment.PotionId, stats);
            }
            return stats;
        }

        public CompanionStats GetOrAddCompanionStats(Companion companion)
        {
            CompanionStats stats = null;
            if (companionStats.TryGetValue(companion.Id, out stats) == false)
            {
                stats = new CompanionStats();
                companionStats.Add(companion.Id, stats);
            }
            return stats;
        }

        /// <summary>
        /// True only when an entry exists and its HighestLevel is at least equipment.Level.
        /// </summary>
        public bool HasReachedLevel(Equipment equipment)
        {
            EquipmentStats stats = FindEquipmentStats(equipment);
            return stats != null && !(equipment.Level > stats.HighestLevel);
        }
        public bool HasReachedKey(int key)
        {
            // The key packs an id and a level, which Equipment.PotionIdOf and Equipment.LevelOf
            // split apart again.
            return HasReachedLevel(Equipment.PotionIdOf(key), Equipment.LevelOf(key));
        }
        /// <summary>
        /// Both id and level come from splitting one key in HasReachedKey.
        /// </summary>
        bool HasReachedLevel(int id, int level)
        {
            EquipmentStats stats = Dictionaries.GetOrDefault(equipmentStats, id, null);
            return stats != null && !(level > stats.HighestLevel);
        }
        public bool HasCompanionStats(Companion companion)
        {
            return companionStats.ContainsKey(companion.Id);
        }
        /// <summary>
        /// True only when an entry exists and its HighestLevel is at least equipment.GetMaxLevel().
        /// </summary>
        public bool IsMaxed(Equipment equipment)
        {
            EquipmentStats stats = FindEquipmentStats(equipment);
            return stats != null && !(stats.HighestLevel < equipment.GetMaxLevel());
        }

        public bool IsSlotBlocked(Companion companion)
        {
            return false;
        }
        /// <summary>
        /// Each int is added into a long, so totals past the Int32 range do not wrap. An empty
        /// dictionary gives 0.
        /// </summary>
        long SumCompanionStats(Func<CompanionStats, int> selector)
        {
            long total = 0;
            foreach (var stats in companionStats.Values)
            {
                total += selector(stats);
            }
            return total;
        }
        long SumEquipmentStats(Func<EquipmentStats, int> selector)
        {
            long total = 0;
            foreach (var stats in equipmentStats.Values)
            {
                total += selector(stats);
            }
            return total;
        }
    }
}

namespace Bindings
{
    public sealed class IntervalEventArgs : EventArgs
    {
        public readonly CoinAmount BaseAmount;
        public readonly CoinAmount Bonus;
        public readonly bool IsMultiplied;

        public IntervalEventArgs(CoinAmount baseAmount, CoinAmount bonus, bool isMultiplied)
        {
            BaseAmount = baseAmount;
            Bonus = bonus;
            IsMultiplied = isMultiplied;
        }

        public CoinAmount End()
        {
            return BaseAmount + Bonus;
        }
    }
}

namespace Bindings
{
    /// <summary>
    /// Tracks energy that refills by regenAmount every regenPeriod seconds, up to maximum. Nothing
    /// runs in the background. Current, TryConsume and Add each call Regenerate first, which counts
    /// how many whole periods have passed since lastRegen and applies them.
    /// </summary>
    public sealed class EnergyTimer
    {
        Quantity current;
        Quantity maximum;
        Quantity regenAmount;
        Quantity regenPeriod;
        /// <summary>
        /// Regenerate subtracts this time from DateTime.UtcNow, and that subtraction ignores Kind.
        /// A lastRegen given as local time therefore shifts the elapsed count by the zone offset.
        /// </summary>
        BinaryDateTime lastRegen;

        public EnergyTimer(int current, int maximum, int regenAmount, int regenPeriod, DateTime lastRegen)
        {
            this.current = (Quantity)current;
            this.maximum = (Quantity)maximum;
            this.regenAmount = (Quantity)regenAmount;
            this.regenPeriod = (Quantity)regenPeriod;
            this.lastRegen = (BinaryDateTime)lastRegen.ToBinary();
        }

        /// <summary>
        /// Reading the value can change it, because Regenerate may add ticks and move lastRegen
        /// before the value is returned.
        /// </summary>
        public int Current()
        {
            this.Regenerate();
            return (int)current;
        }

        public int SecondsUntilFull()
        {
            if ((Quantity)Current() < maximum)
            {
                // For example, a regenPeriod of 300 with 120 seconds since the last tick gives
                // 180. Current() has already run, so lastRegen has moved past any whole periods.
                return (int)(regenPeriod - (Quantity)(int)(DateTime.UtcNow - DateTime.FromBinary((long)lastRegen)).TotalSeconds);
            }
            return 0;
        }

        public int Maximum()
        {
            return (int)maximum;
        }

        public int RegenPeriod()
        {
            return (int)regenPeriod;
        }

        public DateTime LastRegenTime()
        {
            return DateTime.FromBinary((long)lastRegen);
        }
        public bool TryConsume(int amount)
        {
            // If the timer was full, this Current call resets lastRegen to now, so the refill
            // countdown starts at the moment energy is spent.
            int available = Current();
            if (available >= amount)
            {
                current = (Quantity)(available - amount);
                this.Regenerate();
                return true;
            }
            return false;
        }
        /// <summary>
        /// No cap is applied, so current can go above maximum. While it stays there, Regenerate
        /// only moves lastRegen to the current time.
        /// </summary>
        public void Add(int amount)
        {
            int available = Current();
            current = (Quantity)(available + amount);
        }
        void Regenerate()
        {
            if (current < maximum)
            {
                var now = DateTime.UtcNow;
                // Elapsed seconds are capped at 31,536,000 (365 days) before the int cast. A
                // lastRegen in the future gives a negative value, which stays below regenPeriod
                // and adds nothing.
                var elapsed = (int)Math.Min((long)(now - DateTime.FromBinary((long)lastRegen)).TotalSeconds, 31536000L);

                if (regenPeriod <= (Quantity)elapsed)
                {
                    // For example, regenPeriod 300, regenAmount 1 and elapsed 750 give 2 ticks.
                    // lastRegen moves forward 600 s rather than to now, so the leftover 150 s
                    // count toward the next tick, and current grows by 2. regenPeriod must be
                    // positive for this division.
                    Quantity ticks = (Quantity)elapsed / regenPeriod;
                    var advance = TimeSpan.FromSeconds((int)(ticks * regenPeriod));
                    lastRegen = (BinaryDateTime)(DateTime.FromBinary((long)lastRegen) + advance).ToBinary();
                    current += regenAmount * ticks;
                }

                // Reaching maximum clamps any overshoot and restarts the clock at now, so leftover
                // seconds are dropped.
                if (current >= maximum)
                {
                    current = maximum;
                    lastRegen = (BinaryDateTime)now.ToBinary();
                }
            }
            else
            {
                // While full the clock follows now, so the time spent full stores up no ticks.
                lastRegen = (BinaryDateTime)DateTime.UtcNow.ToBinary();
            }
        }
    }
}

namespace Bindings
{
    public sealed class ItemEventArgs : EventArgs
    {
        public readonly global::Errors.Agreement Item;

        public ItemEventArgs(global::Errors.Agreement item)
        {
            Item = item;
        }
    }
}

namespace Bindings
{
    /// <summary>
    /// Holds the current CityModel for the process. The holder is created on the first Instance()
    /// call, starting from the default state.
    /// </summary>
    public sealed class SessionManager
    {
        static SessionManager instance;
        public static readonly int DefaultValue = 100;
        CityModel state;

        public SessionManager()
        {
            state = CreateDefaultState();
        }

        public static SessionManager Instance()
        {
            if (instance == null)
            {
                instance = new SessionManager();
            }
            return instance;
        }

        public CityModel State()
        {
            return state;
        }

        public void Save(BinaryWriter writer)
        {
            state.WriteTo(writer);
        }

        public void SaveBackup(BinaryWriter writer)
        {
            state.SaveWithoutPotion(writer);
        }

        public void Load(BinaryReader reader)
        {
            // Swaps in a new CityModel object instead of filling in the existing one. References
            // taken earlier from State() still point to the old object.
            state = CityModel.Load(reader);
        }

        /// <summary>
        /// Creates a new CityModel and adds DefaultValue, which is 100, through AddFunds.
        /// </summary>
        public static CityModel CreateDefaultState()
        {
            var created = new CityModel();
            created.AddFunds(DefaultValue);
            return created;
        }
    }
}
