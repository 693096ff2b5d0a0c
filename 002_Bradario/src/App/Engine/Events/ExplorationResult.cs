using System.Collections.Generic;
using System.IO;
using Collections;
using Errors;

namespace App.Engine.Events
{
    /// <summary>
    /// A bundle of rewards: coins, tickets, rubies, the three kinds of items, likes, costumes and
    /// fairies. The reward messages carry it, and CityModel.GrantReward grants it.
    /// </summary>
    public sealed class ExplorationResult
    {
        public static readonly ExplorationResult Empty = new ExplorationResult(CoinAmount.Default(), 0, 0, 0, 0, 0, 0, null, null);

        public readonly CoinAmount Coins;

        public readonly int Tickets;

        public readonly int Rubies;

        /// <summary>
        /// Items that raise the chance of an enhancement.
        /// </summary>
        public readonly int SuccessItems;

        /// <summary>
        /// Items that keep the potion when an enhancement fails.
        /// </summary>
        public readonly int FailureProtectors;

        /// <summary>
        /// Items that raise the selling price.
        /// </summary>
        public readonly int SellingItems;

        /// <summary>
        /// Likes for the current character.
        /// </summary>
        public readonly int Likes;

        public readonly IList<CostumeReward> Costumes;

        public readonly IList<FairyData> Fairies;

        /// <summary>
        /// Null lists are taken as empty.
        /// </summary>
        public ExplorationResult(CoinAmount coins, int tickets, int rubies, int successItems, int failureProtectors, int sellingItems, int likes, IList<CostumeReward> costumes, IList<FairyData> fairies)
        {
            this.Coins = coins;
            this.Tickets = tickets;
            this.Rubies = rubies;
            this.SuccessItems = successItems;
            this.FailureProtectors = failureProtectors;
            this.SellingItems = sellingItems;
            this.Likes = likes;
            this.Costumes = costumes ?? new CostumeReward[0];
            this.Fairies = fairies ?? new FairyData[0];
        }

        /// <summary>
        /// From JSON such as {"coins": 100, "rubies": 2, "costumes": [3]}: missing fields are 0,
        /// and costumes and fairies are lists of ids.
        /// </summary>
        public ExplorationResult(JsonValue json)
            : this(json["coins"].ToLong(),
                   json["tickets"],
                   json["rubies"],
                   json["successItems"],
                   json["failureProtectors"],
                   json["sellingItems"],
                   json["likes"],
                   ReadIds(json["costumes"], Goods.FindById),
                   ReadIds(json["fairies"], FairyCatalog.FindById))
        {
        }

        /// <summary>
        /// Reads what Write writes.
        /// </summary>
        public ExplorationResult(BinaryReader reader)
            : this(BinaryIO.ReadAmount(reader),
                   reader.ReadInt32(),
                   reader.ReadInt32(),
                   reader.ReadInt32(),
                   reader.ReadInt32(),
                   reader.ReadInt32(),
                   reader.ReadInt32(),
                   CollectionIO.ReadList(reader, r => Goods.FindById(r.ReadInt32())),
                   CollectionIO.ReadList(reader, r => FairyCatalog.FindById(r.ReadInt32())))
        {
        }

        private static List<T> ReadIds<T>(JsonValue ids, System.Func<int, T> find)
        {
            var items = new List<T>();
            foreach (JsonValue id in ids.Elements())
            {
                items.Add(find(id));
            }
            return items;
        }

        public bool IsEmpty()
        {
            return this.Coins == 0L && this.Tickets == 0 && this.Rubies == 0 && this.SuccessItems == 0 && this.FailureProtectors == 0
                && this.SellingItems == 0 && this.Likes == 0 && this.Costumes.Count == 0 && this.Fairies.Count == 0;
        }

        public void Write(BinaryWriter writer)
        {
            BinaryIO.WriteAmount(writer, this.Coins);
            writer.Write(this.Tickets);
            writer.Write(this.Rubies);
            writer.Write(this.SuccessItems);
            writer.Write(this.FailureProtectors);
            writer.Write(this.SellingItems);
            writer.Write(this.Likes);
            CollectionIO.WriteList(writer, this.Costumes, (w, costume) => w.Write(costume.Id));
            CollectionIO.WriteList(writer, this.Fairies, (w, fairy) => w.Write(fairy.Id));
        }
    }
}
