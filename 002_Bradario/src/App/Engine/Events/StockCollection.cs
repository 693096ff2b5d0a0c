/*
 * Manages a player's stock slots and the single slot that is selected, whose traits act as
 * modifiers on other values. AddItem creates or advances slots, while Select and Deselect keep at
 * most one slot flagged and raise events after the state has changed. The selected slot is held in
 * a field together with a bitmask of the trait kinds it has. That mask is rebuilt when the
 * selection changes and whenever the selected slot raises Changed. The Boost, Preview, TryRoll and
 * amount methods all go through Indexer, which sums the selected slot's matching traits, and then
 * through GetUp, which turns a total into an increase.
 */
using System;
using System.IO;
using App.Engine.Model;
using Collections;
using Errors;

namespace App.Engine.Events
{
    /// <summary>
    /// Payload of StockSlot.Ticked, raised when a peek finds matching traits; Quantity receives the
    /// level that was matched, not a count.
    /// </summary>
    public sealed class ChangeEventArgs :
        EventArgs
    {
        #region インスタンス変数

        public readonly SlotIndex Good;
        public readonly Tier Tier;
        public readonly int Quantity;

        #endregion

        #region コンストラクタ

        public ChangeEventArgs(SlotIndex actor, Tier log, int expense)
        {
            this.Good = actor;
            this.Tier = log;
            this.Quantity = expense;
        }

        #endregion
    }

    /// <summary>
    /// Payload of the add and selection events; GetItem returns the data of the carried slot.
    /// </summary>
    public sealed class StockEventArgs : EventArgs
    {
        #region インスタンス変数

        public readonly StockSlot Slot;

        #endregion

        #region コンストラクタ

        public StockEventArgs(StockSlot stream)
        {
            this.Slot = stream;
        }
        #endregion

        #region メソッド

        public FairyData GetItem() { return Slot.GetItem(); }

        #endregion
    }

    /// <summary>
    /// 在庫データを管理するクラスを表す。
    /// </summary>
    public sealed class StockCollection :
        ModelCollection<StockSlot>
    {
        #region インスタンス変数

        /// <summary>
        /// The selected slot, or null; only this slot's Changed event is subscribed.
        /// </summary>
        private StockSlot stream;
        /// <summary>
        /// Bitmask of the trait kinds on the selected slot, with one bit per SlotIndex value; 0
        /// when nothing is selected.
        /// </summary>
        private int eventFlag;

        #endregion

        #region プロパティ

        /// <summary>
        /// The amount added to an existing slot each time the same data is added again.
        /// </summary>
        public static readonly int CountPerCopy = 100;

        #endregion

        #region イベント

        /// <summary>
        /// 在庫が追加された時に発生するイベント。
        /// </summary>
        public event EventHandler<StockEventArgs> ItemAdded;

        /// <summary>
        /// 在庫データが選択された際に発生するイベント。
        /// </summary>
        public event EventHandler<StockEventArgs> Selected;

        /// <summary>
        /// 在庫データの選択が解除された時に発生するイベント。
        /// この時点で選択中のデータは既に<see langword="null"/>に設定されている。
        /// </summary>
        public event EventHandler<StockEventArgs> Deselected;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="controller">所有者のデータ。</param>
        public StockCollection(CityModel controller)
            : base(controller) { SetSelected(null); }

        /// <summary>
        /// Runs the other constructor first, so the selection is set up before Load reads the
        /// slots.
        /// </summary>
        public StockCollection(CityModel controller, BinaryReader reader, ThirdTier header)
            : this(controller) { Load(reader, header); }

        #endregion

        #region メソッド

        /// <summary>
        /// 選択中の在庫データを取得する。
        /// </summary>
        public StockSlot GetSelected() { return stream; }

        /// <summary>
        /// 選択中の在庫データを設定し、その変更を監視する。
        /// </summary>
        public void SetSelected(StockSlot value)
        {
            // Setting the same slot again does nothing, which also avoids subscribing Updater
            // twice.
            if (stream != value)
            {
                if (stream != null)
                {
                    // Unsubscribing the old slot stops its later changes from rebuilding the mask
                    // of a slot that is no longer selected.
                    stream.Changed -= Updater;
                }
                stream = value;
                // The mask is rebuilt before subscribing; for null, Get returns 0, so every query
                // then answers zero.
                eventFlag = Get(stream);
                if (stream != null)
                {
                    stream.Changed += Updater;
                }
            }
        }

        /// <summary>
        /// データを在庫に追加する。
        /// 既にある場合は、数を増やす。
        /// </summary>
        /// <param name="item">データ。</param>
        public void AddItem(FairyData item)
        {
            // A slot is found by data id; a new slot starts at count 0, and only an existing one
            // grows by CountPerCopy, so the first copy gives 0 and the second gives 100, before
            // clamping by SetCount.
            StockSlot stream = FindByItem(item);
            if (stream == null)
            {
                stream = new StockSlot(item, 0);
                Add(stream);
            }
            else
            {
                // Advance raises the slot's Changed event, so if this slot is selected its trait
                // mask is rebuilt as the count, and so the level, changes.
                stream.Advance(CountPerCopy);
            }

            if (ItemAdded != null)
            {
                // Raised for both a new slot and an advanced one.
                ItemAdded(this, new StockEventArgs(stream));
            }
        }

        /// <summary>
        /// 在庫データを選択する。
        /// 1つのみしか選択できず、既に選択されているものは解除される。
        /// </summary>
        /// <param name="stream">在庫データ。</param>
        public void Select(StockSlot stream)
        {
            // Selecting the slot that is already flagged returns before any event is raised.
            if (stream.IsSelected())
            {
                return;
            }

            // Any other locked slot is released first, with Deselected for each, so at most one slot
            // stays locked.
            foreach (StockSlot tick in this)
            {
                if (tick.IsSelected())
                {
                    Deselect(tick);
                }
            }

            // Select and SetSelected both happen before Selected, so handlers see the new
            // selection.
            stream.Select();
            SetSelected(stream);

            if (Selected != null)
            {
                Selected(this, new StockEventArgs(stream));
            }
        }

        /// <summary>
        /// 在庫データの選択を解除する。
        /// </summary>
        public void Deselect(StockSlot slot)
        {
            // Releasing an unlocked slot does nothing. Otherwise the selection is cleared before
            // Deselected fires.
            if (slot.IsSelected())
            {
                slot.Deselect();
                SetSelected(null);

                if (Deselected != null)
                {
                    Deselected(this, new StockEventArgs(slot));
                }
            }
        }

        /// <summary>
        /// 選択中の効果に基づいて、乱数で判定した結果を返す。
        /// </summary>
        /// <param name="seed">乱数。</param>
        /// <param name="key">種別。</param>
        /// <returns>判定に成功した場合は<see langword="true"/>。</returns>
        public bool TryRoll(Random seed, SlotIndex key)
        {
            // Uses the Extended tier at level 0 without raising Ticked; a total of zero or less
            // returns false without drawing from the random source.
            ChanceValue need = Indexer(key, Tier.Extended, 0, true);
            return need.Raw > 0 ? MoneyCodec.Roll(seed, need) : false;
        }

        /// <summary>
        /// 選択中の効果に基づいて、乱数で判定した結果を返す。
        /// </summary>
        /// <param name="seed">乱数。</param>
        /// <param name="key">種別。</param>
        /// <param name="type">段階。</param>
        /// <returns>判定に成功した場合は<see langword="true"/>。</returns>
        public bool TryRollByTier(Random seed, SlotIndex key, Tier type)
        {
            // Same as TryRoll, but for the given tier.
            ChanceValue need = Indexer(key, type, 0, true);
            return need.Raw > 0 ? MoneyCodec.Roll(seed, need) : false;
        }

        public int Boost(int key, SlotIndex good)
        {
            // Adds the increase from the Extended level 0 total; for example key 10 with a total
            // whose Rate() is 0.05 gives 0.5, which truncates to 0 and is raised to 1, so the
            // result is 11.
            int up = GetUp(key, GetAmount(good));
            return key + up;
        }

        public int BoostByTier(int key, SlotIndex good, Tier type)
        {
            int up = GetUp(key, GetAmountByTier(good, type));
            return key + up;
        }

        public int BoostByLevel(int key, SlotIndex good, int pay)
        {
            int up = GetUp(key, GetAmountByLevel(good, pay));
            return key + up;
        }

        /// <summary>
        /// Unlike the int overload, no minimum step of one applies, so 10 at a Rate() of 0.05 gives
        /// 10.5.
        /// </summary>
        public float Boost(float key, SlotIndex good)
        {
            float up = GetUp(key, GetAmount(good));
            return key + up;
        }

        public float BoostByTier(float key, SlotIndex good, Tier type)
        {
            float up = GetUp(key, GetAmountByTier(good, type));
            return key + up;
        }

        public float BoostByLevel(float key, SlotIndex good, int pay)
        {
            float up = GetUp(key, GetAmountByLevel(good, pay));
            return key + up;
        }

        public double Boost(double key, SlotIndex good)
        {
            double up = GetUp(key, GetAmount(good));
            return key + up;
        }

        public double BoostByTier(double key, SlotIndex good, Tier type)
        {
            double up = GetUp(key, GetAmountByTier(good, type));
            return key + up;
        }
        public double BoostByLevel(double key, SlotIndex good, int pay)
        {
            double up = GetUp(key, GetAmountByLevel(good, pay));
            return key + up;
        }

        public ChanceValue BoostAmount(ChanceValue key, SlotIndex good)
        {
            // Boosts the raw value of a chance through the integer overload, so the rounding and
            // minimum step of the int GetUp also apply here.
            return new ChanceValue(Boost(key.Raw, good));
        }

        public ChanceValue BoostAmountByTier(ChanceValue key, SlotIndex good, Tier type)
        {
            return new ChanceValue(BoostByTier(key.Raw, good, type));
        }
        public ChanceValue BoostAmountByLevel(ChanceValue key, SlotIndex good, int pay)
        {
            return new ChanceValue(BoostByLevel(key.Raw, good, pay));
        }

        public ChanceValue GetAmount(SlotIndex key)
        {
            // GetAmount and its tier and level forms pass true to Indexer, so they never raise
            // Ticked.
            return Indexer(key, Tier.Extended, 0, true);
        }
        public ChanceValue GetAmountByTier(SlotIndex key, Tier type)
        {
            return Indexer(key, type, 0, true);
        }
        public ChanceValue GetAmountByLevel(SlotIndex key, int pay)
        {
            return Indexer(key, Tier.Extended, pay, true);
        }

        public int Preview(int key, SlotIndex good)
        {
            // Preview and its tier and level forms read through PeekAmount, which raises the
            // selected slot's Ticked event when a trait matches, and then apply the same GetUp
            // math as Boost.
            int up = GetUp(key, PeekAmount(good));
            return key + up;
        }

        public int PreviewByTier(int key, SlotIndex good, Tier type)
        {
            int up = GetUp(key, PeekAmountByTier(good, type));
            return key + up;
        }

        public int PreviewByLevel(int key, SlotIndex good, int pay)
        {
            int up = GetUp(key, PeekAmountByLevel(good, pay));
            return key + up;
        }

        public float Preview(float key, SlotIndex good)
        {
            float up = GetUp(key, PeekAmount(good));
            return key + up;
        }

        public float PreviewByTier(float key, SlotIndex good, Tier type)
        {
            float up = GetUp(key, PeekAmountByTier(good, type));
            return key + up;
        }

        public float PreviewByLevel(float key, SlotIndex good, int pay)
        {
            float up = GetUp(key, PeekAmountByLevel(good, pay));
            return key + up;
        }

        public double Preview(double key, SlotIndex good)
        {
            double up = GetUp(key, PeekAmount(good));
            return key + up;
        }

        public double PreviewByTier(double key, SlotIndex good, Tier type)
        {
            double up = GetUp(key, PeekAmountByTier(good, type));
            return key + up;
        }

        public double PreviewByLevel(double key, SlotIndex good, int pay)
        {
            double up = GetUp(key, PeekAmountByLevel(good, pay));
            return key + up;
        }

        public ChanceValue PreviewAmount(ChanceValue key, SlotIndex good)
        {
            return new ChanceValue(Preview(key.Raw, good));
        }

        public ChanceValue PreviewAmountByTier(ChanceValue key, SlotIndex good, Tier type)
        {
            return new ChanceValue(PreviewByTier(key.Raw, good, type));
        }

        public ChanceValue PreviewAmountByLevel(ChanceValue key, SlotIndex good, int pay)
        {
            return new ChanceValue(PreviewByLevel(key.Raw, good, pay));
        }

        public ChanceValue PeekAmount(SlotIndex key)
        {
            // The Peek forms pass false, so Indexer raises Ticked on the selected slot when at
            // least one trait matched.
            return Indexer(key, Tier.Extended, 0, false);
        }
        public ChanceValue PeekAmountByTier(SlotIndex key, Tier type)
        {
            return Indexer(key, type, 0, false);
        }
        public ChanceValue PeekAmountByLevel(SlotIndex key, int pay)
        {
            return Indexer(key, Tier.Extended, pay, false);
        }

        /// <summary>
        /// 選択中の在庫データから、条件に一致する効果の合計を取得する。
        /// </summary>
        /// <param name="key">取得する種別。</param>
        /// <param name="type">段階。</param>
        /// <param name="pay">レベル。</param>
        /// <param name="consumption">
        /// <see langword="false"/>であれば、一致した効果があったことを在庫データに通知する。
        /// </param>
        /// <returns>効果の合計。</returns>
        private ChanceValue Indexer(SlotIndex key, Tier type, int pay, bool consumption)
        {
            // The mask is a quick exit: when the selected slot has no trait of this kind, or
            // nothing is selected, no trait is scanned; the bit set by Get with & 31 matches this
            // test, because C# masks an int shift count to its low five bits.
            if ((eventFlag & (1 << (int)key)) == 0)
            {
                return ChanceValue.Zero;
            }

            // Only traits that match the kind, tier and level exactly are counted; for example two
            // matching traits with Raw 5 and 3 give a total of 8, while a trait of the same kind
            // at another tier adds nothing.
            int result = 0;
            StockSlot stream = this.stream;
            bool flag = false;

            Modifier[] items = stream.GetTraits();
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i].Slot == key && items[i].Tier == type && items[i].Level == pay)
                {
                    result += items[i].Amount.Raw;
                    flag = true;
                }
            }

            if (flag && !consumption)
            {
                stream.RaiseTicked(key, type, pay);
            }
            return new ChanceValue(result);
        }

        /// <summary>
        /// 指定した値に効果の割合を掛けた増分を返す。
        /// 結果が0になる場合は、効果の符号に応じて1または-1を返す。
        /// </summary>
        /// <param name="key">元の整数。</param>
        /// <param name="need">効果。</param>
        /// <returns>増分。</returns>
        private static int GetUp(int key, ChanceValue need)
        {
            // The cast truncates toward zero; a result of 0 is moved to 1 or -1 when the total is
            // non-zero, so even a zero key gets a step of one.
            int result = (int)(key * need.Rate());
            if (result == 0)
            {
                if (need.Raw > 0)
                {
                    return 1;
                }
                else if (need.Raw < 0)
                {
                    return  - 1;
                }
            }
            return result;
        }

        /// <summary>
        /// 指定した値に効果の割合を掛けた増分を返す。
        /// </summary>
        /// <param name="key">元の浮動小数点値。</param>
        /// <param name="need">効果。</param>
        /// <returns>増分。</returns>
        private static float GetUp(float key, ChanceValue need)
        {
            return (float)(key * need.Rate());
        }

        /// <summary>
        /// 指定した値に効果の割合を掛けた増分を返す。
        /// </summary>
        /// <param name="key">元の浮動小数点値。</param>
        /// <param name="need">効果。</param>
        /// <returns>増分。</returns>
        private static double GetUp(double key, ChanceValue need)
        {
            return key * need.Rate();
        }

        /// <summary>
        /// 指定したデータの在庫データを探して取得する。
        /// </summary>
        /// <param name="item">データ。</param>
        /// <returns>対応した在庫データ、見つからない場合は、<see langword="null"/>。</returns>
        public StockSlot FindByItem(FairyData item)
        {
            return FindById(item.Id);
        }
        /// <summary>
        /// 指定した ID の在庫データを探して取得する。
        /// </summary>
        /// <param name="key">ID 。</param>
        /// <returns>
        /// ID に対応した在庫データ、
        /// 見つからない場合は、<see langword="null"/>。
        /// </returns>
        public StockSlot FindById(int key)
        {
            foreach (StockSlot item in this)
            {
                // A linear scan that returns the first slot whose data id matches.
                if (item.GetItem().Id == key)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 指定した ID と一致した在庫データがあるかどうかを判定して返す。
        /// </summary>
        /// <param name="key">ID 。</param>
        /// <returns>
        /// <see langword="true"/> は 指定したデータがあることを示す。
        /// </returns>
        public bool ContainsId(int key)
        {
            // True when FindById finds a slot with that id.
            return FindById(key) == null ? false : true;
        }

        /// <summary>
        /// 在庫データを、指定したデータソースに向けて書き出す。
        /// </summary>
        /// <param name="writer">データソース。</param>
        public override void Save(System.IO.BinaryWriter writer)
        {
            base.Save(writer);
        }

        /// <summary>
        /// Reads the slots, then selects the one saved as selected.
        /// </summary>
        public override void Load(BinaryReader reader, ThirdTier header)
        {
            // Slots are read through the base Load; then each slot saved as selected is passed to
            // SetSelected, so when more than one was saved the last one in order becomes the
            // selection.
            Load(reader, r => new StockSlot(r, header));
            foreach (StockSlot slot in this)
            {
                if (slot.IsSelected())
                {
                    SetSelected(slot);
                }
            }
        }

        /// <summary>
        /// 選択中の在庫データが変更された際に、効果の種別を再計算する。
        /// </summary>
        private void Updater(object sender, EventArgs e)
        {
            // Runs only for the selected slot's Changed event; rebuilds the mask because a new
            // count can change the level and so its traits.
            eventFlag = Get(stream);
        }

        /// <summary>
        /// 在庫データが持つ効果の種別をビットの組み合わせとして返す。
        /// </summary>
        private static int Get(StockSlot item)
        {
            if (item != null)
            {
                int result = 0;
                Modifier[] items = item.GetTraits();
                for (int i = 0; i < items.Length; i++)
                {
                    // Each trait sets the bit for its kind, with the kind masked to 0 through 31;
                    // several traits of one kind set the same bit.
                    result |= (1 << ((int)items[i].Slot & 31));
                }
                return result;
            }
            else
            {
                return 0;
            }
        }

        #endregion
    }
}
