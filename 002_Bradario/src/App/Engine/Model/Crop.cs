/*
 * Represents one planted crop: a zone (species), an explorer (soil), the planting kind and the
 * time it will be ready, held in binary DateTime form. The ready time is set from the zone's
 * duration on creation or read from saved data, and it can be moved earlier by Boost in exchange
 * for rubies. The timing methods compare that time with UtcNow to give readiness and time left.
 * The static helpers price planting and compare the soil's maximum value with the species level to
 * grade a crop and scale reward chances. WriteTo and the reader constructor keep the same field
 * order.
 */
using System;
using System.IO;
using System.Collections.Generic;
using App.Engine.Events;
using Bindings;
using Collections;
using Errors;
using StringTables;

namespace App.Engine.Model
{
    public sealed class Crop :
        IBinaryWritable
    {
        #region インスタンス変数

        private readonly CityModel city;
        private readonly SlotState zone;
        private readonly ItemSlot explorer;
        private readonly ExplorationKind kind;
        /// <summary>
        /// This holds the scheduled completion time, not the planting time. It is written by
        /// Schedule and Boost and read back through GetReadyTime.
        /// </summary>
        private BinaryDateTime readyAt;

        #endregion

        #region イベント

        /// <summary>
        /// 完了予定日時が変更されたときに発生する。
        /// </summary>
        public event EventHandler<CropChangedEventArgs> Changed;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 指定した値を使用して初期化し、完了予定日時を設定する。
        /// </summary>
        /// <param name="city">所有者のデータ。</param>
        /// <param name="zone">種別データ。</param>
        /// <param name="explorer">枠データ。</param>
        /// <param name="kind">方法。</param>
        public Crop(CityModel city, SlotState zone, ItemSlot explorer, ExplorationKind kind)
        {
            // The new-crop constructor sets its ready time from the current time, while the reader
            // constructor keeps the saved time.
            this.city = city;
            this.zone = zone;
            this.explorer = explorer;
            this.kind = kind;
            Schedule();
        }

        /// <summary>
        /// 指定したデータソースからデータを読み込み、初期化する。
        /// </summary>
        /// <param name="profile">所有者のデータ。</param>
        /// <param name="reader">データソース。</param>
        /// <param name="header">データソースのヘッダー情報。</param>
        public Crop(CityModel profile, BinaryReader reader, ThirdTier header)
        {
            this.city = profile;
            // The read order must match WriteTo: zone id, explorer id, kind as int, then time as
            // long.
            zone = profile.Zones.Find(ZoneCatalog.FindById(reader.ReadInt32()));
            // The explorer is taken from the city's Explorers through the id read from the stream.
            explorer = profile.Explorers[ExplorerCatalog.FindById(reader.ReadInt32())];
            kind = (ExplorationKind)reader.ReadInt32();
            readyAt = (BinaryDateTime)reader.ReadInt64();
        }

        #endregion

        #region メソッド

        public SlotState GetZone() { return zone; }

        public ItemSlot GetExplorer() { return explorer; }

        public ExplorationKind GetKind() { return kind; }

        /// <summary>
        /// 完了予定日時を取得する。
        /// </summary>
        /// <returns>完了予定日時。</returns>
        public DateTime GetReadyTime() { return DateTime.FromBinary((long)readyAt); }

        /// <summary>
        /// 完了までの残り時間を秒単位で取得する。
        /// </summary>
        /// <returns>完了までの残り時間。</returns>
        public int SecondsToReady() { return SecondsUntil(GetReadyTime()); }

        /// <summary>
        /// 完了までの残り時間をミリ秒単位で取得する。
        /// </summary>
        /// <returns>完了までの残り時間。</returns>
        public int MillisecondsToReady() { return MillisecondsUntil(GetReadyTime()); }

        /// <summary>
        /// The zone's GrowthSeconds minus the seconds still left; for example 600 with 200 left
        /// gives 400.
        /// </summary>
        public int GrowthRemaining() { return GrowthLeftAt(GetReadyTime()); }

        /// <summary>
        /// The same as GrowthRemaining, in milliseconds, using the truncated millisecond count.
        /// </summary>
        public int WaterRemaining() { return WaterLeftAt(GetReadyTime()); }

        /// <summary>
        /// Depends only on the zone and explorer, not on time.
        /// </summary>
        public Grade GetStage() { return ComputeStage(zone, explorer); }

        /// <summary>
        /// 完了予定日時を過ぎたかどうかを取得する。
        /// </summary>
        /// <returns>完了予定日時を過ぎたかどうか。</returns>
        public bool IsReady() { return HasPassed(GetReadyTime()); }

        /// <summary>
        /// 指定したデータソースに向けて書き出す。
        /// </summary>
        /// <param name="writer">データソース。</param>
        public void WriteTo(BinaryWriter writer)
        {
            writer.Write(zone.Definition().Id);
            writer.Write(explorer.GetDefinition().Id);
            writer.Write((int)kind);
            writer.Write((long)readyAt);
        }

        /// <summary>
        /// 容量を消費して、完了予定日時を指定した時間だけ早める。
        /// </summary>
        /// <param name="request">要求の内容。</param>
        public void Boost(WaterRequest request)
        {
            // A crop that is already ready is left as it is: no rubies are spent, nothing is
            // logged and Changed is not raised.
            if (IsReady())
            {
                return;
            }

            // The check comes before SpendRubies, so a rejected request leaves rubies
            // untouched.
            if (city.Rubies < request.Cost)
            {
                throw new CountException(city.Rubies, request.Cost);
            }
            city.SpendRubies(request.Cost);

            // The log records the species id, soil id and the hours requested.
            city.Log.AppendWithValue(ErrorDomain.Watered, new JsonValue(new Dictionary<string, JsonValue>
            {
                { StringTable.GetCachedString392(), zone.Definition().Id },
                { StringTable.GetCachedString393(), explorer.GetDefinition().Id },
                { StringTable.StringAt1000(), request.Hours }
            }));

            var endAt = GetReadyTime();
            // The new time is the old time minus the requested hours, but not earlier than now;
            // for example a crop ready in 2 hours with 3 hours requested becomes ready now.
            var remainAt = GetReadyTime() - TimeSpan.FromHours(request.Hours);
            readyAt = (BinaryDateTime)new DateTime(Math.Max(remainAt.Ticks, DateTime.UtcNow.Ticks)).ToBinary();
            if (Changed != null)
            {
                // The event receives the request, the time before the change and the time after
                // it.
                Changed(this, new CropChangedEventArgs(request, endAt, GetReadyTime()));
            }
        }

        /// <summary>
        /// 現在の日時に所要時間を足して、完了予定日時を設定する。
        /// </summary>
        public void Schedule()
        {
            // Uses UtcNow, matching the UtcNow comparisons in the timing methods.
            readyAt = (BinaryDateTime)(DateTime.UtcNow + zone.Definition().GetDuration()).ToBinary();
        }

        /// <summary>
        /// The coin price of planting. TICKET charges the default amount, and any other kind charges
        /// the species value.
        /// </summary>
        public static CoinAmount ComputeDuration(SlotState item, ItemSlot bag, ExplorationKind option)
        {
            if (option == ExplorationKind.TICKET)
            {
                return CoinAmount.Default();
            }
            else
            {
                return item.Value();
            }
        }

        /// <summary>
        /// The ruby cost of planting. Only TICKET costs CityModel.HighTierLimit, and other kinds
        /// cost 0.
        /// </summary>
        public static int ComputeCost(SlotState item, ItemSlot bag, ExplorationKind option)
        {
            if (option == ExplorationKind.TICKET)
            {
                return CityModel.HighTierLimit;
            }
            else
            {
                return 0;
            }
        }

        public static Grade ComputeStage(SlotState good, ItemSlot bag)
        {
            if (good.Definition().Level >= 0)
            {
                // Grade from soil maximum minus species level: 3 or more is Excellent, 0 to 2 is
                // Good, -1 or -2 is Fair and lower is Poor; for example 5 - 3 = 2 gives Good, and
                // a negative species level always gives Good.
                int diff = bag.GetMaxValue() - good.Definition().Level;
                if (diff >= 3)
                    return Grade.Excellent;
                else if (diff >= 0)
                    return Grade.Good;
                else if (diff >= -2)
                    return Grade.Fair;
                else
                    return Grade.Poor;
            }
            else
            {
                return Grade.Good;
            }
        }

        public static ChanceValue AdjustQuantity(ChanceValue need, SlotState good, ItemSlot bag)
        {
            if (good.Definition().Level >= 0)
            {
                // Chance scaling uses the same difference: 3 or more triples it, 2 doubles it, 1
                // multiplies it by 1.5, 0 keeps it, -1 halves it, -2 quarters it and -3 or lower
                // makes it zero; the rescaled values are built from Rate().
                int diff = bag.GetMaxValue() - good.Definition().Level;
                if (diff >= 3)
                    return new ChanceValue(need.Rate() * 3);
                else if (diff == 2)
                    return new ChanceValue(need.Rate() * 2);
                else if (diff == 1)
                    return new ChanceValue(need.Rate() * 1.5);
                else if (diff == 0)
                    return need;
                else if (diff == -1)
                    return new ChanceValue(need.Rate() * 0.5);
                else if (diff == -2)
                    return new ChanceValue(need.Rate() * 0.25);
                else
                    return ChanceValue.Zero;
            }
            else
            {
                // A species with a negative level skips the soil comparison and keeps its chance.
                return need;
            }
        }

        /// <summary>
        /// The outcome of a harvest: the receipts granted, and whether the half-value coin
        /// consolation was used in their place.
        /// </summary>
        public sealed class HarvestResult
        {
            public readonly System.Collections.Generic.IList<ExplorationResult> Items;
            public readonly bool Fallback;

            public HarvestResult(System.Collections.Generic.IList<ExplorationResult> receipt, bool suffer)
            {
                this.Items = receipt;
                this.Fallback = suffer;
            }

            /// <summary>
            /// 結果が無い場合に返される空のインスタンスを表す。
            /// </summary>
            public static readonly HarvestResult Empty = new HarvestResult(new ExplorationResult[] { }, false);
        }

        #endregion

        #region 静的メソッド

        /// <summary>
        /// 指定した日時までの残り秒数を取得する。
        /// </summary>
        /// <param name="beginAt">基準の日時。</param>
        /// <returns>基準の日時までの残り秒数。過ぎている場合は0。</returns>
        public int SecondsUntil(DateTime beginAt)
        {
            // Rounds up before clamping, so 1.2 seconds left reads as 2 and any time already past
            // reads as 0.
            return Math.Max((int)Math.Ceiling((beginAt - DateTime.UtcNow).TotalSeconds), 0);
        }

        /// <summary>
        /// 指定した日時までの残りミリ秒を取得する。
        /// </summary>
        /// <param name="beginAt">基準の日時。</param>
        /// <returns>基準の日時までの残りミリ秒。過ぎている場合は0。</returns>
        public int MillisecondsUntil(DateTime beginAt)
        {
            // Truncates rather than rounds up, and clamps past times to 0.
            return Math.Max((int)((beginAt - DateTime.UtcNow).TotalMilliseconds), 0);
        }

        public int GrowthLeftAt(DateTime beginAt)
        {
            return zone.Definition().GrowthSeconds - SecondsUntil(beginAt);
        }

        public int WaterLeftAt(DateTime beginAt)
        {
            return zone.Definition().GrowthMilliseconds() - MillisecondsUntil(beginAt);
        }

        /// <summary>
        /// 指定した時刻が現在の時刻に比べて過去になっているかどうかを返す。
        /// つまり、指定した時刻が既に経過済みかどうかを判断する。
        /// </summary>
        /// <param name="beginAt">判定する時刻。</param>
        /// <returns>
        /// 指定した時刻が現在の時刻に比べて過去になっているかどうか。
        /// </returns>
        public bool HasPassed(DateTime beginAt)
        {
            // Strictly earlier than now, so a time equal to UtcNow does not count as passed.
            return beginAt < DateTime.UtcNow;
        }

        #endregion
    }
}
