/*
 * Exercises the game model without a scene. Each test starts from Fixtures.NewGame, changes
 * CityModel through its own calls and commands, and checks funds, tickets, rubies, levels, counts
 * and raised events. StartPotion runs an OrderCommand for a catalog companion: the first order
 * makes CurrentPotion, and a repeat order raises that same potion's amount. The save tests
 * round-trip through Fixtures.SaveAndLoad or hand-written binary streams, checking that the
 * current layout, layout 7 and layout 2 load and that an unknown layout number is refused.
 */
using System;
using System.IO;
using System.Linq;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Collections;
using Errors;
using Model;
using Xunit;

namespace Game.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// Runs a primary order for the companion with this id and returns whatever CurrentPotion
        /// is afterwards; a second order for companion 1 raises the same potion from 10 to 15.
        /// </summary>
        private static Assignment StartPotion(CityModel city, int companion)
        {
            new OrderCommand(Catalog.FindById(companion)).Execute(city, Command.CommandKind.Primary);
            return city.CurrentPotion;
        }

        [Fact]
        public void NewGameStartsWithDefaults()
        {
            CityModel city = Fixtures.NewGame();

            // A new game's defaults: 100 coins, the default character and its default costume,
            // Idle at level 1, no tickets and no potion.
            Assert.Equal((CoinAmount)100, city.Funds);
            Assert.Same(CharacterId.GetDefault(), city.Character);
            Assert.Same(CharacterId.GetDefault().GetDefaultCostume(), city.CurrentCostume);
            Assert.Equal(1, city.FindAgreement(StatusLevel.Idle).Level);
            Assert.Equal(0, city.Tickets);
            Assert.Null(city.CurrentPotion);
        }

        [Fact]
        public void SaveAndLoadGiveBackTheState()
        {
            CityModel city = Fixtures.NewGame();
            // Touches many separately saved parts of the state, so a single round trip checks them
            // together.
            city.AddFunds(400);
            city.AddTickets(6);
            city.AddRubies(9);
            city.ReplaceAgreement(StatusLevel.Idle);
            city.SetCharacter(CharacterId.FindById(2));
            city.UnlockCostume(Goods.FindById(4));
            city.SetCostume(Goods.FindById(4));
            city.AddStock(city.Character, 12);
            city.FailureProtector.Add(2);
            city.Fairies.AddItem(FairyCatalog.FindById(2));
            city.Fairies.Select(city.Fairies.FindByItem(FairyCatalog.FindById(2)));
            ItemSlot explorer = city.Explorers[ExplorerCatalog.FindById(1)];
            explorer.Advance(40);
            city.Explorations.Plant(city.Zones.GetOrCreate(ZoneCatalog.FindById(1)), explorer, ExplorationKind.Normal);
            city.SetCounter(5, 42L);
            // 119 s and then 2 s make 121 s, read back as 121000 ms, which is past the point
            // (between 119.5 s and 120.5 s in the clock test) where a contest starts.
            city.Tick(119f);
            city.Tick(2f);
            // The first order makes the potion; the second, for companion 2, shows up in that
            // companion's Accepted stat, which is 1 after loading.
            Assignment potion = StartPotion(city, 1);
            StartPotion(city, 2);
            city.Achievements.GetOrCreateEntry(AchievementCatalog.GetDefinitions()[0]);
            city.Pushcats.Summon();

            // loaded is a new CityModel read back from the saved bytes, so each comparison below
            // checks a field that went through the save.
            CityModel loaded = Fixtures.SaveAndLoad();

            Assert.NotSame(city, loaded);
            Assert.Equal(city.Funds, loaded.Funds);
            Assert.Equal(city.Tickets, loaded.Tickets);
            Assert.Equal(9, loaded.Rubies);
            Assert.Equal(2, loaded.FindAgreement(StatusLevel.Idle).Level);
            Assert.Equal(2, loaded.Character.Id);
            Assert.Equal(4, loaded.CurrentCostume.Id);
            Assert.Equal(12, loaded.GetStock(loaded.Character));
            Assert.Equal(2, loaded.FailureProtector.Count());
            Assert.Equal(potion.Amount(), loaded.CurrentPotion.Amount());
            Assert.Equal(potion.Source().PotionKey, loaded.CurrentPotion.Source().PotionKey);
            Assert.Equal(2, loaded.Fairies.GetSelected().GetItem().Id);
            // The explorer's 40 stages from Advance, and the plant in zone 1, are both kept.
            Assert.Equal(40, loaded.Explorers[ExplorerCatalog.FindById(1)].GetStage());
            Assert.Equal(1, loaded.Explorations[0].GetZone().Definition().Id);
            Assert.Equal(42L, loaded.GetCounter(5, 0L));
            Assert.Equal(city.ActiveMission.GetEquipment().PotionKey, loaded.ActiveMission.GetEquipment().PotionKey);
            Assert.Equal(121000L, loaded.Stats.ElapsedMs);
            Assert.Equal(city.Stats.StartedAt, loaded.Stats.StartedAt);
            Assert.Equal(1, loaded.Stats.FindCompanionStats(Catalog.FindById(2)).Accepted);
            Assert.True(loaded.Achievements.ContainsIndex(AchievementCatalog.GetDefinitions()[0].Id));
            Assert.Equal(1, loaded.Pushcats.Count);
            Assert.Equal(city.Log.ReadAll().Count, loaded.Log.ReadAll().Count);
            Assert.Contains(loaded.Log.ReadAll(), entry => entry.Kind() == ErrorDomain.Planted);

            // The loaded potion still counts the failures of its enhancing.
            int alarms = loaded.FailureStreak;
            // A chance of minus two full chances always fails, so one Commit adds exactly one to
            // the streak.
            loaded.CurrentPotion.ExtraChance(new ChanceValue(-2 * ChanceValue.Full.Raw));
            loaded.CurrentPotion.Begin().Commit();
            Assert.Equal(alarms + 1, loaded.FailureStreak);

            // The backup leaves the potion out.
            Assert.Null(Fixtures.SaveAndLoad(true).CurrentPotion);
        }

        [Fact]
        public void OlderLayoutsLoadAndUnknownOnesAreRefused()
        {
            Fixtures.NewGame();
            byte[] current;
            using (var stream = new MemoryStream())
            {
                SessionManager.Instance().Save(new BinaryWriter(stream));
                current = stream.ToArray();
            }
            // Layout 7 is layout 8 without the event log (an empty log is its length, 0).
            byte[] seven = current.Take(current.Length - 4).ToArray();
            // The layout number is the stream's first Int32, so overwriting bytes 0 to 3 with 7 is
            // the only header change.
            BitConverter.GetBytes(7).CopyTo(seven, 0);
            // Funds still read as the new game's 100, so the rest of the shortened stream lined up
            // with layout 7.
            Assert.Equal((CoinAmount)100, CityModel.Load(new BinaryReader(new MemoryStream(seven))).Funds);

            var two = new MemoryStream();
            var w = new BinaryWriter(two);
            // A stream in layout 2, written field by field: the name "old" and 77 coins come right
            // after the layout number.
            w.Write(2);
            w.Write("old");
            BinaryIO.WriteAmount(w, 77);
            w.Write(1);
            w.Write(2);
            w.Write(1);
            w.Write(0);
            w.Write(false);
            w.Write(0);
            w.Write(false);
            w.Write(0L);
            w.Write(0);
            w.Write(0L);
            w.Write(4);
            w.Write(1);
            w.Write(0);
            w.Write(0);
            w.Write(0u);
            w.Write(5000L);
            BinaryIO.WriteAmount(w, 0);
            BinaryIO.WriteAmount(w, 0);
            // Seven ints, all 0 but the last, 18, which is the only 18 written and comes back as
            // the tutorial step.
            for (int i = 0; i < 7; i++)
            {
                w.Write(i == 6 ? 18 : 0);
            }
            w.Write(0);
            w.Write(0);
            two.Position = 0;
            CityModel old = CityModel.Load(new BinaryReader(two));
            Assert.Equal("old", old.Name);
            Assert.Equal((CoinAmount)77, old.Funds);
            Assert.Equal(3, old.Tickets);
            Assert.Equal(4, old.ExtraSuccessRate.Count());
            Assert.Equal(18, old.Stats.TutorialStep);
            // Fields that layout 2 does not write come back as defaults: the default character's
            // default costume and Id 0.
            Assert.Same(CharacterId.GetDefault().GetDefaultCostume(), old.CurrentCostume);
            Assert.Equal(0, old.Id);

            // A stream holding only the layout number 9, one past the current 8, is refused with
            // ArgumentException.
            var nine = new MemoryStream(BitConverter.GetBytes(9));
            Assert.Throws<ArgumentException>(() => CityModel.Load(new BinaryReader(nine)));
        }

        [Fact]
        public void TimeMovesTheClockStartsContestsAndRipensExplorations()
        {
            CityModel city = Fixtures.NewGame();
            // 1.5 s becomes 1500 ms; at 119.5 s there is still no contest, and at 120.5 s there is
            // one, in state Off.
            city.Tick(1.5f);
            Assert.Equal(1500L, city.Stats.ElapsedMs);
            city.Tick(118f);
            Assert.Null(city.ActiveMission);
            city.Tick(1f);
            Assert.Equal(SwitchMode.Off, city.ActiveMission.GetState());

            int ripened = 0;
            city.Explorations.Ripened += (sender, e) => ripened++;
            city.AddRubies(5);
            Crop crop = city.Explorations.Plant(city.Zones.GetOrCreate(ZoneCatalog.FindById(1)), city.Explorers[ExplorerCatalog.FindById(1)], ExplorationKind.Normal);
            // After 1.1 s the crop has not ripened.
            city.Tick(1.1f);
            Assert.Equal(0, ripened);
            // The boost with WaterRequest(5, 1) spends all 5 rubies; after the 20 ms wait, the
            // next Tick raises Ripened once.
            crop.Boost(new WaterRequest(5, 1));
            Assert.Equal(0, city.Rubies);
            System.Threading.Thread.Sleep(20);
            city.Tick(1.1f);
            Assert.Equal(1, ripened);
        }

        [Fact]
        public void ClockSetBackLocksEnhancingAndSelling()
        {
            CityModel city = Fixtures.NewGame();
            int staffed = 0;
            city.Staffed += (sender, e) => staffed++;
            // A start time a day ahead: UpdateTimers sets IsStaffed and raises Staffed once.
            city.Stats.SetStarted(DateTime.UtcNow.AddDays(1));
            city.UpdateTimers();
            Assert.True(city.IsStaffed);
            Assert.Equal(1, staffed);

            Assignment potion = StartPotion(city, 1);
            // Even a full-chance enhancement fails under the lock, and with no protector the
            // potion is lost.
            potion.ExtraChance(ChanceValue.Full);
            potion.Begin().Commit();
            Assert.Null(city.CurrentPotion);

            // Selling pays nothing, so funds stay at the starting 100.
            StartPotion(city, 1).Sell();
            Assert.Equal((CoinAmount)100, city.Funds);
        }

        [Fact]
        public void EnergySpentAfterALongFullSpellRefillsOnlyWithTime()
        {
            // With a time a day in the past, spending 1 leaves Current at 2: time that passed
            // before the spend puts nothing back.
            var energy = new EnergyTimer(3, 3, 1, 300, DateTime.UtcNow.AddDays(-1));
            Assert.True(energy.TryConsume(1));
            Assert.Equal(2, energy.Current());
        }

        [Fact]
        public void PotionsAreEnhancedSoldAndDelivered()
        {
            CityModel city = Fixtures.NewGame();
            Assignment potion = StartPotion(city, 1);
            // The first order is worth 10 coins; a repeat order for the same companion raises the
            // same potion to 15.
            Assert.Equal((CoinAmount)10, potion.Amount());
            StartPotion(city, 1);
            Assert.Equal((CoinAmount)15, potion.Amount());

            // A certain enhancement moves the job up a level and carries the amount over.
            potion.ExtraChance(ChanceValue.Full);
            // Commit replaces CurrentPotion with a level 2 potion worth 22.
            potion.Begin().Commit();
            Assignment enhanced = city.CurrentPotion;
            Assert.Equal(2, enhanced.Source().Level);
            Assert.Equal((CoinAmount)22, enhanced.Amount());

            // A failure keeps the potion while a protector is left, and loses it after.
            city.FailureProtector.Add(1);
            // Minus two full chances forces a failure; the one protector is spent and the same
            // potion object stays current.
            enhanced.ExtraChance(new ChanceValue(-2 * ChanceValue.Full.Raw));
            enhanced.Begin().Commit();
            Assert.Same(enhanced, city.CurrentPotion);
            Assert.Equal(0, city.FailureProtector.Count());
            // The second failure has no protector left, so the potion is lost.
            enhanced.Begin().Commit();
            Assert.Null(city.CurrentPotion);

            // A fresh level 1 potion sells for 10, so funds go from 100 to 110.
            StartPotion(city, 1).Sell();
            Assert.Equal((CoinAmount)110, city.Funds);
            Assert.Null(city.CurrentPotion);

            // 121 s of ticks start a contest. Delivering a potion made from its equipment finishes
            // it with Outcome Ascending, clears ActiveMission, counts one completed quest, and
            // leaves the sender at a stage equal to ExpReward.
            city.Tick(119f);
            city.Tick(2f);
            Contest contest = city.ActiveMission;
            ItemSlot client = contest.Sender();
            city.CurrentPotion = new Assignment(contest.GetEquipment());
            city.CurrentPotion.DeliverToMission();
            Assert.Null(city.CurrentPotion);
            Assert.Equal(SortOrder.Ascending, contest.Outcome);
            Assert.Null(city.ActiveMission);
            Assert.Equal(1, city.Stats.QuestsCompleted);
            Assert.Equal(contest.ExpReward(), client.GetStage());
        }

        [Fact]
        public void UpgradesAreBoughtWhileTheCoinsLast()
        {
            CityModel city = Fixtures.NewGame();
            int replaced = 0;
            city.AgreementReplaced += (sender, e) => replaced++;
            // The starting 100 coins buy one Idle upgrade, leaving 0 and raising AgreementReplaced
            // once; a second try throws ValueRangeException and the level stays 2.
            city.ReplaceAgreement(StatusLevel.Idle);
            Assert.Equal(2, city.FindAgreement(StatusLevel.Idle).Level);
            Assert.Equal((CoinAmount)0, city.Funds);
            Assert.Equal(1, replaced);
            Assert.Throws<ValueRangeException>(() => city.ReplaceAgreement(StatusLevel.Idle));
            Assert.Equal(2, city.FindAgreement(StatusLevel.Idle).Level);
        }

        [Fact]
        public void CharactersAndCostumes()
        {
            CityModel city = Fixtures.NewGame();
            city.SetCharacter(CharacterId.FindById(2));
            // Switching to character 2 changes the current costume to id 3.
            Assert.Equal(3, city.CurrentCostume.Id);

            CostumeReward coat = Goods.FindById(4);
            // Buying coat 4 fails in turn on each missing price: with no tickets it throws
            // IntRangeException, and with 2 tickets but no rubies it throws CountException. With 2
            // tickets and 4 rubies it succeeds and spends both down to 0.
            Assert.Throws<IntRangeException>(() => city.BuyCostume(coat));
            city.AddTickets(2);
            Assert.Throws<CountException>(() => city.BuyCostume(coat));
            Assert.False(city.HasUnlockedCostume(coat));
            city.AddRubies(4);
            city.BuyCostume(coat);
            Assert.True(city.HasUnlockedCostume(coat));
            Assert.Equal(0, city.Tickets);
            Assert.Equal(0, city.Rubies);
            city.SetCostume(coat);
            Assert.Same(coat, city.CurrentCostume);

            // Granted for free; another character's costume cannot be worn.
            city.UnlockCostume(Goods.FindById(2));
            // The grant unlocks costume 2, but SetCostume leaves the coat on without throwing.
            Assert.True(city.HasUnlockedCostume(Goods.FindById(2)));
            city.SetCostume(Goods.FindById(2));
            Assert.Same(coat, city.CurrentCostume);
        }

        [Fact]
        public void ExplorationsPayAndRewardOnceRipe()
        {
            CityModel city = Fixtures.NewGame();
            SlotState meadow = city.Zones.GetOrCreate(ZoneCatalog.FindById(1));
            ItemSlot explorer = city.Explorers[ExplorerCatalog.FindById(1)];
            Crop crop = city.Explorations.Plant(meadow, explorer, ExplorationKind.Normal);
            // Planting costs 50 of the starting 100; a second plant in the same zone throws
            // StateException, and harvesting the unripe crop returns the shared Empty result.
            Assert.Equal((CoinAmount)50, city.Funds);
            Assert.Throws<StateException>(() => city.Explorations.Plant(meadow, explorer, ExplorationKind.Normal));
            Assert.Same(Crop.HarvestResult.Empty, city.Explorations.Harvest(crop));

            city.AddRubies(1);
            // After a one-ruby boost and the wait, the harvest yields items. The reward may come
            // as coins, a protector or a fairy, so the check accepts any of the three. The crop
            // then leaves Explorations, the zone stays active and the completed count is 1.
            crop.Boost(new WaterRequest(1, 1));
            System.Threading.Thread.Sleep(20);
            CoinAmount before = city.Funds;
            Crop.HarvestResult result = city.Explorations.Harvest(crop);
            Assert.NotEmpty(result.Items);
            Assert.True(city.Funds > before || city.FailureProtector.Count() > 0 || city.Fairies.Count > 0);
            Assert.Equal(0, city.Explorations.Count);
            Assert.True(meadow.IsActive());
            Assert.Equal(1, city.Stats.ExplorationsCompleted);
        }

        [Fact]
        public void FairiesBoostWhileEquipped()
        {
            CityModel city = Fixtures.NewGame();
            Assignment potion = StartPotion(city, 1);
            ChanceValue plain = potion.SuccessChance();
            city.Fairies.AddItem(FairyCatalog.FindById(1));
            StockSlot sprout = city.Fairies.FindByItem(FairyCatalog.FindById(1));
            city.Fairies.Select(sprout);
            // Selecting fairy 1 gives 105% of the plain chance, cut to an int: a Raw of 1000 would
            // give 1050. Deselecting puts back the exact plain value.
            Assert.Equal((int)(plain.Raw * 1.05), potion.SuccessChance().Raw);
            city.Fairies.Deselect(sprout);
            Assert.Equal(plain.Raw, potion.SuccessChance().Raw);
        }

        [Fact]
        public void CustomerCardsDrawOrdersThenAnIdleCard()
        {
            CityModel city = Fixtures.NewGame();
            // A new game draws an order first. After 91 s the draw is the shared IdleCommand,
            // whose Secondary action gives one ticket, and the next draw is an order again.
            Command order = city.DrawCommand();
            Assert.IsType<OrderCommand>(order);
            order.Execute(city, Command.CommandKind.Primary);
            Assert.NotNull(city.CurrentPotion);

            city.Tick(91f);
            Command idle = city.DrawCommand();
            Assert.Same(IdleCommand.Instance, idle);
            idle.Execute(city, Command.CommandKind.Secondary);
            Assert.Equal(1, city.Tickets);
            Assert.IsType<OrderCommand>(city.DrawCommand());
        }

        [Fact]
        public void AchievementsAreDeliveredOnceMet()
        {
            CityModel city = Fixtures.NewGame();
            IngredientEntry firstSale = city.Achievements.GetOrCreateEntry(AchievementCatalog.GetDefinitions()[0]);
            // The first achievement starts Locked, and Deliver throws; one sale makes it Achieved.
            Assert.Equal(AchievementStatus.Locked, firstSale.GetState());
            Assert.Throws<EmptyStateException>(() => firstSale.Deliver());

            StartPotion(city, 1).Sell();
            Assert.Equal(AchievementStatus.Achieved, firstSale.GetState());
            // Deliver gives 5 rubies and 1 ticket and marks it Received; a second Deliver throws
            // again.
            firstSale.Deliver();
            Assert.Equal(AchievementStatus.Received, firstSale.GetState());
            Assert.Equal(5, city.Rubies);
            Assert.Equal(1, city.Tickets);
            Assert.Throws<EmptyStateException>(() => firstSale.Deliver());
        }

        [Fact]
        public void PushcatsAreSummonedWithinTheLimit()
        {
            CityModel city = Fixtures.NewGame();
            // With no tickets, a summon throws IntRangeException; each summon takes 5 tickets,
            // leaving 20 - 5 × MaxPushcats.
            Assert.Throws<IntRangeException>(() => city.Pushcats.Summon());
            city.AddTickets(20);
            for (int i = 0; i < GameLimits.MaxPushcats; i++)
            {
                city.Pushcats.Summon();
            }
            Assert.Equal(GameLimits.MaxPushcats, city.Pushcats.Count);
            Assert.Equal(20 - 5 * GameLimits.MaxPushcats, city.Tickets);
            // At the limit, an ad summon throws InvalidOperationException; 121 s of ticks later no
            // pushcats remain.
            Assert.Throws<InvalidOperationException>(() => city.Pushcats.SummonWithAd());

            city.Tick(121f);
            Assert.Equal(0, city.Pushcats.Count);
        }
    }
}
