/*
 * Checks the game's data layer without a scene. One test loads the nine datasheets through
 * Fixtures.LoadData and follows lookups across catalogs, including links between rows and the
 * catalogs built in code after loading; the others exercise plain values and codecs that need no
 * loaded data. CoinAmount is tested beyond the range of long, chance rolls against a seeded
 * Random, and each writer or codec by reading back what it wrote, in the same order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Collections;
using Errors;
using Model;
using Xunit;

namespace Game.Tests
{
    public class DataTests
    {
        [Fact]
        public void AllNineDatasheetsLoadAndAnswerTheirLookups()
        {
            Fixtures.LoadData();

            Equipment potion = IdConverter.FindByKey(Equipment.ToPotionKey(1, 2));
            Assert.Equal(2, potion.Level);
            Assert.Equal(4, potion.GetMaxLevel());
            Assert.Equal(Equipment.ToPotionKey(1, 3), potion.GetNextLevel().PotionKey);
            Assert.Null(IdConverter.FindByKey(Equipment.ToPotionKey(1, 4)).GetNextLevel());
            Assert.Equal(21, IdConverter.GetPotions().Length);

            Companion crystal = Catalog.FindById(3);
            Assert.Equal(Tier.Minimal, crystal.Tier);
            Assert.Same(IdConverter.FindByKey(Equipment.ToPotionKey(2, 1)), crystal.GetPotion());

            Agreement idle2 = AgreementFactory.FindByLevel(StatusLevel.Idle, 2);
            Assert.Equal((CoinAmount)100, idle2.Price);
            // The next level is the very object that FindByLevel returns for level 2, not a copy,
            // and level 7 is the last.
            Assert.Same(idle2, AgreementFactory.FindByLevel(StatusLevel.Idle, 1).GetNextLevel());
            Assert.Null(AgreementFactory.FindByLevel(StatusLevel.Idle, 7).GetNextLevel());
            // Every StatusLevel value needs a level 1 agreement, so a new enum member needs a row
            // in the sheet.
            Assert.All(Enum.GetValues(typeof(StatusLevel)).Cast<StatusLevel>(), level => Assert.NotNull(AgreementFactory.FindByLevel(level, 1)));

            Assert.Equal(5, Goods.FindById(2).RubyPrice);
            // An unknown id gives null rather than throwing.
            Assert.Null(Goods.FindById(99));
            Assert.Equal(1, CharacterId.GetDefault().GetDefaultCostume().Id);
            Assert.True(CharacterId.FindById(2).Owns(Goods.FindById(4)));
            Assert.False(CharacterId.FindById(2).Owns(Goods.FindById(2)));

            ExplorationZone cave = ZoneCatalog.FindById(2);
            Assert.Same(ZoneCatalog.FindById(1), cave.GetPrerequisite());
            Assert.Equal(3, cave.Rewards.Length);
            Assert.Equal(2, cave.Rewards[0].CreateResult().Rubies);
            // A created reward holds the catalog's own fairy instance.
            Assert.Same(FairyCatalog.FindById(2), cave.Rewards[2].CreateResult().Fairies[0]);

            FairyData sprout = FairyCatalog.FindById(1);
            Assert.Equal(300, sprout.MaxCount());
            // A count of 150 falls in sprout's level 2, and Ratio(100) of that level gives 0.5.
            Assert.Equal(2, sprout.GetLevel(150).Level);
            Assert.Equal(0.5f, sprout.GetLevel(150).Ratio(100));

            Assert.Equal("rubies.small", Store.GetProducts()[0].Id());
            Assert.Equal(3, AchievementCatalog.GetDefinitions().Length);

            // Built in code once the sheets are read.
            Assert.Equal(60000, PushcatCatalog.GetStages()[0].durationMs);
            Assert.Equal(11, ContestOptionCatalog.FindByKind(EventKind.Created).Length);
            Assert.Equal(15, ExplorerCatalog.GetTemplates().Length);
            Assert.Equal(2, ExplorerCatalog.FindById(1).GetBand(500).Level);
        }

        [Fact]
        public void CoinAmountsAddCompareAndFormatPastLong()
        {
            // long.MaxValue doubled is 2 × 9223372036854775807 = 18446744073709551614, which a
            // long cannot hold; CoinAmount keeps it and still compares and subtracts correctly.
            CoinAmount big = long.MaxValue;
            CoinAmount sum = big + big;
            Assert.True(sum > big);
            Assert.Equal(big, sum - big);
            Assert.Equal("18446744073709551614", sum.ToString());
            // Format groups the digits in threes with commas.
            Assert.Equal("18,446,744,073,709,551,614", BinaryIO.Format(sum));
            Assert.True((CoinAmount)5 < 6L);
            // Division drops the remainder: 7 / 2 gives 3.
            Assert.Equal((CoinAmount)3, (CoinAmount)7 / 2);
            // Multiplying by a double: 1000 × 0.25 gives 250.
            Assert.Equal((CoinAmount)250, BinaryIO.Multiply((CoinAmount)1000, 0.25));
            Assert.Equal((CoinAmount)200, CoinAmount.Min(250, 200));
            Assert.Equal((CoinAmount)0, CoinAmount.Default());
        }

        [Fact]
        public void ChancesRollWithTheirOdds()
        {
            // The fixed seed makes the 10000 rolls repeat exactly; at 0.3 about 3000 pass, and the
            // range allows 200 either way.
            var random = new Random(7);
            int passed = 0;
            for (int i = 0; i < 10000; i++)
            {
                if (MoneyCodec.Roll(random, new ChanceValue(0.3)))
                {
                    passed++;
                }
            }
            Assert.InRange(passed, 2800, 3200);
            Assert.False(MoneyCodec.Roll(random, ChanceValue.Zero));
            Assert.True(MoneyCodec.Roll(random, ChanceValue.Full));
            // From(10) gives a rate of 0.1, and adding 0.25 gives 0.35, each compared to six
            // decimal places.
            Assert.Equal(0.1, ChanceValue.From(10).Rate(), 6);
            Assert.Equal(0.35, (ChanceValue.From(10) + new ChanceValue(0.25)).Rate(), 6);
        }

        [Fact]
        public void CodecsRoundTrip()
        {
            string text = "{\"zone\": 3, \"name\": \"Dürer 漢字\"}";
            // Scrambling twice with the same key gives back the text, including its non-ASCII
            // characters.
            Assert.Equal(text, TextCodec.Scramble(TextCodec.Scramble(text, 23273), 23273));
            Assert.NotEqual(text, TextCodec.Scramble(text, 23273));
            Assert.Equal(text, TextCodec.Decode(TextCodec.Encode(text)));
            // The scrambled text survives UTF-8, as saves and preferences store it.
            Assert.Equal(TextCodec.Scramble(text, 23273), Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(TextCodec.Scramble(text, 23273))));

            // 500 copies of "potion " make 3500 bytes, which must pack to under 350.
            byte[] data = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("potion ", 500)));
            byte[] packed = Compression.Deflate(data);
            Assert.True(packed.Length < data.Length / 10);
            Assert.Equal(data, Compression.Inflate(packed));

            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            var dictionary = new Dictionary<int, string> { { 1, "a" }, { 7, "b" } };
            // Each value is written in turn, with no tags in the stream, so the reads below must
            // come in exactly the same order.
            CollectionIO.WriteDictionary(writer, dictionary, (w, k) => w.Write(k), (w, value) => w.Write(value));
            CollectionIO.WriteList(writer, new List<int> { 3, 1, 2 }, (w, item) => w.Write(item));
            // WriteOptional takes a present and an absent value; reading back gives a Counter for
            // the first and null for the second.
            CollectionIO.WriteOptional(writer, new Counter());
            CollectionIO.WriteOptional(writer, null);
            // The amount is a thousand times long.MaxValue, so the round trip covers amounts past
            // long.
            BinaryIO.WriteAmount(writer, (CoinAmount)long.MaxValue * 1000);
            MoneyCodec.WriteChance(writer, new ChanceValue(0.125));
            stream.Position = 0;
            var reader = new BinaryReader(stream);
            Assert.Equal(dictionary, CollectionIO.ReadDictionary(reader, r => r.ReadInt32(), r => r.ReadString()));
            Assert.Equal(new[] { 3, 1, 2 }, CollectionIO.ReadList(reader, r => r.ReadInt32()));
            Assert.NotNull(CollectionIO.ReadOptional(reader, r => new Counter(r, null)));
            Assert.Null(CollectionIO.ReadOptional(reader, r => new Counter(r, null)));
            Assert.Equal((CoinAmount)long.MaxValue * 1000, BinaryIO.ReadAmount(reader));
            // A chance of 0.125 reads back with Raw 125000, which fixes the scale the chance is
            // written at.
            Assert.Equal(125000, MoneyCodec.ReadChance(reader).Raw);
            // Ending exactly at the stream's length shows that the reads used every byte written
            // and no more.
            Assert.Equal(stream.Length, stream.Position);
        }
    }
}
