/*
 * Keeps the crops planted in a city model and runs their life cycle: Plant checks for duplicates,
 * capacity, coins and rubies, then charges, logs and stores a new crop, and Harvest rolls rewards
 * for a ready crop and removes it. Each crop is also registered with the controller's Zones,
 * through Submit on planting and Complete on harvest. Tick is meant to be called every frame with
 * the elapsed seconds and raises Ripened about once a second for each crop that is ready. Loading
 * builds each Crop from the reader with the same controller and header.
 */
using System;
using System.IO;
using System.Collections.Generic;
using App.Engine.Model;
using Bindings;
using Collections;
using Errors;
using StringTables;

namespace App.Engine.Events
{
    /// <summary>
    /// Only one crop per species (zone definition id) and one per soil (explorer definition id) may
    /// exist at a time, and the count is capped by CityModel.MaxSlots.
    /// </summary>
    public sealed class CropCollection :
        ModelCollection<Crop>
    {
        #region インスタンス変数

        /// <summary>
        /// Seconds gathered since Ripened was last checked; reset to 0 at each check.
        /// </summary>
        private float sendSecond;

        #endregion

        #region イベント

        /// <summary>
        /// 要素が追加された際に発生する。
        /// </summary>
        public event EventHandler Added;

        /// <summary>
        /// 完了済みの要素がある間、定期的に発生する。
        /// </summary>
        public event EventHandler Ripened;

        #endregion

        #region コンストラクタ

        public CropCollection(CityModel controller)
            : base(controller) { }

        /// <summary>
        /// Builds the collection from saved data; the reading itself is done by Load.
        /// </summary>
        public CropCollection(CityModel controller, BinaryReader reader, ThirdTier header)
            : base(controller) { Load(reader, header); }

        #endregion

        #region メソッド

        /// <summary>
        /// 最大数を取得して返す。
        /// </summary>
        /// <returns>最大数。</returns>
        public int Capacity() { return CityModel.MaxSlots; }

        /// <summary>
        /// 指定したインデックスにあるデータを取得して返す。
        /// </summary>
        /// <param name="index">データのインデックス。</param>
        public new Crop this[int index]
        {
            // Hides the base indexer with a read-only one that indexes the list returned by
            // GetItems, so an index outside that list fails there.
            get { return GetItems()[index]; }
        }

        /// <summary>
        /// 経過時間に応じて状況を確認する。
        /// </summary>
        /// <param name="elapsed">前回の更新から経過した秒数。</param>
        public void Tick(float elapsed)
        {
            // With no crops the timer is not advanced, so it restarts from where it stood once a
            // crop is added.
            if (Count == 0)
            {
                return;
            }

            sendSecond += elapsed;
            // The check needs more than one second, and the counter is set to 0 rather than
            // reduced, so any extra time is dropped: 0.7 + 0.7 = 1.4 fires and leaves 0.
            if (sendSecond > 1)
            {
                sendSecond = 0;
                // Ripened is raised once for each ready crop, so three ready crops raise it three
                // times in the same check.
                foreach (Crop it in this)
                {
                    if (it.IsReady() && Ripened != null)
                    {
                        Ripened(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// 指定したデータソースに向けて書き出す。
        /// </summary>
        /// <param name="writer">データソース。</param>
        public override void Save(BinaryWriter writer)
        {
            base.Save(writer);
        }

        public override void Load(BinaryReader reader, ThirdTier header)
        {
            // Passes a factory to the base Load so that every crop is built with this collection's
            // controller and the given header.
            Load(reader, r => new Crop(GetController(), r, header));
        }

        public bool ContainsSpecies(SlotState key)
        {
            // Same as FindBySpecies returning non-null, so the match is by species definition id.
            return FindBySpecies(key) == null ? false : true;
        }

        public bool ContainsSoil(ItemSlot key)
        {
            return FindBySoil(key) == null ? false : true;
        }

        public Crop Plant(SlotState good, ItemSlot item, ExplorationKind pay)
        {
            // Duplicate species or soil is checked first, ahead of capacity and cost.
            if (ContainsSpecies(good) || ContainsSoil(item))
            {
                throw new StateException(StringTable.GetCachedString390());
            }

            // Capacity is checked as Count >= MaxSlots, so the last free slot can still be filled.
            if (Count >= Capacity())
            {
                throw new StateException(StringTable.GetCachedString391());
            }

            // The coin price and ruby cost both depend only on the kind; with TICKET the price is
            // CoinAmount.Default() and the cost is CityModel.HighTierLimit, otherwise the price is
            // the species value and no rubies are spent.
            CoinAmount shown = Crop.ComputeDuration(good, item, pay);
            int expense = Crop.ComputeCost(good, item, pay);
            // All checks run before anything changes, so a failed plant leaves funds, rubies and
            // the collection as they were.
            if (GetController().Funds < shown)
            {
                throw new ValueRangeException(GetController().Funds, shown);
            }
            if (GetController().Rubies < expense)
            {
                throw new CountException(GetController().Rubies, expense);
            }

            var info = new Crop(GetController(), good, item, pay);
            // The crop is registered in Zones as well as here, and Harvest removes it from
            // both.
            GetController().Zones.Submit(info);

            GetController().RemoveFunds(shown);
            GetController().SpendRubies(expense);

            EventLog files = GetController().Log;
            // The log entry records the species id, soil id and kind as an integer under keys from
            // the string table.
            var infomation = new Dictionary<string, JsonValue> {
                { StringTable.GetCachedString392(), good.Definition().Id },
                { StringTable.GetCachedString393(), item.GetDefinition().Id },
                { StringTable.GetCachedString394(), (int)pay }
            };
            files.AppendWithValue(ErrorDomain.Planted, new JsonValue(infomation));

            // Add comes after charging and logging, and Added is raised only once the crop is in
            // the collection.
            Add(info);

            if (Added != null)
            {
                Added(this, EventArgs.Empty);
            }

            return info;
        }

        public Crop.HarvestResult Harvest(Crop key)
        {
            // A crop that is not yet ready returns the shared Empty result and stays planted and
            // registered.
            if (!key.IsReady())
            {
                return Crop.HarvestResult.Empty;
            }

            // The seed is built from the city id, the zone definition id times 10000 and the zone
            // age, so the same city, zone and age always roll the same results; for example id 7,
            // zone id 3 and age 2 give 7 + 30000 + 2 = 30009.
            var random = new Random(GetController().Id + (key.GetZone().Definition().Id * 10000) + key.GetZone().Age());
            SlotState good = key.GetZone();
            ItemSlot item = key.GetExplorer();
            var receiptList = new List<ExplorationResult>(good.Definition().Rewards.Length);
            // Rewards are walked from last to first, and ApplyModifier runs after each granted
            // reward, so later checks in this loop see its effect.
            for (int i = good.Definition().Rewards.Length - 1; i >= 0; i--)
            {
                RewardEntry product = good.Definition().Rewards[i];
                ChanceValue probability = Crop.AdjustQuantity(product.Chance, good, item);
                // The chance is first scaled by soil versus species level through AdjustQuantity;
                // a reward is also granted without a roll when the zone's CanApply accepts it.
                if (MoneyCodec.Roll(random, probability) || good.CanApply(product))
                {
                    ExplorationResult receipt = product.CreateResult();
                    GetController().GrantReward(receipt);
                    // The receipt is granted before this step; the copy kept in the list keeps
                    // every field but replaces Likes with the value boosted by the Fairies
                    // collection for Slot16.
                    if (receipt.Likes > 0)
                    {
                        receipt = new ExplorationResult
                        (
                            receipt.Coins,
                            receipt.Tickets,
                            receipt.Rubies,
                            receipt.SuccessItems,
                            receipt.FailureProtectors,
                            receipt.SellingItems,
                            GetController().Fairies.Boost(receipt.Likes, SlotIndex.Slot16),
                            receipt.Costumes,
                            receipt.Fairies
                        );
                    }
                    receiptList.Add(receipt);
                    good.ApplyModifier(product);
                }
            }

            bool suffer = false;
            // When nothing was granted, a consolation of half the zone value in coins is granted
            // and the result is flagged as a fallback.
            if (receiptList.Count == 0)
            {
                ExplorationResult suffrage = new ExplorationResult(
                    good.Value() / (CoinAmount)2,
                    0, 0, 0, 0, 0, 0, null, null
                );
                GetController().GrantReward(suffrage);
                receiptList.Add(suffrage);
                suffer = true;
            }

            // The crop is completed in Zones and removed here in the same call, so the two stay in
            // step.
            GetController().Zones.Complete(key);
            Remove(key);
            return new Crop.HarvestResult(receiptList, suffer);
        }

        public Crop FindBySpecies(SlotState key)
        {
            // Returns the first crop whose zone has the same definition id, or null.
            int key2 = key.Definition().Id;
            foreach (Crop catalog in this)
            {
                if (catalog.GetZone().Definition().Id == key2)
                {
                    return catalog;
                }
            }
            return null;
        }

        public Crop FindBySoil(ItemSlot key)
        {
            // Returns the first crop whose explorer has the same definition id, or null.
            int key2 = key.GetDefinition().Id;
            foreach (Crop catalog in this)
            {
                if (catalog.GetExplorer().GetDefinition().Id == key2)
                {
                    return catalog;
                }
            }
            return null;
        }

        #endregion
    }
}
