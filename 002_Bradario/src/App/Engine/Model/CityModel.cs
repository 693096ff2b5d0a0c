/*
 * CityModel holds one player's city: funds, tickets split across supply and reserve, rubies split
 * across storage and reservedStorage, per-character stock and costumes, agreements, the current
 * potion, the active mission and several nested collections. LoadVersioned reads a leading version
 * number from 2 to 8 and picks the matching constructor. Each constructor reads its layout in a
 * fixed order and ends with Initialize, which creates empty parts the layout lacks, reattaches
 * handlers and applies agreements. WriteTo writes the version 8 layout. Tick advances game time,
 * starts missions and checks real-time marks. DrawCommand lazily builds the orders and
 * tierThresholds caches, which agreement, mission and fairy changes reset to null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using App.Engine.Events;
using Bindings;
using Callbacks;
using Collections;
using Errors;
using Model;
using StringTables;

namespace App.Engine.Model
{
    /// <summary>
    /// Only the fields that WriteTo writes survive a save. The rng, the order and threshold caches,
    /// the failure streak, the timer countdown and the four agreement-derived values are rebuilt or
    /// restart after each load.
    /// </summary>
    public sealed class CityModel : IBinaryWritable
    {
        /// <summary>
        /// AddStock clips each character's stock to this value. GetTotalStock sums every
        /// character's stock, so that total can exceed it.
        /// </summary>
        public static readonly int MaxStock = 25000;
        public static readonly ChanceValue BaseChance = ChanceValue.From(10);
        public static readonly int LowTierLimit = 2;
        public static readonly int HighTierLimit = 3;
        /// <summary>
        /// IsTiaUnlocked compares Stats.CountMaxedPotions() with this value, so 20 or more counted
        /// potions unlock it.
        /// </summary>
        public static readonly int TiaUnlockMaxedPotions = 20;
        /// <summary>
        /// The most explorations that run at once.
        /// </summary>
        public static readonly int MaxSlots = 4;

        /// <summary>
        /// The Id property exposes this as an int. Layouts 2 and 3 store no id, so their
        /// constructors set it to 0.
        /// </summary>
        private Quantity id;
        /// <summary>
        /// The Name setter turns null into an empty string. Initialize replaces an empty name with
        /// a generated one.
        /// </summary>
        private string name;
        private CoinAmount funds;
        /// <summary>
        /// Together with reserve, this forms Tickets. AddSupply raises supply, AddTickets raises
        /// reserve, and SpendTickets empties reserve before it touches supply.
        /// </summary>
        private Quantity supply;
        private Quantity reserve;
        /// <summary>
        /// Together with storage, this forms Rubies. AddReservedStorage raises reservedStorage and
        /// AddRubies raises storage.
        /// </summary>
        private Quantity reservedStorage;
        private Quantity storage;
        private global::Errors.Character character;
        /// <summary>
        /// Stock amounts keyed by character id. A key that is absent reads as 0 in GetStock and
        /// AddStock.
        /// </summary>
        private Dictionary<int, Quantity> stock;
        /// <summary>
        /// The selected costume for each character id. CurrentCostume falls back to the character's
        /// default costume when no entry exists for that id.
        /// </summary>
        private Dictionary<int, CostumeReward> costumes;
        /// <summary>
        /// Costume ids that BuyCostume or UnlockCostume appended. HasUnlockedCostume and
        /// CanWearCostume look ids up here.
        /// </summary>
        private List<int> unlockedCostumes;
        private Assignment currentPotion;
        private List<global::Errors.Agreement> agreements;
        private Contest activeMission;
        /// <summary>
        /// Game time in milliseconds, on the Stats.ElapsedMs scale, after which Tick starts a
        /// mission. While a mission runs, StartMission sets this to long.MaxValue.
        /// </summary>
        private long nextMissionAt;
        private int extraValue;
        /// <summary>
        /// Game-time end of the current order window. DrawCommand hands out orders only while
        /// Stats.ElapsedMs is below this value.
        /// </summary>
        private long orderWindowEnd;
        private Counter extraSuccessRate;
        private Counter failureProtector;
        private Counter extraSellingPrice;
        private GameLimits pushcats;
        private StockCollection fairies;
        private EntryList explorers;
        private SlotCollection zones;
        private CropCollection explorations;
        private IngredientCollection achievements;
        /// <summary>
        /// Long values keyed by int and stored as BinaryDateTime. GetCounter and SetCounter cast
        /// them to and from long.
        /// </summary>
        private Dictionary<int, BinaryDateTime> counters;
        /// <summary>
        /// A bit set behind the boolean flag properties. WriteTo stores it as a uint, and each
        /// constructor reads it back the same way.
        /// </summary>
        private Permissions flags;
        private SaveData stats;
        private EventLog log;
        /// <summary>
        /// Created once in Initialize and never saved. Order draws, offer rolls, mission option
        /// choice and mission template picks all share it.
        /// </summary>
        private Random rng;
        /// <summary>
        /// One array of orders per bucket, with indexes 0, 1 and 2 for Idle, Busy and Waiting.
        /// BuildOrders fills it on demand, and ApplyAgreement sets it to null for those three
        /// statuses.
        /// </summary>
        private OrderCommand[][] orders;
        /// <summary>
        /// Cumulative upper bounds, one per bucket in orders. They are rebuilt on demand after
        /// being set to null by agreement changes, fairy updates, mission start or mission end.
        /// </summary>
        private ChanceValue[] tierThresholds;
        /// <summary>
        /// The order found by the last MissionOrder search. It is reused while its unit's potion
        /// key still matches the active mission's key.
        /// </summary>
        private OrderCommand cachedMissionOrder;
        /// <summary>
        /// Set by BuildThresholds, and zero when there is no mission order. DrawCommand rolls
        /// against it before the tier roll.
        /// </summary>
        private ChanceValue missionOrderChance;
        /// <summary>
        /// Starts at 0 for each loaded city. Each failed enhance of the current potion adds one,
        /// and a successful enhance resets it to 0.
        /// </summary>
        private int failureStreak;
        /// <summary>
        /// Starts at 0, so the first Tick with a positive delta calls UpdateTimers right away.
        /// After that it reloads to 10 seconds.
        /// </summary>
        private float timerCountdown;
        /// <summary>
        /// Morale, Probability, Efficiency and Growth are written only by ApplyAgreement, so they
        /// reflect the last agreement applied for each status.
        /// </summary>
        private float morale;
        private ChanceValue probability;
        private double efficiency;
        private float growth;

        /// <summary>
        /// The funds, tickets and rubies events fire only for nonzero changes, because every add
        /// and spend method returns early on zero.
        /// </summary>
        public event EventHandler FundsAdded;
        public event EventHandler FundsRemoved;
        public event EventHandler TicketsIncreased;
        public event EventHandler TicketsDecreased;
        public event EventHandler RubiesIncreased;
        public event EventHandler RubiesDecreased;
        public event DataCallback<Assignment> CurrentPotionChanged;
        public event EventHandler<ItemEventArgs> AgreementReplaced;
        public event EventHandler CharacterChanged;
        public event EventHandler CurrentCostumeChanged;
        public event EventHandler MissionStarted;
        /// <summary>
        /// Raised by AddStock with the character and its old and new amounts. It fires only when
        /// the stored amount really changes.
        /// </summary>
        public event EventHandler<CounterEventArgs> StockChanged;
        /// <summary>
        /// UpdateTimers raises this once, at the moment it first sets IsSuperseded. While the flag
        /// stays set, later passes do not raise it again.
        /// </summary>
        public event EventHandler Superseded;
        /// <summary>
        /// UpdateTimers raises this only when the current UTC time is not after the stored start
        /// mark and IsStaffed was false.
        /// </summary>
        public event EventHandler Staffed;

        public CityModel(BinaryReader reader, EighthTier version)
        {
            // Fields are read in the exact order WriteTo writes them. Each nested reader receives
            // the version cast to the tier type it accepts.
            id = (Quantity) reader.ReadInt32();
            name = reader.ReadString();
            funds = BinaryIO.ReadAmount(reader);
            supply = (Quantity) reader.ReadInt32();
            reserve = (Quantity) reader.ReadInt32();
            reservedStorage = (Quantity) reader.ReadInt32();
            storage = (Quantity) reader.ReadInt32();
            // If this lookup yields null, Initialize falls back to the default character.
            character = CharacterId.FindById(reader.ReadInt32());
            stock = new Dictionary<int, Quantity>(CollectionIO.ReadDictionary<int, Quantity>(reader, r => r.ReadInt32(), r => (Quantity) r.ReadInt32()));
            costumes = new Dictionary<int, CostumeReward>(CollectionIO.ReadDictionary<int, CostumeReward>(reader, r => r.ReadInt32(), r => Goods.FindById(r.ReadInt32())));
            unlockedCostumes = new List<int>(CollectionIO.ReadList<int>(reader, r => r.ReadInt32()));
            currentPotion = CollectionIO.ReadOptional<Assignment>(reader, r => new Assignment(r, (RootTier) version));
            agreements = new List<global::Errors.Agreement>(CollectionIO.ReadList<global::Errors.Agreement>(reader, r => AgreementFactory.FindById(r.ReadInt32())));
            // The mission is built with this city, but its state-change handler is attached later
            // in Initialize.
            activeMission = CollectionIO.ReadOptional<Contest>(reader, r => new Contest(this, r, (FourthTier) version));
            nextMissionAt = reader.ReadInt64();
            extraValue = reader.ReadInt32();
            orderWindowEnd = reader.ReadInt64();
            extraSuccessRate = new Counter(reader, (SecondTier) version);
            failureProtector = new Counter(reader, (SecondTier) version);
            extraSellingPrice = new Counter(reader, (SecondTier) version);
            pushcats = new GameLimits(this, reader, (ThirdTier) version);
            fairies = new StockCollection(this, reader, (ThirdTier) version);
            explorers = new EntryList(this, reader, (ThirdTier) version);
            zones = new SlotCollection(this, reader, (SeventhTier) version);
            explorations = new CropCollection(this, reader, (ThirdTier) version);
            achievements = new IngredientCollection(this, reader, (SixthTier) version);
            counters = new Dictionary<int, BinaryDateTime>(CollectionIO.ReadDictionary<int, BinaryDateTime>(reader, r => r.ReadInt32(), r => (BinaryDateTime) r.ReadInt64()));
            flags = (Permissions) (int) reader.ReadUInt32();
            stats = new SaveData(reader, (FifthTier) version);
            // Only the version 8 layout stores the event log. The older constructors leave log
            // null, and Initialize creates an empty one.
            log = new EventLog(reader, version);
            // Initialize must come last, because it reads currentPotion, activeMission,
            // agreements, nextMissionAt, stats and fairies that were set above.
            Initialize();
        }

        public CityModel(BinaryReader reader, SeventhTier version)
        {
            // Same sequence as version 8 up to stats, but this layout has no event log.
            id = (Quantity) reader.ReadInt32();
            name = reader.ReadString();
            funds = BinaryIO.ReadAmount(reader);
            supply = (Quantity) reader.ReadInt32();
            reserve = (Quantity) reader.ReadInt32();
            reservedStorage = (Quantity) reader.ReadInt32();
            storage = (Quantity) reader.ReadInt32();
            character = CharacterId.FindById(reader.ReadInt32());
            stock = new Dictionary<int, Quantity>(CollectionIO.ReadDictionary<int, Quantity>(reader, r => r.ReadInt32(), r => (Quantity) r.ReadInt32()));
            costumes = new Dictionary<int, CostumeReward>(CollectionIO.ReadDictionary<int, CostumeReward>(reader, r => r.ReadInt32(), r => Goods.FindById(r.ReadInt32())));
            unlockedCostumes = new List<int>(CollectionIO.ReadList<int>(reader, r => r.ReadInt32()));
            currentPotion = CollectionIO.ReadOptional<Assignment>(reader, r => new Assignment(r, (RootTier) version));
            agreements = new List<global::Errors.Agreement>(CollectionIO.ReadList<global::Errors.Agreement>(reader, r => AgreementFactory.FindById(r.ReadInt32())));
            activeMission = CollectionIO.ReadOptional<Contest>(reader, r => new Contest(this, r, (FourthTier) version));
            nextMissionAt = reader.ReadInt64();
            extraValue = reader.ReadInt32();
            orderWindowEnd = reader.ReadInt64();
            extraSuccessRate = new Counter(reader, (SecondTier) version);
            failureProtector = new Counter(reader, (SecondTier) version);
            extraSellingPrice = new Counter(reader, (SecondTier) version);
            pushcats = new GameLimits(this, reader, (ThirdTier) version);
            fairies = new StockCollection(this, reader, (ThirdTier) version);
            explorers = new EntryList(this, reader, (ThirdTier) version);
            // Zones are read with the version 7 type itself. Versions 8 and 6 cast to other tiers
            // for this reader.
            zones = new SlotCollection(this, reader, version);
            explorations = new CropCollection(this, reader, (ThirdTier) version);
            achievements = new IngredientCollection(this, reader, (SixthTier) version);
            counters = new Dictionary<int, BinaryDateTime>(CollectionIO.ReadDictionary<int, BinaryDateTime>(reader, r => r.ReadInt32(), r => (BinaryDateTime) r.ReadInt64()));
            flags = (Permissions) (int) reader.ReadUInt32();
            stats = new SaveData(reader, (FifthTier) version);
            Initialize();
        }

        /// <summary>
        /// Differs from version 7 only in the version passed to the zones reader, and in
        /// achievements being read with its own version type.
        /// </summary>
        public CityModel(BinaryReader reader, SixthTier version)
        {
            id = (Quantity) reader.ReadInt32();
            name = reader.ReadString();
            funds = BinaryIO.ReadAmount(reader);
            supply = (Quantity) reader.ReadInt32();
            reserve = (Quantity) reader.ReadInt32();
            reservedStorage = (Quantity) reader.ReadInt32();
            storage = (Quantity) reader.ReadInt32();
            character = CharacterId.FindById(reader.ReadInt32());
            stock = new Dictionary<int, Quantity>(CollectionIO.ReadDictionary<int, Quantity>(reader, r => r.ReadInt32(), r => (Quantity) r.ReadInt32()));
            costumes = new Dictionary<int, CostumeReward>(CollectionIO.ReadDictionary<int, CostumeReward>(reader, r => r.ReadInt32(), r => Goods.FindById(r.ReadInt32())));
            unlockedCostumes = new List<int>(CollectionIO.ReadList<int>(reader, r => r.ReadInt32()));
            currentPotion = CollectionIO.ReadOptional<Assignment>(reader, r => new Assignment(r, (RootTier) version));
            agreements = new List<global::Errors.Agreement>(CollectionIO.ReadList<global::Errors.Agreement>(reader, r => AgreementFactory.FindById(r.ReadInt32())));
            activeMission = CollectionIO.ReadOptional<Contest>(reader, r => new Contest(this, r, (FourthTier) version));
            nextMissionAt = reader.ReadInt64();
            extraValue = reader.ReadInt32();
            orderWindowEnd = reader.ReadInt64();
            extraSuccessRate = new Counter(reader, (SecondTier) version);
            failureProtector = new Counter(reader, (SecondTier) version);
            extraSellingPrice = new Counter(reader, (SecondTier) version);
            pushcats = new GameLimits(this, reader, (ThirdTier) version);
            fairies = new StockCollection(this, reader, (ThirdTier) version);
            explorers = new EntryList(this, reader, (ThirdTier) version);
            // Zones use the ThirdTier reader here, while achievements get this constructor's own
            // version.
            zones = new SlotCollection(this, reader, (ThirdTier) version);
            explorations = new CropCollection(this, reader, (ThirdTier) version);
            achievements = new IngredientCollection(this, reader, version);
            counters = new Dictionary<int, BinaryDateTime>(CollectionIO.ReadDictionary<int, BinaryDateTime>(reader, r => r.ReadInt32(), r => (BinaryDateTime) r.ReadInt64()));
            flags = (Permissions) (int) reader.ReadUInt32();
            stats = new SaveData(reader, (FifthTier) version);
            Initialize();
        }

        /// <summary>
        /// This layout has no fairies, explorers, zones or explorations, and Initialize creates
        /// them empty. Achievements use their oldest format here.
        /// </summary>
        public CityModel(BinaryReader reader, FifthTier version)
        {
            id = (Quantity) reader.ReadInt32();
            name = reader.ReadString();
            funds = BinaryIO.ReadAmount(reader);
            supply = (Quantity) reader.ReadInt32();
            reserve = (Quantity) reader.ReadInt32();
            reservedStorage = (Quantity) reader.ReadInt32();
            storage = (Quantity) reader.ReadInt32();
            character = CharacterId.FindById(reader.ReadInt32());
            stock = new Dictionary<int, Quantity>(CollectionIO.ReadDictionary<int, Quantity>(reader, r => r.ReadInt32(), r => (Quantity) r.ReadInt32()));
            costumes = new Dictionary<int, CostumeReward>(CollectionIO.ReadDictionary<int, CostumeReward>(reader, r => r.ReadInt32(), r => Goods.FindById(r.ReadInt32())));
            unlockedCostumes = new List<int>(CollectionIO.ReadList<int>(reader, r => r.ReadInt32()));
            currentPotion = CollectionIO.ReadOptional<Assignment>(reader, r => new Assignment(r, (RootTier) version));
            agreements = new List<global::Errors.Agreement>(CollectionIO.ReadList<global::Errors.Agreement>(reader, r => AgreementFactory.FindById(r.ReadInt32())));
            activeMission = CollectionIO.ReadOptional<Contest>(reader, r => new Contest(this, r, (FourthTier) version));
            nextMissionAt = reader.ReadInt64();
            extraValue = reader.ReadInt32();
            orderWindowEnd = reader.ReadInt64();
            extraSuccessRate = new Counter(reader, (SecondTier) version);
            failureProtector = new Counter(reader, (SecondTier) version);
            extraSellingPrice = new Counter(reader, (SecondTier) version);
            // Pushcats are followed directly by achievements. Fairies, explorers, zones and
            // explorations are absent from this layout.
            pushcats = new GameLimits(this, reader, (ThirdTier) version);
            achievements = new IngredientCollection(this, reader, (SecondTier) version);
            counters = new Dictionary<int, BinaryDateTime>(CollectionIO.ReadDictionary<int, BinaryDateTime>(reader, r => r.ReadInt32(), r => (BinaryDateTime) r.ReadInt64()));
            flags = (Permissions) (int) reader.ReadUInt32();
            // Stats are read with the version 5 type. Every newer constructor casts its version to
            // FifthTier for this reader.
            stats = new SaveData(reader, version);
            Initialize();
        }

        /// <summary>
        /// Version 4 and older files hold no rubies, character, per-character stock or
        /// ExtraSellingPrice counter. The single stored costume belongs to the default character.
        /// </summary>
        public CityModel(BinaryReader reader, FourthTier version)
        {
            id = (Quantity) reader.ReadInt32();
            name = reader.ReadString();
            funds = BinaryIO.ReadAmount(reader);
            supply = (Quantity) reader.ReadInt32();
            // After reserve this layout stores no reservedStorage or storage, so both keep their
            // default values. It also stores no character id or stock, so Initialize supplies the
            // default character and an empty stock dictionary.
            reserve = (Quantity) reader.ReadInt32();
            // An id that Goods.FindById cannot resolve falls back to the default character's own
            // default costume.
            costumes = new Dictionary<int, CostumeReward>
            {
                { CharacterId.GetDefault().Id, Goods.FindById(reader.ReadInt32()) ?? CharacterId.GetDefault().GetDefaultCostume() }
            };
            unlockedCostumes = new List<int>(CollectionIO.ReadList<int>(reader, r => r.ReadInt32()));
            currentPotion = CollectionIO.ReadOptional<Assignment>(reader, r => new Assignment(r, (RootTier) version));
            agreements = new List<global::Errors.Agreement>(CollectionIO.ReadList<global::Errors.Agreement>(reader, r => AgreementFactory.FindById(r.ReadInt32())));
            // The mission reader receives the version 4 type directly. Newer layouts cast to
            // FourthTier, and version 3 casts to SecondTier.
            activeMission = CollectionIO.ReadOptional<Contest>(reader, r => new Contest(this, r, version));
            nextMissionAt = reader.ReadInt64();
            extraValue = reader.ReadInt32();
            orderWindowEnd = reader.ReadInt64();
            extraSuccessRate = new Counter(reader, (SecondTier) version);
            failureProtector = new Counter(reader, (SecondTier) version);
            pushcats = new GameLimits(this, reader, (ThirdTier) version);
            achievements = new IngredientCollection(this, reader, (SecondTier) version);
            counters = new Dictionary<int, BinaryDateTime>(CollectionIO.ReadDictionary<int, BinaryDateTime>(reader, r => r.ReadInt32(), r => (BinaryDateTime) r.ReadInt64()));
            flags = (Permissions) (int) reader.ReadUInt32();
            stats = new SaveData(reader, (RootTier) version);
            Initialize();
        }

        public CityModel(BinaryReader reader, ThirdTier version)
        {
            // The version 3 layout starts with the name, because no id is stored.
            id = (Quantity) 0;
            name = reader.ReadString();
            funds = BinaryIO.ReadAmount(reader);
            supply = (Quantity) reader.ReadInt32();
            reserve = (Quantity) reader.ReadInt32();
            costumes = new Dictionary<int, CostumeReward>
            {
                { CharacterId.GetDefault().Id, Goods.FindById(reader.ReadInt32()) ?? CharacterId.GetDefault().GetDefaultCostume() }
            };
            unlockedCostumes = new List<int>(CollectionIO.ReadList<int>(reader, r => r.ReadInt32()));
            currentPotion = CollectionIO.ReadOptional<Assignment>(reader, r => new Assignment(r, (RootTier) version));
            agreements = new List<global::Errors.Agreement>(CollectionIO.ReadList<global::Errors.Agreement>(reader, r => AgreementFactory.FindById(r.ReadInt32())));
            activeMission = CollectionIO.ReadOptional<Contest>(reader, r => new Contest(this, r, (SecondTier) version));
            nextMissionAt = reader.ReadInt64();
            extraValue = reader.ReadInt32();
            orderWindowEnd = reader.ReadInt64();
            extraSuccessRate = new Counter(reader, (SecondTier) version);
            failureProtector = new Counter(reader, (SecondTier) version);
            // Pushcats are read with the version 3 type, which newer layouts cast to.
            pushcats = new GameLimits(this, reader, version);
            achievements = new IngredientCollection(this, reader, (SecondTier) version);
            counters = new Dictionary<int, BinaryDateTime>(CollectionIO.ReadDictionary<int, BinaryDateTime>(reader, r => r.ReadInt32(), r => (BinaryDateTime) r.ReadInt64()));
            flags = (Permissions) (int) reader.ReadUInt32();
            stats = new SaveData(reader, (RootTier) version);
            Initialize();
        }

        /// <summary>
        /// In version 2, pushcats are built from a plain list of states and there are no counters, so
        /// Initialize supplies an empty dictionary.
        /// </summary>
        public CityModel(BinaryReader reader, SecondTier version)
        {
            id = (Quantity) 0;
            name = reader.ReadString();
            funds = BinaryIO.ReadAmount(reader);
            supply = (Quantity) reader.ReadInt32();
            reserve = (Quantity) reader.ReadInt32();
            costumes = new Dictionary<int, CostumeReward>
            {
                { CharacterId.GetDefault().Id, Goods.FindById(reader.ReadInt32()) ?? CharacterId.GetDefault().GetDefaultCostume() }
            };
            unlockedCostumes = new List<int>(CollectionIO.ReadList<int>(reader, r => r.ReadInt32()));
            currentPotion = CollectionIO.ReadOptional<Assignment>(reader, r => new Assignment(r, (RootTier) version));
            agreements = new List<global::Errors.Agreement>(CollectionIO.ReadList<global::Errors.Agreement>(reader, r => AgreementFactory.FindById(r.ReadInt32())));
            activeMission = CollectionIO.ReadOptional<Contest>(reader, r => new Contest(this, r, version));
            nextMissionAt = reader.ReadInt64();
            extraValue = reader.ReadInt32();
            orderWindowEnd = reader.ReadInt64();
            extraSuccessRate = new Counter(reader, version);
            failureProtector = new Counter(reader, version);
            // Each ZenvevikState is read with a reference to this city, and the resulting list is
            // handed to GameLimits rather than having GameLimits read the stream itself.
            pushcats = new GameLimits(this, (IEnumerable<ZenvevikState>) new List<ZenvevikState>(CollectionIO.ReadList<ZenvevikState>(reader, r => new ZenvevikState(this, r, version))));
            achievements = new IngredientCollection(this, reader, version);
            // In this layout the flags follow achievements directly, because there is no counters
            // dictionary.
            flags = (Permissions) (int) reader.ReadUInt32();
            stats = new SaveData(reader, (RootTier) version);
            Initialize();
        }

        /// <summary>
        /// The two schedule calls must stay after fairies and stats are assigned, because both
        /// read them. Initialize does not subscribe anything until after that.
        /// </summary>
        public CityModel()
        {
            // The name stays empty here so that Initialize gives a new city a generated name.
            id = (Quantity) 0;
            name = string.Empty;
            character = CharacterId.GetDefault();
            stock = new Dictionary<int, Quantity>();
            costumes = new Dictionary<int, CostumeReward>();
            unlockedCostumes = new List<int>();
            agreements = new List<global::Errors.Agreement>();
            extraSuccessRate = new Counter();
            failureProtector = new Counter();
            extraSellingPrice = new Counter();
            pushcats = new GameLimits(this);
            fairies = new StockCollection(this);
            explorers = new EntryList(this);
            zones = new SlotCollection(this);
            explorations = new CropCollection(this);
            achievements = new IngredientCollection(this);
            counters = new Dictionary<int, BinaryDateTime>();
            stats = new SaveData();
            log = new EventLog();
            // The first order window and the first mission are measured from game time 0, since a
            // fresh SaveData is assigned just above.
            ScheduleOrderWindow();
            ScheduleMission();
            Initialize();
        }

        public static CityModel Load(BinaryReader reader)
        {
            // The format number read from the stream is discarded here. LoadVersioned exposes it
            // through its out parameter.
            int version = 0;
            return LoadVersioned(reader, out version);
        }

        public static CityModel LoadVersioned(BinaryReader reader, out int version)
        {
            // The first int32 of the stream selects the layout. Values 2 through 8 are accepted,
            // and any other value throws ArgumentException before more is read.
            version = reader.ReadInt32();
            switch (version)
            {
                case 8:
                    return new CityModel(reader, new EighthTier());
                case 7:
                    return new CityModel(reader, new SeventhTier());
                case 6:
                    return new CityModel(reader, new SixthTier());
                case 5:
                    return new CityModel(reader, new FifthTier());
                case 4:
                    return new CityModel(reader, new FourthTier());
                case 3:
                    return new CityModel(reader, new ThirdTier());
                case 2:
                    return new CityModel(reader, new SecondTier());
                default:
                    throw new ArgumentException(StringTable.StringAt1027());
            }
        }

        public int Id
        {
            get => (int) id;
            set => id = (Quantity) value;
        }

        public string FormattedId()
        {
            // The id is zero-padded to nine characters and split into three groups of three. For
            // example, Id 1234 becomes "000001234", and the groups "000", "001" and "234" fill the
            // format. A ten-digit id keeps only its first nine characters.
            var digits = Id.ToString().PadLeft(9, '0');
            return string.Format(StringTable.StringAt1028(), digits.Substring(0, 3), digits.Substring(3, 3), digits.Substring(6, 3));
        }

        public string Name
        {
            get => name;
            set => name = value ?? string.Empty;
        }

        public CoinAmount Funds => funds;

        /// <summary>
        /// Tickets is the sum of supply and reserve. Rubies below is the sum of
        /// reservedStorage and storage.
        /// </summary>
        public int Tickets => (int) (supply + reserve);

        public int Rubies => (int) (reservedStorage + storage);

        public global::Errors.Character Character => character;

        /// <summary>
        /// This falls back to the character's default when no costume is stored for it.
        /// </summary>
        public CostumeReward CurrentCostume => Dictionaries.GetOrDefault(costumes, character.Id, character.GetDefaultCostume());

        /// <summary>
        /// Assigning the same instance does nothing. Otherwise the old potion loses its handlers
        /// and its link to this city before the new one is attached.
        /// </summary>
        public Assignment CurrentPotion
        {
            get => currentPotion;
            set
            {
                // Removing a newly created delegate works because delegate equality compares
                // target and method, so it matches the instance that was added earlier.
                if (!ReferenceEquals(currentPotion, value))
                {
                    var previous = currentPotion;
                    if (currentPotion != null)
                    {
                        currentPotion.RemoveEnhanceFailedHandler(new EventHandler<ResultEventArgs>(OnPotionEnhanceFailed));
                        currentPotion.RemoveEnhancedHandler(new EventHandler<TransferEventArgs>(OnPotionEnhanced));
                        currentPotion.City(null);
                    }
                    currentPotion = value;
                    if (currentPotion != null)
                    {
                        // The new potion is linked to this city before its handlers are added.
                        currentPotion.City(this);
                        currentPotion.AddEnhancedHandler(new EventHandler<TransferEventArgs>(OnPotionEnhanced));
                        currentPotion.AddEnhanceFailedHandler(new EventHandler<ResultEventArgs>(OnPotionEnhanceFailed));
                    }
                    // The args carry both the previous and the new potion, and either may be
                    // null.
                    CurrentPotionChanged?.Invoke(this, new EventArgsBox<Assignment>(previous, currentPotion));
                }
            }
        }

        public Counter ExtraSuccessRate => extraSuccessRate;

        public Counter FailureProtector => failureProtector;

        public Counter ExtraSellingPrice => extraSellingPrice;

        public Contest ActiveMission => activeMission;

        public ICollection<global::Errors.Agreement> Agreements => agreements;

        public GameLimits Pushcats => pushcats;

        public StockCollection Fairies => fairies;

        public EntryList Explorers => explorers;

        public SlotCollection Zones => zones;

        public CropCollection Explorations => explorations;

        public IngredientCollection Achievements => achievements;

        public bool IsUniformDraw
        {
            // Each boolean property below reads or writes its own Permissions member in flags, so
            // all of them persist through the flags value that WriteTo saves.
            get => IsFlagSet(Permissions.Read);
            set => SetFlag(Permissions.Read, value);
        }

        public bool AreMissionsPaused
        {
            get => IsFlagSet(Permissions.Write);
            set => SetFlag(Permissions.Write, value);
        }

        public bool CanReplayScenario
        {
            get => IsFlagSet(Permissions.Execute);
            set => SetFlag(Permissions.Execute, value);
        }

        public bool IsStaffed
        {
            get => IsFlagSet(Permissions.Delete);
            set => SetFlag(Permissions.Delete, value);
        }

        public bool IsSuperseded
        {
            get => IsFlagSet(Permissions.Share);
            set => SetFlag(Permissions.Share, value);
        }

        public bool IsOnline
        {
            get => IsFlagSet(Permissions.Admin);
            set => SetFlag(Permissions.Admin, value);
        }

        public bool IsLicensed
        {
            get => IsFlagSet(Permissions.Invite);
            set => SetFlag(Permissions.Invite, value);
        }

        public bool IsInspected
        {
            get => IsFlagSet(Permissions.Export);
            set => SetFlag(Permissions.Export, value);
        }

        public bool IsTiaUnlocked() => Stats.CountMaxedPotions() >= TiaUnlockMaxedPotions;

        public SaveData Stats => stats;

        public EventLog Log => log;

        public int FailureStreak => failureStreak;

        /// <summary>
        /// Counts fairy slots whose level equals their item's LevelCount(). A slot at any other
        /// level is not counted.
        /// </summary>
        public int CountMatchingPolicies()
        {
            var count = 0;
            foreach (StockSlot slot in fairies)
            {
                if (slot.GetLevel() == slot.GetItem().LevelCount())
                {
                    count++;
                }
            }
            return count;
        }

        public int GetTotalStock()
        {
            var total = 0;
            foreach (Quantity amount in stock.Values)
            {
                // Each value is capped at MaxStock, but the running total is not.
                total = (int) ((Quantity) total + amount);
            }
            return total;
        }

        /// <summary>
        /// FindAgreement falls back to the factory's level 1 agreement, so a status with no owned
        /// agreement counts as that agreement's Level.
        /// </summary>
        public int GetMaxRequirement() =>
                Math.Max(Math.Max(FindAgreement(StatusLevel.Idle).Level, FindAgreement(StatusLevel.Busy).Level),
                         FindAgreement(StatusLevel.Waiting).Level);

        public float Morale
        {
            get => morale;
            private set => morale = value;
        }

        public ChanceValue Probability
        {
            get => probability;
            private set => probability = value;
        }

        public double Efficiency
        {
            get => efficiency;
            private set => efficiency = value;
        }

        public float Growth
        {
            get => growth;
            private set => growth = value;
        }

        public Random Rng => rng;

        private OrderCommand MissionOrder
        {
            // A mission order exists only while a mission is active, its state is unset, and it
            // has equipment.
            get
            {
                if (activeMission == null || !StateExtensions.IsUnset(activeMission.GetState()))
                {
                    return null;
                }
                Equipment equipment = activeMission.GetEquipment();
                if (equipment == null)
                {
                    return null;
                }
                // The equipment's potion key is reduced to a potion id and rebuilt with 1 as the
                // second argument, so any variant of the same potion maps to one key.
                int unitId = Equipment.ToPotionKey(Equipment.PotionIdOf(equipment.PotionKey), 1);
                if (cachedMissionOrder != null && cachedMissionOrder.Unit.PotionKey == unitId)
                {
                    return cachedMissionOrder;
                }
                // This search indexes orders without a null check. Both callers run only after
                // BuildOrders has filled it. The first match across the buckets, in Idle, Busy,
                // Waiting order, is cached.
                for (var group = 0; group < orders.Length; group++)
                {
                    OrderCommand[] candidates = orders[group];
                    for (var index = 0; index < candidates.Length; index++)
                    {
                        if (candidates[index].Unit.PotionKey == unitId)
                        {
                            cachedMissionOrder = candidates[index];
                            return cachedMissionOrder;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Writing can change state: a mission whose Prototype() is null is dropped from the model, not
        /// just left out of the file.
        /// </summary>
        public void WriteTo(BinaryWriter writer)
        {
            if (activeMission != null && activeMission.Prototype() == null)
            {
                activeMission = null;
            }
            // The version number is written as 8 every time, so saving a city loaded from an older
            // layout stores it in the newest layout. Each following step mirrors the version 8
            // constructor.
            writer.Write(8);
            writer.Write((int) id);
            writer.Write(name);
            BinaryIO.WriteAmount(writer, funds);
            writer.Write((int) supply);
            writer.Write((int) reserve);
            writer.Write((int) reservedStorage);
            writer.Write((int) storage);
            writer.Write(character.Id);
            CollectionIO.WriteDictionary<int, Quantity>(writer, stock, (BinaryWriter w, int key) => w.Write(key), (BinaryWriter w, Quantity value) => w.Write((int) value));
            CollectionIO.WriteDictionary<int, CostumeReward>(writer, costumes, (BinaryWriter w, int key) => w.Write(key), (BinaryWriter w, CostumeReward good) => w.Write(good.Id));
            CollectionIO.WriteList<int>(writer, unlockedCostumes, (BinaryWriter w, int goodId) => w.Write(goodId));
            // This slot is written from the field. SaveWithoutPotion sets that field to null
            // around this call.
            CollectionIO.WriteOptional(writer, currentPotion);
            CollectionIO.WriteList<global::Errors.Agreement>(writer, agreements, (BinaryWriter w, global::Errors.Agreement agreement) => w.Write(agreement.Id));
            CollectionIO.WriteOptional(writer, activeMission);
            writer.Write(nextMissionAt);
            writer.Write(extraValue);
            writer.Write(orderWindowEnd);
            CollectionIO.Write(writer, extraSuccessRate);
            CollectionIO.Write(writer, failureProtector);
            CollectionIO.Write(writer, extraSellingPrice);
            CollectionIO.Write(writer, pushcats);
            CollectionIO.Write(writer, fairies);
            CollectionIO.Write(writer, explorers);
            CollectionIO.Write(writer, zones);
            CollectionIO.Write(writer, explorations);
            CollectionIO.Write(writer, achievements);
            CollectionIO.WriteDictionary<int, BinaryDateTime>(writer, counters, (BinaryWriter w, int key) => w.Write(key), (BinaryWriter w, BinaryDateTime value) => w.Write((long) value));
            // Flags go through int to uint, matching the ReadUInt32 and int cast that every
            // constructor uses.
            writer.Write((uint) (int) flags);
            CollectionIO.Write(writer, stats);
            CollectionIO.Write(writer, log);
        }

        /// <summary>
        /// The field is set directly, not through the property, so no CurrentPotionChanged event
        /// fires and the potion's handlers stay subscribed.
        /// </summary>
        public void SaveWithoutPotion(BinaryWriter writer)
        {
            Assignment current = currentPotion;
            currentPotion = null;
            // The potion is put back after writing. Its City link and handlers were never touched,
            // so no reattachment is needed.
            WriteTo(writer);
            currentPotion = current;
        }

        private void Initialize()
        {
            // Each constructor calls Initialize once, so rng is always null on entry and a new
            // Random is created for every city.
            if (rng == null)
            {
                rng = new Random();
            }
            if (string.IsNullOrEmpty(name))
            {
                // A generated name is the Base64 form of a new Guid's 16 bytes, which gives 24
                // characters ending in "==".
                name = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
            }
            if (character == null)
            {
                character = CharacterId.GetDefault();
            }
            if (stock == null)
            {
                stock = new Dictionary<int, Quantity>();
            }
            if (costumes == null)
            {
                costumes = new Dictionary<int, CostumeReward>();
            }
            if (currentPotion != null)
            {
                // A loaded potion starts with no link to this city, so the link and both enhance
                // handlers are attached here, matching what the CurrentPotion setter does.
                currentPotion.City(this);
                currentPotion.AddEnhancedHandler(new EventHandler<TransferEventArgs>(OnPotionEnhanced));
                currentPotion.AddEnhanceFailedHandler(new EventHandler<ResultEventArgs>(OnPotionEnhanceFailed));
            }
            // A loaded mission needs this handler so that OnMissionStateChanged can clear it and
            // schedule the next one.
            activeMission?.AddStateChangedHandler(new EventHandler<EventArgsBox<SwitchMode>>(OnMissionStateChanged));
            if (counters == null)
            {
                counters = new Dictionary<int, BinaryDateTime>();
            }
            if (fairies == null)
            {
                fairies = new StockCollection(this);
            }
            if (explorers == null)
            {
                explorers = new EntryList(this);
            }
            if (zones == null)
            {
                zones = new SlotCollection(this);
            }
            if (explorations == null)
            {
                explorations = new CropCollection(this);
            }
            if (achievements == null)
            {
                achievements = new IngredientCollection(this);
            }
            if (extraSellingPrice == null)
            {
                extraSellingPrice = new Counter();
            }
            if (log == null)
            {
                log = new EventLog();
            }
            // Defaults are applied first, and then the owned agreements. Because ApplyAgreement
            // sets one value per status, an owned agreement overrides the default for its status.
            foreach (global::Errors.Agreement agreement in AgreementFactory.GetDefaults())
            {
                ApplyAgreement(agreement);
            }
            foreach (global::Errors.Agreement agreement in agreements)
            {
                ApplyAgreement(agreement);
            }
            // A mission time more than 300000 ms of game time ahead is pulled back to a fresh
            // delay. For example, with ElapsedMs at 50000 and nextMissionAt at long.MaxValue
            // during a running mission, the difference exceeds the limit and ScheduleMission runs.
            if (nextMissionAt - stats.ElapsedMs > 300000L)
            {
                ScheduleMission();
            }
            // Subscriptions come after fairies is guaranteed non-null, and they happen once per
            // city because Initialize runs once.
            fairies.ItemAdded += OnStockUpdated;
            fairies.Selected += OnStockUpdated;
        }

        /// <summary>
        /// delta is in seconds. Game time, mission timers and explorations all advance from it.
        /// </summary>
        public void Tick(float delta)
        {
            // Seconds are turned into milliseconds and the fraction is cut off. A delta of 0.0166
            // adds 16 ms, and the leftover 0.6 ms is not carried to the next tick.
            Stats.ElapsedMs += (long) (delta * 1000f);
            // A mission starts only when none is active and the scheduled time has passed.
            // StartMission may instead reschedule if missions are paused.
            if (activeMission == null && nextMissionAt < Stats.ElapsedMs)
            {
                StartMission();
            }
            activeMission?.Tick(delta);
            explorations?.Tick(delta);
            timerCountdown -= delta;
            // UpdateTimers runs at most once per 10 seconds of summed delta, not on every tick.
            if (timerCountdown < 0f)
            {
                timerCountdown = 10f;
                UpdateTimers();
            }
        }

        /// <summary>
        /// Compares real UTC time, not game time, with the marks stored in Stats.
        /// </summary>
        public void UpdateTimers()
        {
            DateTime now = DateTime.UtcNow;
            // The stored start mark is moved to now on every pass where now is later, and
            // IsStaffed is cleared before the last mark is checked. If a valid last mark exists
            // and now is after it, IsStaffed is set again and Superseded is raised the first time.
            if (now > Stats.GetStarted())
            {
                IsStaffed = false;
                Stats.SetStarted(now);
                if (Stats.HasValidLast() && now > Stats.GetLast())
                {
                    IsStaffed = true;
                    if (!IsSuperseded)
                    {
                        IsSuperseded = true;
                        Superseded?.Invoke(this, EventArgs.Empty);
                    }
                }
            }
            else if (!IsStaffed)
            {
                // This branch runs only when UTC now is not later than the stored start mark.
                // Staffed is raised once, until a later pass clears IsStaffed.
                IsStaffed = true;
                Staffed?.Invoke(this, EventArgs.Empty);
            }
        }

        public void GrantReward(ExplorationResult result)
        {
            // Each add method returns early on zero, so reward parts that are empty raise no
            // events.
            AddFunds(result.Coins);
            AddTickets(result.Tickets);
            AddRubies(result.Rubies);
            // Stock goes to the current character and passes through the Slot16 fairy preview and
            // the MaxStock cap.
            AddStock(Character, result.Likes);
            ExtraSuccessRate.Add(result.SuccessItems);
            FailureProtector.Add(result.FailureProtectors);
            ExtraSellingPrice.Add(result.SellingItems);
            // Granted costumes are free, and any that can already be worn are skipped by
            // UnlockCostume.
            foreach (CostumeReward good in result.Costumes)
            {
                UnlockCostume(good);
            }
            foreach (FairyData fairy in result.Fairies)
            {
                Fairies.AddItem(fairy);
            }
        }

        public void AddFunds(CoinAmount amount)
        {
            // Negative amounts are rejected by assertion. Zero changes nothing and raises no
            // event.
            Hooks.Assert(amount >= 0L);
            if (amount == 0L)
            {
                return;
            }
            funds += amount;
            // Every positive addition is also summed into Stats.StartedAt. RemoveFunds sums
            // removals into Stats.EndedAt.
            Stats.StartedAt += amount;
            FundsAdded?.Invoke(this, EventArgs.Empty);
        }

        public void RemoveFunds(CoinAmount amount)
        {
            Hooks.Assert(amount <= Funds);
            if (amount == 0L)
            {
                return;
            }
            funds -= amount;
            Stats.EndedAt += amount;
            FundsRemoved?.Invoke(this, EventArgs.Empty);
        }

        public void AddTickets(int amount)
        {
            Hooks.Assert(amount >= 0);
            if (amount == 0)
            {
                return;
            }
            // Reward tickets go to reserve. AddSupply is the only way to raise supply.
            reserve += (Quantity) amount;
            TicketsIncreased?.Invoke(this, EventArgs.Empty);
        }

        public void AddSupply(int amount)
        {
            Hooks.Assert(amount >= 0);
            if (amount == 0)
            {
                return;
            }
            supply += (Quantity) amount;
            TicketsIncreased?.Invoke(this, EventArgs.Empty);
        }

        public void SpendTickets(int amount)
        {
            Hooks.Assert(amount <= Tickets);
            if (amount == 0)
            {
                return;
            }
            // Reserve is used up before supply. With reserve 5 and supply 20, spending 8 leaves
            // reserve 0, a remainder of 3, and supply 17.
            Deduct(ref reserve, ref amount);
            Deduct(ref supply, ref amount);
            TicketsDecreased?.Invoke(this, EventArgs.Empty);
        }

        private void Deduct(ref Quantity pool, ref int amount)
        {
            // When the pool holds no more than the amount, the pool drops to 0 and the leftover is
            // passed back through amount for the next pool. Otherwise the pool covers the whole
            // amount and amount becomes 0.
            if (pool <= (Quantity) amount)
            {
                amount = (int) ((Quantity) amount - pool);
                pool = (Quantity) 0;
            }
            else
            {
                pool = pool - (Quantity) amount;
                amount = 0;
            }
        }

        public void AddRubies(int amount)
        {
            Hooks.Assert(amount >= 0);
            if (amount == 0)
            {
                return;
            }
            // Reward rubies go to storage, which SpendRubies uses up first.
            storage += (Quantity) amount;
            RubiesIncreased?.Invoke(this, EventArgs.Empty);
        }

        public void AddReservedStorage(int amount)
        {
            Hooks.Assert(amount >= 0);
            if (amount == 0)
            {
                return;
            }
            reservedStorage += (Quantity) amount;
            RubiesIncreased?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Storage is used up before reservedStorage, the reverse of how SpendTickets orders its
        /// pools. With storage 10 and reservedStorage 40, releasing 25 leaves 0 and 25.
        /// </summary>
        public void SpendRubies(int amount)
        {
            Hooks.Assert(amount <= Rubies);
            if (amount == 0)
            {
                return;
            }
            DeductStorage(ref storage, ref amount);
            DeductStorage(ref reservedStorage, ref amount);
            RubiesDecreased?.Invoke(this, EventArgs.Empty);
        }

        private void DeductStorage(ref Quantity pool, ref int amount)
        {
            // This uses the same arithmetic as Deduct. The leftover in amount carries over to the
            // next pool.
            if (pool <= (Quantity) amount)
            {
                amount = (int) ((Quantity) amount - pool);
                pool = (Quantity) 0;
            }
            else
            {
                pool = pool - (Quantity) amount;
                amount = 0;
            }
        }

        public void ReplaceAgreement(StatusLevel level)
        {
            // If no agreement of this level is owned, FindAgreement returns the factory level 1
            // agreement. The Remove call below then finds nothing, and the next level is simply
            // added.
            global::Errors.Agreement current = FindAgreement(level);
            global::Errors.Agreement next = current.GetNextLevel();
            // At the highest level there is no next agreement, and the call returns without
            // charging or raising anything.
            if (next == null)
            {
                return;
            }
            // The price check throws before any funds or agreements change.
            if (Funds < next.Price)
            {
                throw new ValueRangeException(Funds, next.Price);
            }
            RemoveFunds(next.Price);
            agreements.Remove(current);
            agreements.Add(next);
            // Applying the new agreement updates its derived value, or clears the order caches for
            // Idle, Busy and Waiting so the next draw reflects the new level cap.
            ApplyAgreement(next);
            AgreementReplaced?.Invoke(this, new ItemEventArgs(next));
        }

        public global::Errors.Agreement FindAgreement(StatusLevel level)
        {
            // The first owned agreement with a matching status wins.
            for (int index = 0; index < agreements.Count; index++)
            {
                if (agreements[index].Status == level)
                {
                    return agreements[index];
                }
            }
            return AgreementFactory.FindByLevel(level, 1);
        }

        private void ApplyAgreement(global::Errors.Agreement agreement)
        {
            switch (agreement.Status)
            {
                case StatusLevel.Error:
                    Morale = agreement.GetMorale();
                    break;
                case StatusLevel.Warning:
                    Probability = agreement.GetChance();
                    break;
                case StatusLevel.Cancelled:
                    // The agreement value is treated as a percentage. For example, 150 gives an
                    // Efficiency of 1.5.
                    Efficiency = agreement.GetValue() * 0.01;
                    break;
                case StatusLevel.Closed:
                    Growth = agreement.GetGrowth();
                    break;
                case StatusLevel.Idle:
                case StatusLevel.Busy:
                case StatusLevel.Waiting:
                    // Both caches are cleared together, because the thresholds and the mission
                    // order chance depend on the bucket count and bucket sizes in orders.
                    orders = null;
                    tierThresholds = null;
                    break;
            }
        }

        private void OnPotionEnhanced(object sender, TransferEventArgs e) => failureStreak = 0;

        private void OnPotionEnhanceFailed(object sender, ResultEventArgs e) => failureStreak++;

        public Command DrawCommand()
        {
            // In uniform mode any companion can be drawn with equal chance, and the order window,
            // offers and tier weights are all bypassed.
            if (IsUniformDraw)
            {
                Companion[] companions = Catalog.GetCompanions();
                return new OrderCommand(companions[rng.Next(companions.Length)]);
            }
            if (orders == null)
            {
                BuildOrders();
            }
            if (tierThresholds == null)
            {
                BuildThresholds();
            }
            // Outside the window, execution falls through to schedule a new window and return the
            // idle command, so the draw after that can hand out orders again.
            if (stats.ElapsedMs < orderWindowEnd)
            {
                // rng.Next(100) < 2 gives a 2 in 100 chance to look for an offer. The first
                // available Common offer is returned, and if none qualifies the draw goes on.
                if (OfferRegistry.IsLoaded() && rng.Next(100) < 2)
                {
                    foreach (TimedOffer offer in OfferRegistry.GetAll())
                    {
                        if (offer.Kind == Category.Common && offer.IsAvailable(this))
                        {
                            return offer.View;
                        }
                    }
                }
                // Rolling for the mission order first gives the active mission's companion an
                // extra chance on top of its normal share in its bucket.
                if (missionOrderChance.Raw > 0 &&
                    MoneyCodec.Roll(rng, missionOrderChance))
                {
                    return MissionOrder;
                }
                global::App.Engine.Events.Tier selectedTier = global::App.Engine.Events.Tier.Unset;
                // The roll lies in the range from 0 up to, but not including, Full.Raw, and the
                // last threshold equals Full.Raw, so the loop always picks a tier. With bounds at
                // 0.5, 0.75 and full, a roll below the 0.5 bound picks tier 0.
                int roll = rng.Next(ChanceValue.Full.Raw);
                for (var index = 0; index < tierThresholds.Length; index++)
                {
                    if (roll < tierThresholds[index].Raw)
                    {
                        selectedTier = (global::App.Engine.Events.Tier) index;
                        break;
                    }
                }
                OrderCommand[] candidates = orders[(int) selectedTier];
                return candidates[rng.Next(candidates.Length)];
            }
            ScheduleOrderWindow();
            return IdleCommand.Instance;
        }

        /// <summary>
        /// Buckets are built in the order Idle, Busy, Waiting, and each companion's Tier is
        /// used directly as the bucket index. A companion goes in only if its level is within the
        /// cap of that bucket's current agreement.
        /// </summary>
        private void BuildOrders()
        {
            // Each bucket's cap is the Level of the agreement currently owned for that status, or
            // the factory level 1 agreement when none is owned.
            var maxLevels = new[]
                    {
                        FindAgreement(StatusLevel.Idle).Level, FindAgreement(StatusLevel.Busy).Level, FindAgreement(StatusLevel.Waiting).Level
                    };
            var buckets = new List<OrderCommand>[maxLevels.Length];
            for (var index = 0; index < buckets.Length; index++)
            {
                buckets[index] = new List<OrderCommand>();
            }
            foreach (Companion companion in Catalog.GetCompanions())
            {
                // The companion's Tier is used directly as the index into maxLevels and buckets,
                // so it must lie between 0 and 2.
                var bucket = (int) companion.Tier;
                if (companion.RequiredLevel <= maxLevels[bucket])
                {
                    buckets[bucket].Add(new OrderCommand(companion));
                }
            }
            var result = new OrderCommand[buckets.Length][];
            for (var index = 0; index < result.Length; index++)
            {
                result[index] = buckets[index].ToArray();
            }
            SaveData saveData = Stats;
            foreach (OrderCommand[] group in result)
            {
                foreach (OrderCommand order in group)
                {
                    // Every companion that can be drawn gets a stats entry in SaveData before any
                    // order for it is handed out.
                    saveData.GetOrAddCompanionStats(order.Unit);
                }
            }
            // The cache is assigned only after it is fully built.
            orders = result;
        }

        /// <summary>
        /// Tiers with a positive fairy bonus get an equal share scaled up by that bonus, and the
        /// rest split what is left. With three tiers the share is 1/3; a bonus of 0.5 on tier 0
        /// gives it 0.5, and tiers 1 and 2 get (1 - 0.5) / 2 = 0.25 each.
        /// </summary>
        private void BuildThresholds()
        {
            var weights = new double[orders.Length];
            double share = 1d / orders.Length;
            var remaining = 1d;
            var emptyCount = 0;
            ChanceValue bonus;
            for (var index = 0; index < weights.Length; index++)
            {
                // The bonus for each tier comes from the Alias1 fairy amount for that tier.
                bonus = fairies.GetAmountByTier(SlotIndex.Alias1, (global::App.Engine.Events.Tier) index);
                if (bonus.Raw > 0)
                {
                    weights[index] = share * (1d + bonus.Rate());
                    remaining -= weights[index];
                }
                else
                {
                    weights[index] = 0d;
                    emptyCount++;
                }
            }
            // If every tier has a bonus, emptyCount is 0 and the double division yields infinity
            // or NaN, but no weight is zero, so the fallback is never used. A negative remainder
            // is clamped, so tiers without a bonus then get a weight of 0.
            var fallback = Math.Max(remaining, 0d) / emptyCount;
            for (var index = 0; index < weights.Length; index++)
            {
                if (weights[index] == 0d)
                {
                    weights[index] = fallback;
                }
            }
            // Thresholds are cumulative upper bounds. With the weights above they are 0.5, 0.75
            // and the full range, and DrawCommand takes the first bound above its roll.
            var cumulative = 0d;
            var thresholds = new ChanceValue[weights.Length];
            for (var index = 0; index < thresholds.Length - 1; index++)
            {
                cumulative += weights[index];
                thresholds[index] = new ChanceValue(cumulative);
            }
            // The last bound is forced to Full no matter what the weights add up to, so the last
            // tier receives whatever range is left above the previous bound.
            thresholds[thresholds.Length - 1] = ChanceValue.Full;
            tierThresholds = thresholds;
            // This has to run after orders and thresholds exist, because MissionOrder searches
            // orders and the weight below uses orders[bucket].
            OrderCommand missionOrder = MissionOrder;
            if (missionOrder != null)
            {
                var bucket = (int) missionOrder.Unit.Tier;
                // The single value is one order's share of all draws, and the Alias15 fairy rate
                // scales it. With a bucket weight of 0.25 across 5 orders, single is 0.05. A rate
                // of 0.5 then gives 0.025 / 0.95, which is about 0.0263.
                double single = weights[bucket] / orders[bucket].Length;
                double boost = fairies.GetAmount(SlotIndex.Alias15).Rate();
                missionOrderChance = new ChanceValue(single * boost / (1d - single));
            }
            else
            {
                missionOrderChance = ChanceValue.Zero;
            }
        }

        /// <summary>
        /// The base window is 90000 ms of game time, passed through the Slot14 fairy preview.
        /// </summary>
        private void ScheduleOrderWindow()
        {
            int delay = Fairies.Preview(90000, SlotIndex.Slot14);
            // The window is measured from the current game time, so any time left in the previous
            // window is not carried forward.
            orderWindowEnd = stats.ElapsedMs + delay;
        }

        public void SetCharacter(global::Errors.Character value)
        {
            // Only a different instance raises CharacterChanged. Costume choices and stock stay
            // stored per character id and are not touched.
            if (!ReferenceEquals(character, value))
            {
                character = value;
                CharacterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void AddStock(global::Errors.Character character, int amount)
        {
            // The amount passes through the fairy preview before the cap is applied.
            amount = Fairies.Preview(amount, SlotIndex.Slot16);
            Quantity current = Dictionaries.GetOrDefault(stock, character.Id, (Quantity) 0);
            // The sum is capped at MaxStock. With 24990 held and 30 after the preview, the stored
            // value becomes 25000. Adding to a value already at 25000 leaves it unchanged and
            // raises no event.
            int updated = Math.Min((int) (current + (Quantity) amount), MaxStock);
            if (current != (Quantity) updated)
            {
                stock[character.Id] = (Quantity) updated;
                StockChanged?.Invoke(this, new CounterEventArgs(character, (int) current, updated));
            }
        }

        public int GetStock(global::Errors.Character character) => (int) Dictionaries.GetOrDefault(stock, character.Id, (Quantity) 0);

        /// <summary>
        /// The choice is stored per character under the current character's id. A costume that
        /// cannot be used is ignored without an event.
        /// </summary>
        public void SetCostume(CostumeReward costume)
        {
            if (CanWearCostume(costume))
            {
                // Only the current character's entry changes. Other characters keep their
                // selections.
                costumes[character.Id] = costume;
                CurrentCostumeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A costume that can already be used returns without charging anything.
        /// </summary>
        public void BuyCostume(CostumeReward costume)
        {
            if (CanWearCostume(costume))
            {
                return;
            }
            // Both checks run before anything changes, so an exception leaves tickets, rubies
            // and the unlock list as they were.
            if (Tickets < costume.TicketPrice)
            {
                throw new IntRangeException(Tickets, costume.TicketPrice);
            }
            if (Rubies < costume.RubyPrice)
            {
                throw new CountException(Rubies, costume.RubyPrice);
            }
            // The id is added before payment. A zero ticket or ruby price makes the matching spend
            // return early without an event.
            unlockedCostumes.Add(costume.Id);
            SpendTickets(costume.TicketPrice);
            SpendRubies(costume.RubyPrice);
            // Paid unlocks are logged under Server. Granted ones in UnlockCostume use
            // ServerBusy.
            log.AppendWithValue(ErrorDomain.Server, (JsonValue) costume.Id);
        }

        /// <summary>
        /// Unlocks at no cost and with no ticket or ruby checks.
        /// </summary>
        public void UnlockCostume(CostumeReward costume)
        {
            if (CanWearCostume(costume))
            {
                return;
            }
            unlockedCostumes.Add(costume.Id);
            log.AppendWithValue(ErrorDomain.ServerBusy, (JsonValue) costume.Id);
        }

        /// <summary>
        /// This checks only the unlock list. It ignores whether the current character accepts the
        /// costume and whether the star threshold is met, unlike CanWearCostume.
        /// </summary>
        public bool HasUnlockedCostume(CostumeReward costume) => unlockedCostumes.Contains(costume.Id);

        public bool HasUnlockedCostumeId(int costumeId) => unlockedCostumes.Contains(costumeId);

        /// <summary>
        /// The current character must accept the costume. After that it counts as usable either
        /// when unlocked or once the qualifying count in Stats reaches the costume's threshold.
        /// </summary>
        public bool CanWearCostume(CostumeReward costume)
        {
            // Stats.CountMaxedPotions() is the same count that IsTiaUnlocked uses.
            return character.Owns(costume) && (HasUnlockedCostume(costume) || stats.CountMaxedPotions() >= costume.RequiredStars);
        }

        public void StartMission()
        {
            // While missions are paused, no mission starts. The next attempt is pushed out by a
            // fresh delay, so Tick tries again after that delay.
            if (AreMissionsPaused)
            {
                ScheduleMission();
                return;
            }
            MissionTemplate template = PickMission();
            ContestOption[] options = ContestOptionCatalog.FindByKind(template.Kind);
            // The contest option is picked at random from all options for the template's kind.
            ContestOption option = options[rng.Next(options.Length)];
            activeMission = new Contest(this, option, template);
            activeMission.AddStateChangedHandler(new EventHandler<EventArgsBox<SwitchMode>>(OnMissionStateChanged));
            // Setting this to long.MaxValue stops Tick from starting another mission until
            // OnMissionStateChanged schedules the next one.
            nextMissionAt = long.MaxValue;
            MissionStarted?.Invoke(this, EventArgs.Empty);
            // A new mission can create a mission order, so the thresholds and the mission order
            // chance are rebuilt on the next draw.
            tierThresholds = null;
        }

        /// <summary>
        /// Templates whose requirement exceeds the highest Idle, Busy or Waiting level are
        /// excluded. The rest are drawn with fairy-boosted weights.
        /// </summary>
        public MissionTemplate PickMission()
        {
            StockCollection stockPolicies = Fairies;
            int maxRequirement = GetMaxRequirement();
            // A template is eligible when the highest Idle, Busy or Waiting level is at least its
            // RequiredLevel.
            IEnumerable<MissionTemplate> eligible = ExplorerCatalog.GetTemplates().Where(template => maxRequirement >= template.RequiredLevel);
            // Each eligible template's Weight is boosted by the Alias19 fairy amount for the tier
            // given by the template's Id.
            return Dictionaries.PickWeighted(eligible, rng, template => stockPolicies.BoostByTier(template.Weight, SlotIndex.Alias19, (global::App.Engine.Events.Tier) template.Id));
        }

        /// <summary>
        /// The base delay is 120000 ms of game time, passed through the Slot12 fairy preview.
        /// </summary>
        private void ScheduleMission()
        {
            int delay = Fairies.Preview(120000, SlotIndex.Slot12);
            // The delay is measured from the current game time.
            nextMissionAt = stats.ElapsedMs + delay;
        }

        private void OnMissionStateChanged(object sender, EventArgsBox<SwitchMode> e)
        {
            // Only a change to Forced ends the mission. Other state changes are ignored here.
            if (e.NewValue == SwitchMode.Forced)
            {
                Hooks.Assert(ReferenceEquals(activeMission, sender));
                SortOrder outcome = activeMission.Outcome;
                // The mission is cleared and the next one scheduled before the outcome is counted.
                // Ascending adds a completed quest, Descending and ByName add a failed one, and
                // any other outcome is not counted.
                activeMission = null;
                ScheduleMission();
                switch (outcome)
                {
                    case SortOrder.Ascending:
                        Stats.QuestsCompleted++;
                        break;
                    case SortOrder.Descending:
                    case SortOrder.ByName:
                        Stats.QuestsFailed += 1;
                        break;
                }
                // With the mission gone, MissionOrder returns null, so the next draw rebuilds the
                // thresholds with a zero mission order chance.
                tierThresholds = null;
            }
        }

        private bool IsFlagSet(Permissions flag) => (flags & flag) != 0;

        private void SetFlag(Permissions flag, bool value)
        {
            if (value)
            {
                flags |= flag;
            }
            else
            {
                // The bit is cleared by AND-ing with its complement, which leaves every other flag
                // as it was.
                flags = (Permissions) ((int) flags & ~(int) flag);
            }
        }

        /// <summary>
        /// A key that is absent returns the fallback, and the dictionary is left unchanged.
        /// </summary>
        public long GetCounter(int key, long fallback) => (long) Dictionaries.GetOrDefault(counters, key, (BinaryDateTime) fallback);

        /// <summary>
        /// SetCounter adds the key or overwrites it, and WriteTo saves it with the other counters.
        /// </summary>
        public void SetCounter(int key, long value) => counters[key] = (BinaryDateTime) value;

        /// <summary>
        /// Fairy changes alter tier bonuses, so the next draw rebuilds the thresholds.
        /// </summary>
        private void OnStockUpdated(object sender, StockEventArgs e) => tierThresholds = null;
    }
}
