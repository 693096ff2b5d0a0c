/*
 * Holds one stocked item: its fairy data, a count, and a selected flag that StockCollection sets
 * and clears. The count picks a level from the data, which is cached until the count changes, and
 * the level supplies the range figures and the trait modifiers. Advance raises Changed so that the
 * owning collection can rebuild its trait mask, while RaiseTicked reports that a trait was used.
 * WriteTo and the reader constructor use the same order: id, count, flag.
 */
using System;
using System.IO;
using App.Engine.Events;
using Collections;
using Errors;
using StringTables;

namespace App.Engine.Model
{
    /// <summary>
    /// 在庫データの1つを管理するクラスを表す。
    /// </summary>
    public sealed class StockSlot :
        IBinaryWritable
    {
        #region インスタンス変数

        /// <summary>
        /// The data and count define the slot. levelInfo caches the level for the current count
        /// and must be cleared whenever the count changes.
        /// </summary>
        private readonly FairyData fairy;
        /// <summary>
        /// Count stored as Quantity and kept within 0 and the data's MaxCount by SetCount.
        /// </summary>
        private Quantity count;
        private bool selected;

        /// <summary>
        /// 現在の数に対応する段階データ。
        /// </summary>
        private StockLevel levelInfo;

        #endregion

        #region イベント

        public event EventHandler Changed;

        /// <summary>
        /// 効果が使用された際に発生するイベント。
        /// </summary>
        public event EventHandler<ChangeEventArgs> Ticked;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// データを指定して、新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="stream">データ。</param>
        /// <param name="model">数。</param>
        public StockSlot(FairyData stream, int model)
        {
            this.fairy = stream;
            this.count = (Quantity)model;
            selected = false;
        }
        /// <summary>
        /// 指定したデータを複製して初期化する。
        /// </summary>
        /// <param name="profile">データ。</param>
        public StockSlot(StockSlot profile)
        {
            // The cached level is not copied; the copy looks it up again on first use.
            fairy = profile.fairy;
            count = profile.count;
            selected = profile.selected;
        }
        /// <summary>
        /// 指定したデータソースから初期化する。
        /// </summary>
        /// <param name="reader">データソース</param>
        public StockSlot(System.IO.BinaryReader reader, ThirdTier header)
        {
            // The data is looked up from the catalog by the saved id; the level is found later on
            // demand.
            fairy = FairyCatalog.FindById(reader.ReadInt32());
            count = (Quantity)reader.ReadInt32();
            selected = reader.ReadBoolean();
        }

        #endregion

        #region メソッド

        /// <summary>
        /// データを取得する。
        /// </summary>
        public FairyData GetItem() { return fairy; }

        public int GetLevel() { return Imports().Level; }

        /// <summary>
        /// How far the count is above the current level's lower bound; for example Lower 100, Upper
        /// 200 and count 150 give an offset of 50 and a range of 100.
        /// </summary>
        public int GetOffset() { return (int)(count - (Quantity)Imports().Lower); }

        public int GetRange() { return Imports().Upper - Imports().Lower; }

        public float GetFill() { return Imports().Ratio(GetOffset()); }

        /// <summary>
        /// 数を取得する。
        /// </summary>
        public int GetCount() { return (int)count; }

        /// <summary>
        /// 数を設定する。
        /// </summary>
        public void SetCount(int value)
        {
            // Clamps to 0 through MaxCount, so -5 stores 0, and clears the cached level; it raises
            // no event, which only Advance does.
            count = (Quantity)Math.Min(Math.Max(value, 0), GetItem().MaxCount());
            levelInfo = null;
        }

        public Modifier[] GetTraits() { return Imports().Traits; }

        /// <summary>
        /// 選択されているかどうかを判定して返す。
        /// </summary>
        public bool IsSelected() { return selected; }

        /// <summary>
        /// 現在の数に対応する段階データを取得する。
        /// </summary>
        private StockLevel Imports()
        {
            if (levelInfo == null)
            {
                // Looked up only when the cache is empty, so it is recomputed after SetCount or on
                // a fresh instance.
                levelInfo = fairy.GetLevel((int)count);
            }
            return levelInfo;
        }

        /// <summary>
        /// データを、指定したデータソースに向けて書き出す。
        /// </summary>
        /// <param name="writer">データソース。</param>
        public void WriteTo(System.IO.BinaryWriter writer)
        {
            writer.Write(fairy.Id);
            writer.Write((int)count);
            writer.Write(selected);
        }

        /// <summary>
        /// 選択済みとして設定する。
        /// </summary>
        internal void Select()
        {
            // Select and Deselect only change the flag and raise no events, since StockCollection
            // raises the selection events itself.
            if (!selected)
            {
                selected = true;
            }
        }

        /// <summary>
        /// 選択済みの設定を解除する。
        /// </summary>
        internal void Deselect()
        {
            if (selected)
            {
                selected = false;
            }
        }

        /// <summary>
        /// 効果が使用されたことを通知する。
        /// </summary>
        /// <param name="slot">種別。</param>
        /// <param name="tier">段階。</param>
        /// <param name="level">レベル。</param>
        internal void RaiseTicked(SlotIndex slot, Tier tier, int level)
        {
            if (Ticked != null)
            {
                // The level passes into the Quantity field of the event data.
                Ticked(this, new ChangeEventArgs(slot, tier, level));
            }
        }

        /// <summary>
        /// 指定した数だけ数を増やす。
        /// 0以下の場合は何もしない。
        /// </summary>
        /// <param name="amount">増やす数。</param>
        public void Advance(int amount)
        {
            // Zero or negative amounts do nothing and raise no event.
            if (amount <= 0)
            {
                return;
            }
            // Changed is raised even when clamping leaves the count the same, as for a slot
            // already at MaxCount.
            SetCount(GetCount() + amount);
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        public override string ToString()
        {
            // The format string comes from the string table and gets the id, name, level, offset
            // and range in that order.
            return string.Format(StringTable.StringAt1001(), fairy.Id, fairy.GetName(), GetLevel(), GetOffset(), GetRange());
        }

        #endregion
    }
}
